/*
 * Turns colon-separated game commands into card, building, resource and landscape changes on the
 * local scene. Process splits Command into tokens and walks them, starting one handler coroutine
 * per opcode. In multiplayer, most opcodes are sent as Photon RPCs so every client in the room
 * runs the same handler with the same arguments. Handlers share state through fields: each
 * blocking handler clears Testdone when it starts and raises it when finished, and Process polls
 * that flag before it reads the next opcode. Much of the exchange with other components goes
 * through PlayerPrefs keys and scene objects found by exact name, so those names must exist in the
 * scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GlassRoadAI;

/// <summary>
/// Derives from Photon.MonoBehaviour, which supplies the photonView used for the RPC calls below;
/// the methods marked [PunRPC] are the receiving ends of those calls.
/// </summary>
public class CommandProcessing : Photon.MonoBehaviour
{
    /// <summary>
    /// Input for Process: opcode tokens and their arguments joined by ':', for example
    /// bub:Glassworks:3:2:scr:5. Process reads it once at its start and empties it after the last
    /// token has been handled.
    /// </summary>
    public string Command = string.Empty;
    private GameObject Ready;
    /// <summary>
    /// Tokens of the command being processed. Process rereads this field on every loop pass, so a
    /// handler that restarts Process replaces the array under the loop that is still running.
    /// </summary>
    public string[] words;
    /// <summary>
    /// Filled by the Supplier branch of gai_function with the tokens from counter to the end of
    /// words, taken just before that branch restarts Process with an empty command.
    /// </summary>
    public string[] CommandHolding;
    /// <summary>
    /// Three rows of two names. When bub_function finds a match in row r, it sets the StartBuilding
    /// preference to r + 1; 0 means no match.
    /// </summary>
    public string[,] StartBuildings = new string[,]{
	{ "ForestHut", "Glassworks" },
	{ "GlassmakersVillage", "ArtistsColony" },
	{ "HouseOfTheBrotherhood", "MasonsGuild" }
	};
  /// <summary>
  /// Three rows of 31 names, read with indices 0..2 and 0..30, so every row must keep exactly 31
  /// entries. The row of a match picks the building tag and the grid the card is removed from: row
  /// 0 Processing, row 1 Immediate, row 2 Bonus.
  /// </summary>
  public string[,] Buildings = new string[,]{
	{ "BoardingHouse", "BuildersHut", "BuildingFirm", "CarvingWorkshop", "CharcoalKiln", "ClayBasin", "ClayPit", "ColonizationHouse", "Cooperage", "DistrictOffices", "Farmstead", "ForestersHut", "HardwareStore", "Inn", "Joinery", "Kiln", "Office", "PotashManufacturer", "ReedHut", "RoofingCompany", "SandFactory", "SandPit", "SandProducer", "SandScreeningPlant", "SandstoneFactory", "Sawmill", "ShinglesManufacturer", "SoupKitchen", "Spa", "SwampHut", "TreeNursery"},
	{ "ArtistsColony", "Boathouse", "BuildersDepot", "Buttery", "CarpentersWorkshop", "ClayDepot", "ClayLake", "CountryHouse", "Fischery", "ForestHut", "FuelDepot", "GrainHouse", "GroveCourt", "HotSprings", "HouseOfTheBrotherhood", "LandscapingOffice", "LoessIsland", "LoessPlateau", "LogDriver", "LumberStorage", "SandDeposit", "SandIsland", "SculptureWorkshop", "Shed", "Storage", "Tavern", "WaterTank", "WaterTower", "Winery", "WoodDepot", "WoodTrader"},
	{ "Bathhouse", "ClinkerPlant", "CoalFacility", "CoalStorage", "Estate", "Extension", "Factory", "FishYard", "Floodgate", "FoodLocker", "ForestersLodge", "ForestersOffice", "FriendsOfNatureHouse", "GlassmakersVillage", "Glassworks", "GlaziersWorkshop", "HalfTimberedHouse", "HuntingLodge", "Mansion", "MasonsGuild", "PlantNursery", "PottersParlor", "Pottery", "SedimentFactory", "Slipway", "SpringHouse", "Storehouse", "VillageChurch", "Warehouse", "WaterMill", "WoodcarversHouse"}
	};
    /// <summary>
    /// Busy flags shared by every handler. Each blocking handler sets both to false before its
    /// first yield and back to true when its work is finished. Process polls only Testdone.
    /// </summary>
    public bool done;
    public bool Testdone;
    private GameObject target;
    private GameMotor GM;
    private GameMotor_Multi GMM;
    private PopUp POP;
    private int PlayerID;
    private string SpriteName;
    private UISprite CardSprite;
    public UIAtlas Mini;
    public GameObject ListCardObject;
    public PhotonView MPV;
    public GameObject Card;
    private ViewSelect VSelect;
    private BoxCollider Cover2;
    private OriginalCardName OCN;
    public PlayerRawMaterials PRM;
    private GameObject SpecCard;
    public GameObject AT;
    private GameObject AL;
    private CardActions CA;
    private Pay PS;
    private SpecialCardAction SCA;
    private PhotonView PV;
    public StatusBar Status;
    public SpecialistBar SpecBar;
    public SelectedCards SC;
    public Transform SCObj;
    /// <summary>
    /// Shared by all handlers and true when the handled player is GM.CurrentPlayer. Each handler
    /// recomputes it at its start, and handlers that yield read it again later, so another handler
    /// starting in between changes what they see.
    /// </summary>
    private bool owner;
    public LandScapeManager LSM;
    public int OneCardNumber;
    public GameObject SubFunctionObject;
    private Gai gai;
    private Immediate_Gai imm_gai;
    public DataBase DB;
    public Transform ProcessingBuildings, ImmediateBuildings, BonusBuildings;
    /// <summary>
    /// NGUI color tag put in front of building and specialist names in log lines; the "[-]" after
    /// the name ends it.
    /// </summary>
    string yellow = "[D9BC5C]";
    public GameObject CardPanel;
    static Dictionary<string, int> ih;
    static Dictionary<string, int> ii;
    public FadeInOut FIO;
    /// <summary>
    /// Index of the first token after the opcode just dispatched, including its arguments. Process
    /// sets it, and gai_function uses it to save the rest of the command.
    /// </summary>
    public int counter;
    /// <summary>
    /// Display form of the specialist name, with spaces inserted by spa_function. gai_function also
    /// uses this field to hold the raw CurrentSpecialist value.
    /// </summary>
    private string SpecialistCard;
    /// <summary>
    /// Tag kind and object name of the landscape piece that reb_function removes. Both keep their
    /// values between calls, so a call whose coordinates match no piece works with the values left
    /// by the previous call.
    /// </summary>
    private string dtag;
    private string dname;
    private bool nature;
    public UITextList textListSmall;
    public UITextListLarge textListLarge;
    /// <summary>
    /// Indexed by player ID in dis_function.
    /// </summary>
    public GameObject[] ProcessingList;
    /// <summary>
    /// NGUI color tag for the player named in the next log line, set by playerNameColor.
    /// </summary>
    string color;
    bool ForcedSup;
    public GameObject AIGears;
    public CorPManager CorP;
    /// <summary>
    /// Set by spa_function: true for ability 1 and false for ability 2. gai_function's Supplier
    /// check reads it together with AT.
    /// </summary>
    private bool topAbility;
    private PlayerUpdate playerUpdate;
    
    // Use this for initialization
    void Start ()
    {
        // Each lookup finds a scene object by its exact name; if one is missing, Find returns null
        // and the GetComponent call throws NullReferenceException here.
        PS = GameObject.Find("Pay").GetComponent<Pay>();
        PV = PhotonView.Get(this);
        Ready = GameObject.Find("SelectCardReady");
        POP = GameObject.Find("PopUpManager").GetComponent<PopUp>();
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        GMM = GameObject.Find("GameMOTOR_Multi").GetComponent<GameMotor_Multi>();
        VSelect = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
        Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
        playerUpdate = GameObject.Find("DataBase").GetComponent<PlayerUpdate>();

        // Starting ImmediateCard at 0 makes gai_function pick the Gai component rather than
        // Immediate_Gai until the key is changed.
        PlayerPrefs.SetInt("ImmediateCard", 0);
    }
    
    // Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// Runs one command from start to end. Handlers started here run as separate coroutines. This
    /// loop waits between opcodes only when the handler has already lowered Testdone.
    /// </summary>
    public IEnumerator Process()
    {
        Debug.Log(Command);
        AIGears.SetActive(false);
        Debug.Log("Process");
        // PlayerID is read once and passed to every handler this run starts, so a change of
        // GM.CurrentPlayer during the run does not change who the later opcodes act for.
        PlayerID = GM.CurrentPlayer;
        playerNameColor(PlayerID);
        // For example, bub:Glassworks:3:2:scr:5 gives six tokens. An empty Command gives a single
        // empty token, which matches no case below.
        words = Command.Split(':');
        yield return new WaitForSeconds(0.3f);
        // Both flags are raised before the loop. As a result, opcodes whose handlers never lower
        // Testdone (scr, spp, iba, unknown tokens) pass straight through.
        done = true;
        Testdone = true;
        int n = words.Length;
        // Each case moves i past its argument tokens, and the loop's i++ then steps onto the next
        // opcode. In the example, bub at index 0 takes three arguments and leaves i at 3; scr is
        // then read at 4, takes one argument and leaves i at 5. An unknown token is skipped on its
        // own. A command shorter than an opcode needs throws IndexOutOfRangeException, which ends
        // this coroutine.
        for(int i = 0; i < words.Length; i++)
        {
            n = words.Length;
            Debug.Log("i:" + i + " n:" + n + " ID:" + GM.CurrentPlayer);
            switch(words[i])
            {
                case "bub":
                    // PhotonTargets.All includes the sending client, so in multiplayer this client
                    // also runs the handler through the RPC instead of starting it directly.
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("bub_multi", PhotonTargets.All, PlayerID, words[i + 1], words[i + 2], words[i + 3]);
                    }
                    else
                    {
                        StartCoroutine(bub_function(PlayerID, words[i + 1], words[i + 2], words[i + 3])); 
                    }
                    i += 3;
                    break;
                case "scr":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("scr_multi", PhotonTargets.All, PlayerID, words[i + 1]);
                    }
                    else
                    {
                        StartCoroutine(scr_function(PlayerID, words[i + 1]));
                    }
                    i++;
                    break;
                case "reh":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("reh_multi", PhotonTargets.All, PlayerID, words[i + 1], words[i + 2], words[i + 3], words[i + 4], words[i + 5]);
                    }
                    else
                    {
                        StartCoroutine(reh_function(PlayerID, words[i + 1], words[i + 2], words[i + 3], words[i + 4], words[i + 5]));
                    }
                    i += 5;
                    break;
                case "reh1P":
                    // This opcode has no RPC path, so it is dealt only on the client that
                    // processes the command, with eight card arguments.
                    StartCoroutine(reh1P_function(PlayerID, words[i + 1], words[i + 2], words[i + 3], words[i + 4], words[i + 5], words[i + 6], words[i + 7], words[i + 8]));
                    i += 8;
                    break;
                case "chs":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("chs_multi", PhotonTargets.All, PlayerID, words[i + 1]);
                    }
                    else
                    {
                        StartCoroutine(chs_function(PlayerID, words[i + 1]));
                    }
                    i++;
                    break;
                case "pas":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("pas_multi", PhotonTargets.All, PlayerID);
                    }
                    else
                    {
                        StartCoroutine(pas_function(PlayerID));
                    }
                    break;
                case "dis":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("dis_multi", PhotonTargets.All, PlayerID);
                    }
                    else
                    {
                        StartCoroutine(dis_function(PlayerID));
                    }
                    break;
                case "gai":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("gai_multi", PhotonTargets.All, PlayerID, words[i + 1], words[i + 2], words[i + 3]);
                    }
                    else
                    {
                        Debug.Log("GAI SWITCH");
                        StartCoroutine(gai_function(PlayerID, words[i + 1], words[i + 2], words[i + 3]));
                    }
                    i += 3;
                    break;
                case "prc":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("prc_multi", PhotonTargets.All, PlayerID, words[i + 1]);
                    }
                    else
                    {
                        Debug.Log("PRC SWITCH");
                        StartCoroutine(prc_function(PlayerID, words[i + 1]));
                    }
                    i += 1;
                    break;
                case "pay":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("pay_multi", PhotonTargets.All, PlayerID, words[i + 1], words[i + 2], words[i + 3]);
                    }
                    else
                    {
                        Debug.Log("PAY SWITCH");
                        StartCoroutine(pay_function(PlayerID, words[i + 1], words[i + 2], words[i + 3]));
                    }
                    i += 3;
                    break;
                case "reb":
                    if (GM.Multiplayer)
                    {
                        photonView.RPC("reb_multi", PhotonTargets.All, PlayerID, words[i + 1], words[i + 2]);
                    }
                    else
                    {
                        Debug.Log("REB SWITCH");
                        StartCoroutine(reb_function(PlayerID, words[i + 1], words[i + 2]));
                    }
                    i += 2;
                    break;
                case "spp":
                    if (GM.Multiplayer)
                    {
                        // The handler runs only on the other clients. The call is buffered, so
                        // clients that join later also receive it. In single-player the token and
                        // its argument are just skipped.
                        photonView.RPC("spp_multi", PhotonTargets.OthersBuffered, words[i + 1]);
                    }
                    i += 1;
                    break;
                case "spa":
                    Debug.Log("spa SWITCH");
                    // Started locally even in multiplayer; the other clients do not run it through
                    // this path.
                    StartCoroutine(spa_function(PlayerID, words[i + 1]));
                    i += 1;
                    break;
                case "iba":
                    Debug.Log("iba SWITCH");
                    // The one argument is skipped and nothing else happens.
                    i += 1;
                    break;
            }
			// Points at the token after the current opcode's arguments: for bub at index 0, i is 3
			// here and counter becomes 4.
			counter = i + 1;
            // Polls once per frame. Handlers lower Testdone before their first yield, so a handler
            // started directly in the switch holds the loop here until it raises the flag again.
            while (Testdone == false)
            {
                yield return null;
            }
        }
        // gai is assigned only in gai_function and spp_function, so this call needs one of them to
        // have run earlier on this client.
        if(ForcedSup == true)
        {
            gai.gai();
            ForcedSup = false;
        }
        Debug.Log("Command 0");
        // Command is read only at the start of Process, so the next command is picked up by the
        // next Process run.
        Command = string.Empty;
    }
    #region bub
    /// <summary>
    /// Builds the named building at the given place coordinates. For an AI build or a remote
    /// player's build, it first removes the building's card from its shop grid and sets the tag and
    /// StartBuilding preferences. It then passes the placement to LSM.Build through PlayerPrefs
    /// keys and adds a spaced-out name to both log lists.
    /// </summary>
    IEnumerator bub_function(int PlayerID, string building, string x1, string y1)//BUILDING BUTTON PRESSED
    {
        Debug.Log(building + " " + x1 + " " + y1);
        if (PlayerPrefs.GetInt("Player" + PlayerID + "IsDroid") == 1)
        {
            PlayerPrefs.SetInt("IsSelected", 1);
        }
        done = false;
        owner = false;
        Testdone = false;
        int ID = PlayerID;
        // Convert.ToInt16 throws FormatException on text that is not a number, and
        // OverflowException for values outside -32768..32767.
        int X = Convert.ToInt16(x1);
        int Y = Convert.ToInt16(y1);
        bool tagfinded = false;
        nature = false;
        playerNameColor(ID);
        // Pond, Grove and Pit are nature pieces. A remote nature build skips the card-grid branch,
        // and nature builds play their own sound and clear StartBuilding.
        if(building == "Pond" || building == "Grove" || building == "Pit")
        {
            tagfinded = true;
            nature = true;
        }
        if (ID == GM.CurrentPlayer)
        {
            Debug.Log(nature);
            owner = true;
            if (nature == false && GM.Tutorial == false && PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
            {
                VSelect.Slider.value = 0.3f;
                CorP.Switch();
            }
            else
            {
                VSelect.Slider.value = 0.6f;
            }
        }
        if (GM.Multiplayer)
        {
            // The PlayerShield object of the current player is looked up before the Spectator
            // check, so it has to exist even when this client is not spectating.
            Spectator Spec = GameObject.Find("PlayerShield" + GM.CurrentPlayer).GetComponent<Spectator>();
            if (PlayerPrefs.GetInt("Spectator") == 1)
            {
                Spec.watchMyBoard();
            }
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(1f);
        Debug.Log("OWNER:" + owner);
        Debug.Log(ID);
        // Only other clients get the bottom pop-up; the building player sees the log line at the
        // end instead.
        if (owner == false && GM.Multiplayer == true)
        {
            StartCoroutine(POP.BottomInfo(color + PlayerPrefs.GetString("Player" + ID + "Name")+ "[-] has built the " + yellow + building + "[-]."));
        }
        //AI
        if ((PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1 && GM.Tutorial == false) || (GM.Multiplayer == true && owner == false && nature == false))
        {
            if(GM.Multiplayer == true && owner == false)
            {
                VSelect.Slider.value = 0.3f;
            }
            yield return new WaitForSeconds(1f);
            
            // The row index i of the match picks the tag and grid. Example: "Glassworks" sits in
            // row 2, so the tag is BonusBuilding and its card is removed from the Bonus grid.
            // Nature names appear in no row, so nothing is removed for them.
            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 30; j++)
                {
                    if(Buildings[i,j] == building)
                    {
                        switch(i)
                        {
                            case 0:
                                PlayerPrefs.SetString("SelectedBuildingTag", "ProcessingBuilding");
                                Debug.Log("Tag finded(" + Buildings[i, j] + "):Processing");
                                Debug.Log(VSelect.Slider.value);
                                Debug.Log(GameObject.Find("Processing").transform.FindChild(building).gameObject);
                                // FindChild returns null when the grid has no child with that
                                // name, and .gameObject then throws, so the building's card must
                                // still be in its grid when this runs.
                                NGUITools.Destroy(GameObject.Find("Processing").transform.FindChild(building).gameObject);
                                // UIGrid.Reposition lays the remaining children out again, which
                                // closes the gap left by the removed card.
                                GameObject.Find("Processing").GetComponent<UIGrid>().Reposition();
                                break;
                            case 1:
                                PlayerPrefs.SetString("SelectedBuildingTag", "ImmediateBuilding");
                                Debug.Log("Tag finded(" + Buildings[i, j] + "):Immediate");
                                Debug.Log(VSelect.Slider.value);
                                Debug.Log(GameObject.Find("Immediate").transform.FindChild(building).gameObject);
                                NGUITools.Destroy(GameObject.Find("Immediate").transform.FindChild(building).gameObject);
                                GameObject.Find("Immediate").GetComponent<UIGrid>().Reposition();
                                break;
                            case 2:
                                PlayerPrefs.SetString("SelectedBuildingTag", "BonusBuilding");
                                Debug.Log("Tag finded(" + Buildings[i, j] + "):Bonus");
                                Debug.Log(VSelect.Slider.value);
                                Debug.Log(GameObject.Find("Bonus").transform.FindChild(building).gameObject);
                                NGUITools.Destroy(GameObject.Find("Bonus").transform.FindChild(building).gameObject);
                                GameObject.Find("Bonus").GetComponent<UIGrid>().Reposition();
                                break;
                        }
                    }
                }
            }
            // Reset before the search, so a building that is not a start building leaves
            // StartBuilding at 0. This reset happens only on this branch.
            PlayerPrefs.SetInt("StartBuilding", 0);
            // Example: "Glassworks" is StartBuildings[0,1], so StartBuilding becomes 1.
            // "ArtistsColony" is at [1,1] and gives 2.
            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 1; j++)
                {
                    if (StartBuildings[i, j] == building)
                    {
                        switch (i)
                        {
                            case 0:
                                PlayerPrefs.SetInt("StartBuilding", 1);
                                Debug.Log("StartBuilding founded: ForestGlassworks");
                                break;
                            case 1:
                                PlayerPrefs.SetInt("StartBuilding", 2);
                                Debug.Log("StartBuilding founded: GlassmakersColony");
                                break;
                            case 2:
                                PlayerPrefs.SetInt("StartBuilding", 3);
                                Debug.Log("StartBuilding founded: BrotherhoodOfTheMasons");
                                break;
                        }
                    }
                }
            }
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(1f);
            // Restores the zoom according to the ZoomInOut preference, then allows two seconds
            // before placing the building.
            if (nature == false && GM.Tutorial == false)
            {
                if (PlayerPrefs.GetInt("ZoomInOut") == 0)
                {
                    VSelect.Slider.value = 0.6f;
                }
                else
                {
                    VSelect.Slider.value = 1f;
                }
                yield return new WaitForEndOfFrame();
                yield return new WaitForSeconds(2f);
            }
        }
        if (building == "Pond" || building == "Grove" || building == "Pit")
        {
            PlayAudio.PlaySound("natureBuild");
            PlayerPrefs.SetInt("StartBuilding", 0);
        }
        else
        {
            PlayAudio.PlaySound("building_house");
        }
        Debug.Log("VSV" + VSelect.Slider.value + " Player" + PlayerID + "LandScape");
        // Place objects are the children of the third-level descendant of the PlayerNLandScape
        // object, following the first child at each step.
        Transform LandScape = GameObject.Find("Player" + PlayerID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
                    
                foreach(Transform child in LandScape)
                {
                    if(child.transform.tag.Contains("Place"))
                    {
                        
                        LandScapeCard LSC = child.GetComponent<LandScapeCard>();
                        // The first coordinate argument is compared with the card's y field and
                        // the second with its x field.
                        if (LSC != null && LSC.y == X && LSC.x == Y)
                        {
                            Debug.Log(child.name);
                            // The child's fourth ancestor is the PlayerNLandScape object itself:
                            // child, then the three first-child levels, then the root. This points
                            // LSM at that player's landscape.
                            LSM.LandScape = child.parent.parent.parent.parent;
                            PlayerPrefs.SetString("SelectedBuildingName", building);
                            PlayerPrefs.SetString("Place", child.name);
                            // OwnerBuilder is 1 only when the builder is the current player on
                            // this client; otherwise it stays 0.
                            PlayerPrefs.SetInt("OwnerBuilder", 0);
                            if (owner == true)
                            {
                                PlayerPrefs.SetInt("OwnerBuilder", 1);
                            }
                            Debug.Log("StartBuilding:" +PlayerPrefs.GetInt("StartBuilding"));
                            // Runs once for each place that matches. When none match, nothing is
                            // built, but the log lines below are still written.
                            LSM.Build(ID);
                        }
                    }
                         
                }
        Cover2.enabled = false;
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        string BuildingName = string.Empty;
        // Inserts a space before every capital letter except the first: "GlassmakersVillage"
        // becomes "Glassmakers Village" and "HouseOfTheBrotherhood" becomes "House Of The
        // Brotherhood".
        foreach (char letter in building)
        {
            if (Char.IsUpper(letter) && BuildingName.Length > 0)
                BuildingName += " " + letter;
            else
                BuildingName += letter;

        }
        textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("hasbuilt") + yellow + BuildingName + "[-].");
        textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("hasbuilt") + yellow + BuildingName + "[-].");
        // Raised only after the two one-second waits, so Process stays paused until the building
        // has been placed and logged.
        Testdone = true;
        done = true;
    }
    /// <summary>
    /// RPC entry point. Every client starts the same coroutine with the sender's player ID and
    /// arguments. The other *_multi methods follow the same pattern.
    /// </summary>
    [PunRPC]
    public void bub_multi(int PlayerID, string building, string x1, string y1)
    {
        StartCoroutine(bub_function(PlayerID, building, x1, y1));
    }
    #endregion
    #region scr
    /// <summary>
    /// Adds score to player ID. It never lowers done or Testdone, so Process goes on to the next
    /// opcode without waiting for it.
    /// </summary>
    IEnumerator scr_function(int PlayerID, string score)
    {
        int ID = PlayerID;
        // Convert.ToInt16 throws on text that is not a number and on values outside the short
        // range.
        int Score = Convert.ToInt16(score);
        owner = false;
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        Debug.Log("ID> " + ID) ;
        PRM.AddScore(ID, Score);
        yield return new WaitForSeconds(0.1f);
    }
    [PunRPC]
    public void scr_multi(int PlayerID, string score)
    {
        StartCoroutine(scr_function(PlayerID, score));
    }
    #endregion
    #region reh
    /// <summary>
    /// Deals five specialist cards into the player's CardList grid and opens card selection. For
    /// droids, remote players and the tutorial, the cards are built from Resources prefabs. For the
    /// local human, the grid's first five existing children are reused. The rest resets ready
    /// buttons, selection state and panel positions according to the game mode.
    /// </summary>
    IEnumerator reh_function(int PlayerID1, string card1, string card2, string card3, string card4, string card5)
    {
        done = false;
        Testdone = false;
        int ID = PlayerID1;
        string[] cards = new string[5] { card1, card2, card3, card4, card5 };
        Debug.Log(card1 + "," + card2 + "," + card3 + "," + card4 + "," + card5);
        owner = false;
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        //set ownername
        if (owner == true && GM.Multiplayer == true)
        {
            // Only the owning client sends its stored name, so every client holds the same
            // Player{ID}Name for the log lines.
            photonView.RPC("set_name", PhotonTargets.All, PlayerID, PlayerPrefs.GetString("Player" + ID + "Name"));
        }
        GameObject CardList = GameObject.Find("CardList" + ID + "Grid");
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1 || (GM.Multiplayer == true && owner == false) || GM.Tutorial == true)
        {

            for (int col = 0; col < 5; col++)
            {
                // Cards are stacked 100 units apart going down: column 0 is at y 0, column 2 at
                // -200, and column 4 at -400.
                int posY = -100 * col;
                Debug.Log(cards[col]);
                Debug.Log("reh belső");
                // The card passed to AddChild is itself already a scene instance, and AddChild
                // makes the copy that is parented under the grid. The Find and Destroy calls below
                // remove the extra loose clone.
                GameObject Card = NGUITools.AddChild(CardList.gameObject, (GameObject)Instantiate(Resources.Load("Specialists/" + cards[col])));
                PopUpSwitcher PUSScript = Card.AddComponent<PopUpSwitcher>();
                PUSScript.enabled = true;
                Destroy(GameObject.Find(cards[col] + "(Clone)"));
                Destroy(GameObject.Find(Card.name + "(Clone)"));
                // Destroy takes effect at the end of the frame, so removing every child except
                // Label inside this foreach does not disturb the loop.
                foreach (Transform kidlette in Card.transform)
                {
                    if (kidlette.transform.name != "Label")
                    {
                        Destroy(kidlette.gameObject);
                    }
                }
                UISprite Button = Card.GetComponent<UISprite>();
                Button.color = Color.white;
                // Keeps the face name and sprite on the card before the sprite may be swapped for
                // a cover; chs_function restores OriginalSpriteName in one-player mode.
                OriginalCardName OriginalName = Card.GetComponent<OriginalCardName>();
                OriginalName.OriginalName = cards[col];
                CardSprite = Card.GetComponent<UISprite>();
                SpriteName = CardSprite.spriteName;
                Debug.Log(SpriteName + "  1");
                OriginalName.OriginalSpriteName = SpriteName;
                CardSprite.atlas = Mini;
                // Droids' cards, and every card in two-player pass-and-play, show CardCover{ID}
                // instead of their face.
                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1 || (GM.PassAndPlay == true && GM.TwoPlayerMode == true))
                {
                    CardSprite.spriteName = "CardCover" + ID;
                }
                else
                {
                    CardSprite.spriteName = SpriteName;

                    Debug.Log(SpriteName + "  2");
                }
                Card.transform.localScale = new Vector3(0.8f, 0.4f, 0f);
                Card.transform.localPosition = new Vector3(-5f, posY, -1f);
                SelectCard SelectCardScript = Card.GetComponent<SelectCard>();
                // Removing SelectCard means the dealt card cannot be picked through that script.
                Destroy(SelectCardScript);
                // The card is named exactly after its specialist, which lets chs_function find it
                // by the path CardList{ID}Grid/{name}.
                Card.name = cards[col];
            }
        }
        else
        {
            Debug.Log("ID:" + ID);
            GameObject CL = GameObject.Find("CardList" + ID + "Grid");
            Debug.Log("Lenght:" + CL.transform.childCount);
            // Uses the first five children, so the grid must already hold at least five cards.
            for (int i = 0; i < 5; i++)
            {
                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1 || (GM.PassAndPlay == true && GM.TwoPlayerMode == true))
                {
                    CardSprite = CL.transform.GetChild(i).gameObject.GetComponent<UISprite>();
                    CardSprite.spriteName = "CardCover" + ID;
                }
                GameObject Card = CL.transform.GetChild(i).gameObject;
                PopUpSwitcher PUSScript = Card.AddComponent<PopUpSwitcher>();
                PUSScript.enabled = true;
            }
        }
        UIPanel CardUIPanel = CardPanel.GetComponent<UIPanel>();
        CardUIPanel.clipOffset = new Vector2(-7.9f, -180);
        CardPanel.transform.localPosition = new Vector3(14f, 100f, 0f);
        ReadyButton RB = GameObject.Find("ButtonReady").GetComponent<ReadyButton>();
        ReadyButton SelectRB = GameObject.Find("SelectCardReady").GetComponent<ReadyButton>();
        // In multiplayer only the owner resets the ready buttons and opens the selection period.
        // In two-player mode every client sets both hand counts to five.
        if (GM.Multiplayer == true)
        {
            if (owner == true)
            {
                Debug.Log(".......owner......");
                RB.FirstReady = false;
                SelectRB.FirstReady = false;
                GM.SelectPeriod = true;
                VSelect.PFTrigger = true;
                RB.Select5 = false;
                SelectRB.Select5 = false;
            }
            if(GM.TwoPlayerMode == true)
            {
                GMM.Player1CardNumber = 5;
                GMM.Player2CardNumber = 5;
            }
        }
        else
        {
            // On a single device in two-player mode, a call made while Select5 is set only clears
            // it. Otherwise, the selection phase is reset, and either both hands are counted at
            // five, the human gets the selection bar, or the droid is handed to DB.PlayerUpdate.
            if (GM.TwoPlayerMode == true && RB.Select5 == true)
            {
                RB.Select5 = false;
            }
            else
            {
                RB.FirstReady = false;
                VSelect.PFTrigger = true;
                if(GM.TwoPlayerMode ==true)
                {
                    GM.Player1CardNumber = 5;
                    GM.Player2CardNumber = 5;
                    GM.SelectPeriod = true;
                }
                else
                {
                    if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                    {
                        StartCoroutine(Status.Activate("SelectCardBar", string.Empty, 0));
                    }
                    else
                    {
                        DB.PlayerUpdate(gameObject.name);
                    }
                }
                
            }
        }
        CardList.transform.parent.localPosition = new Vector3(0f, 435f, 0f);
        CardList.transform.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
        // Clears the previous selection: every selectable card goes back to unselected, and
        // SC.Cards slots 1 through 7 are set to "None" (slot 0 is left as it is).
        if (owner == true)
        {
            foreach (Transform child in SCObj)
            {
                SelectCard SelectC = child.GetComponent<SelectCard>();
                SelectC.Selected = false;
            }
            SC.Counter = 0;
            for (int k = 1; k <= 7; k++)
            {
                SC.Cards[k] = "None";
            }
            POP.CardON = 0;
            RB.EmptyCards = true;
            
        }
        if (GM.TwoPlayerMode == false)
        {
            // The second argument is this object's name with a digit appended; each call site in
            // this class uses a different digit, 1 to 4.
            GM.TurnOnOffCards(true, gameObject.name + 1);
        }

        if(GM.Multiplayer == true)
        {
            GMM.ReadyFunction(owner);
        }
        yield return new WaitForSeconds(0.1f);
        Debug.Log("REH END");
        Testdone = true;
        done = true;
        // In single-device two-player mode, the turn moves on only after the flags are raised and
        // the deal is complete.
        if (GM.Multiplayer == false && GM.TwoPlayerMode == true)
        {
            GM.nextPlayer(gameObject.name);
            yield return new WaitForSeconds(1f);
        }
    }
    [PunRPC]
    public void reh_multi(int PlayerID1, string card1, string card2, string card3, string card4, string card5)
    {
        StartCoroutine(reh_function(PlayerID1, card1, card2, card3, card4, card5));
    }
    #endregion
    #region reh1P
    /// <summary>
    /// One-player variant of the deal. It covers every card already in the grid with the current
    /// player's cover, shuffles their positions, marks blacklisted shop cards as Denied and
    /// advances SC.BuildingPeriod.
    /// </summary>
    IEnumerator reh1P_function(int PlayerID1, string card1, string card2, string card3, string card4, string card5, string card6, string card7, string card8)
    {

        done = false;
        Testdone = false;
        int ID = PlayerID1;

        string[] cards = new string[] { card1, card2, card3, card4, card5, card6, card7, card8 };
        Debug.Log(card1 + "," + card2 + "," + card3 + "," + card4 + "," + card5 + "," + card6 + "," + card7 + "," + card8);
        foreach (Transform child in SCObj)
        {
            SelectCard SelectC = child.GetComponent<SelectCard>();
            SelectC.Selected = false;
        }
        GameObject CardList = GameObject.Find("CardList" + ID + "Grid");
        for (int i = 0; i < CardList.transform.childCount; i++)
        {
            CardSprite = CardList.transform.GetChild(i).gameObject.GetComponent<UISprite>();
            // The cover is chosen by GM.CurrentPlayer, not by the PlayerID argument.
            CardSprite.spriteName = "CardCover" + GM.CurrentPlayer;
            GameObject Card = CardList.transform.GetChild(i).gameObject;
            PopUpSwitcher PUSScript = Card.AddComponent<PopUpSwitcher>();
            PUSScript.enabled = true;
        }
        //SHUFFLE
        for (int i = 0; i < CardList.transform.childCount; i++)
        {
            int r = UnityEngine.Random.Range(i, CardList.transform.childCount);
            Vector3 tmp = CardList.transform.GetChild(i).localPosition;
            CardList.transform.GetChild(i).localPosition = CardList.transform.GetChild(r).localPosition;
            CardList.transform.GetChild(r).localPosition = tmp;
        }
        GM.TurnOnOffCards(false, gameObject.name + 2);
        ReadyButton RB = GameObject.Find("ButtonReady").GetComponent<ReadyButton>();
        RB.FirstReady = false;
        VSelect.PFTrigger = true;
        StartCoroutine(Status.Activate("SelectOneRandomCard", string.Empty, 0));
        SC.Counter = 0;
        for (int k = 1; k <= 7; k++)
        {
            SC.Cards[k] = "None";
        }
        Transform Cards = GameObject.Find("CardsGrid").transform;
        foreach (Transform kidlette in Cards)
        {
            UISprite Button = kidlette.GetComponent<UISprite>();
            Button.color = Color.white;
            foreach (Transform cardChild in kidlette)
            {
                // Denied markers from the previous period are removed first, so a card is marked
                // only when it is blacklisted now.
                if (cardChild.name.StartsWith("Denied"))
                {
                    Destroy(cardChild.gameObject);
                }
            }
            SelectCard SCard = kidlette.GetComponent<SelectCard>();
            SCard.Selected = false;
            Debug.Log("S " + SC.BuildingPeriod);
            Debug.Log("SC.NumberOfCards " + SC.NumberOfCards[SC.BuildingPeriod] + 1);
            // Blacklist is read from index 1: with NumberOfCards[BuildingPeriod] equal to 3,
            // entries 1 through 3 are compared with the card's name.
            for(int i = 1; i < SC.NumberOfCards[SC.BuildingPeriod] + 1; i++)
            {
                if (kidlette.transform.name == SC.Blacklist[i])
                {
                    GameObject Denied = Instantiate(Resources.Load("Specialists/Denied", typeof(GameObject))) as GameObject;
                    Denied.transform.SetParent(kidlette);
                    Denied.transform.localPosition = new Vector3(0f, 38f, 0.0f);
                    Denied.transform.localScale = new Vector3(0.7f, 0.7f, 0f);
                }
            }
        }
        CardList.transform.parent.localPosition = new Vector3(0f, 435f, 0f);
        CardList.transform.parent.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
        // Incremented after the blacklist check, so the check uses the period that was current
        // when this deal started.
        SC.BuildingPeriod ++;
        yield return new WaitForSeconds(0.5f);
        POP.CardON = 0;
        RB.EmptyCards = true;
        foreach (Transform child in CardList.transform)
        {
            UISprite Button = child.GetComponent<UISprite>();
            Button.color = Color.white;
        }
        yield return new WaitForSeconds(1f);
        GM.TurnOnOffCards(true, gameObject.name + 3);
        Testdone = true;
        done = true;
    }
    #endregion
    #region chs
    /// <summary>
    /// Applies a player's choice of specialist. It records the choice, grays out and renames the
    /// chosen card in the list, and puts a fresh instance on the player's card place. Then it
    /// re-arms the ready button and, depending on the mode, checks cards or passes the turn.
    /// </summary>
    IEnumerator chs_function(int PlayerID, string card1)//choosed Specialist
    {
        playerNameColor(PlayerID);
        done = false;
        Testdone = false;
        int ID = PlayerID;
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            yield return new WaitForSeconds(0.5f);
        }
        //SET SPECIALIST
        Debug.Log("CHS ID:" + ID);
        // Recorded before any lookup, so gai_function and spa_function see the new specialist even
        // if a later step fails.
        playerUpdate.CurrentSpecialist[PlayerID] = card1;
        //SET SPECIALIST END
        Debug.Log("chs_function");
        owner = false;
        Debug.Log("ID:" + ID + "  CP:" + GM.CurrentPlayer);
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        if (GM.Multiplayer == true)
        {
            Spectator Spec = GameObject.Find("PlayerShield" + GM.CurrentPlayer).GetComponent<Spectator>();
            if (PlayerPrefs.GetInt("Spectator") == 1)
            {
                Spec.watchMyBoard();
            }
        }
        Cover2.enabled = true;
        // The one-second wait happens only when the slider actually had to move to 0.
        if (VSelect.Slider.value != 0)
        {
            VSelect.Slider.value = 0;
            yield return new WaitForSeconds(1f);
        }
        Debug.Log("LCO:" + card1);
        Debug.Log("CARDLISTCHILD:" + GameObject.Find("CardList" + ID + "Grid").transform.childCount);
        Debug.Log("ID:" + ID);
        GameObject CardList = GameObject.Find("Player" + ID + "Cards");
        //LISTCARDOBJECT
        GameObject LCO1 = GameObject.Find("CardList" + ID + "Grid/" + card1);
        ListCardObject = LCO1;
        Debug.Log(LCO1.name);
        Debug.Log(ListCardObject.name);
        // Renaming to "Eaten" means the chosen card cannot be found by its specialist name again;
        // pass-and-play and dis_function gray out cards by this name.
        ListCardObject.name = "Eaten";
        Destroy(ListCardObject.GetComponent<PopUpSwitcher>());
        UISprite EatenCardButton = ListCardObject.GetComponent<UISprite>();
        EatenCardButton.color = Color.gray;
        // In one-player mode the eaten card shows its original face instead of the cover.
        if (GM.OnePlayerMode == true)
        {
            OCN = ListCardObject.GetComponent<OriginalCardName>();
            EatenCardButton.spriteName = OCN.OriginalSpriteName;
        }
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            Status.DeActivate();
        }
        Debug.Log("Specialists/" + card1 + " " + CardList.name);
        // The new instance is kept in the Card field, and dis_function later copies its sprite
        // onto the card place.
        Card = NGUITools.AddChild(CardList.gameObject, (GameObject)Instantiate(Resources.Load("Specialists/" + card1)));
        OCN = Card.GetComponent<OriginalCardName>();
        PopUpSwitcher PUSScript = Card.AddComponent<PopUpSwitcher>();
        // Only the owner can open this card's pop-up; on other clients the switcher is added but
        // disabled.
        if (owner == true)
        {
            Debug.Log("true");
            PUSScript.enabled = true;
        }
        else
        {
            Debug.Log("false");
            PUSScript.enabled = false;
        }
        Card.name = "SpecialistCard";
        Debug.Log("----------------CARD:" + card1);
        Destroy(GameObject.Find(card1 + "(Clone)"));
        Card.transform.localScale = new Vector3(0.6f, 0.6f, 0f);
        if (GM.Multiplayer == true && GM.TwoPlayerMode == false)
        {
            GMM.ReadyFunction(owner);
        }
        if (GM.OnePlayerMode == true)
        {
            yield return new WaitForSeconds(1f);
            OriginalCardName OCN1 = Card.GetComponent<OriginalCardName>();
            OCN1.OriginalName = card1;
            Card.transform.name = "SpecialistCard";
            if (owner == true)
            {
                POP.PP = true;
            }
        }
        if (GM.OnePlayerMode == false)
        {
            GameObject CardPlace;
            // In two-player mode, player 2's card goes to CardPlace3 rather than CardPlace2, and
            // that place shows CardCover2.
            if (GM.TwoPlayerMode == true && ID == 2)
            {
                CardPlace = GameObject.Find("CardPlace3");
                UISprite CPSprite = CardPlace.GetComponent<UISprite>();
                CPSprite.spriteName = "CardCover2";
            }
            else
            {
                CardPlace = GameObject.Find("CardPlace" + ID);
            }
            UISprite CardPlaceSprite = CardPlace.GetComponent<UISprite>();
            UISprite CardSprite = Card.GetComponent<UISprite>();
            Card.transform.position = CardPlace.transform.position;
            Card.transform.rotation = CardPlace.transform.rotation;
            PlayAudio.PlaySound("card_dealing");

            CardPlaceSprite.enabled = true;
            OCN.OriginalName = card1;
            Card.transform.name = "SpecialistCard";
        }
        // Covers the first five list cards again so the next player on the same device cannot see
        // them. The eaten one stays gray. The grid must hold at least five children.
        if (GM.PassAndPlay == true)
        {
            GameObject Cards = GameObject.Find("CardList" + ID + "Grid");
            for (int j = 0; j < 5; j++)
            {
                UISprite ListCardSprite = Cards.transform.GetChild(j).GetComponent<UISprite>();
                ListCardSprite.spriteName = "CardCover" + ID;
                if(Cards.transform.GetChild(j).name == "Eaten")
                {
                    ListCardSprite.color = Color.gray;
                }
            }
        }
        yield return new WaitForSeconds(0.5f);
        SelectCard SelectCardScript = Card.GetComponent<SelectCard>();
        Debug.Log("----------------CARD:" + card1);
        Destroy(SelectCardScript);
        Destroy(GameObject.Find(card1 + "(Clone)"));
        BoxCollider boxcol = Ready.GetComponent<BoxCollider>();
        boxcol.enabled = true;
        string CardName = string.Empty;
        // Same spacing rule as in bub_function: "MasonsGuild" becomes "Masons Guild".
        foreach (char letter in card1)
        {
            if (Char.IsUpper(letter) && CardName.Length > 0)
                CardName += " " + letter;
            else
                CardName += letter;

        }
        ReadyButton SelectReady = GameObject.Find("SelectCardReady").GetComponent<ReadyButton>();
        SelectReady.ChangeButton(false, gameObject.name);

        if (GM.TwoPlayerMode == true)
        {
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("selectedthe") + yellow + CardName + "[-].");
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] selected the " + yellow + CardName + "[-].");
        }
        PlayerPrefs.SetInt("PopUp", 0);
        POP.SpriteName = string.Empty;
        POP.Atlas = string.Empty;
        yield return new WaitForSeconds(1f);
        // Testdone is raised here, but the remaining steps run in this same frame, before Process
        // checks the flag again.
        Testdone = true;
        done = true;
        if (GM.OnePlayerMode == true || GM.TwoPlayerMode == true)
        {
            if (GM.Multiplayer == false)
            {
                StartCoroutine(GM.CheckCards());
            }
            else
            {
                Debug.Log("OWNER:" + owner);
                StartCoroutine(GMM.CheckCards_multi(owner));
            }
        }
        Cover2.enabled = false;
        Debug.Log("CHS END");
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            Cover2.enabled = false;
        }
        // Three- and four-player hot-seat games on one device move to the next player here.
        if(GM.TwoPlayerMode == false && GM.Multiplayer == false && GM.OnePlayerMode == false)
        {
            GM.nextPlayer(gameObject.name);
        }
    }
    [PunRPC]
    public void chs_multi(int PlayerID, string card1)
    {
        Debug.Log("chs_multi");
        StartCoroutine(chs_function(PlayerID, card1));
    }
    #endregion
    #region pas
    /// <summary>
    /// Holds the command queue for one second and changes nothing else.
    /// </summary>
    IEnumerator pas_function(int PlayerID)
    {
        done = false;
        Testdone = false;
        int ID = PlayerID;
        yield return new WaitForSeconds(1f);
        Testdone = true;
        done = true;
    }
    [PunRPC]
    public void pas_multi(int PlayerID)
    {
        StartCoroutine(pas_function(PlayerID));
    }
    #endregion
    #region dis
    /// <summary>
    /// Removes a player's current specialist, returns the card place and pop-up panel to their
    /// empty state, and in one-player mode re-enables card selection. It also restarts Process,
    /// which cuts short the command that contained dis.
    /// </summary>
    IEnumerator dis_function(int PlayerID)
    {
        done = false;
        Testdone = false;
        int ID = PlayerID;
        // Stored as the text "null", not as a null reference.
        playerUpdate.CurrentSpecialist[PlayerID] = "null";
        Debug.Log("DIIIIIS");
        // The restarted Process sets the shared words field to a single empty token before its
        // first yield. So the Process run that dispatched dis ends its loop when it resumes, and
        // the tokens after dis are dropped. The new run also raises done and Testdone after 0.3 s
        // while this coroutine is still running.
        Command = string.Empty;
        StartCoroutine(Process());
        VSelect.Slider.value = 0f;
        Cover2.enabled = true;
        yield return new WaitForEndOfFrame();
        
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        UISprite CardPlaceSprite;
        if (GM.TwoPlayerMode == true && ID == 2)
        {
            CardPlaceSprite = GameObject.Find("CardPlace3").GetComponent<UISprite>();
        }
        else
        {
            CardPlaceSprite = GameObject.Find("CardPlace" + ID).GetComponent<UISprite>();
        }
        // Card is the field set by the latest chs_function on this client, so dis needs a choice
        // to have been made first.
        UISprite CardSprite = Card.GetComponent<UISprite>();
        // Only the client's own player gets the card place showing the discarded specialist; in
        // two-player mode that place is then hidden.
        if (ID == GM.realPlayer)
        {
            CardPlaceSprite.spriteName = CardSprite.spriteName;
            if(GM.TwoPlayerMode == true)
            {
                CardPlaceSprite.enabled = false;
            }
        }
        BoxCollider CPanel = GameObject.Find("Cover").GetComponent<BoxCollider>();
        CPanel.enabled = false;
        Transform PUP = GameObject.Find("PopUpPanel").transform;
        // Every pop-up child tagged SpecialistCard is removed, not only the current player's.
        foreach (Transform specCard in PUP)
        {
            if (specCard.gameObject.tag == "SpecialistCard")
            {
                Destroy(specCard.gameObject);
            }
        }
        //one-player mode
        PS.ActiveUP = false;
        // One-player reset: removes Player1's specialist, covers CardPlace1 again, reopens
        // selection and re-enables the colliders on the card list and on that player's processing
        // list, keeping eaten cards gray.
        if (GM.OnePlayerMode == true)
        {
            ReadyButton RB = GameObject.Find("SelectCardReady").GetComponent<ReadyButton>();
            RB.pressed = false;
            GameObject SpecCard = GameObject.Find("Player1Cards/SpecialistCard");
            Destroy(SpecCard);
            GameObject CardPlace = GameObject.Find("CardPlace1");
            UISprite CardPlaceSprite2 = CardPlace.GetComponent<UISprite>();
            CardPlaceSprite2.enabled = false;
            CardPlaceSprite2.spriteName = "CardCover1";
            GM.SelectPeriod = true;
            Transform CardlistX = GameObject.Find("CardList" + ID + "Grid").transform;
            foreach (Transform child in CardlistX)
            {
                BoxCollider CardCollider = child.GetComponent<BoxCollider>();
                CardCollider.enabled = true;
                if (child.name == "Eaten")
                {
                    UISprite Button = child.GetComponent<UISprite>();
                    Button.color = Color.gray;
                }
            }
            Transform ProcessingListX = ProcessingList[ID].transform;
            foreach (Transform child in ProcessingListX)
            {
                BoxCollider PCardCollider = child.GetComponent<BoxCollider>();
                PCardCollider.enabled = true;
            }
        }

        // The brick and glass switchers are turned off at the end of dis, gai and pay alike.
        GameObject BrickIBP = GameObject.Find("BrickSwitcher");
        GameObject GlassIBP = GameObject.Find("GlassSwitcher");
        BoxCollider BrickBox = BrickIBP.transform.GetComponentInChildren<BoxCollider>();
        BoxCollider GlassBox = GlassIBP.transform.GetComponentInChildren<BoxCollider>();
        UIPanel BrickPanel = BrickIBP.GetComponent<UIPanel>();
        UIPanel GlassPanel = GlassIBP.GetComponent<UIPanel>();
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        BrickPanel.enabled = false;
        GlassPanel.enabled = false;
        PlayerPrefs.SetInt("NotEnoughResource", 0);
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            Cover2.enabled = false;
			
        }
        yield return new WaitForSeconds(1f);
        Testdone = true;
        done = true;
        GM.Wait = false;
        // A UnityEngine.Object used as a bool is false when it is missing or destroyed, so this
        // runs only when the multiplayer motor exists.
        if (GMM)
        {
            GMM.Wait = false;
        }
        yield return new WaitForSeconds(1f);
        // Cards are switched back on one second after Testdone rises, so Process may already be
        // handling the next opcode by then.
        GM.TurnOnOffCards(true, gameObject.name + 4);
    }
    [PunRPC]
    public void dis_multi(int PlayerID)
    {
        StartCoroutine(dis_function(PlayerID));
    }
    #endregion
    #region gai
    /// <summary>
    /// Adds goods to a player's stock and logs the gain. For the local human owner, it also zeroes
    /// or lowers the matching pending amount on Gai or Immediate_Gai. For a droid playing a
    /// Supplier top ability, it saves the rest of the command, restarts Process and starts the
    /// supplier step.
    /// </summary>
    IEnumerator gai_function(int PlayerID, string wheel, string goods, string value1)
    {
        Debug.Log("GAI");
        done = false;
        Testdone = false;
        int ID = PlayerID;
        // Int32.Parse throws FormatException on text that is not a number, which ends this
        // coroutine with Testdone still false.
        int value = Int32.Parse(value1);
        owner = false;
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        bool isAI;

        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            isAI = false;
        }
        else
        {
            isAI = true;
        }
        //for player colors
        playerNameColor(PlayerID);
        if (isAI == true)
        {
            yield return new WaitForSeconds(0.5f);
        }
        Debug.Log("owner:" + owner);
        // The Gai or Immediate_Gai component is looked up only for the owner, and the
        // pending-amount resets below are likewise limited to the owner.
        if (owner == true)
        {
            if (PlayerPrefs.GetInt("ImmediateCard") == 0)
            {
                gai = GameObject.Find("Gai").GetComponent<Gai>();
            }
            else
            {
                imm_gai = GameObject.Find("Immediate_Gai").GetComponent<Immediate_Gai>();
            }
        }
        // The wheel code decides which stock a goods code feeds. Under glw, foo and coa go to the
        // glass-side stocks (GMush, GCoal). Under any other wheel, bri, cla, coa and foo go to the
        // brick-side stocks (BCoal, BMush). Example: gai:glw:san:2 adds 2 sand, while san with any
        // other wheel adds nothing.
        if (wheel == "glw")
        {
            if (goods == "gla")
            {
                PRM.AddGlass(ID, value);
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Glass"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Glass.");
                // Pending amounts are reset only for the local human owner; droids and other
                // clients leave them untouched.
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        gai.Glass = 0;
                    }
                    else
                    {
                        imm_gai.Glass = 0;
                    }
                }
            }
            else if (goods == "san")
            {
                PRM.AddSand(ID, value);
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Sand"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Sand.");
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        gai.Sand = 0;
                    }
                    else
                    {
                        imm_gai.Sand = 0;
                    }
                }
            }
            else if (goods == "foo")
            {
                PRM.AddGMush(ID, value);
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Food"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Food.");
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        gai.Mush = 0;
                    }
                    else
                    {
                        imm_gai.Mush = 0;
                    }
                }
            }
            else if (goods == "coa")
            {
                PRM.AddGCoal(ID, value);
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Coal"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Coal.");
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        gai.Coal = 0;
                    }
                    else
                    {
                        imm_gai.Coal = 0;
                    }
                }
            }
            else if (goods == "wat")
            {
                PRM.AddWater(ID, value);
                Debug.Log("WAT");
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Water"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Water.");
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        Debug.Log("WAT def");
                        gai.Water = 0;
                    }
                    else
                    {
                        Debug.Log("WAT imm");
                        imm_gai.Water = 0;
                    }
                }
            }
            else if (goods == "woo")
            {
                PRM.AddTree(ID, value);
                textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Wood"));
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Wood.");
                if (owner == true && isAI == false)
                {
                    if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                    {
                        gai.Tree = 0;
                    }
                    else
                    {
                        imm_gai.Tree = 0;
                    }
                }
            }
        }
        else if (goods == "bri")
        {
            PRM.AddBrick(ID, value);
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Brick"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Brick.");
            if (owner == true && isAI == false)
            {
                if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                {
                    gai.Brick = 0;
                }
                else
                {
                    imm_gai.Brick = 0;
                }
            }
        }
        else if (goods == "cla")
        {
            PRM.AddClay(ID, value);
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Clay"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Clay.");
            if (owner == true && isAI == false)
            {
                if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                {
                    gai.Clay = 0;
                }
                else
                {
                    imm_gai.Clay = 0;
                }
            }
        }
        else if (goods == "coa")
        {
            PRM.AddBCoal(ID, value);
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Coal"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Coal.");
            if (owner == true && isAI == false)
            {
                if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                {
                    gai.Coal -= value;
                }
                else
                {
                    imm_gai.Coal -= value;
                }
            }
        }
        else if (goods == "foo")
        {
            PRM.AddBMush(ID, value);
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("got") + value + " " + Localization.Get("Food"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] got " + value + " Food.");
            if (owner == true && isAI == false)
            {
                if (PlayerPrefs.GetInt("ImmediateCard") == 0)
                {
                    gai.Mush = 0;
                }
                else
                {
                    imm_gai.Mush = 0;
                }
            }
        }
        GameState gs = new GameState();
        SpecialistCard = playerUpdate.CurrentSpecialist[PlayerID];
        Debug.Log("Specialist:" + SpecialistCard);
        // All six conditions are needed: the specialist is Supplier, spa_function chose its first
        // ability and set AT, this player started the supplier round, the game is not one-player,
        // and the player is a droid.
        if (SpecialistCard == "Supplier" && topAbility == true && GM.supplierStarter == ID && AT != null && GM.OnePlayerMode == false && PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            Debug.Log("Supplier Finded");
            int j = 0;
            // Keeps the unprocessed tail before Process is restarted. Example: words gai, glw,
            // san, 2, bub, X, 3, 4 with counter 4 gives CommandHolding bub, X, 3, 4.
            CommandHolding = new string[(words.Length - counter)];
            for (int i = counter; i < words.Length; i++)
            {
                Debug.Log(words[i]);
                CommandHolding[j] = words[i]; j++;
            }
            Command = string.Empty;
            // As in dis_function, the restart replaces the shared words field, so the original
            // Process loop ends when it resumes and only CommandHolding keeps the remaining
            // tokens.
            StartCoroutine(Process());
            VSelect.Slider.value = 0f;
            yield return new WaitForSeconds(2f);
            gai.ForcedSupp = true;
            gai.Supplier = true;
            // Maps the goods code to the resource name Gai uses. The codes gla and bri have no
            // entry, so they leave SupplierTarget at its previous value.
            switch(goods)
            {
                case "foo":
                    gai.SupplierTarget = "Mush";
                    break;
                case "san":
                    gai.SupplierTarget = "Sand";
                    break;
                case "coa":
                    gai.SupplierTarget = "Coal";
                    break;
                case "cla":
                    gai.SupplierTarget = "Clay";
                    break;
                case "wat":
                    gai.SupplierTarget = "Water";
                    break;
                case "woo":
                    gai.SupplierTarget = "Tree";
                    break;
            }
            gai.gai();
        }
        GameObject BrickIBP = GameObject.Find("BrickSwitcher");
        GameObject GlassIBP = GameObject.Find("GlassSwitcher");
        BoxCollider BrickBox = BrickIBP.transform.GetComponentInChildren<BoxCollider>();
        BoxCollider GlassBox = GlassIBP.transform.GetComponentInChildren<BoxCollider>();
        UIPanel BrickPanel = BrickIBP.GetComponent<UIPanel>();
        UIPanel GlassPanel = GlassIBP.GetComponent<UIPanel>();
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        BrickPanel.enabled = false;
        GlassPanel.enabled = false;
        // canRotate is turned back on only after the goods have been booked.
        PRM.canRotate = true;
        yield return new WaitForSeconds(1f);
        Debug.Log("GAI END--");
        done = true;
        Testdone = true;
    }
    [PunRPC]
    public void gai_multi(int PlayerID, string wheel, string goods, string value1)
    {
        StartCoroutine(gai_function(PlayerID, wheel, goods, value1));
    }
    #endregion
    #region prc
    /// <summary>
    /// Converts raw goods into one brick or one glass by changing PRM's stock arrays directly. It
    /// updates the persistent production totals and turns the player's production pointers.
    /// </summary>
    IEnumerator prc_function(int PlayerID, string material)
    {
        Debug.Log("PRC");
        done = false;
        Testdone = false;
        int ID = PlayerID;
        owner = false;
        playerNameColor(PlayerID);
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        // A brick costs one each of BMush, BCoal and Clay. Glass costs one each of GMush, GCoal,
        // Tree, Sand and Water. Any other material string changes no stock.
        if (material == "brick")
        {
            PRM.BrickValue[ID] ++;
            PRM.BMushValue[ID] --;
            PRM.BCoalValue[ID] --;
            PRM.ClayValue[ID] --;
            PRM.B[ID] ++;
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("producedBrick"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("producedBrick"));
            // The total is kept in PlayerPrefs under Player{ID}Brick or Player{ID}Glass, one
            // higher per production.
            PlayerPrefs.SetInt("Player" + ID + "Brick", PlayerPrefs.GetInt("Player" + ID + "Brick") + 1);
        }
        else if(material == "glass")
        {
            PRM.GlassValue[ID] ++;
            PRM.GMushValue[ID] --;
            PRM.GCoalValue[ID] --;
            PRM.TreeValue[ID] --;
            PRM.SandValue[ID] --;
            PRM.WaterValue[ID] --;
            PRM.G[ID] ++;
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("producedGlass"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("producedGlass"));
            PlayerPrefs.SetInt("Player" + ID + "Glass", PlayerPrefs.GetInt("Player" + ID + "Glass") + 1);
        }
        // Each pointer turns 30 degrees clockwise per unit of its counter: B equal to 3 gives -90
        // degrees on z. Both pointers are set even when only one counter changed.
        iTween.RotateTo(PRM.BPointer[ID], new Vector3(0f, 0f, PRM.B[ID] * -30), 0.5f);
        iTween.RotateTo(PRM.GPointer[ID], new Vector3(0f, 0f, PRM.G[ID] * -30), 0.5f);
        yield return new WaitForSeconds(0.5f);
        done = true;
        Testdone = true;
        
    }
    [PunRPC]
    public void prc_multi(int PlayerID, string material)
    {
        StartCoroutine(prc_function(PlayerID, material));
    }
    #endregion
    #region pay
    /// <summary>
    /// Mirror of gai_function for spending. The same wheel and goods mapping removes stock through
    /// PRM, the local human owner's pending amounts on Pay are lowered by the same value, and glass
    /// and brick spending is added up in PlayerPrefs.
    /// </summary>
    IEnumerator pay_function(int PlayerID, string wheel, string goods, string value1)
    {
        Debug.Log("PAY");
        done = false;
        Testdone = false;
        int ID = PlayerID;
        // Int32.Parse throws on text that is not a number, which ends this coroutine with Testdone
        // still false.
        int value = Int32.Parse(value1);
        playerNameColor(PlayerID);
        owner = false;
        if (ID == GM.CurrentPlayer)
        {
            owner = true;
        }
        Debug.Log("owner:" + owner);
        bool isAI = false;

        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            isAI = false;
        }
        else
        {
            isAI = true;
        }
        if (isAI == true)
        {
            yield return new WaitForSeconds(1f);
        }
        if (wheel == "glw")
        {
            if (goods == "gla")
            {
                PRM.RemoveGlass(ID, value);
                // Pay's running amounts are lowered only for the local human owner.
                if(owner == true && isAI == false)
                {
                    PS.Glass = PS.Glass - value;
                }
                // UsedGlass{ID} and UsedBricks{ID} grow by the amount spent on each call and are
                // never lowered here.
                PlayerPrefs.SetInt("UsedGlass" + ID, PlayerPrefs.GetInt("UsedGlass" + ID) + value);


            }
            else if (goods == "san")
            {
                PRM.RemoveSand(ID, value);
                if(owner == true && isAI == false)
                {
                    PS.Sand = PS.Sand - value;
                }

            }
            else if (goods == "foo")
            {
                PRM.RemoveGMush(ID, value);
                if(owner == true && isAI == false)
                {
                    PS.Mush = PS.Mush - value;
                }
            }
            else if (goods == "coa")
            {
                PRM.RemoveGCoal(ID, value);
                if(owner == true && isAI == false)
                {
                    PS.Coal = PS.Coal - value;
                }
            }
            else if (goods == "wat")
            {
                PRM.RemoveWater(ID, value);
                if(owner == true && isAI == false)
                {
                    PS.Water = PS.Water - value;
                }
            }
            else if (goods == "woo")
            {
                PRM.RemoveTree(ID, value);
                if(owner == true && isAI == false)
                {
                    PS.Tree = PS.Tree - value;
                }
            }
        }
        else if (goods == "bri")
        {
            PRM.RemoveBrick(ID, value);
            if(owner == true && isAI == false)
            {
                PS.Brick = PS.Brick - value;
            }
            PlayerPrefs.SetInt("UsedBricks" + ID, PlayerPrefs.GetInt("UsedBricks" + ID) + value);


        }
        else if (goods == "cla")
        {
            PRM.RemoveClay(ID, value);
            if(owner == true && isAI == false)
            {
                PS.Clay = PS.Clay - value;
            }

        }
        else if (goods == "coa")
        {
            PRM.RemoveBCoal(ID, value);
            if(owner == true && isAI == false)
            {
                PS.Coal = PS.Coal - value;
            }

        }
        else if (goods == "foo")
        {
            PRM.RemoveBMush(ID, value);
            if(owner == true && isAI == false)
            {
                PS.Mush = PS.Mush - value;
            }

        }
        GameObject BrickIBP = GameObject.Find("BrickSwitcher");
        GameObject GlassIBP = GameObject.Find("GlassSwitcher");
        BoxCollider BrickBox = BrickIBP.transform.GetComponentInChildren<BoxCollider>();
        BoxCollider GlassBox = GlassIBP.transform.GetComponentInChildren<BoxCollider>();
        UIPanel BrickPanel = BrickIBP.GetComponent<UIPanel>();
        UIPanel GlassPanel = GlassIBP.GetComponent<UIPanel>();
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        BrickPanel.enabled = false;
        GlassPanel.enabled = false;
        yield return new WaitForSeconds(1f);
        Debug.Log("PAY END");
        done = true;
        Testdone = true;
    }
    [PunRPC]
    public void pay_multi(int PlayerID, string wheel, string goods, string value1)
    {
        StartCoroutine(pay_function(PlayerID, wheel, goods, value1));
    }
    #endregion
    #region reb
    /// <summary>
    /// Removes the nature piece at the given coordinates from a player's landscape. The matching
    /// place supplies the name and kind of the piece, DeleteNature removes it, and PlayerUpdate's
    /// landscape grid is marked free.
    /// </summary>
    IEnumerator reb_function(int PlayerID, string x1, string y1)
    {
        Debug.Log("REB");
        done = false;
        Testdone = false;
        int ID = PlayerID;
        // Int32.Parse throws on text that is not a number, which ends this coroutine with Testdone
        // still false.
        int X = Int32.Parse(x1);
        int Y = Int32.Parse(y1);
        if (ID == GM.CurrentPlayer)
        {
            if (PlayerPrefs.GetInt("ZoomInOut") == 0)
            {
                VSelect.Slider.value = 0.6f;
            }
            else
            {
                VSelect.Slider.value = 1f;
            }
        }

        playerNameColor(PlayerID);
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            yield return new WaitForSeconds(1f);
        }
        // If several pop-up children carry the SpecialistCard tag, the last one in order is kept.
        Transform PUP = GameObject.Find("PopUpPanel").transform;
        foreach (Transform specCard in PUP)
        {
            if (specCard.gameObject.tag == "SpecialistCard")
            {
                SpecCard = specCard.gameObject;
            }
        }
        GameObject LandScape = GameObject.Find("Player" + ID + "LandScape");

        foreach (Transform child in LandScape.transform.GetChild(0).GetChild(0).GetChild(0))
        {
            if (child.transform.tag.Contains("Place"))
            {
                LandScapeCard LSC = child.GetComponent<LandScapeCard>();
                
                if(LSC != null && LSC.y == X && LSC.x == Y)
                {
                    // A start building's place does not update dname, so the name from an earlier
                    // call stays in use.
                    if(LSC.StartBuilding == false)
                    {
                        Debug.Log(child.name);
                        dname = child.name;
                    }
                    // Names are checked in the order Forest, Pond, Pit, Grove, and the first
                    // substring found sets dtag.
                    if(child.transform.name.Contains("Forest"))
                    {
                        dtag = "Forest";
                    }
                    else if(child.transform.name.Contains("Pond"))
                    {
                        dtag = "Pond";
                    }
                    else if(child.transform.name.Contains("Pit"))
                    {
                        dtag = "Pit";
                    }
                    else if(child.transform.name.Contains("Grove"))
                    {
                        dtag = "Grove";
                    }
                }
            }
        }
        Debug.Log("Player" + ID + "LandScape");
        foreach (Transform child in LandScape.transform.GetChild(0).GetChild(0).GetChild(0))
        {
            Debug.Log("dtag=" + dtag);
            Debug.Log("dname=" + dname);
            // Matches on both tag and name, and the break stops after the first such child, so
            // only one piece is removed per call.
            if ((child.transform.tag == dtag) && (child.transform.name) == dname)
            {
                
                Debug.Log("PPP2");
                // The DeleteNature component must be on the place's first child.
                DeleteNature DN = child.GetChild(0).GetComponent<DeleteNature>();
                Debug.Log("DN:" + child.name);
                Debug.Log("PlayerID:" + PlayerID);
                LSM.Player = PlayerID;
                DN.Delete(ID);
                break;
            }
        }
        GameObject DataB = GameObject.Find("DataBase");
        PlayerUpdate player = DataB.GetComponent<PlayerUpdate>();
        // The grid is indexed [player, first coordinate, second coordinate]. A forest frees two
        // cells: with arguments 2 and 3, cells (2,3) and (2,4) become "Place".
        player.Landscape[ID, X, Y] = "Place";
        if (dtag == "Forest")
        {
            player.Landscape[ID, X, Y + 1] = "Place";
        }
        textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("removed") + Localization.Get(dtag) + ".");
        textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("removed") + Localization.Get(dtag) + ".");
        yield return new WaitForSeconds(1f);
        LSM.DeleteName = string.Empty;
        // A droid's removal in the tutorial returns the slider to 0.
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1 && GM.Tutorial)
        {
            VSelect.Slider.value = 0f;
        }
        yield return new WaitForSeconds(1f);
        Testdone = true;
        done = true;
    }
    [PunRPC]
    public void reb_multi(int PlayerID, string x1, string y1)
    {
        StartCoroutine(reb_function(PlayerID, x1, y1));
    }
    #endregion
    #region spa
    /// <summary>
    /// Marks which ability of the current specialist was picked. It covers that half of the card in
    /// the pop-up, stores the matching action object and the topAbility flag for gai_function, and
    /// logs the choice with a spaced-out specialist name.
    /// </summary>
    IEnumerator spa_function(int PlayerID, string ability1)
    {
        Debug.Log("spa");
        done = false;
        Testdone = false;
        int ID = PlayerID;
        int ability = Int32.Parse(ability1);
        playerNameColor(PlayerID);
        if(PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        Transform PUP = GameObject.Find("PopUpPanel").transform;
        foreach (Transform specCard in PUP)
        {
            if (specCard.gameObject.tag == "SpecialistCard")
            {
                SpecCard = specCard.gameObject;
            }
        }
        GameState gs = new GameState();
        SpecialistCard = string.Empty;
        string specialistName;
        // Droids take the name from PlayerUpdate's CurrentSpecialist, while humans use
        // GM.CurrentCardName.
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
        {
            specialistName = DB.playerUpdate.CurrentSpecialist[PlayerID];
        }
        else
        {
            specialistName = GM.CurrentCardName;
        }
        Debug.Log(specialistName);
        foreach (char letter in specialistName)
        {
            if (Char.IsUpper(letter) && SpecialistCard.Length > 0)
                SpecialistCard += " " + letter;
            else
                SpecialistCard += letter;
        }
        // Ability 1 covers the top half and stores ActionTop in AT; ability 2 covers the lower
        // half and stores ActionLower in AL. Any other number changes neither, but the coroutine
        // still completes.
        if (ability == 1)
        {
            Transform CT = SpecCard.transform.FindChild("CoverTop");
            CT.gameObject.SetActive(true);
            topAbility = true;
            foreach (Transform child in SpecCard.transform)
            {
                if(child.gameObject.name == "ActionTop")
                {
                    AT = child.gameObject;
                }
            }
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("selectedthe") + yellow + SpecialistCard + "[-]" + Localization.Get("firstability"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] selected the " + yellow + SpecialistCard + "[-]'s first ability.");
        }
        if (ability == 2)
        {
            Transform CD = SpecCard.transform.FindChild("CoverDown");
            CD.gameObject.SetActive(true);
            topAbility = false;
            foreach (Transform child in SpecCard.transform)
            {
                if (child.gameObject.name == "ActionLower")
                {
                    AL = child.gameObject;
                }
            }
            textListSmall.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] " + Localization.Get("selectedthe") + yellow + SpecialistCard + "[-]" + Localization.Get("secondability"));
            textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] selected the " + yellow + SpecialistCard + "[-]'s second ability.");
        }
        yield return new WaitForSeconds(1f);
        Testdone = true;
        done = true;
    }
    /// <summary>
    /// Runs on the other clients through spp_multi. It sets the one requested resource on Gai to 1,
    /// switches Gai into multiplayer supplier mode and runs it. A goods code not listed leaves
    /// every resource as it was.
    /// </summary>
    IEnumerator spp_function(string goods)
    {
        Debug.Log("SPP FUNCTION");
        gai = GameObject.Find("Gai").GetComponent<Gai>();
        if (goods == "san")
        {
            gai.Sand = 1;
        }
        else if (goods == "foo")
        {
            gai.Mush = 1;
        }
        else if (goods == "coa")
        {
            gai.Coal = 1;
        }
        else if (goods == "wat")
        {
            gai.Water = 1;
        }
        else if (goods == "woo")
        {
            gai.Tree = 1;
        }
        else if (goods == "cla")
        {
            gai.Clay = 1;
        }
        yield return new WaitForSeconds(1f);
        // These flags are set only after a one-second wait, just before gai.gai() runs.
        gai.multiSupplier = true;
        gai.Sub_Supplier = true;
        gai.RMActive = false;
        gai.New = true;
        gai.Done = false;
        gai.gai();
    }
    [PunRPC]
    public void spp_multi(string goods)
    {
        StartCoroutine(spp_function(goods));
    }
    #endregion
    /// <summary>
    /// Stores the sender's display name under the same key on every client, so log lines show the
    /// same name everywhere.
    /// </summary>
    [PunRPC]
    public void set_name(int PlayerID, string playerName)
    {
        PlayerPrefs.SetString("Player" + PlayerID + "Name", playerName);
    }
    /// <summary>
    /// Sets the NGUI color tag for player IDs 1 to 4; any other ID leaves color as set by the
    /// previous call.
    /// </summary>
    private void playerNameColor(int id)
    {
        switch(id)
        {
            case 1:
                //player1
                color = "[4E78AD]";
                break;
            case 2:
                //player2
                color = "[759A47]";
                break;
            case 3:
                //player3
                color = "[705D9A]";
                break;
            case 4:
                //player4
                color = "[DC6B57]";
                break;
        }
    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        
    }
}
