/*
 * A click plays a tap sound. It watches another player's board when SPlayer is not the current
 * player, and returns to the player's own board otherwise. Both paths switch the skin to SPlayer
 * and set the "Spectator" flag, and in multiplayer the "Zoom" flag. They also toggle three cover
 * colliders, set the depths of the small landscape and the glows, and show or hide the status bar.
 */
using UnityEngine;
using System.Collections;

public class Spectator : MonoBehaviour {

    public int SPlayer;
    public GameMotor GM;
    public BoxCollider Cover1;
    public BoxCollider Cover2;
    public BoxCollider Cover5;
    public LandscapeZoom LZ;
    public ViewSelect VSelect;
    public UIPanel LSGlows;
    public GameObject Glow;
    public GameObject StatusBar;
    // Use this for initialization
    void Start () {
        // Every session starts out of spectator mode.
        PlayerPrefs.SetInt("Spectator", 0);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick() {
        PlayAudio.PlaySound("tap_sound");
        if (GM.CurrentPlayer != SPlayer)
        {
            StartCoroutine(watchOtherBoard());
        }
        else
        {
            watchMyBoard();
        }
    }

    public void watchMyBoard()
    {
        StartCoroutine(GM.ChangeSkin(SPlayer));
        if (GM.Multiplayer)
        {
            PlayerPrefs.SetInt("Zoom", 1);
        }
        // Spectator 0 and, in multiplayer, Zoom 1 mark the return to the player's own board.
        PlayerPrefs.SetInt("Spectator", 0);
        Cover1.enabled = false;
        Cover2.enabled = false;
        Cover5.enabled = false;
        UIPanel LSP = LZ.LandscapeSmall[SPlayer].GetComponent<UIPanel>();
        LSP.depth = 1;
        LSGlows.depth = 0;
        StatusBar.SetActive(true);
    }

    public IEnumerator watchOtherBoard()
    {
        // The slider is set both before and after the short wait, so the value also holds once the
        // other changes are applied.
        VSelect.Slider.value = 0.6f;
        yield return new WaitForSeconds(0.1f);
        if (GM.Multiplayer)
        {
            PlayerPrefs.SetInt("Zoom", 0);
        }
        PlayerPrefs.SetInt("Spectator", 1);
        StartCoroutine(GM.ChangeSkin(SPlayer));
        Cover1.enabled = true;
        Cover2.enabled = true;
        Cover5.enabled = true;
        // LandscapeSmall is indexed by the watched player, so SPlayer must be a valid index there.
        UIPanel LSP = LZ.LandscapeSmall[SPlayer].GetComponent<UIPanel>();
        LSP.depth = 1;
        LSGlows.depth = 3;
        StatusBar.SetActive(false);
        VSelect.Slider.value = 0.6f;
    }
}
