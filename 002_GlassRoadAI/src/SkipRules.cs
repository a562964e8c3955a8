/*
 * Two seconds after a click, stores PlayerPrefs for a two-player tutorial game with multiplayer
 * off and player 2 flagged as droid. It then destroys the Menu Resolution object, unloads unused
 * assets and loads MainScene.
 */
using UnityEngine;
using System.Collections;

public class SkipRules : MonoBehaviour {

    public void OnMouseUp()
    {
        StartCoroutine(waitBeforeStart());
        
    }

 IEnumerator waitBeforeStart()
    {
        yield return new WaitForSeconds(2f);
        PlayerPrefs.SetInt("NumberOfPlayers", 2);
        PlayerPrefs.SetInt("Player1IsDroid", 0);
        PlayerPrefs.SetInt("Player2IsDroid", 1);
        PlayerPrefs.SetString("Player1Name", "Tom");
        PlayerPrefs.SetString("Player2Name", "EasyAI");
        PlayerPrefs.SetInt("Multiplayer", 0);
        PlayerPrefs.SetInt("Tutorial", 1);
        PlayerPrefs.SetFloat("AISpeed", 1);
        GameObject MR = GameObject.Find("Menu Resolution");
        Destroy(MR);

        Resources.UnloadUnusedAssets();
        Application.LoadLevel("MainScene");
    }
}
