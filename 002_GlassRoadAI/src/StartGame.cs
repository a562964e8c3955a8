using UnityEngine;
using System.Collections;

/// <summary>
/// The loading screen's start button, for every game but the tutorial (SkipRules). Its fields hold
/// the set-up as the loading screen's controls set them; the per-seat arrays are indexed by seat,
/// 1 to 4. A room picked in the lobby (Lobby) makes an online game of the players in that room,
/// with no AI seats.
/// </summary>
public class StartGame : MonoBehaviour {

    public int NumberOfPlayers = 2;
    public bool[] IsDroid = new bool[5];
    public string[] Names = { "", "Player 1", "Player 2", "Player 3", "Player 4" };
    public float[] SimulationDuration = { 0, 1, 1, 1, 1 };
    public float AISpeed = 1;
    public JoinServer Lobby;

    public void OnMouseUp()
    {
        StartCoroutine(waitBeforeStart());
        
    }

 /// <summary>
 /// After a two-second wait, writes the set-up that GameMotor reads and loads the main scene. Every
 /// seat's keys are written, so none is left from an earlier game.
 /// </summary>
 IEnumerator waitBeforeStart()
    {
        yield return new WaitForSeconds(2f);
        bool multiplayer = Lobby.SelectedRoom != null;
        if (multiplayer)
        {
            NumberOfPlayers = PhotonNetwork.room.playerCount;
        }
        int AI = 0;
        PlayerPrefs.SetInt("NumberOfPlayers", NumberOfPlayers);
        for (int n = 1; n < 5; n++)
        {
            bool droid = !multiplayer && n <= NumberOfPlayers && IsDroid[n];
            PlayerPrefs.SetInt("Player" + n + "IsDroid", droid ? 1 : 0);
            PlayerPrefs.SetString("Player" + n + "Name", Names[n]);
            PlayerPrefs.SetFloat("AI" + n + "SimulationDuration", SimulationDuration[n]);
            if (droid)
            {
                AI++;
            }
        }
        PlayerPrefs.SetInt("CurrentAI", AI);
        PlayerPrefs.SetFloat("AISpeed", AISpeed);
        PlayerPrefs.SetInt("Multiplayer", multiplayer ? 1 : 0);
        PlayerPrefs.SetInt("Tutorial", 0);
        GameObject MR = GameObject.Find("Menu Resolution");
        // Menu Resolution is destroyed by hand so it is not carried into the main scene.
        Destroy(MR);

        Resources.UnloadUnusedAssets();
        Application.LoadLevel("MainScene");
    }
}
