/*
 * Controls a ready button used in two card-selection phases. In the first phase (FirstReady),
 * Update enables the button only once the required number of cards is chosen and the view slider
 * is at 0. A click there clears the selections and sends a "reh" command with the chosen cards
 * through CommandProcessing. Otherwise a click runs ReadyFunction: if ChangeButton has enabled the
 * button and VSelect.PFTrigger is set, it locks the cards and sends "chs" for SelectedCardName.
 * Between and GetRandom build a random order of card numbers, and the PunRPC methods update card
 * places, counters and covers for networked play.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class ReadyButton : MonoBehaviour
{
    public int posX = -50;
    public bool Select5 = true;
    public SelectedCards SC;
    public Transform SCObj;
    GameObject CardList;
    public float posY;
    string SpriteName;
    UISprite CardSprite;
    public UIAtlas Mini;
    public int Player;
    public UITextList textList;
    public StatusBar Status;
    public ViewSelect VSelect;
    public bool FirstReady;
    public string SelectedCardName;
    public GameMotor GM;
    public GameObject ListCardObject;
    public bool EmptyCards;
    /// <summary>
    /// Filled by GetRandom with each number from 1 to the card count exactly once; 0 marks a slot
    /// not yet filled.
    /// </summary>
    public int[] RandomNumbers;
    public BoxCollider Cover2;
    public BoxCollider Cover3;
    public string[] RBCards;
    public CommandProcessing CP;
    public int Number;
    public bool pressed;
    /// <summary>
    /// Set only by ChangeButton; ReadyFunction does nothing while it is false.
    /// </summary>
    public bool RBstatus;
    public GameObject CardVerify;

    /// <summary>
    /// One generator shared by every call to Between.
    /// </summary>
    static readonly RNGCryptoServiceProvider _generator = new RNGCryptoServiceProvider();

    void Start()
    {
        if (this.gameObject.name == "SelectCardReady")
        {
            RBstatus = false;
            ChangeButton(false, this.gameObject.name);
        }
      
    }
    /// <summary>
    /// Acts only in the first selection phase. One-player mode needs exactly the card count for the
    /// current building period, two-player mode exactly 5, and in both cases the slider must be at
    /// 0.
    /// </summary>
    void Update()
    {
        if (GM.Select5Card && FirstReady)
        {
            if (GM.OnePlayerMode)
            {
                if (SC.Counter == SC.NumberOfCards[SC.BuildingPeriod] && VSelect.Slider.value==0)
                {
                    GetComponent<UISprite>().spriteName = "ready";
                    GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "ready inactive";
                    GetComponent<BoxCollider>().enabled = false;
                }
            }
            else
            {
                if (SC.Counter == 5 && VSelect.Slider.value==0)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    GetComponent<UISprite>().spriteName = "ready";
                }
                else
                {
                    GetComponent<BoxCollider>().enabled = false;
                    GetComponent<UISprite>().spriteName = "ready inactive";
                }
            }
        }
    }
    public void OnClick()
    {
        PlayAudio.PlaySound("tap_sound");
        CardVerify.SetActive(false);
        StartCoroutine(ImReady());
    }
    public IEnumerator ImReady()
    {
        print("READY");
        if (FirstReady)
        {
            print("firstREADY");
          
            GM.TurnOnOffProcessCards(true);
            GetRandom();
            for (int i = 0; i < SC.NumberOfCards[SC.BuildingPeriod]; i++)
            {
                print(RandomNumbers[i]);
            }
            if (GM.OnePlayerMode)
            {
                GM.OnePlayerCardNumber = SC.NumberOfCards[SC.BuildingPeriod];
                Number = SC.NumberOfCards[SC.BuildingPeriod];
            }
            else
            {
                GM.Player1CardNumber = 5;
                GM.Player2CardNumber = 5;
                Number = 5;
            }
            // If the selected count does not match the required number, no command is sent.
            if (SC.Counter == Number)
            {
                yield return new WaitForSeconds(0.1f);
                foreach (Transform child in SCObj)
                {
                    UISprite Button = child.GetComponent<UISprite>();
                    SelectCard SelectC = child.GetComponent<SelectCard>();
                    Button.color=Color.white;
                    SelectC.Selected=false;
                }
                Status.DeActivate();
            
                // One-player mode resets blacklist slots 1 to 7 to "None", then blacklists the
                // chosen cards in slots 1 up to the card count.
                if (GM.OnePlayerMode)
                {
                    GM.Select5Card = false;
                    for (int i = 1; i < 8; i++)
                    {
                        SC.Blacklist[i] = "None";
                    }

                    for (int Card = 1; Card < SC.NumberOfCards[SC.BuildingPeriod]+1; Card++)
                    {
                        SC.Blacklist[Card] = SC.Cards[Card];
                    }
                }
                Player = PlayerPrefs.GetInt("CurrentPlayer");
                CardList = GameObject.Find("CardList" + Player);
                if (!GM.OnePlayerMode)
                {
                    // The multiplayer command carries exactly five cards, Cards[1] to Cards[5],
                    // joined by colons.
                    CP.Command = "reh:" + SC.Cards[1] + ":" + SC.Cards[2] + ":" + SC.Cards[3] + ":" + SC.Cards[4] + ":" + SC.Cards[5];
                    StartCoroutine(CP.Process());
                }
                else
                {
                    Debug.Log(SC.BuildingPeriod);
                    Debug.Log("SC:" + SC.NumberOfCards[SC.BuildingPeriod]);
                    CP.OneCardNumber = SC.NumberOfCards[SC.BuildingPeriod];
                    CP.Command = "reh1P";
                    Debug.Log(SC.NumberOfCards[SC.BuildingPeriod]);
                    // The one-player command always has eight card fields: chosen cards fill the
                    // slots up to the count and "None" pads the rest. Example: with 3 cards it is
                    // reh1P, then the three names, then five None.
                    for (int i = 1; i < 9; i++)
                    {
                        if (i > SC.NumberOfCards[SC.BuildingPeriod])
                        {

                            CP.Command += ":None";
                            Debug.Log("NONE");
                        }
                        else
                        {
                            CP.Command += ":" + SC.Cards[i];
                            Debug.Log("CARD");
                        }
                    }
                    StartCoroutine(CP.Process());
                }
            }



        }
        else
        {
            StartCoroutine(ReadyFunction());
        }
       
    }

    public IEnumerator ReadyFunction()
    {
        CardVerify.SetActive(false);
        // The collider is disabled and Cover2 enabled before anything else, so the button cannot
        // be pressed twice while the choice is sent.
        if (RBstatus)
        {
            pressed = true;
            BoxCollider boxcol = this.gameObject.GetComponent<BoxCollider>();
            boxcol.enabled = false;
            Cover2.enabled = true;
            Status.DeActivate();
            Player = PlayerPrefs.GetInt("CurrentPlayer");
            print("READY: " + Player);
            GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
            if (VSelect.PFTrigger)
            {
                // When GM.OnePlayerCardNumber is above 2 it waits 0.7 seconds before turning the
                // cards off.
                if (GM.OnePlayerCardNumber > 2)
                {
                    yield return new WaitForSeconds(0.7f);
                }
                GM.TurnOnOffCards(false, this.gameObject.name);
                GM.OnOffCard = false;
                GM.TurnOnOffProcessCards(false);

                PopUp POP = GameObject.Find("PopUpManager").GetComponent<PopUp>();
                // POP.PP is set only for a player not marked as droid in PlayerPrefs: true in
                // multiplayer, false in one-player mode.
                if (PlayerPrefs.GetInt("Player" + Player + "IsDroid") == 0)
                {
                    if (!GM.OnePlayerMode)
                    {
                        POP.PP = true;
                    }
                    else
                    {
                        POP.PP = false;
                    }
                }
                    CP.ListCardObject = ListCardObject;
                    CP.Command = "chs:" + SelectedCardName;
                    StartCoroutine(CP.Process());

               
            }
            
        }
    }
    /// <summary>
    /// Maps one random byte (0 to 255) onto minimumValue to maximumValue inclusive: the byte over
    /// 255, less a tiny amount so 255 stays below 1, times the range size, floored. Example:
    /// Between(1, 5) returns 5 for byte 255 and 1 for byte 0.
    /// </summary>
    public static int Between(int minimumValue, int maximumValue)
    {
        byte[] randomNumber = new byte[1];

        _generator.GetBytes(randomNumber);
        double asciiValueOfRandomCharacter = Convert.ToDouble(randomNumber[0]);
        double multiplier = Math.Max(0, (asciiValueOfRandomCharacter / 255d) - 0.00000000001d);
        int range = maximumValue - minimumValue + 1;
        double randomValueInRange = Math.Floor(multiplier * range);
        return (int)(minimumValue + randomValueInRange);
    }

    /// <summary>
    /// Draws with Between until every slot holds a distinct value and rejects repeats. Draws start
    /// at 1 while the array starts at zeros, so a non-zero last slot means all slots are filled.
    /// Example: with 3 cards the draws 2, 2 (rejected), 3, 1 give 2,3,1.
    /// </summary>
    void GetRandom()
    {
        RandomNumbers = new int[SC.NumberOfCards[SC.BuildingPeriod]];
        bool loop = true;
        int RandomIndex = 0;
        bool have = false;
        while (loop)
        {
          have=false;
            int RandomNumber = Between(1, SC.NumberOfCards[SC.BuildingPeriod]);
            foreach (int Number in RandomNumbers)
            {
                if (RandomNumber == Number)
                {
                    have = true;
                    break;
                }
            }
            if (have)
                continue;
            else
            {
                RandomNumbers[RandomIndex] = RandomNumber;
                RandomIndex++;
                if (RandomNumbers[SC.NumberOfCards[SC.BuildingPeriod] - 1] != 0)
                {
                    loop = false;
                }
            }
        }
    }
    /// <summary>
    /// Adds the named card prefab from Resources under "Player{id}Cards", moves it to the position
    /// and rotation of "CardPlace{id}", and shows that place's sprite.
    /// </summary>
    [PunRPC]
    void PlaceMultiCard(string selectedCardName, int id)
    {
            CardList = GameObject.Find("Player" + id + "Cards");
            Debug.Log(CardList.name);
            GameObject Go;
            GameObject CardByFirst = NGUITools.AddChild(CardList.gameObject, Resources.Load(selectedCardName) as GameObject);
            Go = GameObject.Find("CardPlace"+id);
            UISprite GoSprite = Go.GetComponent<UISprite>();
            UISprite CardBySprite = CardByFirst.GetComponent<UISprite>();
            CardByFirst.transform.position = Go.transform.position;
            CardByFirst.transform.rotation = Go.transform.rotation;

            GoSprite.enabled=true;
    }
    [PunRPC]
    void PrintSelect5Counter()
    {
        // The counter shown comes from the "MultiCounter" PlayerPrefs key.
        textList.textLabel.text = PlayerPrefs.GetInt("MultiCounter") + " of 2 player selected 5 cards";
    }
    [PunRPC]
    void PrintSelectOneCounter()
    {
        textList.textLabel.text = PlayerPrefs.GetInt("MultiCounter") + " of 2 player selected a card";
    }
    [PunRPC]
    void DeleteCovers()
    {
        Cover2.enabled = false;
    }
    [PunRPC]
    void Select5Card()
    {
        // Sends the same five-card command as the multiplayer branch of ImReady.
        CP.Command = "reh:" + SC.Cards[1] +":" + SC.Cards[2] + ":" + SC.Cards[3] + ":" + SC.Cards[4] + ":" + SC.Cards[5];
        StartCoroutine(CP.Process());
    }

    /// <summary>
    /// Sets the sprite, the collider and RBstatus together so the button's look and clickability
    /// always match; the name argument is only logged.
    /// </summary>
    public void ChangeButton(bool status, string gameobjectname)
    {
        Debug.Log("ChangeButton:" + status + " " + gameobjectname);
        UISprite myButton = this.gameObject.GetComponent<UISprite>();
        if (!status)
        {
            myButton.spriteName = "ready inactive";
            this.GetComponent<BoxCollider>().enabled = false;
            RBstatus = false;
        }
        else
        {
            myButton.spriteName = "ready";
            this.GetComponent<BoxCollider>().enabled = true;
            RBstatus = true;
        }
    }
}
