using UnityEngine;

/// <summary>
/// Sits next to LoadingScreenAnimation on the button that starts a game. A click shows the
/// players' content (PlayerScreen) on the loading screen that LoadingScreenAnimation then moves in.
/// </summary>
public class SetPlayerLoadingScreen : MonoBehaviour {

	public GameObject PlayerScreen;

	public void OnMouseUp () {
		PlayerScreen.SetActive(true);
	}
}
