/*
 * Runs the turn and round flow of a card-and-building game for one to four seats: whose turn it
 * is, which phase is active and when scoring ends the game. Much of the shared state lives in
 * PlayerPrefs. The "CurrentPlayer" pref holds the seat that just moved, and nextPlayer advances it
 * with wraparound, so a caller picks the next mover by writing that seat minus one before calling.
 * Each round opens with a five-card selection and then alternates select and playing periods. In
 * the playing period CheckCards reveals the current seat's specialist card, lets every other seat
 * holding the same card act on it, and returns control through nextPlayer. nextRound rotates the
 * starting player and reloads building cards; after the last round FinishRound hands out final
 * turns before TwoPlayerEnd or TheEnd score the game, while a solo game ends through OnePlayerEnd
 * from Update.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.IO;

public class GameMotor : MonoBehaviour
{
	/// <summary>
	/// Seats are numbered 1 to NumberOfPlayers. After nextPlayer, CurrentPlayer is the seat whose
	/// turn it is, and Round counts from 1 toward RoundNumber.
	/// </summary>
	public int NumberOfPlayers, CurrentPlayer, Round;

	/// <summary>
	/// SelectPeriod and PlayingPeriod alternate within a round. TPlayingPeriod and OPlayingPeriod
	/// are raised by CheckCards while a revealed card resolves in two-player and solo play.
	/// </summary>
	public bool SelectPeriod, PlayingPeriod, TPlayingPeriod, OPlayingPeriod;
	public ViewSelect VSelect;
	public SelectedCards SC;
	public bool Supplier;
	public StatusBar Status;
	public GameObject Player1BW, Player2BW, Player3BW, Player4BW, Player1GW, Player2GW, Player3GW, Player4GW;
	public UISprite[] wheelTopCover,wheelBottomCover;
	private UIPanel Player1BP, Player2BP, Player3BP, Player4BP,Player1GP, Player2GP, Player3GP, Player4GP;
	public GameObject Player1LS, Player2LS, Player3LS, Player4LS;
	public UIPanel[] LandScapeSmall, LandScapeLarge;
	private UIPanel CardList1Panel, CardList2Panel, CardList3Panel, CardList4Panel;
	private FadeInOut Fade,CFade;
	private GameObject BonusList1,BonusList2,BonusList3,BonusList4;
	private GameObject ProcessingList1,ProcessingList2,ProcessingList3,ProcessingList4;
	public SpecialistBar SpecBar;
	private SpecialistBar Menu;
	public UIPanel[] PrivateProcess,PrivateImmediate,PrivateBonus;
	public bool Loaded;
	private DataBase DB;
	public GameObject LSBoar, LSDeer, LSOwl, LSSwan;
	private string color;
	[HideInInspector]
	public GameObject[] CardPlace = new GameObject[5];
	public GameObject[]CardList = new GameObject[5];
	public Spawn_BuildingCards SpawnBonusBuilding,SpawnImmediateBuilding,SpawnProcessingBuilding;
	public Transform[] BuildingCards;
	public int CardFunctions;
	/// <summary>
	/// Number of select/playing passes in one round; nextPlayer calls nextRound when CardRound
	/// reaches this value.
	/// </summary>
	public int CardRoundNumber = 4;
	public bool InfoPop;
	private string[] InfoTitle = new string[5];
	/// <summary>
	/// True while seats other than the revealer act on a shared card. While it is set, nextPlayer
	/// skips its pass counting and does not start another CheckCards.
	/// </summary>
	public bool MustCardPeriod;
	public string Rank =string.Empty;
	/// <summary>
	/// realPlayer is the seat that revealed the card being resolved; supplierStarter is set to
	/// whichever seat is currently acting on that card.
	/// </summary>
	public int realPlayer, supplierStarter;
	private bool Has1,Has2,Has3,Has4;
	/// <summary>
	/// CheckCards sets this before a seat acts and polls it each frame until something clears it.
	/// </summary>
	public bool Wait;
	/// <summary>
	/// Must-card slots filled for each seat this round, from 0 to 2; nextRound resets them to 0.
	/// </summary>
	public int[] MustCardCounter = new int[5];
	/// <summary>
	/// True during the round's opening five-card selection.
	/// </summary>
	public bool Select5Card;
	public PopUp POP;
	public int startingPlayer;
	private ReadyButton RB,RBSelect;
	public UITextList textListSmall;
	public UITextListLarge textListLarge;
	/// <summary>
	/// OnePlayerRound (8) is the building period that ends a solo game. CardRound counts passes
	/// toward CardRoundNumber, RoundNumber is the number of rounds (2 in the tutorial), and Counter
	/// counts the seats that have acted in the current pass.
	/// </summary>
	public int OnePlayerRound, CardRound, RoundNumber = 4, Counter;
	public BoxCollider Cover,Cover2;
	private BoxCollider AICover;
	public UISprite Shield1, Shield2, Shield3, Shield4;
	private Transform CardlistX, ProcessingListX;
	public UISprite[] Goblet, smallGoblet;
	public GameObject MustCard1, MustCard2, MustCard3, MustCard4;
	public UIPanel[] P1Private, P2Private, P3Private, P4Private;
	public string[] Periods = { "I", "I", "II", "III", "IV" };
	public UISprite roundSprite;
	public GameObject[] MustCardTop, MustCardDown;
	public bool OnePlayerMode, TwoPlayerMode, PassAndPlay;
	private bool putDownMessege;
	/// <summary>
	/// Solo and two-player hand counts. Update compares Player1CardNumber and Player2CardNumber
	/// against Limit to end a two-player round.
	/// </summary>
	public int OnePlayerCardNumber, Player1CardNumber, Player2CardNumber, Limit;
	public bool End;
	private GameObject[] pShield = new GameObject[5];
	public int MultiID;
	public bool Multiplayer, Tutorial;
	public int TPCounter;
	public bool OnOffCard;
	public string CurrentCardName;
	public float startTime;
	public GameObject[] InfoContent;

	public UIAtlas OnePlayerBAtlas,TwoPlayerBAtlas,Player34BAtlas;
	private bool firstSkin = true;
	/// <summary>
	/// Loading art for each seat, indexed by seat minus one.
	/// </summary>
	private string[] skin = new string[] { "swan", "deer", "owl", "boar" };

	public bool cardReplacement;
	/// <summary>
	/// Guards the single extra turn that Update grants in two-player mode; CheckCards clears it
	/// when the turn is done.
	/// </summary>
	private bool plusoneRound;
	/// <summary>
	/// Number of final turns FinishRound has handed out, which is also the seat that received the
	/// latest one.
	/// </summary>
	public int finishRoundCounter;
	/// <summary>
	/// Set once the final turns begin. It stops nextPlayer from starting CheckCards and makes it
	/// return early after nextRound.
	/// </summary>
	private bool isFinish;
	private Tutorial tutorial;
	/// <summary>
	/// AI seats counted in Awake from the four "IsDroid" prefs.
	/// </summary>
	private int aiNumber;

	/// <summary>
	/// Reads the session setup from PlayerPrefs, resolves scene objects, puts the table into the
	/// first round's five-card selection and gives out the first turn through nextPlayer. The
	/// Tavern, Construction, Brick, Glass and CurrentPlayer prefs are written here, so each scene
	/// load starts from those values.
	/// </summary>
	private void Awake()
	{
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		startTime = Time.time;
		Debug.Log("START");
		PlayerPrefs.SetInt("Tavern",0);
		PlayerPrefs.SetInt("Construction",0);
		// Multiplayer depends only on its pref. Tutorial also needs multiplayer to be off, so a
		// tutorial pref is ignored in a networked game.
		if(PlayerPrefs.GetInt("Multiplayer")==1)
		{
			Multiplayer=true;
		}
		if(PlayerPrefs.GetInt("Tutorial")==1 && PlayerPrefs.GetInt("Multiplayer")==0)
		{
			Tutorial=true;
		}
		aiNumber=0;
		// All four "IsDroid" prefs are counted regardless of NumberOfPlayers. When the count
		// equals NumberOfPlayers, the rules popup is skipped and FinishRound goes straight to
		// scoring. Example: three seats with Player1 to Player3 marked AI and Player4 not gives 3.
		for(int i=1;i<5;i++)
		{
			Debug.Log(PlayerPrefs.GetInt("Player"+i+"IsDroid"));
			if(PlayerPrefs.GetInt("Player"+i+"IsDroid")==1)
			{
				aiNumber++;
			}
		}
		Debug.Log("AI NUMBER ------------------------------- "+aiNumber);
		// In a networked game the local Photon player ID becomes MultiID. It keys this client's
		// name pref and, below, sets the starting CurrentPlayer pref.
		if(Multiplayer)
		{
			int myID = PhotonNetwork.player.ID;
			PlayerPrefs.SetInt("MultiID",myID);
			PlayerPrefs.SetString("Player"+myID+"Name",PhotonNetwork.playerName);
			Debug.Log("MID:"+myID);
		}

		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// NumberOfPlayers drives most loops and switches below. Values 1 and 2 set the solo and
		// two-player flags; 3 and 4 take the general path.
		NumberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers");
		switch (NumberOfPlayers) {
		case 1:
			OnePlayerMode=true;
			break;
		case 2:
			TwoPlayerMode=true;
			break;
		case 3:

			break;
		case 4:

			break;
		}

		InfoPop = false;
		putDownMessege = false;
		SpecBar = GameObject.Find ("SpecialistBar").GetComponent<SpecialistBar> ();

		// Seats run from 1 to 4 here. CardList and MustCardCounter use the same indexing, so index
		// 0 is not touched.
		for(int i=1;i<5;i++)
		{
			MustCardCounter[i]=0;
			
			PlayerPrefs.SetInt("Player"+i+"Brick",0);
			PlayerPrefs.SetInt("Player"+i+"Glass",0);
			CardList[i] = GameObject.Find ("CardList" + i);
		}
		End = false;
		if(TwoPlayerMode)
		{
			NumberOfPlayers=2;
		}
		// In solo mode seat 1's two must-card slots are blanked.
		if(OnePlayerMode)
		{
			UISprite MustCardTopSprite = MustCardTop[1].GetComponent<UISprite>();
			MustCardTopSprite.spriteName = "";
			UISprite MustCardDownSprite = MustCardDown[1].GetComponent<UISprite>();
			MustCardDownSprite.spriteName = "";
		}
		Debug.Log(PlayerPrefs.GetString("Language"));
		Localization.language = PlayerPrefs.GetString("Language");
		RB=GameObject.Find("ButtonReady").GetComponent<ReadyButton>();
		RBSelect=GameObject.Find("SelectCardReady").GetComponent<ReadyButton>();
		DB=GameObject.Find("DataBase").GetComponent<DataBase>();
		tutorial=GameObject.Find("Tutorial").GetComponent<Tutorial>();
		ReadyButton SelectReady = GameObject.Find ("SelectCardReady").GetComponent<ReadyButton>();
		SelectReady.ChangeButton(false,name);

		//Start 1st period
		SelectPeriod=true;
		// The select-period flag is also copied into the popup controller, which keeps its own
		// copy.
		POP.SelectPeriod=true;

		Player1BP=Player1BW.GetComponent<UIPanel>();
		Player2BP=Player2BW.GetComponent<UIPanel>();
		Player3BP=Player3BW.GetComponent<UIPanel>();
		Player4BP=Player4BW.GetComponent<UIPanel>();
		Player1GP=Player1GW.GetComponent<UIPanel>();
		Player2GP=Player2GW.GetComponent<UIPanel>();
		Player3GP=Player3GW.GetComponent<UIPanel>();
		Player4GP=Player4GW.GetComponent<UIPanel>();

		CardList1Panel = GameObject.Find ("CardList1").GetComponent<UIPanel> ();
		CardList2Panel = GameObject.Find ("CardList2").GetComponent<UIPanel> ();
		CardList3Panel = GameObject.Find ("CardList3").GetComponent<UIPanel> ();
		CardList4Panel = GameObject.Find ("CardList4").GetComponent<UIPanel> ();

		BonusList1 = GameObject.Find ("BonusList1");
		BonusList2 = GameObject.Find ("BonusList2");
		BonusList3 = GameObject.Find ("BonusList3");
		BonusList4 = GameObject.Find ("BonusList4");
		
		ProcessingList1 = GameObject.Find ("ProcessingList1");
		ProcessingList2 = GameObject.Find ("ProcessingList2");
		ProcessingList3 = GameObject.Find ("ProcessingList3");
		ProcessingList4 = GameObject.Find ("ProcessingList4");
		Debug.Log(PrivateProcess[1].gameObject.name);
		
		BoxCollider Shield1Collider=Shield1.GetComponent<BoxCollider>();
		BoxCollider Shield2Collider=Shield2.GetComponent<BoxCollider>();
		BoxCollider Shield3Collider=Shield3.GetComponent<BoxCollider>();
		BoxCollider Shield4Collider=Shield4.GetComponent<BoxCollider>();
		GMM = GameObject.Find ("GameMOTOR_Multi").GetComponent<GameMotor_Multi>();

		cardReplacement=false;
		plusoneRound=false;
		isFinish=false;

		// With more than one seat, goblet slot 0 is lit first. That slot is the starting seat in
		// both the 0-based numbering used for three or four seats and the two-player numbering
		// that nextRound uses.
		if(!OnePlayerMode)
		{	
			for(int i=0;i<4;i++)
			{
				Goblet[i].enabled=false;
				smallGoblet[i].enabled=false;
			}
			Goblet[0].enabled=true;
			smallGoblet[0].enabled=true;
		}
		CFade = GameObject.Find("PlayerLoading").GetComponent<FadeInOut>();
		Fade=GameObject.Find("FadePanel").GetComponent<FadeInOut>();
		GameObject Background = GameObject.Find("PlayingField");
		UISprite BackgroundSprite=Background.GetComponent<UISprite>();
		// Only the shield colliders of seats in play are enabled. The background switches atlas by
		// seat count, and three and four seats share one layout.
		switch(NumberOfPlayers)
		{
		case 1:
			Shield1Collider.enabled = true;
			BackgroundSprite.atlas=OnePlayerBAtlas;
			BackgroundSprite.spriteName="PlayingField1";
			break;
		case 2:
			Shield1Collider.enabled = true;
			Shield2Collider.enabled = true;
			BackgroundSprite.atlas=TwoPlayerBAtlas;
			BackgroundSprite.spriteName="PlayingField2";
			break;
		case 3:
			Shield1Collider.enabled = true;
			Shield2Collider.enabled = true;
			Shield3Collider.enabled = true;
			BackgroundSprite.atlas=Player34BAtlas;
			BackgroundSprite.spriteName="PlayingField34";
			break;
		case 4:
			Shield1Collider.enabled = true;
			Shield2Collider.enabled = true;
			Shield3Collider.enabled = true;
			Shield4Collider.enabled = true;
			BackgroundSprite.atlas=Player34BAtlas;
			BackgroundSprite.spriteName="PlayingField34";
			break;
		}
		Menu= GameObject.Find("Menu").GetComponent<SpecialistBar>();
		MultiID=PlayerPrefs.GetInt("MultiID");
		// Pass-and-play means at least two humans share this device: seats minus the "CurrentAI"
		// pref must exceed one. Example: 4 seats with 2 AI gives 2, so handover prompts are shown.
		if((NumberOfPlayers - PlayerPrefs.GetInt("CurrentAI"))>1 &&  Multiplayer==false && Tutorial==false)
		{
			PassAndPlay=true;
		}
		
		Loaded = false;

		Select5Card = true;
		// startingPlayer is 1-based in two-player mode and 0-based otherwise; nextRound and Yield
		// keep to these conventions when they rotate it.
		if (TwoPlayerMode)
		{
			startingPlayer = 1;
		} else
		{
			startingPlayer = 0;
		}
		OnePlayerRound = 8;
		CardRound = 0;
		// The pref holds the seat that just moved. Writing 0 makes nextPlayer's increment land on
		// seat 1. Online, MultiID 3 writes 2, so nextPlayer lands on seat 3.
		if(Multiplayer)
		{
			PlayerPrefs.SetInt("CurrentPlayer",MultiID-1);
		}else
		{
			PlayerPrefs.SetInt("CurrentPlayer",0);
		}
		Counter = 0;
		Round=1;
		TurnOnOffProcessCards(true);
		for(int i=1;i<5;i++)
		{
			InfoTitle[i] = Localization.Get("InfoTitle"+i);
		}
		AICover = GameObject.Find("AICover").GetComponent<BoxCollider>();
		textListSmall.Add("\n1. "+Localization.Get("round")+"!");
		textListLarge.Add("\n1. "+Localization.Get("round")+"!");
		// The tutorial shortens the game to two rounds, forces seat 2 to be an AI and enables its
		// cover collider.
		if(Tutorial)
		{
			RoundNumber=2;
			PlayerPrefs.SetInt("Player2IsDroid",1);
			BoxCollider TutorialCover = GameObject.Find("TutorialCover").GetComponent<BoxCollider>();
			TutorialCover.enabled = true;
		}

		// The rules popup appears only when at least one human seat plays and the tutorial is off.
		if(aiNumber!=NumberOfPlayers && Tutorial==false)
		{
			
			StartCoroutine(InfoPopUp());
		}
		// This first call reads the pref written above and makes the first seat current.
		nextPlayer(this.name+" 1 ");
	}

	/// <summary>
	/// Networked counterpart found in Awake. FinishRound hands the final-turn count to it online,
	/// and ChangeSkin reads its Select5Period.
	/// </summary>
	private GameMotor_Multi GMM;

	/// <summary>
	/// Polls keyboard shortcuts and, every frame, checks the solo and two-player counters that end
	/// a round or the game. Each transition is guarded by a flag or counter that the same branch
	/// changes, so it does not repeat on the next frame.
	/// </summary>
	private void Update()
	{
		// Alpha2 forces the end of the game: hands and specialist cards are cleared and
		// FinishRound is entered.
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			DeleteHand();
			StartCoroutine(DeleteOldCards());
			FinishRound();
		}
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			Debug.Log (Time.time - startTime);
		}
		// Q appends a fixed sample record to Proba.txt. The file lives in the persistent data path
		// on iOS and Android and in the data folder elsewhere. It is created empty if missing,
		// then read whole and rewritten with the line added.
		if(Input.GetKeyDown(KeyCode.Q))
		{
			string fileWorked="Proba.txt";
			if(Application.platform==RuntimePlatform.IPhonePlayer)
			{
				fileWorked=Application.persistentDataPath +"/"+ fileWorked;
			}
			else if(Application.platform==RuntimePlatform.Android)
			{
				fileWorked=Application.persistentDataPath+"/"+fileWorked;
			}
			else
			{
				fileWorked=Application.dataPath+"/"+fileWorked;
			}
			
			if(File.Exists(fileWorked))
			{
				Debug.Log("Exist!");
			}
			else
			{
				File.WriteAllText(fileWorked,string.Empty);
			}
			
			StreamReader Reader = new StreamReader(fileWorked);
			string text = Reader.ReadToEnd();
			Reader.Close();
			
			StreamWriter Writer = new StreamWriter(fileWorked);
			Writer.WriteLine(text+"Jordan_22_Pit Worker_12:44_6_7_4_4_6");
			Writer.Close();
		}
		// Escape toggles the settings menu. A panel depth below 4 counts as hidden, so the menu
		// opens; otherwise it closes.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Escape");
			UIPanel MainSettings = GameObject.Find("MainSettings").GetComponent<UIPanel>();
			if(MainSettings.depth<4)
			{
				StartCoroutine(Menu.Activate("MainSettings"));
			}else
			{
				StartCoroutine(Menu.DeActivate());
			}
		}
		if(Input.GetKeyDown(KeyCode.P))
		{
			for(int i=1;i<5;i++)
			{
				Debug.Log(PlayerPrefs.GetString("Player"+i+"Name"));
			}
		}
		if(OnePlayerMode)
		{
			// With two cards left in the solo hand, each card's sprite is set back to its original
			// face sprite. This repeats every frame while the count stays at 2.
			if(OnePlayerCardNumber==2)
			{
				foreach(Transform c in CardList[1].transform.GetChild(0))
				{
					UISprite s = c.GetComponent<UISprite>();
					OriginalCardName OCN = c.GetComponent<OriginalCardName>();
					s.spriteName = OCN.OriginalSpriteName;
				}
			}
			// One remaining card ends a solo round: Round advances, the hand is destroyed, and the
			// count is reset to 0 so this branch fires once. The round sprite is renamed only
			// while Round is below 8.
			if(OnePlayerCardNumber==1)
			{
				Debug.Log("checkb");
				Round++;
				OnePlayerCardNumber=0;
				if(Round<8)
				{
					roundSprite.spriteName = "round_"+Round;
				}
				foreach(Transform c in CardList[1].transform.GetChild(0))
				{
					Destroy(c.gameObject);
				}
				TurnOnOffProcessCards(false);
				// The solo game ends once SC.BuildingPeriod reaches OnePlayerRound. Otherwise the
				// table resets into the five-card selection as nextRound does: new building cards,
				// and the hand panel returned to its starting scroll position.
				if (SC.BuildingPeriod==OnePlayerRound)
				{
					StartCoroutine(OnePlayerEnd());
				}else
				{
					textListSmall.Add("\n"+Round +"."+Localization.Get("round")+"!");
					textListLarge.Add("\n"+Round +". round!");

					CardList1Panel.transform.localPosition = new Vector3 (0, 435, 0);
					CardList1Panel.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0, 0);
					TurnOnOffCards(false,name);
					RB.FirstReady=true;
					PlayingPeriod=false;
					SelectPeriod=true;
					Select5Card=true;
					VSelect.PFTrigger = false;
					VSelect.FirstCardView = true;
					SpawnBonusBuilding.CardReplacement();
					SpawnImmediateBuilding.CardReplacement();
					SpawnProcessingBuilding.CardReplacement();
					// The new-buildings message is logged only when cardReplacement is set, and
					// the flag is then cleared for the next round.
					if(cardReplacement)
					{
						textListSmall.Add(Localization.Get("newBuildings"));
						textListLarge.Add(Localization.Get("newBuildings"));
					}
					cardReplacement=false;
					OnePlayerCardNumber=0;
					ShowStatus("OnePlayer Status");
				}
			}
		}


		// In two-player mode a round ends when either seat's card count reaches Limit, but only
		// outside the five-card selection and must-card resolution. On the last round (Round equal
		// to RoundNumber) this also ends the game, and End is set first so the block stops
		// running.
		if(TwoPlayerMode && !End)
		{
			if(Round==RoundNumber)
			{
				if(Player1CardNumber==Limit || Player2CardNumber==Limit)
				{
					if(Select5Card==false && MustCardPeriod==false)
					{
					End = true;
						finishRoundCounter=0;
					DeleteHand();
					StartCoroutine(DeleteOldCards());
					FinishRound();
					}
				}
			}
			// Otherwise a seat still holding 3 cards gets one more turn: the pref is set to that
			// seat minus one so nextPlayer makes it current, and plusoneRound blocks a repeat
			// until CheckCards clears it. If neither seat holds 3, the next round starts.
			if(Player1CardNumber==Limit || Player2CardNumber==Limit)
			{
				if(Select5Card==false && MustCardPeriod==false && End==false && plusoneRound==false)
				{
					if(Player1CardNumber==3)
					{
						PlayerPrefs.SetInt("CurrentPlayer",0);
						CurrentPlayer=0;
						plusoneRound=true;
						nextPlayer("Plus One Round 1 Player");
					}else if(Player2CardNumber==3)
					{
						PlayerPrefs.SetInt("CurrentPlayer",1);
						CurrentPlayer=1;
						plusoneRound=true;
						nextPlayer("Plus One Round 2 Player");
					}else
					{
						nextRound("GameMotor1");
					}
				}
			}
		}
	}

	//------------------------------------------- NEXT PLAYER ---------------------------------------------------------------------

	public void nextPlayer(string name)
	{
		// Advances the turn to the next seat and sets the table up for it. It reads the
		// "CurrentPlayer" pref as the seat that just moved, may reset it to startingPlayer when
		// every seat has acted in the period, then increments with wraparound and writes the new
		// 1-based seat back. Example with 3 seats: pref 3 gives seat 1, and pref 0 also gives seat
		// 1. The name argument is logged and passed on to TurnOnOffCards. CheckCards calls this
		// while it is itself suspended.
		Debug.Log("NEXT PLAYER <-- "+name);

		RBSelect.pressed = false;
		// In two-player mode outside must-card resolution, TPCounter counts calls. On reaching 3
		// it unlocks cards and processing cards and drops back to 1, so the unlock repeats every
		// second call: 1, 2, 3 unlock, 2, 3 unlock.
		if(TwoPlayerMode && MustCardPeriod==false)
		{
			TPCounter++;
			if(TPCounter==3)
			{
				TurnOnOffCards(true,name);
				TurnOnOffProcessCards(true);
				TPCounter=1;
			}
		}
		CurrentPlayer=PlayerPrefs.GetInt("CurrentPlayer");
			// After the five-card selection, every two-player turn change clears both seats'
			// revealed specialist cards.
			if(TwoPlayerMode && Select5Card==false && MustCardPeriod==false)
			{
				Debug.Log("0000001111100000 DELETE CARDS");
				StartCoroutine(DeleteOldCards());
			}
			// Two-player: when both seats have acted, the first full pass ends the five-card
			// selection and later passes only clear the table; Counter is reset in both cases.
			if (Counter == NumberOfPlayers && TwoPlayerMode && MustCardPeriod==false)
			{
				if (Select5Card == true)
				{
				
				Select5Card = false;
				Counter = 0;
				} else
				{	
					Debug.Log("1111111000001111111 DELETE CARDS");
					StartCoroutine(DeleteOldCards());
					Counter = 0;
				}
			}
		
		// For three or four seats, a full pass flips the phase. From selection it enters the
		// playing period, with Counter at 1 and CurrentPlayer at the 0-based startingPlayer so the
		// increment below lands on the starting seat, and it locks cards. From playing, with no
		// must-card pending, it returns to selection, counts a card round and calls nextRound
		// after CardRoundNumber rounds.
		if (Counter == NumberOfPlayers) {
			if(!TwoPlayerMode)
			{
				if (SelectPeriod == true) {
					Counter = 1;
					CurrentPlayer = startingPlayer;

				Select5Card = false;
					SelectPeriod = false;
					POP.SelectPeriod = false;
					PlayingPeriod = true;
				OnOffCard = false;
					TurnOnOffCards(false,name);
					TurnOnOffProcessCards(false);
				if (PassAndPlay == true && PlayerPrefs.GetInt ("Player" + (CurrentPlayer + 1) + "IsDroid") == 0)
				{
						textListSmall.Add (Localization.Get("putDevice"));
					}
				}else if (PlayingPeriod == true && MustCardPeriod == false)
				{
					CurrentPlayer = 0;
					Counter = 0;
					CurrentPlayer = startingPlayer;
					CardRound += 1;

					StartCoroutine (DeleteOldCards ());

					ReadyButton ScardR = GameObject.Find ("SelectCardReady").GetComponent<ReadyButton> ();
				ScardR.ChangeButton (false,this.name);
					SelectPeriod = true;

					POP.SelectPeriod = true;
					PlayingPeriod = false;

					TurnOnOffCards (true,name);
				RBSelect.ChangeButton (false, this.name);
					if (CardRound == CardRoundNumber) {
						nextRound ("GameMotor2");
					// If nextRound went on into FinishRound, isFinish is now set and the rest of
					// this call is skipped, because FinishRound has already started the final
					// turns through its own nextPlayer call.
					if (isFinish)
					{
						return;
					}

					} else {

					Debug.Log ("10001");
					// In pass-and-play, a handover card is shown before a human seat's turn, with
					// that seat's name plus the localized take-device text. CurrentPlayer still
					// holds the 0-based startingPlayer here, hence the +1.
					if (PassAndPlay == true && PlayerPrefs.GetInt ("Player" + (CurrentPlayer + 1) + "IsDroid") == 0 && MustCardPeriod==false && InfoPop == true) {
						UILabel NameLabel = GameObject.Find ("FirstCardView").transform.FindChild ("Name").GetComponent<UILabel> ();
						UILabel BuildingPeriodLabel = GameObject.Find ("FirstCardView").transform.FindChild ("BuildingPeriod").GetComponent<UILabel> ();
						BuildingPeriodLabel.text = "";
						NameLabel.text = PlayerPrefs.GetString ("Player" + (CurrentPlayer + 1) + "Name") + Localization.Get("takeDevice");
						StartCoroutine (SpecBar.Activate ("FirstCardView"));
					}
				}
				OnOffCard=true;
				TurnOnOffCards (true,name);
			}
		}
	} else
		{
			Debug.Log ("FF001");
			// During selection each turn change counts one more seat and unlocks cards.
			if (SelectPeriod == true)
			{
				Debug.Log ("FF002");
				Counter = Counter + 1;
				TurnOnOffCards (true,name);
			RBSelect.ChangeButton (false, this.name);
			}

		// During the five-card selection the ready button is re-armed and the cover lifted for the
		// coming seat. In the playing period the view moves off the first-card view.
		if (SelectPeriod == true && CurrentPlayer != 0) {	
				Debug.Log ("FF003");
				if (Select5Card == true) {
					RB.FirstReady = true;
				Cover2.enabled = false;
				VSelect.PFTrigger = false;
				}
			}
		if (PlayingPeriod == true && CurrentPlayer != 0) {
				Debug.Log ("FF004");
			TurnOnOffCards (true,name);
				VSelect.PFTrigger = true;
				VSelect.FirstCardView = false;
			}
		int CurrentPlayerV;
		if(TwoPlayerMode)
		{	Debug.Log ("FF005");

			if (CurrentPlayer == NumberOfPlayers) {

				Debug.Log ("Current player>>>1");
				CurrentPlayerV = 1;
			} else {
				CurrentPlayerV = CurrentPlayer + 1;
				Debug.Log ("Current player>>>222");
			}
		}else
		{	Debug.Log ("FF006");

			CurrentPlayerV = CurrentPlayer + 1;
		}
			Debug.Log ("FF007");
		}


		// This increment makes the next seat current. The pref still holds the previous seat until
		// the write near the end of this method, and ChangeSkin is started before that write.
		if (CurrentPlayer == NumberOfPlayers) {
			CurrentPlayer = 1;
		} else {
			CurrentPlayer = CurrentPlayer + 1;
		}

		// Tutorial seats are fixed, with seat 2 as the scripted AI and seat 1 as the learner, so
		// each turn advances the matching tutorial step.
		if(Tutorial && CurrentPlayer==2)
		{
			StartCoroutine(tutorial.NextAIStep());
		}else if(Tutorial && CurrentPlayer==1)
		{
			Debug.Log("*********************************************************");
			tutorial.NextPopUpStep();
		}
		// Each seat's name is wrapped in its own NGUI color tag, closed by "[-]", in log and
		// status text.
		switch(CurrentPlayer)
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
		// In two-player selection after the five-card phase, an AI seat runs at the "AISpeed" time
		// scale and both card kinds are unlocked.
		if(Select5Card==false && SelectPeriod==true && MustCardPeriod==false && TwoPlayerMode==true)
		{
			Debug.Log("FF008");
			if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid") == 1)
			{
				Time.timeScale = PlayerPrefs.GetFloat("AISpeed");
			}
			TurnOnOffCards(true,name);
			TurnOnOffProcessCards(true);
		}

			textListSmall.Add(Localization.Get("its")+color+PlayerPrefs.GetString("Player"+CurrentPlayer+"Name")+"[-]"+Localization.Get("turn"));
			textListLarge.Add("It's "+color+PlayerPrefs.GetString("Player"+CurrentPlayer+"Name")+"[-]'s turn...");

			// Same handover prompt as above, shown when a human seat starts a selection turn in
			// pass-and-play.
			if (Select5Card == false && SelectPeriod == true && PassAndPlay == true && PlayerPrefs.GetInt ("Player" + CurrentPlayer + "IsDroid") == 0 && MustCardPeriod==false) {
				UILabel NameLabel = GameObject.Find ("FirstCardView").transform.FindChild ("Name").GetComponent<UILabel> ();
				UILabel BuildingPeriodLabel = GameObject.Find ("FirstCardView").transform.FindChild ("BuildingPeriod").GetComponent<UILabel> ();
				BuildingPeriodLabel.text = "";
				NameLabel.text = PlayerPrefs.GetString ("Player" + CurrentPlayer + "Name") + Localization.Get("takeDevice");
				StartCoroutine (SpecBar.Activate ("FirstCardView"));

			}
		// For an AI turn, skipped while firstTime is still true, this raises the input cover and
		// closes any open card popup. It also applies the "AISpeed" time scale and loads that
		// seat's "AI{n}SimulationDuration" into the AI settings. A human turn restores normal
		// speed.
		if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid")==1 && firstTime==false)
		{
			Cover2.enabled=true;
			if(POP.BCardON==1 || POP.CardON==1)
			{
				POP.Pop();
			}


			Time.timeScale=PlayerPrefs.GetFloat("AISpeed");
			GlassRoadAI.Settings.simulationDuration=PlayerPrefs.GetFloat("AI"+CurrentPlayer+"SimulationDuration"); 
		}else
		{
			Cover2.enabled=false;
			Time.timeScale=1;
		}

		// A playing-period turn starts CheckCards, except during must-card resolution (CheckCards
		// is then driving the turns itself) and during the final turns.
		if(PlayingPeriod)
		{
			Debug.Log(name);
			Debug.Log(isFinish);
			Debug.Log("FF009");
			if(MustCardPeriod==false && isFinish==false)
			{
				StartCoroutine(CheckCards());
			}
		}
		if(POP.BCardON==1)
		{
			POP.switcher=1;
			POP.PP=true;
		}

		StartCoroutine(ChangeSkin(CurrentPlayer));
		PlayerPrefs.SetInt("CurrentPlayer", CurrentPlayer);
		// Outside the tutorial, an AI seat is prompted through DB.PlayerUpdate. In the selection
		// period after the five cards are chosen the call is immediate. During the five-card
		// selection with three or four seats it comes one second later through REH. Playing-period
		// prompts come from CheckCards.
		if (PlayerPrefs.GetInt("Player" + CurrentPlayer + "IsDroid") == 1 && Tutorial==false) {
			Debug.Log("FF010");
			Debug.Log(name);
			Debug.Log(isFinish);
				Cover2.enabled = true;
			if (Select5Card == false) {
				if (MustCardPeriod == false && SelectPeriod == true) {
					Debug.Log (";4");
					DB.PlayerUpdate (this.name + " 1 ");
				}
			} else if (TwoPlayerMode == false) {
					Debug.Log(";5");
					StartCoroutine(REH(1));
				}
		} else
		{
			Debug.Log("FF011");
			if(Select5Card==false)
			{
				Cover2.enabled=false;
			}
			Time.timeScale=1;
		}
		// Marks that at least one turn has been set up.
		Loaded = true;
	}
	/// <summary>
	/// player is a 1-based player number. It indexes skin at player-1 and the numbered sprite
	/// names.
	/// </summary>
	public IEnumerator ChangeSkin(int player)
	{
		// Redraws the table for the given seat. It hides every seat's panels by pushing them to
		// negative depth, then raises only this seat's boards, hand, lists and private panels.
		// From the second call on, it first shows the seat's loading art (for player 3, skin[2])
		// and waits for the fade to finish.
		if(firstSkin==false)
		{
			CFade.transform.GetChild(0).GetComponent<UISprite>().spriteName = skin[player-1];
			StartCoroutine(CFade.FadeChange(2f,15,0.7f));
			while(CFade.isFadeed==false)
			{
				yield return null;
			}
		}
		firstSkin=false;
		yield return new WaitForSeconds(0.1f);
		Debug.Log("ChangeSkin");
		Debug.Log("CS "+player);
		// Depths used here: -2 for hidden boards and private panels, 6 for the active boards, 9
		// for the active hand panel and 2 for the active private panels. NGUI draws higher depths
		// above lower ones.
		Player1BP.depth=-2;
		Player2BP.depth=-2;
		Player3BP.depth=-2;
		Player4BP.depth=-2;
		for(int i=0;i<3;i++)
		{
			P1Private[i].depth=-2;
			P2Private[i].depth=-2;
			P3Private[i].depth=-2;
			P4Private[i].depth=-2;
		}
		Player1GP.depth=-2;
		Player2GP.depth=-2;
		Player3GP.depth=-2;
		Player4GP.depth=-2;
		if(!OnePlayerMode)
		{
			for(int i=0;i<2;i++)
			{
				wheelBottomCover[i].spriteName="BottomCover"+player;
				wheelTopCover[i].spriteName="TopCover"+player;
			}
		}
		// Online, every seat has its own landscape panel, so all are lowered and only the shown
		// seat's small one is raised. Offline, the per-seat landscape objects are switched off
		// instead.
		if(Multiplayer)
		{
			for(int i=1;i<5;i++)
			{
				LandScapeSmall[i].depth=-1;
				LandScapeLarge[i].depth=-1;
			}
		}
		BonusList1.SetActive(false);
		BonusList2.SetActive(false);
		BonusList3.SetActive(false);
		BonusList4.SetActive(false);
		ProcessingList1.SetActive(false);
		ProcessingList2.SetActive(false);
		ProcessingList3.SetActive(false);
		ProcessingList4.SetActive(false);
		if(!Multiplayer)
		{
			Player1LS.SetActive(false);
			Player2LS.SetActive(false);
			Player3LS.SetActive(false);
			Player4LS.SetActive(false);
		}
		CardList1Panel.depth=-1;
		CardList2Panel.depth=-1;
		CardList3Panel.depth=-1;
		CardList4Panel.depth=-1;
		LSSwan.SetActive(false);
		LSDeer.SetActive(false);
		LSOwl.SetActive(false);
		LSBoar.SetActive(false);
		for(int i=1;i<5;i++)
		{
			MustCardTop[i].SetActive(false);
			MustCardDown[i].SetActive(false);
		}
		// Online, a shown seat that is not CurrentPlayer has its hand turned face down with its
		// card-cover sprite. This runs after the fade, so CurrentPlayer may differ from the value
		// passed in.
		if(Multiplayer && player!=CurrentPlayer)
		{
			Transform hand = CardList[player].transform.GetChild(0);
			for(int i=0;i<hand.childCount;i++)
			{
				hand.GetChild(i).GetComponent<UISprite>().spriteName="CardCover"+player;
			}
		}
		LandScapeManager LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
		StartCoroutine(LSM.SetName(player));
		// Shields of seats not in play get filler sprites and lose their Spectator component;
		// seats in play get their inactive sprite first.
		switch(NumberOfPlayers)
		{
		case 1:
			Shield1.spriteName="shield_swan_inactive_V";
			Shield2.spriteName="middle";
			Destroy(Shield2.GetComponent<Spectator>());
			Shield3.spriteName="middle";
			Destroy(Shield3.GetComponent<Spectator>());
			Shield4.spriteName="down";
			Destroy(Shield4.GetComponent<Spectator>());
			break;
		case 2:
			Shield1.spriteName="shield_swan_inactive_V";
			Shield2.spriteName="shield_deer_inactive_V";
			Shield3.spriteName="middle";
			Destroy(Shield3.GetComponent<Spectator>());
			Shield4.spriteName="down";
			Destroy(Shield4.GetComponent<Spectator>());
			break;
		case 3:
			Shield1.spriteName="shield_swan_inactive_V";
			Shield2.spriteName="shield_deer_inactive_V";
			Shield3.spriteName="shield_owl_inactive_V";
			Shield4.spriteName="down";
			Destroy(Shield4.GetComponent<Spectator>());
			break;
		case 4:
			Shield1.spriteName="shield_swan_inactive_V";
			Shield2.spriteName="shield_deer_inactive_V";
			Shield3.spriteName="shield_owl_inactive_V";
			Shield4.spriteName="shield_boar_inactive_V";
			break;
		}
		// The shown seat's shield gets its active sprite and its panels the raised depths. Its
		// landscape animal is shown only when the "Spectator" pref is 1.
		switch(player)
		{
		case 1:
			if(Multiplayer)
			{
				LandScapeSmall[player].depth=1;
			}
			Shield1.spriteName="shield_swan_V";
			Player1BP.depth=6;
			Player1GP.depth=6;
			MustCardTop[1].SetActive(true);
			MustCardDown[1].SetActive(true);
			Player1LS.SetActive(true);
			CardList1Panel.depth=9;
			BonusList1.SetActive(true);
			ProcessingList1.SetActive(true);
			PrivateProcess[1].depth=2;
			PrivateImmediate[1].depth=2;
			PrivateBonus[1].depth=2;
			for(int i=0;i<3;i++)
			{
				P1Private[i].depth=2;
			}
			if(PlayerPrefs.GetInt("Spectator")==1)
			{
				LSSwan.SetActive(true);
			}
			break;
		case 2:
			if(Multiplayer)
			{
				LandScapeSmall[player].depth=1;
			}
			Shield2.spriteName="shield_deer_V";
			Player2BP.depth=6;
			Player2GP.depth=6;
			MustCardTop[2].SetActive(true);
			MustCardDown[2].SetActive(true);
			Player2LS.SetActive(true);
			CardList2Panel.depth=9;
			BonusList2.SetActive(true);
			ProcessingList2.SetActive(true);
			PrivateProcess[2].depth=2;
			PrivateImmediate[2].depth=2;
			PrivateBonus[2].depth=2;
			for(int i=0;i<3;i++)
			{
				P2Private[i].depth=2;
			}
			if(PlayerPrefs.GetInt("Spectator")==1)
			{
				LSDeer.SetActive(true);
			}
			break;
		case 3:
			if(Multiplayer)
			{
				LandScapeSmall[player].depth=1;
			}
			Shield3.spriteName="shield_owl_V";
			Player3BP.depth=6;
			Player3GP.depth=6;
			MustCardTop[3].SetActive(true);
			MustCardDown[3].SetActive(true);
			Player3LS.SetActive(true);
			CardList3Panel.depth=9;
			BonusList3.SetActive(true);
			ProcessingList3.SetActive(true);
			PrivateProcess[3].depth=2;
			PrivateImmediate[3].depth=2;
			PrivateBonus[3].depth=2;
			for(int i=0;i<3;i++)
			{
				P3Private[i].depth=2;
			}
			if(PlayerPrefs.GetInt("Spectator")==1)
			{
				LSOwl.SetActive(true);
			}
			break;
		case 4:
			if(Multiplayer)
			{
				LandScapeSmall[player].depth=1;
			}
			Shield4.spriteName="shield_boar_V";
			Player4BP.depth=6;
			Player4GP.depth=6;
			MustCardTop[4].SetActive(true);
			MustCardDown[4].SetActive(true);
			Player4LS.SetActive(true);
			CardList4Panel.depth=9;
			BonusList4.SetActive(true);
			ProcessingList4.SetActive(true);
			PrivateProcess[4].depth=2;
			PrivateImmediate[4].depth=2;
			PrivateBonus[4].depth=2;
			for(int i=0;i<3;i++)
			{
				P4Private[i].depth=2;
			}
			if(PlayerPrefs.GetInt("Spectator")==1)
			{
				LSBoar.SetActive(true);
			}
			break;
		}
		Debug.Log(Time.timeScale);
		Debug.Log("Chang222222222eSkin");
		// The AI cover follows CurrentPlayer rather than the player argument.
		if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid")==1)
		{
			AICover.enabled=true;
		}else
		{
			AICover.enabled=false;
		}
		// Status prompts are refreshed only for non-spectators, and online only during the
		// five-card period.
		if(PlayerPrefs.GetInt("Spectator")==0)
		{
			if(!Multiplayer)
			{
				ShowStatus("2");
			}else if(GMM.Select5Period)
			{
				ShowStatus("2");
			}
		}
	}
	/// <summary>
	/// Runs the final turns after the last round and then the scoring. Offline, each call gives one
	/// seat a final playing turn and finishRoundCounter counts them. The first call sets the pref
	/// to NumberOfPlayers so nextPlayer wraps to seat 1, and later calls continue from the pref.
	/// With 3 seats: seat 1 (counter 1), seat 2 (2), seat 3 (3), and the next call scores. Scoring
	/// also runs at once when every seat is AI.
	/// </summary>
	public void FinishRound()
	{
		if(!Multiplayer)
		{
			Debug.Log("FINISH");
			isFinish=true;
			Status.DeActivate();
			VSelect.Slider.value=0f;
			if(finishRoundCounter==NumberOfPlayers || aiNumber==NumberOfPlayers)
			{
				Cover2.enabled=false;
				if(TwoPlayerMode)
				{
					StartCoroutine(TwoPlayerEnd());
				}else
				{
					StartCoroutine(TheEnd());
				}
			}else
			{
				if(finishRoundCounter==0)
				{
					Debug.Log(finishRoundCounter);
					CurrentPlayer=NumberOfPlayers;
					PlayerPrefs.SetInt("CurrentPlayer",NumberOfPlayers);
				}
				Debug.Log(finishRoundCounter);
				Counter++;
				CardRound=0;
				finishRoundCounter++;
				nextPlayer("Finish");
				// The period flags are set after nextPlayer returns, so that call still sees the
				// previous period; isFinish keeps it from starting CheckCards.
				MustCardPeriod=false;
				PlayingPeriod=true;
				SelectPeriod=false;
				Select5Card=false;
				VSelect.PFTrigger=true;
				VSelect.FirstCardView=false;
				TurnOnOffProcessCards(true);
				StartCoroutine(Status.Activate("Finish",string.Empty,0));
				// finishRoundCounter now equals the seat just given the turn. An AI seat is
				// finished automatically by AIFinish, which calls back into FinishRound two
				// seconds later.
				if(PlayerPrefs.GetInt("Player"+finishRoundCounter+"IsDroid")==1)
				{
					StartCoroutine(AIFinish());
					Debug.Log("AI FINISH");
				}
			}
		}else
		{
			GMM.CallRiseFinishCounter();
			Status.DeActivate();
		}
	}
	/// <summary>
	/// Leaves an AI seat's final turn on screen for two seconds before moving on.
	/// </summary>
	private IEnumerator AIFinish()
	{
		yield return new WaitForSeconds(2f);
		FinishRound();
	}
	/// <summary>
	/// Advances Round. Past RoundNumber with three or four seats it starts the final turns; in
	/// two-player mode the end of the game is left to Update. Otherwise it picks the new starting
	/// player, resets the period flags to the five-card selection, reloads building cards and
	/// clears must-card slots, hands and specialist cards.
	/// </summary>
	public void nextRound(string name)
	{
		Debug.Log(name);
		Round++;
		if(Round>RoundNumber)
		{
			if(!TwoPlayerMode)
			{
				Counter=0;
				CardRound=0;
				StartCoroutine(DeleteOldCards());
				DeleteHand();
				finishRoundCounter=0;
				FinishRound();
			}
		}else
		{
			TurnOnOffProcessCards(false);
			textListSmall.Add("\n"+Round+"."+Localization.Get("round")+"!");
			textListLarge.Add("\n"+Round+". round!");
			Debug.Log("NEXTROUND");
			// Each seat's building total comes from three prefs: immediate, processing and bonus.
			// fewestBuildings is the 0-based index of the lowest total among seats in play, and a
			// tie keeps the lower index. Example: totals 3, 1, 1, 4 give index 1.
			int[] buildingCount = new int[4];
			for(int i=0;i<4;i++)
			{
				int player=i+1;
				buildingCount[i]=PlayerPrefs.GetInt("ImmediateBuilding"+player)+PlayerPrefs.GetInt("ProcessingBuilding"+player)+PlayerPrefs.GetInt("BonusBuilding"+player);
			}
			int fewestBuildings=0;
			for(int i=0;i<NumberOfPlayers;i++)
			{
				if(buildingCount[i]<buildingCount[fewestBuildings])
				{
					fewestBuildings=i;
				}
			}
			// Two seats alternate between 1 and 2. With three or four seats the 0-based start
			// steps forward, but from the last seat it moves to fewestBuildings instead of
			// wrapping to 0. Example with 4 seats: startingPlayer 3 and fewestBuildings 1 gives 1,
			// and startingPlayer 1 gives 2.
			if(TwoPlayerMode)
			{
				Debug.Log("2 player startingplayer changed");
				if(startingPlayer==NumberOfPlayers)
				{
					startingPlayer=1;
				}else
				{
					startingPlayer++;
				}
			}else
			{
				Debug.Log("3-4 player startingplayer changed");
				Debug.Log("startingPlayer:"+startingPlayer+"NumberOfPlayers-1:"+(NumberOfPlayers-1));
				if(startingPlayer==NumberOfPlayers-1)
				{
					startingPlayer=fewestBuildings;
				}else
				{
					startingPlayer++;
				}
			}
			// Offline, the pref gets startingPlayer itself; with 0-based numbering for three or
			// four seats, nextPlayer's increment then lands on the starting seat. Online the
			// current seat is not changed here.
			if(!Multiplayer)
			{
				CurrentPlayer=startingPlayer;
				PlayerPrefs.SetInt("CurrentPlayer",startingPlayer);
			}
			if(!TwoPlayerMode)
			{
				for(int i=0;i<4;i++)
				{
					Goblet[i].enabled=false;
					smallGoblet[i].enabled=false;
				}
				Goblet[startingPlayer].enabled=true;
				smallGoblet[startingPlayer].enabled=true;
			}else
			{
				for(int i=0;i<4;i++)
				{
					Goblet[i].enabled=false;
					smallGoblet[i].enabled=false;
				}
				// Two seats share goblet slots: startingPlayer 2 lights large goblet 2 and small
				// goblet 1, and otherwise slot 0 of each is lit.
				if(startingPlayer==2)
				{
					Goblet[2].enabled=true;
					smallGoblet[1].enabled=true;
				}else
				{
					Goblet[0].enabled=true;
					smallGoblet[0].enabled=true;
				}
			}
			Counter=0;
			CardRound=0;
			StartCoroutine(DeleteOldCards());
			MustCardPeriod=false;
			RB.FirstReady=true;
			PlayingPeriod=false;
			SelectPeriod=true;
			Select5Card=true;
			VSelect.PFTrigger=false;
			VSelect.FirstCardView=true;
			SpawnBonusBuilding.CardReplacement();
			SpawnImmediateBuilding.CardReplacement();
			SpawnProcessingBuilding.CardReplacement();
			CardList1Panel.transform.localPosition = new Vector3 (0, 435, 0);
			CardList1Panel.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0, 0);
			CardList2Panel.transform.localPosition = new Vector3 (0, 435, 0);
			CardList2Panel.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0, 0);
			CardList3Panel.transform.localPosition = new Vector3 (0, 435, 0);
			CardList3Panel.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0, 0);
			CardList4Panel.transform.localPosition = new Vector3 (0, 435, 0);
			CardList4Panel.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0, 0);
			for(int i=1;i<5;i++)
			{
				UISprite MustCardTopSprite = MustCardTop[i].GetComponent<UISprite>();
				MustCardTopSprite.spriteName = "CardCover"+i;
				UISprite MustCardDownSprite = MustCardDown[i].GetComponent<UISprite>();
				MustCardDownSprite.spriteName = "CardCover"+i;
				GameObject.Find("MiniCardTop"+i).GetComponent<UISprite>().enabled=false;
				GameObject.Find("MiniCardBottom"+i).GetComponent<UISprite>().enabled=false;
				MustCardCounter[i]=0;
			}
			// The round sprite is set only for rounds 1 to 4; other values leave it unchanged.
			switch(Round)
			{
			case 1:
				roundSprite.spriteName="round_1";
				break;
			case 2:
				roundSprite.spriteName="round_2";
				break;
			case 3:
				roundSprite.spriteName="round_3";
				break;
			case 4:
				roundSprite.spriteName="round_4";
				break;
			}
			DeleteHand();
			// Offline two-player games start the new round on the next frame through Yield, which
			// converts the 1-based startingPlayer into the pref value nextPlayer expects.
			if(TwoPlayerMode && !Multiplayer)
			{
				StartCoroutine(Yield());
			}
		}
	}
	/// <summary>
	/// True while CheckCards resolves a revealed card with more than one seat; ShowStatus shows no
	/// prompts to a human seat while it is set.
	/// </summary>
	public bool Check;
	/// <summary>
	/// Reveals the current seat's specialist card in the playing period and resolves it. Each other
	/// seat whose hand holds a card of the same name gets it as a must-card, which limits the
	/// revealer to one ability (CardFunctions 1 instead of 2). The revealer acts first, then each
	/// matching seat in table order after it, each through nextPlayer and a wait on Wait.
	/// Afterwards the pref is set back to the revealer so the normal turn order resumes from there.
	/// </summary>
	public IEnumerator CheckCards()
	{
		Debug.Log("CHECK CARD ("+CurrentPlayer+")");
		if(putDownMessege==false && OnePlayerMode==false && PassAndPlay==true)
		{
			StartCoroutine(SpecBar.Activate("PutDown"));
			putDownMessege=true;
			PlayerPrefs.SetInt("putDownMessege",1);
		}
		if(TwoPlayerMode)
		{
			if(PassAndPlay && PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid") == 0)
			{
			    textListSmall.Add(Localization.Get("putDevice"));
			}
		}
		// Blocks until the message's HandOverButton clears "putDownMessege", which keeps the next
		// player from seeing the card before taking the device.
		while(PlayerPrefs.GetInt("putDownMessege")==1)
		{
			yield return null;
		}
		// realPlayer keeps the revealing seat, so the pref can be restored after the must-card
		// turns move CurrentPlayer.
		realPlayer=CurrentPlayer;
		supplierStarter=CurrentPlayer;
			if(OnePlayerMode==false)
			{
				Check = true;
			}
			// The played card sits at "Player{n}Cards/SpecialistCard". Its collider and every
			// child except its label are removed so it no longer receives clicks, and its original
			// name is recorded for the database.
			GameObject SpecCard = GameObject.Find("Player"+CurrentPlayer+"Cards/SpecialistCard");
			BoxCollider SpecCardColl=SpecCard.GetComponent<BoxCollider>();
			Destroy(SpecCardColl);
			foreach(Transform child in SpecCard.transform)
			{
				if(child.transform.name!="Label")
				{
					Destroy(child.gameObject);
				}
			}
			// Clearing firstTime on the first reveal lets nextPlayer apply its AI speed and cover
			// settings from then on.
			firstTime = false;
			OriginalCardName OCN=SpecCard.GetComponent<OriginalCardName>();
			UISprite SpecCardSprite = SpecCard.GetComponent<UISprite>();
			CurrentCardName = OCN.OriginalName;

			DB.playerUpdate.CurrentSpecialist[CurrentPlayer]=OCN.OriginalName;

			Has1=false;
			Has2=false;
			Has3=false;
			Has4=false;
			String Names=string.Empty;
			yield return new WaitForSeconds(1);
			TurnOnOffCards(false,name);
			PlayAudio.PlaySound("card_flip");
			SpecCardSprite.depth=11;
			// Each other seat with fewer than two must-cards this round is scanned for the same
			// card name. A match fills the top slot if it is empty, otherwise the bottom one, and
			// adds the seat's colored name to Names. The hand card is renamed "Eaten", so it is
			// not matched again and SCIH stops counting it; it is also grayed, loses its popup
			// switcher, and the seat's must-card marker slides into view.
			if(OnePlayerMode==false)
		{
				if(MustCardCounter[1]<2 && realPlayer !=1)
				{
					foreach(Transform child in CardList[1].transform.GetChild(0))
					{
						if(child.transform.name==OCN.OriginalName)
						{
 							if(MustCardCounter[1]==0)
							{
								UISprite MustCardTopSprite = MustCardTop[1].GetComponent<UISprite>();
								MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardTop = GameObject.Find("MiniCardTop1").GetComponent<UISprite>();
								MiniCardTop.enabled = true;
								MustCardCounter[1]+=1;
							}else if(MustCardCounter[1]==1)
							{
								UISprite MustCardDownSprite = MustCardDown[1].GetComponent<UISprite>();
								MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardBottom = GameObject.Find("MiniCardBottom1").GetComponent<UISprite>();
								MiniCardBottom.enabled = true;
								MustCardCounter[1]+=1;
							}
							if(Names==string.Empty)
							{
								Names = Names +"[4E78AD]" + PlayerPrefs.GetString("Player1Name")+ "[-]";
							}else
							{
								Names = Names +",[4E78AD]" + PlayerPrefs.GetString("Player1Name")+ "[-]";						
							}
							Has1=true;

							child.transform.name="Eaten";

							UISprite MushCardSprite = MustCard1.GetComponent<UISprite>();
							MushCardSprite.spriteName = SpecCardSprite.spriteName;

							UISprite Button = child.GetComponent<UISprite>();
							Button.color = Color.gray;
							Destroy(child.GetComponent<PopUpSwitcher>());

                   					Vector3 ActivePositon = new Vector3(115,0,0);
 							iTween.MoveTo (MustCard1, iTween.Hash ("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard1));
 

						}
					}
				}
				if(MustCardCounter[2]<2 && realPlayer !=2)
				{
					foreach(Transform child in CardList[2].transform.GetChild(0))
					{
						if(child.transform.name==OCN.OriginalName)
						{
							if(MustCardCounter[2]==0)
							{
								UISprite MustCardTopSprite = MustCardTop[2].GetComponent<UISprite>();
								MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardTop = GameObject.Find("MiniCardTop2").GetComponent<UISprite>();
								MiniCardTop.enabled = true;
								MustCardCounter[2]+=1;
							}else if(MustCardCounter[2]==1)
							{
								UISprite MustCardDownSprite = MustCardDown[2].GetComponent<UISprite>();
								MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardBottom = GameObject.Find("MiniCardBottom2").GetComponent<UISprite>();
								MiniCardBottom.enabled = true;
								MustCardCounter[2]+=1;
							}
							Has2=true;
							if(Names==string.Empty)
							{
								Names = Names + "[759A47]" + PlayerPrefs.GetString("Player2Name")+ "[-]";
							}else
							{
								Names = Names + ",[759A47]" + PlayerPrefs.GetString("Player2Name")+ "[-]";
							}
							child.transform.name="Eaten";
							
							UISprite MushCardSprite;
							// In two-player mode, seat 2's must-card is shown with MustCard3 at
							// the top position instead of MustCard2.
							if(TwoPlayerMode)
							{
								MushCardSprite = MustCard3.GetComponent<UISprite>();
							}else
							{
								MushCardSprite = MustCard2.GetComponent<UISprite>();
							}
							MushCardSprite.spriteName = SpecCardSprite.spriteName;
							UISprite Button = child.GetComponent<UISprite>();
							Button.color = Color.gray;
							Destroy(child.GetComponent<PopUpSwitcher>());
							if(TwoPlayerMode)
							{
								Vector3 ActivePositon = new Vector3(-8,420,0);
								iTween.MoveTo (MustCard3, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard3));
							}else
							{
								Vector3 ActivePositon = new Vector3(-172,172,0);
								iTween.MoveTo (MustCard2, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard2));
							}
						}
					}
				}
				if(MustCardCounter[3]<2 && realPlayer !=3)
				{
					foreach(Transform child in CardList[3].transform.GetChild(0))
					{
						if(child.transform.name==OCN.OriginalName)
						{
							if(MustCardCounter[3]==0)
							{
								UISprite MustCardTopSprite = MustCardTop[3].GetComponent<UISprite>();
								MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardTop = GameObject.Find("MiniCardTop3").GetComponent<UISprite>();
								MiniCardTop.enabled = true;
								MustCardCounter[3]+=1;
							}else if(MustCardCounter[3]==1)
							{
								UISprite MustCardDownSprite = MustCardDown[3].GetComponent<UISprite>();
								MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardBottom = GameObject.Find("MiniCardBottom3").GetComponent<UISprite>();
								MiniCardBottom.enabled = true;
								MustCardCounter[3]+=1;
							}
							Has3=true;
							if(Names==string.Empty)
							{
								Names = Names + "[705D9A]" + PlayerPrefs.GetString("Player3Name")+ "[-]";
							}else
							{
								Names = Names + ",[705D9A]" + PlayerPrefs.GetString("Player3Name")+ "[-]";
							}
							child.transform.name="Eaten";
							
							UISprite MushCardSprite = MustCard3.GetComponent<UISprite>();
							MushCardSprite.spriteName = SpecCardSprite.spriteName;
							UISprite Button = child.GetComponent<UISprite>();
							Button.color = Color.gray;
							Destroy(child.GetComponent<PopUpSwitcher>());
							Vector3 ActivePositon = new Vector3(-8,420,0);
							iTween.MoveTo (MustCard3, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard3));
						}
					}
				}
				if(MustCardCounter[4]<2 && realPlayer !=4)
				{
					foreach(Transform child in CardList[4].transform.GetChild(0))
					{
						if(child.transform.name==OCN.OriginalName)
						{
							if(MustCardCounter[4]==0)
							{
								UISprite MustCardTopSprite = MustCardTop[4].GetComponent<UISprite>();
								MustCardTopSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardTop = GameObject.Find("MiniCardTop4").GetComponent<UISprite>();
								MiniCardTop.enabled = true;
								MustCardCounter[4]+=1;
							}else if(MustCardCounter[4]==1)
							{
								UISprite MustCardDownSprite = MustCardDown[4].GetComponent<UISprite>();
								MustCardDownSprite.spriteName = SpecCardSprite.spriteName;
								UISprite MiniCardBottom = GameObject.Find("MiniCardBottom4").GetComponent<UISprite>();
								MiniCardBottom.enabled = true;
								MustCardCounter[4]+=1;
							}
							Has4=true;
							if(Names==string.Empty)
							{
								Names = Names + "[DC6B57]" + PlayerPrefs.GetString("Player4Name")+ "[-]";
							}else
							{
								Names = Names + ",[DC6B57]" + PlayerPrefs.GetString("Player4Name")+ "[-]";
							}
							child.transform.name="Eaten";
							
							UISprite MushCardSprite = MustCard4.GetComponent<UISprite>();
							MushCardSprite.spriteName = SpecCardSprite.spriteName;
							UISprite Button = child.GetComponent<UISprite>();
							Button.color = Color.gray;
							Destroy(child.GetComponent<PopUpSwitcher>());
							Vector3 ActivePositon = new Vector3(276,276,0);
							iTween.MoveTo (MustCard4, iTween.Hash("time", 1, "islocal", true, "position", ActivePositon, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard4));
						}
					}
				}
				print(Has1+ "+" + Has2+ "+" + Has3+ "+" + Has4);
				SpecCardSprite.depth=11;
				// No match gives the revealer two abilities. Any match gives one, announces the
				// matching seats and enters the must-card period, which stops nextPlayer from
				// starting another CheckCards during the extra turns. In solo play there are two
				// abilities only when OnePlayerCardNumber is 2.
				if(Has1==false && Has2==false && Has3==false && Has4==false)
				{
					CardFunctions=2;
				}else
				{
					
					StartCoroutine(POP.BottomInfo(Names + " [000000]has the same card!\nYou can use only one ablility.[-]"));				
					textListSmall.Add(Names + " has the same card!");
					textListLarge.Add(Names + " has the same card!");
					CardFunctions=1;
					MustCardPeriod=true;
				}
			
			
			
			
			}else if(OnePlayerCardNumber == 2)
			{
				CardFunctions=2;
			}else
			{
				CardFunctions = 1;
			}

		
			if(TwoPlayerMode)
			{
				TPlayingPeriod=true;
			}
			if(OnePlayerMode)
			{
				OPlayingPeriod=true;
			}
			// An AI seat is prompted to play its card. The coroutine then waits until Wait is
			// cleared, which marks the end of the seat's action.
			if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid") == 1 && Tutorial==false)
			{
				Cover2.enabled = true;
				Debug.Log(";1");
			DB.PlayerUpdate(this.name+ " 2 ");
			}
			Wait=true;
			while(Wait)
			{
				yield return null;
			}
			// Counts the solo hand down; Update reacts when the count reaches 2 or 1.
			OnePlayerCardNumber--;
			if(OnePlayerCardNumber>1)
			{
				ShowStatus("1");
			}
		
		PlayerPrefs.SetInt("CanceledPay",0);
			// When must-cards follow, the revealing seat's two-player count is lowered here. A
			// second decrease after the must-card turns applies to whichever seat is current at
			// that point.
			if(MustCardPeriod)
			{
				if(CurrentPlayer==1)
				{
					Player1CardNumber-=1;
				}else if(CurrentPlayer==2)
				{
					Player2CardNumber-=1;
				}
			}
		if(OnePlayerMode==false)
		{
			// Walks the seats after the revealer in table order, wrapping from NumberOfPlayers to
			// 1. The loop takes NumberOfPlayers steps, so its last step reaches the revealer,
			// whose Has flag is never set. Example: 4 seats, revealer 3, matches on seats 1 and 4:
			// seat 4 acts first, then seat 1.
			int Player = CurrentPlayer;
			for(int i =1;i<(NumberOfPlayers+1);i++)
			{
				if(Player==NumberOfPlayers)
				{
					Player=1;
				}else
				{
					Player++;
				}
				switch(Player)
				{
					case 1:
						if(Has1==true)
						{
							Debug.Log("HAS1");
							Debug.Log(";2");
							// The pref is set to this seat minus one so nextPlayer makes it
							// current. An AI seat then receives the card name and a PlayerUpdate
							// call, and the loop waits on Wait for its action.
							PlayerPrefs.SetInt("CurrentPlayer",0);
							supplierStarter=1;
							nextPlayer(this.name+" 2 ");
							Debug.Log("Must SpecialistCard: "+OCN.OriginalName);
						if (PlayerPrefs.GetInt("Player" + CurrentPlayer + "IsDroid") == 0 || Tutorial==true)
						{
							SpecCardSprite.depth=11;
						} else
						{
							Debug.Log(";11");
							DB.playerUpdate.CurrentSpecialist[1]=OCN.OriginalName;
							SpecCardSprite.depth=11;
							DB.PlayerUpdate(this.name+ " 3 ");
						}
							Wait=true;
							while(Wait)
							{
								yield return null;
							}
						}
						break;
					case 2:
						if(Has2==true)
						{
							Debug.Log("HAS2");
							PlayerPrefs.SetInt("CurrentPlayer",1);
							supplierStarter=2;
							nextPlayer(this.name+" 3 ");
						if (PlayerPrefs.GetInt("Player" + CurrentPlayer + "IsDroid") == 0 || Tutorial==true)
						{
							SpecCardSprite.depth = 11;
						} else
						{
							Debug.Log (";22");
							DB.playerUpdate.CurrentSpecialist [2] = OCN.OriginalName;
							SpecCardSprite.depth = 11;
							DB.PlayerUpdate (this.name + " 4 ");
						}
							Wait=true;
							while(Wait)
							{
								yield return null;
							}
						}
						break;
					case 3:
						if(Has3==true)
						{
							Debug.Log("HAS3");
							PlayerPrefs.SetInt("CurrentPlayer",2);
							supplierStarter=3;
							nextPlayer(this.name+" 4 ");
						if (PlayerPrefs.GetInt("Player" + CurrentPlayer + "IsDroid") == 0 || Tutorial==true)
						{
							SpecCardSprite.depth = 11;
						} else
						{
							Debug.Log (";22");
							DB.playerUpdate.CurrentSpecialist [3] = OCN.OriginalName;
							SpecCardSprite.depth = 11;
							DB.PlayerUpdate (this.name + " 5 ");
						}
							Wait=true;
							while(Wait)
							{
								yield return null;
							}
						}
						break;
					case 4:
					if(Has4==true)
						{
							Debug.Log("HAS4");
							PlayerPrefs.SetInt("CurrentPlayer",3);
							supplierStarter=4;
							nextPlayer(this.name+" 5 ");
						if (PlayerPrefs.GetInt("Player" + CurrentPlayer + "IsDroid") == 0 || Tutorial==true)
						{
							SpecCardSprite.depth=11;
						} else
						{
							Debug.Log(";22");
							DB.playerUpdate.CurrentSpecialist[4]=OCN.OriginalName;
							SpecCardSprite.depth=11;
							DB.PlayerUpdate(this.name+ " 6 ");
						}
							Wait=true;
							while(Wait)
							{
								yield return null;
							}
						}
						break;
				}
			}
			// All four must-card markers slide back to their resting positions. After the
			// one-second tween the pref returns to the revealer, so the next nextPlayer advances
			// from that seat.
			Vector3 pasivePosition = new Vector3(115,-192,0);
			iTween.MoveTo (MustCard1, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard1));
			pasivePosition = new Vector3(-350,172,0);
			iTween.MoveTo (MustCard2, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard2));
			pasivePosition = new Vector3(-8,610,0);
			iTween.MoveTo (MustCard3, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard3));
			pasivePosition = new Vector3(465,276,0);
			iTween.MoveTo (MustCard4, iTween.Hash("time", 1, "islocal", true, "position", pasivePosition, "easetype", iTween.EaseType.easeInBack, "oncomplete", "onCompleteiTween", "oncompletetarget", MustCard4));
			yield return new WaitForSeconds(1);
			PlayerPrefs.SetInt("CurrentPlayer",realPlayer);
			TPlayingPeriod=false;
			MustCardPeriod=false;
		if(CurrentPlayer==1 && TwoPlayerMode)
		{
			Player1CardNumber-=1;
		}else if(CurrentPlayer==2 && TwoPlayerMode)
		{
			Player2CardNumber-=1;
		}
			// Clearing plusoneRound lets Update grant another extra turn later.
			plusoneRound=false;
		// In two-player mode the turn passes on only while neither seat is at Limit. At Limit,
		// Update chooses between an extra turn, a new round and the end of the game.
		if(TwoPlayerMode && Player1CardNumber!=Limit && Player2CardNumber!=Limit)
		{
			Debug.Log("PP221212");
			nextPlayer(this.name+" 6 ");
		}else
		{
			Debug.Log ("óóóó1");
		}
		// With three or four seats the turn passes on, and Counter counts the finished seat for
		// nextPlayer's full-pass check.
		if(!TwoPlayerMode)
		{
			nextPlayer(this.name+" 7 ");
			Counter++;
		}
		}
		Check = false;
		CurrentCardName = string.Empty;
		MustCardPeriod=false;
		OPlayingPeriod=false;
	}
	/// <summary>
	/// Position of the first highest value in PRM.ScoreValue. The end screens set it and use it to
	/// pick the winner's name pref.
	/// </summary>
	public int highestScoreIndex;
	/// <summary>
	/// Scores a solo game. It clears cards, lets each bonus building add its points and sums the
	/// score. It then fills the single-player result labels, including elapsed time, sets End and
	/// opens the result panel.
	/// </summary>
	private IEnumerator OnePlayerEnd()
	{
		Status.DeActivate();
		TurnOnOffProcessCards(false);
		PlayerPrefs.SetInt("DeleteButton",0);
		StartCoroutine(DeleteOldCards());
		foreach(Transform child in CardList[1].transform.GetChild(0))
		{
			Destroy(child.gameObject);
		}
		PlayerRawMaterials PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
		yield return new WaitForSeconds(1);
		BonusList1.SetActive(true);
		foreach(Transform child in BonusList1.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		Debug.Log(PRM.BuildingScore[1]);
		PRM.ScoreSum();
		yield return new WaitForSeconds(1);
		int i = 1;
		while(i<5)
		{
			float Score = PRM.ScoreValue[1];
			UILabel RankLabel = GameObject.Find("Rank").GetComponent<UILabel>();
			UILabel ScoreLabel = GameObject.Find("SingleScore").GetComponent<UILabel>();
			UILabel STime = GameObject.Find("SingleTime").GetComponent<UILabel>();
			UILabel BrickV = GameObject.Find("SingeBrickValue").GetComponent<UILabel>();
			UILabel GlassV = GameObject.Find("SingleGlassValue").GetComponent<UILabel>();
			UILabel ProcessingN = GameObject.Find("ProcessingNumber").GetComponent<UILabel>();
			UILabel ImmediateN = GameObject.Find("ImmediateNumber").GetComponent<UILabel>();
			UILabel BonusN = GameObject.Find("BonusNumber").GetComponent<UILabel>();
			// Elapsed time runs from startTime, set in Awake, and is shown as minutes:seconds;
			// 125.4 seconds gives "02:05".
			float GameTime = Time.time - startTime;
			float minutes = Mathf.Floor(GameTime / 60);
			float seconds = Mathf.Floor(GameTime % 60);
			string timeText = string.Format("{0:00}:{1:00}", minutes, seconds);
			// The rank comes from 5-point score bands, from up to 4.5 at the bottom to 45 and
			// above at the top. Example: a score of 17 falls in 15 to 19.5, giving "Pit Worker".
			if(Score<=4.5f)
			{
				Rank = "Fuel Collector";
			}else if(Score>=5 && Score<=9.5f)
			{
				Rank = "Clay Worker";
			}else if(Score>=10 && Score<=14.5f)
			{
				Rank = "Pond Builder";
			}else if(Score>=15 && Score<=19.5f)
			{
				Rank = "Pit Worker";
			}else if(Score>=20 && Score<=24.5f)
			{
				Rank = "Forest Manager";
			}else if(Score>=25 && Score<=29.5f)
			{
				Rank = "Carpenter";
			}else if(Score>=30 && Score<=34.5f)
			{
				Rank = "Builder";
			}else if(Score>=35 && Score<=39.5f)
			{
				Rank = "Cultivator";
			}else if(Score>=40 && Score<=44.5f)
			{
				Rank = "Supplier";
			}else if(Score>=45)
			{
				Rank = "Feudal Lord";
			}
			RankLabel.text = "Your rank: [D9BC5C]" + Rank + "[-]";
			ScoreLabel.text = Score.ToString();
			STime.text = timeText;

			GlassV.text = PlayerPrefs.GetInt("Player"+1+"Glass").ToString();
			BrickV.text = PlayerPrefs.GetInt("Player"+1+"Brick").ToString();

			ProcessingN.text = PlayerPrefs.GetInt("ProcessingBuilding1").ToString();
			ImmediateN.text = PlayerPrefs.GetInt("ImmediateBuilding1").ToString();
			BonusN.text = PlayerPrefs.GetInt("BonusBuilding1").ToString();
			i++;
		}
		End=true;
		StartCoroutine(SpecBar.Activate("SinglePlayerResult"));
	}
	/// <summary>
	/// Scores a two-seat game like TheEnd but shows only shields 1 and 2, side by side. The
	/// tutorial skips ScoreSum and sets fixed scores of 11 and 1.
	/// </summary>
	public IEnumerator TwoPlayerEnd()
	{

		Status.DeActivate();
		StartCoroutine(DeleteOldCards());

		int j = 1;
		while(j<5)
		{
			// The result shields for all four seats are looked up by name before scoring, so they
			// can be shown or hidden afterwards.
			pShield[j] = GameObject.Find("Player"+j+"Res");
			j++;
		}
		yield return new WaitForSeconds(1);
		PlayerRawMaterials PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
		BonusList1.SetActive(true);
		BonusList2.SetActive(true);
		BonusList3.SetActive(true);
		BonusList4.SetActive(true);
		foreach(Transform child in BonusList1.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList2.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList3.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList4.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		if(Tutorial==false)
		{
			Debug.Log(PRM.BuildingScore[1]);
			PRM.ScoreSum();
		}else
		{
			PRM.ScoreValue[1]=11;
			PRM.ScoreValue[2]=1;
		}
		int i = 1;
		while(i<(NumberOfPlayers+1))
		{
			UILabel Score = GameObject.Find("Player"+i+"Score").GetComponent<UILabel>();
			Score.text = PRM.ScoreValue[i].ToString();
			i++; 
		}

		pShield[1].SetActive(true);
		pShield[2].SetActive(true);
		pShield[3].SetActive(false);
		pShield[4].SetActive(false);
		pShield[1].transform.localPosition = new Vector3(-100,850,0);
		pShield[2].transform.localPosition = new Vector3(100,850,0);
		
		UILabel GTime = GameObject.Find("GameTime").GetComponent<UILabel>();
		UILabel Won = GameObject.Find("Won").GetComponent<UILabel>();
		// get Game Time
		float GameTime = Time.time - startTime;
		float minutes = Mathf.Floor(GameTime / 60);
		float seconds = Mathf.Floor(GameTime % 60);
		string timeText = string.Format("{0:00}:{1:00}", minutes, seconds);
		GTime.text = timeText.ToString();
		// get name of the best player
		float highestScore = PRM.ScoreValue.Max();
		highestScoreIndex = PRM.ScoreValue.ToList().IndexOf(highestScore);
		Debug.Log(PlayerPrefs.GetString("Player"+highestScoreIndex+"Name"));
		Won.text = PlayerPrefs.GetString("Player"+highestScoreIndex+"Name")+" won the game!";

		End=true;
		AICover.enabled = false;
		StartCoroutine(SpecBar.Activate("Result"));
	}
	public bool firstTime=true;
	/// <summary>
	/// Scores a three- or four-seat game. It opens the bonus-buildings tab, lets every bonus
	/// building add its points, sums scores and fills each seat's score label. It then lays out
	/// three or four result shields, names the winner and opens the result panel.
	/// </summary>
	public IEnumerator TheEnd()
	{
		Status.DeActivate();
		ProcessOrBonus BonusTab =GameObject.Find("BonusBuildingsTab").GetComponent<ProcessOrBonus>();
		BonusTab.OnClick();
		yield return new WaitForSeconds(1);
		BonusList1.SetActive(true);
		BonusList2.SetActive(true);
		BonusList3.SetActive(true);
		BonusList4.SetActive(true);
		foreach(Transform child in BonusList1.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList2.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList3.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		foreach(Transform child in BonusList4.transform)
		{
			BonusBuildingProperties BonusCard = child.GetComponent<BonusBuildingProperties>();
			BonusCard.GetPoint();
		}
		
		int j = 1;
		while(j<5)
		{
			pShield[j] = GameObject.Find("Player"+j+"Res");
			j++;
		}
		PlayerRawMaterials PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
		Debug.Log(PRM.BuildingScore[1]);
		PRM.ScoreSum();
		yield return new WaitForSeconds(1);
		int i = 1;
		while(i<5)
		{
			UILabel Score = GameObject.Find("Player"+i+"Score").GetComponent<UILabel>();
			Score.text = PRM.ScoreValue[i].ToString();
			i++; 
		}
		
		if(NumberOfPlayers==3)
		{
			pShield[1].SetActive(true);
			pShield[2].SetActive(true);
			pShield[3].SetActive(true);
			pShield[4].SetActive(false);
			pShield[1].transform.localPosition = new Vector3(-100,850,0);
			pShield[2].transform.localPosition = new Vector3(0,850,0);
			pShield[3].transform.localPosition = new Vector3(100,850,0);
		}else
		{
			pShield[1].SetActive(true);
			pShield[2].SetActive(true);
			pShield[3].SetActive(true);
			pShield[4].SetActive(true);
			pShield[1].transform.localPosition = new Vector3(-200,850,0);
			pShield[2].transform.localPosition = new Vector3(-100,850,0);
			pShield[3].transform.localPosition = new Vector3(100,850,0);
			pShield[4].transform.localPosition = new Vector3(200,850,0);
		}
		
		UILabel GTime = GameObject.Find("GameTime").GetComponent<UILabel>();
		UILabel Won = GameObject.Find("Won").GetComponent<UILabel>();
		// get Game Time
		float GameTime = Time.time - startTime;
		float minutes = Mathf.Floor(GameTime / 60);
		float seconds = Mathf.Floor(GameTime % 60);
		string timeText = string.Format("{0:00}:{1:00}", minutes, seconds);
		GTime.text = timeText.ToString();
		// get name of the best player
		float highestScore = PRM.ScoreValue.Max();
		highestScoreIndex = PRM.ScoreValue.ToList().IndexOf(highestScore);
		Debug.Log(PlayerPrefs.GetString("Player"+highestScoreIndex+"Name"));
		Won.text = PlayerPrefs.GetString("Player"+highestScoreIndex+"Name")+" won the game!";
		
		AICover.enabled = false;
		StartCoroutine(SpecBar.Activate("Result"));
	}
	/// <summary>
	/// Waits for the end of the frame, then writes startingPlayer minus one to the pref and resets
	/// Counter, so nextPlayer makes startingPlayer current. Example: startingPlayer 2 writes 1, and
	/// the turn goes to seat 2.
	/// </summary>
	private IEnumerator Yield()
	{
		Debug.Log ("YIELD");
		yield return new WaitForEndOfFrame();
		CurrentPlayer = startingPlayer-1;
		PlayerPrefs.SetInt("CurrentPlayer",startingPlayer-1);
		Debug.Log ("startingPlayer-1 = "+(startingPlayer-1));
		Counter=0;
		nextPlayer (this.name+" 8 ");
	}

	/// <summary>
	/// Waits until the view slider is back at 0. It then destroys every seat's revealed specialist
	/// card and hides its table slot, resetting it to the seat's card-cover sprite for the next
	/// reveal.
	/// </summary>
	public IEnumerator DeleteOldCards()
	{
		while(VSelect.Slider.value!=0)
		{
			yield return null;
		}
		Debug.Log("VS:"+VSelect.Slider.value);
		for (int i = 1; i < 5; i++)
		{
			GameObject SpecCard = GameObject.Find("Player"+i+"Cards/SpecialistCard");
			Destroy (SpecCard);
			UISprite CardPlaceSprite = CardPlace[i].GetComponent<UISprite>();
			CardPlaceSprite.enabled=false;
			CardPlaceSprite.spriteName = "CardCover"+i;
		}
	}

	/// <summary>
	/// One second after start, fades the screen and opens the rules popup for the current seat
	/// count; InfoTitle and InfoContent are indexed by NumberOfPlayers, and titles are loaded for 1
	/// to 4.
	/// </summary>
	private IEnumerator InfoPopUp()
	{
		yield return new WaitForSeconds(1);
		Fade.FadeToBlack(0.5f,11,0.7f); 
		POP.InfoPopUp(InfoTitle[NumberOfPlayers],InfoContent[NumberOfPlayers].gameObject);
	}

	private IEnumerator ChangeView(int sec)
	{
		if(firstTime)
		{
			yield return new WaitForSeconds(sec);
			VSelect.Slider.value=0f;
			if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid") == 1 && Tutorial==false)
			{
				yield return new WaitForSeconds (0.5f);
				Debug.Log("00232111");
				Cover2.enabled = true;
            	DB.PlayerUpdate(this.name+ " 7 ");
			}
			VSelect.FirstCardView = true;
			Cover2.enabled = false;
		}else
		{
			yield return new WaitForSeconds(sec);
			VSelect.FirstCardView = true;
			if(PlayerPrefs.GetInt("Player"+CurrentPlayer+"IsDroid") == 1 && Tutorial==false)
			{
				Cover2.enabled = true;
				Debug.Log("002322222");
            	DB.PlayerUpdate(this.name+ " 8 ");
			}
		}
	}
	private IEnumerator LargeContent()
	{
		Debug.Log("MOOST");
		yield return new WaitForSeconds(2);
		int i=0;
		while(i<BuildingCards.Length)
		{
			int j =0;
			while(j<BuildingCards[i].childCount)
			{
				foreach(Transform t in BuildingCards[i].transform.GetChild(j))
				{

					t.localScale= new Vector3(1,1,0);
				}
				j++;
			}
			i++;
		}
	}
	/// <summary>
	/// Card locking is stored in the "CardLock" pref: false writes 1 (locked) and true writes 0.
	/// </summary>
	public void TurnOnOffCards(bool value,string caller)
	{
		if(value==false)
		{
			PlayerPrefs.SetInt("CardLock",1);
		} else
		{
			PlayerPrefs.SetInt("CardLock",0);
		}
	}
	/// <summary>
	/// Same scheme for processing buildings, under "ProcessingLock".
	/// </summary>
	public void TurnOnOffProcessCards(bool value)
	{

		if(value==false)
		{
			PlayerPrefs.SetInt("ProcessingLock",1);
		} else
		{
			PlayerPrefs.SetInt("ProcessingLock",0);
		}
	}

	/// <summary>
	/// Counts the cards in the current seat's hand grid that CheckCards has not renamed "Eaten".
	/// Example: five cards, two taken as must-cards, gives 3.
	/// </summary>
	public int SCIH()
	{
		Transform list = GameObject.Find("CardList" + CurrentPlayer + "Grid").transform;
		int i = 0;
		foreach (Transform child in list)
		{
			if(child.transform.name!="Eaten")
			{
				i=i+1;
			}
		}
		return i;
	}

	/// <summary>
	/// Waits sec seconds, then calls DB.PlayerUpdate; nextPlayer and ShowStatus use it to delay an
	/// AI seat's prompt.
	/// </summary>
	private IEnumerator REH(int sec)
	{
		Debug.Log("REH");
		yield return new WaitForSeconds(sec);
		DB.PlayerUpdate(this.name+ " 9 ");
	}

	/// <summary>
	/// Destroys the cards held under the first child of each seat's card list; a list with no
	/// children is skipped.
	/// </summary>
	public void DeleteHand()
	{
		for(int i=1;i<5;i++)
		{
			if(CardList[i].transform.childCount>0)
			{
				foreach(Transform child in CardList[i].transform.GetChild(0))
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Picks the status prompt for the current seat. A human seat gets a prompt only while Check is
	/// false: the five-card prompt (with processing cards locked), or the card-selection bar in the
	/// selection period. In solo play it asks for a random card while more than two are held. An AI
	/// seat gets the AI-turn status, and in two-player five-card selection its move is requested
	/// one second later through REH. The number argument is only logged.
	/// </summary>
	public void ShowStatus(string number)
	{
		Debug.Log (Select5Card);
		Debug.Log (SelectPeriod);
		Debug.Log (number);
		Debug.Log (Check);
		Debug.Log ("****************************************************************************");
		Gai Gai = GameObject.Find ("Gai").GetComponent<Gai>();
		if (PlayerPrefs.GetInt ("Player" + CurrentPlayer + "IsDroid") == 0)
		{

			if (Check == false)
			{
				if (Select5Card == true)
				{
					StartCoroutine(Status.Activate("FirstCards"));
					TurnOnOffProcessCards(false);

				} else if(SelectPeriod == true && MustCardPeriod == false)
				{
					if (OnePlayerMode == true)
					{
						TurnOnOffProcessCards(true);
						if (OnePlayerCardNumber > 2)
						{
							StartCoroutine(Status.Activate("SelectOneRandomCard"));
						} else
						{
							RBSelect.ChangeButton(false,name);
							StartCoroutine(Status.Activate("SelectCardBar"));
						}

					} else
					{
						StartCoroutine(Status.Activate("SelectCardBar"));
					}
				}
			}
		} else // IF DROID
		{
			if (Tutorial==false)
			{
				StartCoroutine(Status.Activate("AITurn"));
			if (Select5Card == true && TwoPlayerMode == true)
				{
					StartCoroutine(REH(1));
				}
			}
		}
	}
}
