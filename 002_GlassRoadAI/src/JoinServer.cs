using UnityEngine;

/// <summary>
/// The join screen of the lobby. SelectedRoom is the room the player picked; it stays null until
/// one is chosen, and LoadingScreenAnimation waits for it.
/// </summary>
public class JoinServer : MonoBehaviour {

	public RoomInfo SelectedRoom;
}
