using UnityEngine;

/// <summary>
/// The "Cancel!" button of the status bar. StatusBar tells it which step it cancels (Target);
/// Activate presses it, for the AI too.
/// </summary>
public class CancelButton : MonoBehaviour {

	public bool Clicked;
	// Set by Gai while a construction waits for a building to be chosen.
	public bool Construction;
	public bool cancelEnabled = true;
	public string Target;

	void OnClick () {
		if (cancelEnabled) {
			Activate();
		}
	}

	/// <summary>
	/// A payment ("DeductRaw") or a gain ("RawAmount") is cancelled through its Canceled flag, and
	/// Clicked is set for it; Pay and Gai reset Clicked when they handle the cancel. Otherwise a
	/// waiting construction is given up, which releases Gai's Construction wait.
	/// </summary>
	public void Activate () {
		if (Target == "DeductRaw") {
			Clicked = true;
			GameObject.Find("Pay").GetComponent<Pay>().Canceled = true;
		} else if (Target == "RawAmount") {
			Clicked = true;
			GameObject.Find("Gai").GetComponent<Gai>().Canceled = true;
		} else if (Construction) {
			Construction = false;
			PlayerPrefs.SetInt("Construction", 0);
		}
	}
}
