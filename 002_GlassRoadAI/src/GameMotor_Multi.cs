/*
 * Drives the turn cycle of a networked match on top of GameMotor. Three phase flags (select-five,
 * select and playing) are advanced by ReadyFunction once every seat has reported ready.
 * nextPlayer_multi moves CurrentPlayer around the table and turns the local cards on or off; in
 * the playing phase it starts CheckCards_multi, which resolves the played specialist card and then
 * calls nextPlayer_multi again, so turns chain until the rounds run out. CheckCards_multi matches
 * the played card against every other seat's card list, puts matching seats into a must-card
 * period and pauses on the public Wait flag between steps. Two-player games add a card count per
 * player and a round limit. Photon RPCs carry finish counts and scores between clients.
 */
#region Using

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

public class GameMotor_Multi : MonoBehaviour
{
    /// <summary>
    /// Shared game state; this class reads and writes its phase flags (Select5Card, SelectPeriod,
    /// PlayingPeriod, MustCardPeriod) so that both sides stay in step.
    /// </summary>
    public GameMotor GM;

    public UITextList textListSmall;
    /// <summary>
    /// The three flags mark the current phase; each transition in this class turns one on and the
    /// others off.
    /// </summary>
    public bool Select5Period;
    public bool SelectPeriod;
    public bool PlayingPeriod;
    /// <summary>
    /// Count of ready signals in the current phase; it is reset to 0 when it reaches
    /// GM.NumberOfPlayers.
    /// </summary>
    public int playersReady;
    public StatusBar Status;

    /// <summary>
    /// Local seat number, copied from GM.CurrentPlayer in Start and compared with CurrentPlayer to
    /// decide whether this client owns the turn.
    /// </summary>
    private int ID;
    private bool End;

    public PopUp POP;

    /// <summary>
    /// Seat whose turn it is, 1-based; 0 means the select period, in which every seat picks a card.
    /// </summary>
    public int CurrentPlayer;
    /// <summary>
    /// Two-player turn counter; after two turns nextPlayer_multi sends the turn back to
    /// GM.startingPlayer.
    /// </summary>
    public int counter;
    /// <summary>
    /// Completed rounds; in two-player mode the game finishes when a round ends with this already
    /// at 4.
    /// </summary>
    public int RoundCount;

    /// <summary>
    /// Set by CheckCards_multi when another seat holds the played card. While it is set,
    /// nextPlayer_multi skips the round-end check, and both two-player counts drop by one.
    /// </summary>
    public bool MustCardPeriod;
    public ViewSelect VS;
    /// <summary>
    /// Per-seat card lists found by name in Start; CheckCards_multi scans the first child of each
    /// one for the played card.
    /// </summary>
    private GameObject CardList1;
    private GameObject CardList2;
    private GameObject CardList3;
    private GameObject CardList4;
    public BoxCollider Cover;

    public ReadyButton RB;
    /// <summary>
    /// Panels that slide in for seats holding the played card; in two-player mode seat 2 uses
    /// MustCard3.
    /// </summary>
    public GameObject MustCard1;
    public GameObject MustCard2;
    public GameObject MustCard3;
    public GameObject MustCard4;
    /// <summary>
    /// Indexed by seat number 1 to 4, so these arrays need at least five elements; index 0 is not
    /// used here.
    /// </summary>
    public GameObject[] MustCardTop;
    public GameObject[] MustCardDown;

    /// <summary>
    /// Cards left per player in two-player mode; when either count reaches 0 outside a must-card
    /// period, the round ends.
    /// </summary>
    public int Player1CardNumber;
    public int Player2CardNumber;

    public UIPanel[] LandScapeSmall;
    public UIPanel[] LandScapeLarge;
    private bool Started;
    public int Limit;
    /// <summary>
    /// Public pause flag: CheckCards_multi sets it true and yields each frame until it turns false,
    /// and nothing in this class clears it.
    /// </summary>
    public bool Wait;
    /// <summary>
    /// NGUI color tag of the last seat announced, reused by later messages.
    /// </summary>
    private string color;
    private RoomInfo[] roomInfo;
    private PlayerRawMaterials PRM;
    /// <summary>
    /// Set when the two-player game reaches its last round, so the select bar is no longer shown.
    /// </summary>
    private bool Finish;

