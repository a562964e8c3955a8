using UnityEngine;

/// <summary>
/// A tab of the building lists ("ProcessingBuildingsTab" or "BonusBuildingsTab"). A click shows its
/// own list view and hides the other one.
/// </summary>
public class ProcessOrBonus : MonoBehaviour {

	public GameObject Show;
	public GameObject Hide;

	public void OnClick () {
		Hide.SetActive(false);
		Show.SetActive(true);
	}
}
