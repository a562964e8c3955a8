using UnityEngine;

/// <summary>
/// Sits beside a UIGrid and lays its active children out in lines of at most MaxPerLine, left to
/// right and then downwards, one cell apart.
/// </summary>
public class MaxPerLines : MonoBehaviour {

	public int MaxPerLine = 5;
	public float CellWidth = 100f;
	public float CellHeight = 100f;

	public void Counter () {
		int perLine = MaxPerLine > 0 ? MaxPerLine : 1;
		int i = 0;
		foreach (Transform child in transform) {
			if (!child.gameObject.activeSelf) {
				continue;
			}
			child.localPosition = new Vector3((i % perLine) * CellWidth, -(i / perLine) * CellHeight, child.localPosition.z);
			i++;
		}
	}
}