    /// <summary>
    /// Caches scene objects and resets all phase and turn state to the select-five phase. It also
    /// marks every other seat's score as -1 until sendMyScore writes it.
    /// </summary>
    private void Start()
    {
        PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        
        // Destroy takes effect at the end of the frame, so the rest of Start still runs when
        // Multiplayer is off.
        if (!GM.Multiplayer)
        {
            Destroy(this);
        }

        CardList1 = GameObject.Find("CardList1");
        CardList2 = GameObject.Find("CardList2");
        CardList3 = GameObject.Find("CardList3");
        CardList4 = GameObject.Find("CardList4");

        Finish = false;
        ID = GM.CurrentPlayer;
        Select5Period = true;
        SelectPeriod = false;
        PlayingPeriod = false;
        playersReady = 0;
        CurrentPlayer = 0;
        counter = 0;
        Started = false;

        // Resets the global time scale so the timed waits in the coroutines below advance.
        Time.timeScale = 1;

        // Seats are 1-based, so the loop runs from 1 to NumberOfPlayers inclusive; with 3 players
        // it sets seats 1 to 3, except the local one.
        for (int i = 1; i < GM.NumberOfPlayers + 1; i++)
        {
            if (i != GM.CurrentPlayer)
            {
                PRM.ScoreValue[i] = -1;
            }
        }
    }

