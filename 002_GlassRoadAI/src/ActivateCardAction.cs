using UnityEngine;

/// <summary>
/// On a card's ActionTop/ActionLower and on the options of the sub-function bars. Pressing it
/// enables the CardActions on the same object, which starts that action.
/// </summary>
public class ActivateCardAction : MonoBehaviour {

	void OnClick () {
		Activate();
	}

	/// <summary>
	/// While Gai waits for a sub-function choice ("HideSpecialistCard" is 1, and only the options
	/// can be pressed), pressing an option also ends that wait.
	/// </summary>
	public void Activate () {
		GetComponent<CardActions>().enabled = true;
		if (PlayerPrefs.GetInt("HideSpecialistCard") == 1) {
			PlayerPrefs.SetInt("HideSpecialistCard", 0);
		}
	}
}
