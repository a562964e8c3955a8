using UnityEngine;

/// <summary>
/// The lobby, on the Join button beside LoadingScreenAnimation. It connects to Photon under the
/// player's name and lists the rooms (Rooms); the player picks one into SelectedRoom, which
/// LoadingScreenAnimation waits for. A press on Join joins the picked room, or, when none is
/// picked, the first listed room, or, when none is listed, makes one of the player's name;
/// either way it picks that room, so that the release finds it picked.
/// </summary>
public class JoinServer : MonoBehaviour {

	public RoomInfo SelectedRoom;
	public RoomInfo[] Rooms = new RoomInfo[0];
	public string PlayerName;

	void Start () {
		PhotonNetwork.playerName = PlayerName;
		PhotonNetwork.ConnectUsingSettings("1.0");
	}

	void Update () {
		Rooms = PhotonNetwork.GetRoomList();
	}

	void OnMouseDown () {
		if (SelectedRoom == null && Rooms.Length > 0) {
			SelectedRoom = Rooms[0];
		}
		if (SelectedRoom != null) {
			PhotonNetwork.JoinRoom(SelectedRoom.name);
		} else {
			PhotonNetwork.CreateRoom(PlayerName);
			SelectedRoom = PhotonNetwork.room;
		}
	}
}
