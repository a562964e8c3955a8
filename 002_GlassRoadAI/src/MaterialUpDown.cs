using UnityEngine;

/// <summary>
/// The "Up" and "Down" buttons of the raw-material counter. A click only sets Clicked; Gai turns it
/// into one step of RM and resets it.
/// </summary>
public class MaterialUpDown : MonoBehaviour {

	public bool Clicked;

	void OnClick () {
		Clicked = true;
	}
}
