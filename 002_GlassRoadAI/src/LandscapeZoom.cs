/*
 * Each frame, shows or hides a landscape zoom view from saved preferences. When "Zoom" is 1 it
 * shows both cards (and the landscape outside multiplayer) and raises the current player's small
 * or large panel; otherwise it sinks both panels and hides them.
 */
using UnityEngine;

public class LandscapeZoom : MonoBehaviour 
{

    //bool for card zoom
    public bool Zoom;

    public GameObject LandScape;

    public GameObject[] LandscapeSmall;
    public GameObject[] LandscapeLarge;

    public GameObject Card1;
    public GameObject Card2;

    public GameMotor GM;

    UIPanel LSP;
    UIPanel LLP;

    int id;

    // Use this for initialization
    void Start()
    {
        // Caches panels early so the hide branch of Update has panels to lower before any zoom.
        id = GM.CurrentPlayer;

        LSP = LandscapeSmall[id].GetComponent<UIPanel>();
        LLP = LandscapeLarge[id].GetComponent<UIPanel>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Zoom") == 1)
        {

            if (!GM.Multiplayer)
            {
                LandScape.SetActive(true);
            }
            
            Card1.SetActive(true);
            Card2.SetActive(true);

            id = PlayerPrefs.GetInt("CurrentPlayer");

            LSP = LandscapeSmall[id].GetComponent<UIPanel>();
            LLP = LandscapeLarge[id].GetComponent<UIPanel>();
            
            // ZoomInOut 0 puts the small panel on top; any other value puts the large one on top.
            if (PlayerPrefs.GetInt("ZoomInOut") == 0)
            {
                LSP.depth = 1;
                LLP.depth = -1;
            }
            else
            {
                LSP.depth = -1;
                LLP.depth = 1;
            }
        }
        else
        {
            // Lowers only the last chosen player's panels.
            LSP.depth = -1;
            LLP.depth = -1;
            
            if(!GM.Multiplayer)
            {
                LandScape.SetActive(false);
            }
            
            Card1.SetActive(false);
            Card2.SetActive(false);
        }
    }
}