    /// <summary>
    /// Debug keys: 3 logs the stored CardLock value, and 4 logs the Photon room list size and the
    /// current room's settings.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Debug.Log("CardLock:" + PlayerPrefs.GetInt("CardLock"));
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            roomInfo = PhotonNetwork.GetRoomList();
            Debug.Log(roomInfo.Length);
            Debug.Log(PhotonNetwork.room.name);
            Debug.Log(PhotonNetwork.room.visible);
            Debug.Log(PhotonNetwork.room.open);
        }
    }

    /// <summary>
    /// Called once per ready signal; owner is true when the signal comes from this client, which
    /// then locks its own cards. When the count reaches NumberOfPlayers, it resets to 0 and moves
    /// select-five to select, or select to playing. A full count reached in the playing phase only
    /// resets the count.
    /// </summary>
    public void ReadyFunction(bool owner)
    {
        playersReady++;
        Debug.Log("Ready");
        if (owner) TurnOnOffCards(false);

        if (playersReady == GM.NumberOfPlayers)
        {
            playersReady = 0;
            if (Select5Period)
            {
                Debug.Log("SelectPeriod");
                RB.ChangeButton(false, name);
                TurnOnOffCards(true);
                Select5Period = false;
                GM.Select5Card = false;
                GM.SelectPeriod = true;
                SelectPeriod = true;
                PlayingPeriod = false;

                textListSmall.textLabel.text = playersReady + "/" + GM.NumberOfPlayers + " is ready!";
                textListSmall.textLabel.text = "Select Period is started!";
                // Backs up one seat so that the next increment in nextPlayer_multi lands on the
                // starting player: startingPlayer 3 gives 2 here and 3 after the increment.
                CurrentPlayer = GM.startingPlayer - 1;
                if (CurrentPlayer == GM.CurrentPlayer) RB.FirstReady = false;

                Status.DeActivate();

                // Only two-player mode advances the turn here; with more seats the select phase
                // starts without a turn change.
                if (GM.TwoPlayerMode)
                {
                    nextPlayer_multi();
                }
            }
            else if (SelectPeriod)
            {
                Debug.Log("PlayingPeriod");
                textListSmall.textLabel.text = playersReady + "/" + GM.NumberOfPlayers + " is ready!";
                textListSmall.textLabel.text = "Playing Period is started!";
                SelectPeriod = false;
                Select5Period = false;
                GM.SelectPeriod = false;
                GM.PlayingPeriod = true;
                PlayingPeriod = true;
                // Enters the playing phase by advancing to the next seat, which starts
                // CheckCards_multi for that seat.
                nextPlayer_multi();
            }
        }
        else
        {
            textListSmall.textLabel.text = playersReady + "/" + GM.NumberOfPlayers + " is ready!";
        }
    }

    /// <summary>
    /// Advances the turn, handles two-player round ends and toggles the local cards. In the playing
    /// phase it starts CheckCards_multi, which calls back here when it is done, forming the turn
    /// loop.
    /// </summary>
    private void nextPlayer_multi()
    {
        Debug.Log("NEXT PLAYER MULTI");

        if (GM.TwoPlayerMode)
        {
            // In two-player mode a round ends once either player runs out of cards, except during
            // a must-card period or after GM.End.
            if (Player1CardNumber == 0 || Player2CardNumber == 0)
            {
                if (!MustCardPeriod && !GM.End)
                {
                    // When RoundCount has already reached 4, the game finishes instead: old cards
                    // are removed, the finish status shows and the processing cards are turned on.
                    if (RoundCount == 4)
                    {
                        PlayerRawMaterials getPRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
                        StartCoroutine(GM.DeleteOldCards());
                        Debug.Log("FINISH MULTI");
                        StartCoroutine(Status.Activate("Finish", string.Empty, 0));
                        Finish = true;
                        GM.TurnOnOffProcessCards(true);
                    }
                    else
                    {
                        // Otherwise a new round starts: the hand and old cards are cleared, the
                        // turn state goes back to 0, the phase returns to select-five and the view
                        // is reset for the first card.
                        RoundCount++;
                        Debug.Log("NEXT ROUND");
                        StartCoroutine(GM.DeleteOldCards());
                        GM.DeleteHand();
                        GM.nextRound("MultiGM");
                        CurrentPlayer = 0;
                        counter = 0;

                        VS.PFTrigger = false;
                        VS.FirstCardView = true;
                        Select5Period = true;
                        GM.ShowStatus("NextRound");
                        SelectPeriod = false;
                        PlayingPeriod = false;
                        RB.FirstReady = true;
                    }
                    // Returns early, so no turn advance or card toggling happens on a round
                    // change.
                    return;
                }
            }

            // Two-player alternation: counter counts the turns since the starting player, and at 2
            // the turn returns to GM.startingPlayer. With startingPlayer 1 and CurrentPlayer 0,
            // the turns go 1 (counter 1), then 2 (counter 2), then 1 again with counter reset to
            // 1.
            if (counter == 2)
            {
                CurrentPlayer = GM.startingPlayer;
                counter = 1;
            }
            else
            {
                // Wraps from the last seat to seat 1.
                if (CurrentPlayer == GM.NumberOfPlayers)
                {
                    CurrentPlayer = 1;
                }
                else
                {
                    CurrentPlayer++;
                }
                counter++;
            }
        }
        else
        {
            // With more than two seats, passing the last seat wraps to 0, the select period. The
            // round count rises, played cards are cleared, the local cards are turned back on and
            // the select bar shows.
            if (CurrentPlayer == GM.NumberOfPlayers)
            {
                Debug.Log("PP END!");
                Debug.Log("OIUYTRE");
                CurrentPlayer = 0;
                RoundCount++;
                DeleteOldCards();
                TurnOnOffCards(true);
                SelectPeriod = true;
                StartCoroutine(Status.Activate("SelectCardBar", string.Empty, 0));
                GM.SelectPeriod = true;
                POP.SelectPeriod = true;
                PlayingPeriod = false;
            }
            else
            {
                CurrentPlayer++;
            }
        }

        // In the select period only the seat matching GM.MultiID gets the select bar and its
        // cards.
        if (SelectPeriod && !Finish)
        {
            Debug.Log(CurrentPlayer);
            Debug.Log(GM.MultiID);
            Debug.Log("OIUYTRE111");
            if (CurrentPlayer == GM.MultiID)
            {
                StartCoroutine(Status.Activate("SelectCardBar", string.Empty, 0));
                TurnOnOffCards(true);
            }
        }

        // Picks the NGUI color tag for the announced seat name; seat 0 keeps the previous color.
        switch (CurrentPlayer)
        {
            case 1:
                color = "[4E78AD]";
                break;
            case 2:
                color = "[759A47]";
                break;
            case 3:
                color = "[705D9A]";
                break;
            case 4:
                color = "[DC6B57]";
                break;
        }

        // Seat 0 is the select period, in which every seat selects a card.
        if (GM.CurrentPlayer == CurrentPlayer || CurrentPlayer == 0)
        {
            // Reached when this client holds the turn or the select period is running, so its
            // cards are enabled.
            Debug.Log("BE");
            TurnOnOffCards(true);
        }
        else
        {
            Debug.Log("KI");
            TurnOnOffCards(false);
        }

        // The name comes from the PlayerPrefs key Player<n>Name, and the [-] tag ends the color.
        if (CurrentPlayer != 0)
            textListSmall.Add(Localization.Get("its") + color +
                              PlayerPrefs.GetString("Player" + CurrentPlayer + "Name") + "[-]" + Localization.Get("turn"));

        // Two-player turns clear the previously played cards, except in select-five and while a
        // must-card period is resolving.
        if (GM.TwoPlayerMode && !Select5Period && !MustCardPeriod)
            DeleteOldCards();

        // owner is true only on the client whose local seat holds the turn.
        if (PlayingPeriod)
        {
            bool owner;
            if (ID == CurrentPlayer) owner = true;
            else owner = false;
            StartCoroutine(CheckCards_multi(owner));
        }
    }

    /// <summary>
    /// Resolves the current player's played specialist card. It locks the card, finds matching
    /// cards in the other seats' lists and lets each matching seat act in table order. It then
    /// hides the panels, updates the two-player card counts and calls nextPlayer_multi. The
    /// one-second yields let the slider and tweens finish.
    /// </summary>
    public IEnumerator CheckCards_multi(bool owner)
    {
        Debug.Log("CheckCards");
        Debug.Log("owner:" + owner + " ,ID" + CurrentPlayer);

        TurnOnOffCards(false);
        // Non-owners with the Spectator preference set to 1 switch to watching their own board.
        if (GM.Multiplayer && !owner)
        {
            Spectator Spec = GameObject.Find("PlayerShield" + GM.CurrentPlayer).GetComponent<Spectator>();
            if (PlayerPrefs.GetInt("Spectator") == 1)
            {
                Spec.watchMyBoard();
            }
        }

        // If the view slider is off its rest position, it is reset and the coroutine waits a
        // second for the view to move back.
        if (VS.Slider.value != 0)
        {
            VS.Slider.value = 0;
            yield return new WaitForSeconds(1);
        }

        // Locks the played card: removing its collider stops clicks, and every child except Label
        // is destroyed.
        GameObject SpecCard = GameObject.Find("Player" + CurrentPlayer + "Cards/SpecialistCard");

        BoxCollider SpecCardColl = SpecCard.GetComponent<BoxCollider>();
        Destroy(SpecCardColl);
        foreach (Transform kidlette in SpecCard.transform)
        {
            if (kidlette.transform.name != "Label")
            {
                Destroy(kidlette.gameObject);
            }
        }

        OriginalCardName OCN = SpecCard.GetComponent<OriginalCardName>();
        UISprite SpecCardSprite = SpecCard.GetComponent<UISprite>();

        bool Has1 = false;
        bool Has2 = false;
        bool Has3 = false;
        bool Has4 = false;

        yield return new WaitForSeconds(1f);

        // The owner draws the card at depth 11; others use 10 until it is raised to 11 after the
        // scan.
        if (owner)
        {
            SpecCardSprite.depth = 11;
        }
        else
        {
            SpecCardSprite.depth = 10;
        }

        PopUpSwitcher PUSScript = SpecCard.GetComponent<PopUpSwitcher>();

        // Seat 1 is checked only when it is not the current player and has fewer than two must
        // cards. A child named like the played card's original name counts as a match. The first
        // match fills the top slot and a second fills the bottom slot, so the counter rises to at
        // most 2.
        if (GM.MustCardCounter[1] < 2 && CurrentPlayer != 1)
        {
            foreach (Transform kidlette in CardList1.transform.GetChild(0).transform)
            {
                if (kidlette.name == OCN.OriginalName)
                {
                    if (GM.MustCardCounter[1] == 0)
                    {
                        UISprite MustCardTopSprite = MustCardTop[1].GetComponent<UISprite>();
                        MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardTop1").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[1] += 1;
                    }
                    else if (GM.MustCardCounter[1] == 1)
                    {
                        UISprite MustCardDownSprite = MustCardDown[1].GetComponent<UISprite>();
                        MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardBottom1").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[1] += 1;
                    }
                    Has1 = true;
                    // Renaming the child means later scans no longer find it under its old name;
                    // the gray tint and removed PopUpSwitcher mark it as used.
                    kidlette.name = "Eaten";
                    UISprite MushCardSprite = MustCard1.GetComponent<UISprite>();
                    MushCardSprite.spriteName = SpecCardSprite.spriteName;
                    UISprite Button = kidlette.GetComponent<UISprite>();
                    Button.color = Color.gray;
                    Destroy(kidlette.GetComponent<PopUpSwitcher>());
                    // Slides the seat's panel in over one second; the passive positions near the
                    // end of the coroutine slide it back out.
                    Vector3 ActivePositon = new Vector3(115, 0, 0);
                    iTween.MoveTo(MustCard1, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, 
                        "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", 
                        "oncompletetarget", MustCard1));
                }
            }
        }

        // Same scan for seat 2; in two-player mode its panel is MustCard3, shown at the seat-3
        // position.
        if (GM.MustCardCounter[2] < 2 && CurrentPlayer != 2)
        {
            foreach (Transform kidlette in CardList2.transform.GetChild(0).transform)
            {
                if (kidlette.name == OCN.OriginalName)
                {
                    if (GM.MustCardCounter[2] == 0)
                    {
                        UISprite MustCardTopSprite = MustCardTop[2].GetComponent<UISprite>();
                        MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardTop2").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[2] += 1;
                    }
                    else if (GM.MustCardCounter[2] == 1)
                    {
                        UISprite MustCardDownSprite = MustCardDown[2].GetComponent<UISprite>();
                        MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardBottom2").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[2] += 1;
                    }
                    Has2 = true;
                    kidlette.name = "Eaten";
                    UISprite MushCardSprite;
                    if (GM.TwoPlayerMode)
                    {
                        MushCardSprite = MustCard3.GetComponent<UISprite>();
                    }
                    else
                    {
                        MushCardSprite = MustCard2.GetComponent<UISprite>();
                    }
                    MushCardSprite.spriteName = SpecCardSprite.spriteName;
                    UISprite Button = kidlette.GetComponent<UISprite>();
                    Button.color = Color.gray;
                    Destroy(kidlette.GetComponent<PopUpSwitcher>());
                    if (GM.TwoPlayerMode)
                    {
                        Vector3 ActivePositon = new Vector3(-8, 420, 0);
                        iTween.MoveTo(MustCard3, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon,
                            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
                            "oncompletetarget", MustCard3));
                    }
                    else
                    {
                        Vector3 ActivePositon = new Vector3(-172, 172, 0);
                        iTween.MoveTo(MustCard2, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon,
                            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
                            "oncompletetarget", MustCard2));
                    }
                }
            }
        }

        // Same scan for seat 3.
        if (GM.MustCardCounter[3] < 2 && CurrentPlayer != 3)
        {
            foreach (Transform kidlette in CardList3.transform.GetChild(0).transform)
            {
                if (kidlette.name == OCN.OriginalName)
                {
                    if (GM.MustCardCounter[3] == 0)
                    {
                        UISprite MustCardTopSprite = MustCardTop[3].GetComponent<UISprite>();
                        MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardTop3").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[3] += 1;
                    }
                    else if (GM.MustCardCounter[3] == 1)
                    {
                        UISprite MustCardDownSprite = MustCardDown[3].GetComponent<UISprite>();
                        MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardBottom3").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[3] += 1;
                    }
                    Has3 = true;
                    kidlette.name = "Eaten";
                    UISprite MushCardSprite = MustCard3.GetComponent<UISprite>();
                    MushCardSprite.spriteName = SpecCardSprite.spriteName;
                    UISprite Button = kidlette.GetComponent<UISprite>();
                    Button.color = Color.gray;
                    Destroy(kidlette.GetComponent<PopUpSwitcher>());

                    Vector3 ActivePositon = new Vector3(-8, 420, 0);
                    iTween.MoveTo(MustCard3, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon,
                        "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
                        "oncompletetarget", MustCard3));
                }
            }
        }

        // Same scan for seat 4.
        if (GM.MustCardCounter[4] < 2 && CurrentPlayer != 4)
        {
            foreach (Transform kidlette in CardList4.transform.GetChild(0).transform)
            {
                if (kidlette.name == OCN.OriginalName)
                {
                    if (GM.MustCardCounter[4] == 0)
                    {
                        UISprite MustCardTopSprite = MustCardTop[4].GetComponent<UISprite>();
                        MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardTop4").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[4] += 1;
                    }
                    else if (GM.MustCardCounter[4] == 1)
                    {
                        UISprite MustCardDownSprite = MustCardDown[4].GetComponent<UISprite>();
                        MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
                        GameObject.Find("MiniCardBottom4").GetComponent<UISprite>().enabled = true;
                        GM.MustCardCounter[4] += 1;
                    }
                    Has4 = true;
                    kidlette.name = "Eaten";
                    UISprite MushCardSprite = MustCard4.GetComponent<UISprite>();
                    MushCardSprite.spriteName = SpecCardSprite.spriteName;
                    UISprite Button = kidlette.GetComponent<UISprite>();
                    Button.color = Color.gray;
                    Destroy(kidlette.GetComponent<PopUpSwitcher>());
                    Vector3 ActivePositon = new Vector3(276, 276, 0);
                    iTween.MoveTo(MustCard4, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon,
                        "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
                        "oncompletetarget", MustCard4));
                }
            }
        }

        print(Has1 + "+" + Has2 + "+" + Has3 + "+" + Has4);

        SpecCardSprite.depth = 11;

        // With no match CardFunctions becomes 2; with any match it becomes 1 and the must-card
        // period starts.
        if (!Has1 && !Has2 && !Has3 && !Has4)
        {
            GM.CardFunctions = 2;
        }
        else
        {
            GM.CardFunctions = 1;
            GM.MustCardPeriod = true;
            MustCardPeriod = true;
        }

        // First pause: waits until Wait is cleared before any matching seat acts.
        Wait = true;
        while (Wait)
        {
            yield return null;
        }

        // Visits every seat once, starting after the current player and wrapping: with 4 seats and
        // CurrentPlayer 2 the order is 3, 4, 1, 2. Each seat with a match gets the played card's
        // PopUpSwitcher enabled if it is the local seat; then the coroutine waits a second and
        // pauses on Wait again.
        int Player = CurrentPlayer;
        for (int i = 1; i < GM.NumberOfPlayers + 1; i++)
        {
            if (Player == GM.NumberOfPlayers)
            {
                Player = 1;
            }
            else
            {
                Player++;
            }
            switch (Player)
            {
                case 1:
                    if (Has1)
                    {
                        if (GM.CurrentPlayer == 1)
                        {
                            PUSScript.enabled = true;
                        }
                        yield return new WaitForSeconds(1);
                        Wait = true;
                        while (Wait)
                        {
                            yield return null;
                        }
                    }
                    break;
                case 2:
                    if (Has2)
                    {
                        if (GM.CurrentPlayer == 2)
                        {
                            PUSScript.enabled = true;
                        }
                        yield return new WaitForSeconds(1);
                        Wait = true;
                        while (Wait)
                        {
                            yield return null;
                        }
                    }
                    break;
                case 3:
                    if (Has3)
                    {
                        if (GM.CurrentPlayer == 3)
                        {
                            PUSScript.enabled = true;
                        }
                        yield return new WaitForSeconds(1);
                        Wait = true;
                        while (Wait)
                        {
                            yield return null;
                        }
                    }
                    break;
                case 4:
                    if (Has4)
                    {
                        if (GM.CurrentPlayer == 4)
                        {
                            PUSScript.enabled = true;
                        }
                        yield return new WaitForSeconds(1);
                        Wait = true;
                        while (Wait)
                        {
                            yield return null;
                        }
                    }
                    break;
            }
        }

        // All four panels slide back to their passive positions, whether they were shown or not,
        // and the wait lets the tweens finish.
        Vector3 pasivePosition = new Vector3(115, -192, 0);
        iTween.MoveTo(MustCard1, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition,
            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
            "oncompletetarget", MustCard1));

        pasivePosition = new Vector3(-350, 172, 0);
        iTween.MoveTo(MustCard2, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition,
            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
            "oncompletetarget", MustCard2));

        pasivePosition = new Vector3(-8, 610, 0);
        iTween.MoveTo(MustCard3, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition,
            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
            "oncompletetarget", MustCard3));

        pasivePosition = new Vector3(465, 276, 0);
        iTween.MoveTo(MustCard4, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition,
            "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween",
            "oncompletetarget", MustCard4));
        yield return new WaitForSeconds(1);
        
        // Two-player card counts: a plain turn costs only the current player a card, while a
        // must-card period costs both players one. For example, counts of 3 and 3 with a match
        // become 2 and 2.
        if (GM.TwoPlayerMode)
        {
            if (!MustCardPeriod)
            {
                if (CurrentPlayer == 1) Player1CardNumber--;
                else if (CurrentPlayer == 2) Player2CardNumber--;
            }
            else
            {
                Player1CardNumber--;
                Player2CardNumber--;
            }
        }

        // Clears the must-card flags before nextPlayer_multi runs, so its round-end check is not
        // skipped.
        GM.MustCardPeriod = false;
        MustCardPeriod = false;
        
        nextPlayer_multi();
    }


    /// <summary>
    /// Clears played cards for seats 1 to 4 regardless of player count and resets each existing
    /// card place to its hidden CardCover&lt;n&gt; sprite; card places that are not found are
    /// skipped.
    /// </summary>
    private void DeleteOldCards()
    {
        Debug.Log("DeleteOldCards Multi");
        for (int i = 1; i < 5; i++)
        {
            GameObject CardToDelete = GameObject.Find("Player" + i + "Cards/SpecialistCard");

            Destroy(CardToDelete);

            GameObject CardPlace = null;

            CardPlace = GameObject.Find("CardPlace" + i);

            if(CardPlace != null){
            UISprite CardPlaceSprite = CardPlace.GetComponent<UISprite>();
            CardPlaceSprite.enabled = false;
            CardPlaceSprite.spriteName = "CardCover" + i;
            }
        }
    }

    /// <summary>
    /// Forwards to GM with a tag naming this caller.
    /// </summary>
    private void TurnOnOffCards(bool value)
    {
        Debug.Log("TURNONOFF");
        Debug.Log("ID:" + GM.CurrentPlayer + ", Value:" + value);
        GM.TurnOnOffCards(value, "TurnOnOffCards Multi");
    }

    /// <summary>
    /// Sets the time scale to 1 before the two-second wait, since WaitForSeconds uses scaled time.
    /// Afterwards the cover collider stops blocking input and Started is set.
    /// </summary>
    System.Collections.IEnumerator StartGame()
    {
        textListSmall.textLabel.text = "Game Started!";
        Time.timeScale = 1f;
        yield return new WaitForSeconds(2);
        Cover.enabled = false;
        Started = true;
    }

    /// <summary>
    /// Sends RiseFinishCounter to every client including this one, so each client's counter rises
    /// once per call.
    /// </summary>
    public void CallRiseFinishCounter()
    {
        GetComponent<PhotonView>().RPC("RiseFinishCounter", PhotonTargets.All);
    }

    /// <summary>
    /// When the count reaches NumberOfPlayers, each client starts the two-player end sequence.
    /// </summary>
    [PunRPC]
    public void RiseFinishCounter()
    {
        GM.finishRoundCounter++;
        if(GM.finishRoundCounter == GM.NumberOfPlayers)
        {
            StartCoroutine(GM.TwoPlayerEnd());
        }
    }

    /// <summary>
    /// Stores a score from the network in the slot for seat ID, replacing the -1 set in Start; the
    /// ID parameter hides the field of the same name.
    /// </summary>
    [PunRPC]
    public void sendMyScore(int ID, float Score)
    {
        PlayerRawMaterials getPRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        Debug.Log("SendScore[" + ID + "]:" + Score);
        getPRM.ScoreValue[ID] = Score;
    }

    /// <summary>
    /// Announces a leaving player by the name stored for their Photon ID, prefixed by the color tag
    /// last used for a turn announcement.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        textListSmall.Add(color 
                          + PlayerPrefs.GetString("Player" + player.ID + "Name") + "[-] " + Localization.Get("leftTheGame"));
    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }
}
