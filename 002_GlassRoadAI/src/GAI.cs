/*
 * Drives the step in which a played card hands out raw materials: the current player picks an
 * amount and sends it to the brick works or the glass works. Calling gai() resets shared
 * PlayerPrefs flags and sets ActiveUP. After that, Update runs a fixed priority chain once per
 * frame. Pending material counts come first, then the sub-function, feudal, nature, fuel
 * collector, roofing, supplier, processing-building and construction cases, and last endOfGAI,
 * which clears ActiveUP. Construction, Nature and HideCard are coroutines that wait on PlayerPrefs
 * keys cleared by other components, and each clears its own trigger field when done so the next
 * frame falls through to the next case. Chosen amounts leave as text commands run by
 * CommandProcessing, and in multiplayer a Photon RPC counts finished supplier turns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
/// <summary>
/// Most public flags are set by other components before gai() is called and pick which case of the
/// Update chain runs; the material counts are both the input and the loop condition of the material
/// branches.
/// </summary>
public class Gai : MonoBehaviour
{
    public CardActions CA;
    public bool OneTime = true;
    public ImmediateBuildingProperties IBP;
    private PlayerRawMaterials PRM;
    private UIGrid Grid;
    public bool Done;
    /// <summary>
    /// Pending counts per material. While any of them is above zero, Update stays in the matching
    /// works branch, and in this class only the cancel path clears them all.
    /// </summary>
    public int Glass, Sand, Mush, Coal, Water, Tree, Brick, Clay;
    public bool forest;
    public CardActions OldCA;
    /// <summary>
    /// RM is the amount about to be sent. The Up and Down buttons keep it between 0 and RMmax, and
    /// both are loaded from the pending count whenever RMActive is false.
    /// </summary>
    public int RM;
    public int RMmax;
    private MaterialUpDown Up;
    private MaterialUpDown Down;
    /// <summary>
    /// Guards Construction, Nature and HideCard so their body runs once even though Update starts
    /// them every frame; they set it false, and Start sets it true.
    /// </summary>
    public bool New = true;
    /// <summary>
    /// When false, the next material frame reloads RM and RMmax from the count. It is reset after
    /// each works choice, so the following round reads the count again.
    /// </summary>
    public bool RMActive;
    /// <summary>
    /// Flips in endOfGAI so the other-abilities prompt is shown on one call and cleared on the
    /// next.
    /// </summary>
    private bool CanShowAbilities;
    private Pay pay;
    private UILabel RawAmountLabel;
    private UISprite RawMaterialSprite;
    public bool Canceled;
    public bool StatusActive;
    private GameObject StatusBarObject;
    private StatusBar Status;
    private LandScapeManager LSM;
    private GameObject DeductAmount;
    private UILabel DeductAmountLabel;
    private GameObject DeductMaterial;
    private UISprite DeductMaterialSprite;
    private GameMotor GM;
    private GameMotor_Multi GMM;
    private UIPanel BrickPanel, GlassPanel;
    private BoxCollider BrickBox, GlassBox;
    private BoxCollider Cover;
    /// <summary>
    /// Points at whichever cover collider the current view uses; Update reassigns it every frame
    /// from the slider position.
    /// </summary>
    private BoxCollider CPanel;
    private BoxCollider Cover2;
    private BoxCollider CoverShield;
    private BoxCollider Cover5;
    /// <summary>
    /// Gate for the whole Update chain. Delay, SupplierEnd and AISupplier lower it to pause and
    /// raise it again; endOfGAI lowers it to finish.
    /// </summary>
    public bool ActiveUP = false;
    /// <summary>
    /// Acting player number, starting at 1; PlayerPrefs keys such as PlayerNIsDroid and PlayerNName
    /// are built from it.
    /// </summary>
    private int ID;
    /// <summary>
    /// Copy of the IBPSwitch PlayerPrefs value: 0 means no choice yet, 1 sends to the brick works
    /// and 2 to the glass works, as the commands below show.
    /// </summary>
    public int Switch;
    private Transform Card;
    public DataBase DB;
    private bool EnoughMush = false;
    private bool EnoughCoal = false;
    private bool Selected = false;
    private UISlider View;
    public UITextList textList;
    public UITextListLarge textListLarge;
    private CancelButton Cancel;
    private DeleteEmpty DE;
    private CommandProcessing CP;
    /// <summary>
    /// Nature sub-cases. Nature applies grove, then pond, then pit, so if several are set the later
    /// one overwrites the selected building keys.
    /// </summary>
    public bool grove, pond, pit, construction, constructionRun, conversion;
    public bool FuelColl;
    public string From;
    public string For;
    public string CardSubFunctionName;
    public bool HaveSubFunction, SubFunction;
    public bool IsNature;
    public bool Supplier;
    public bool TwoComponent;
    /// <summary>
    /// Supplier turns counted so far; it is compared with GM.NumberOfPlayers to end the supplier
    /// rotation.
    /// </summary>
    public int SupplierOriginator;
    public int SupplierCount;
    public string SupplierTarget;
    public bool Sub_Supplier;
    /// <summary>
    /// Player who started the effect, recorded in gai() and restored by SupplierEnd.
    /// </summary>
    private int OriginalID;
    public bool Over;
    private SpecialistBar SpecBar;
    public bool ScriptRun;
    public bool Feudal;
    private AddPrivateBuilding APB;
    public bool ForcedSupp;
    public bool TwoAbility;
    public bool Roofing = false;
    private Transform SpecCard;
    public SpecialCardAction SCA;
    public ProcessingBuildingProperties PBP;
    /// <summary>
    /// Set when a processing building finished the effect; a later endOfGAI in the same run then
    /// skips the specialist card handling.
    /// </summary>
    private bool wasPBP;
    public string ProcessingCard;
    /// <summary>
    /// NGUI colour tag put before the acting player's name and closed by [-] in the log lines. It
    /// is null until a player 1 to 4 is seen, and it keeps its last value for other IDs.
    /// </summary>
    private string color = null;
    public bool multiSupplier;
    private PhotonView PV;
    /// <summary>
    /// Number of children named Action* on the specialist card, recounted from zero in each
    /// endOfGAI.
    /// </summary>
    private int abilities;
    private bool canCallFunction = true;

    /// <summary>
    /// Caches every scene object this component uses by exact name, so each must exist when the
    /// scene starts, and hides both works switchers.
    /// </summary>
    void Start()
    {
        ScriptRun = true;
        CanShowAbilities = true;
        pay = GameObject.Find("Pay").GetComponent<Pay>();
        LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
        APB = GameObject.Find("AddPrivateCard").GetComponent<AddPrivateBuilding>();
        CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
        Cancel = GameObject.Find("Cancel!").GetComponent<CancelButton>();
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        GMM = GameObject.Find("GameMOTOR_Multi").GetComponent<GameMotor_Multi>();
        PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
        SpecBar = GameObject.Find("SpecialistBar").GetComponent<SpecialistBar>();
        RawAmountLabel = GameObject.Find("RawAmountCounter").GetComponent<UILabel>();
        RawMaterialSprite = GameObject.Find("RMaterialSprite").GetComponent<UISprite>();
        View = GameObject.Find("ViewSlider").GetComponent<UISlider>();
        BrickBox = GameObject.Find("BrickSwitcher").transform.GetComponentInChildren<BoxCollider>();
        GlassBox = GameObject.Find("GlassSwitcher").transform.GetComponentInChildren<BoxCollider>();
        BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
        GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
        Cover = GameObject.Find("Cover").GetComponent<BoxCollider>();
        CPanel = Cover.GetComponent<BoxCollider>();
        Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
        CoverShield = GameObject.Find("CoverShield").GetComponent<BoxCollider>();
        Cover5 = GameObject.Find("Cover5").GetComponent<BoxCollider>();
        Over = false;
        Down = GameObject.Find("Down").GetComponent<MaterialUpDown>();
        Up = GameObject.Find("Up").GetComponent<MaterialUpDown>();
        PV = GetComponent<PhotonView>();

        // Initial acting player; Update later replaces it with GM.CurrentPlayer on every active
        // frame.
        ID = PlayerPrefs.GetInt("CurrentPlayer");
        OneTime = true;
        New = true;
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;

        SupplierOriginator = 0;
        //Do the user can't activate his own panel
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            CPanel.enabled = false;
        }
        // Clears any leftover works choice so the first material frame does not act on an old
        // value.
        PlayerPrefs.SetInt("IBPSwitch", 0);
        Debug.Log("Cancel:" + Cancel.gameObject.transform.parent.name);
    }

    /// <summary>
    /// Does nothing unless ActiveUP is set. Each frame exactly one case of the if-else chain runs,
    /// then the cancel check.
    /// </summary>
    void Update()
    {
        if (ActiveUP == true)
        {
            // Taken from GM every frame, so the supplier rotation moves between players by
            // changing GM.CurrentPlayer.
            ID = GM.CurrentPlayer;
            switch (ID)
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
                default:
                    break;
            }
            // The label is written before this frame's clicks are applied, so a click shows on the
            // next frame.
            RawAmountLabel.text = RM.ToString();
            // Each click moves RM by one within 0 and RMmax and clears the flag, for example RMmax
            // 3 allows 0, 1, 2 or 3; a click at a bound moves nothing.
            if (Down.Clicked == true) { if (RM > 0) RM--; Down.Clicked = false; }
            if (Up.Clicked == true) { if (RM < RMmax) RM++; Up.Clicked = false; }
            // Both cover colliders are switched off every frame; only the one chosen as CPanel is
            // switched back on by a material branch below.
            GameObject.Find("GaiPayCover").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Cover").GetComponent<BoxCollider>().enabled = false;
            // A slider value strictly between 0.29 and 0.4, such as the 0.3 set by Construction,
            // selects the pay cover; any other value, such as 0 or 0.6, selects the main cover.
            if (View.value > 0.29 && View.value < 0.4)
            {
                CPanel = GameObject.Find("GaiPayCover").GetComponent<BoxCollider>();
            }
            else
            {
                CPanel = GameObject.Find("Cover").GetComponent<BoxCollider>();
            }
            //Brick or Clay activates BRICKWERK
            if (Clay > 0 || Brick > 0)
            {
                BrickBox.enabled = true;
                BrickPanel.enabled = true;
                CPanel.enabled = true;
                if (Clay > 0)
                {
                    // IBPSwitch is written outside this class when the player commits to a works;
                    // any non-zero value ends the current round.
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    RawMaterialSprite.spriteName = "clay";
                    if (!RMActive)
                    {
                        // First frame of a round: with Clay 3, the player starts at RM 3 and may
                        // lower it to 0.
                        RMmax = Clay;
                        RM = Clay;
                    }
                    RMActive = true;
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    if (Switch != 0)
                    {
                        // Only the brick works takes clay; with RM 2 the command is gai:brw:cla:2.
                        // A glass works choice (2) still ends the round but sends nothing.
                        if (Switch == 1)
                        {
                            CP.Command = "gai:brw:cla:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        // Clay itself is not lowered here. If it is still above zero after the
                        // one-second pause, the branch starts a new round and reloads RM from it.
                        RMActive = false;
                        StartCoroutine(Delay(1));
                        // Hiding the switcher and cover blocks a second commit during the pause;
                        // the next frame of this branch enables them again.
                        BrickBox.enabled = false;
                        BrickPanel.enabled = false;
                        CPanel.enabled = false;
                    }
                }
                else
                {
                    //Brick
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    // Brick is handled only when Clay is zero, with the same round logic and brick
                    // works prefix as clay.
                    RawMaterialSprite.spriteName = "brick";
                    if (!RMActive)
                    {
                        RMmax = Brick;
                        RM = Brick;
                    }
                    RMActive = true;
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    if (Switch != 0)
                    {
                        if (Switch == 1)
                        {
                            CP.Command = "gai:brw:bri:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                        BrickBox.enabled = false;
                        BrickPanel.enabled = false;
                        CPanel.enabled = false;
                    }
                }
            }
            //Glass of any types activates GlassWorks
            else if (Sand > 0 || Water > 0 || Tree > 0 || Glass > 0)
            {
                GlassBox.enabled = true;
                GlassPanel.enabled = true;
                CPanel.enabled = true;
                // Inside the glass works, sand comes first, then water, then glass, then wood;
                // wood is the fallback because Tree is the only count left that can be above zero.
                if (Sand > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    RawMaterialSprite.spriteName = "quartz sand";
                    if (!RMActive)
                    {
                        RMmax = Sand;
                        RM = Sand;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        // Only the glass works takes these materials; a brick works choice (1)
                        // ends the round without a command.
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:san:" + RM.ToString();

                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
                else if (Water > 0)
                {
                    RawMaterialSprite.spriteName = "water";
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    if (!RMActive)
                    {
                        RMmax = Water;
                        RM = Water;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:wat:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
                else if (Glass > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    RawMaterialSprite.spriteName = "glass";
                    if (!RMActive)
                    {
                        RMmax = Glass;
                        RM = Glass;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:gla:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
                else
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    RawMaterialSprite.spriteName = "wood";
                    if (!RMActive)
                    {
                        RMmax = Tree;
                        RM = Tree;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:woo:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
            }
            //Coal or Mush activates both BrickWerk and GlassWorks
            else if (Coal > 0 || Mush > 0)
            {
                // Coal and food can go to either works, so both switchers open and the switch
                // value picks the prefix. For example, Coal 4 with RM 4 and switch 2 gives
                // gai:glw:coa:4.
                BrickBox.enabled = true;
                GlassBox.enabled = true;
                GlassPanel.enabled = true;
                BrickPanel.enabled = true;
                CPanel.enabled = true;
                if (Coal > 0)
                {
                    RawMaterialSprite.spriteName = "charcoal";
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    if (!RMActive)
                    {
                        RMmax = Coal;
                        RM = Coal;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        if (Switch == 1)
                        {
                            CP.Command = "gai:brw:coa:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:coa:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
                else if (Mush > 0)
                {
                    // Mush is shown with the food sprite and sent with the foo code.
                    RawMaterialSprite.spriteName = "food";

                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    if (!RMActive)
                    {
                        RMmax = Mush;
                        RM = Mush;
                    }
                    RMActive = true;
                    if (Switch != 0)
                    {
                        if (Switch == 1)
                        {
                            CP.Command = "gai:brw:foo:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        if (Switch == 2)
                        {
                            CP.Command = "gai:glw:foo:" + RM.ToString();
                            StartCoroutine(CP.Process());
                        }
                        //Wait and enable raw material switching again
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        RMActive = false;
                        StartCoroutine(Delay(1));
                    }
                }
            }
            else if (HaveSubFunction == true)
            {
                // Started on every frame while HaveSubFunction stays set; the New guard inside
                // HideCard lets only the first start do any work.
                StartCoroutine(HideCard());
            }
            else if (Feudal == true)
            {
                // Adds the card for the current player once; clearing Feudal lets the next frame
                // move further down the chain.
                APB.AddCard(ID);
                Feudal = false;
            }
            else if (IsNature == true)
            {
                // Run on every frame while IsNature is set, so the switchers stay closed while the
                // player places the nature tile.
                PanelBoxOff();
                StartCoroutine(Nature());
            }
            else if (FuelColl == true)
            {
                // Turns the player's card count into pending coal, which the coal branch offers on
                // the next frame.
                FuelCollector();
            }
            else if (Roofing == true)
            {
                // Roofing gives one unit of the target material to human players only, once. This
                // makes the material branches above handle it on the next frame.
                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                {
                    switch (SupplierTarget)
                    {
                        case "Mush":
                            Mush = 1;
                            break;
                        case "Clay":
                            Clay = 1;
                            break;
                        case "Tree":
                            Tree = 1;
                            break;
                        case "Sand":
                            Sand = 1;
                            break;
                        case "Water":
                            Water = 1;
                            break;
                        case "Coal":
                            Coal = 1;
                            break;
                        default:
                            break;
                    }
                }
                Roofing = false;
            }
            else if (Supplier == true)
            {
                // In multiplayer, the supply command is sent once, when SupplierCount is 0. After
                // that the branch waits until increaseSuppCounter calls raise the count to
                // NumberOfPlayers.
                SupplierOriginator = GM.CurrentPlayer;
                //Meghívja a SPP-t CURRENT PLAYERRE!
                if (GM.Multiplayer == true)
                {
                    //Activate clicking Supplier
                    if (SupplierCount == 0)
                    {
                        Debug.Log("SPP HÍVÁS");
                        switch (SupplierTarget)
                        {
                            case "Mush":
                                CP.Command = "spp:foo";
                                break;
                            case "Clay":
                                CP.Command = "spp:cla";
                                break;
                            case "Tree":
                                CP.Command = "spp:woo";
                                break;
                            case "Sand":
                                CP.Command = "spp:san";
                                break;
                            case "Water":
                                CP.Command = "spp:wat";
                                break;
                            case "Coal":
                                CP.Command = "spp:coa";
                                break;
                            default:
                                break;
                        }
                        StartCoroutine(CP.Process());
                        SupplierCount++;
                    }
                    else if (SupplierCount >= GM.NumberOfPlayers)
                    {
                        Supplier = false;
                    }
                }
                //SUPPLIER ALAPJA!!!!!!!!!!!
                if (GM.OnePlayerMode == false && GM.Multiplayer == false)
                {
                    SupplierCount++;
                    Debug.Log("Supplier GAI SUPPLIER COUNT=" + SupplierCount);
                    if (SupplierCount >= GM.NumberOfPlayers)
                    {
                        Debug.Log("END END END END");
                        StartCoroutine(SupplierEnd());
                    }
                    else
                    {
                        Debug.Log("ID:" + ID + " NOP:" + GM.NumberOfPlayers);
                        // IDs run from 1 to NumberOfPlayers, so the last player wraps round to 1.
                        if (ID == GM.NumberOfPlayers)
                        {
                            ID = 1;
                        }
                        else
                        {
                            ID++;
                        }
                        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                        {
                            Cover2.enabled = false;
                        }
                        Debug.Log(ID);
                        Debug.Log(SupplierCount);
                        GM.CurrentPlayer = ID;
                        StartCoroutine(GM.ChangeSkin(ID));
                        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                        {
                            StartCoroutine(Status.Activate("RawAmount", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
                        }
                        else
                        {
                            StartCoroutine(Status.Activate("AITurn", string.Empty, 0));
                        }
                        Debug.Log("Supplier TRUE");
                        // An AI player gets AISupplier, which lowers ActiveUP while its command
                        // runs. A human gets one unit of the target, so the material branches take
                        // over, and this branch moves on only after that unit is gone.
                        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 1)
                        {
                            StartCoroutine(AISupplier());
                        }
                        else
                        {
                            switch (SupplierTarget)
                            {
                                case "Mush":
                                    Mush = 1;
                                    break;
                                case "Clay":
                                    Clay = 1;
                                    break;
                                case "Tree":
                                    Tree = 1;
                                    break;
                                case "Sand":
                                    Sand = 1;
                                    break;
                                case "Water":
                                    Water = 1;
                                    break;
                                case "Coal":
                                    Coal = 1;
                                    break;
                                default:
                                    break;
                            }
                            // In the tutorial, the popup advances once a human player has been
                            // given their supply unit.
                            if (GM.Tutorial == true)
                            {
                                GameObject.Find("Tutorial").GetComponent<Tutorial>().NextPopUpStep();
                            }
                        }
                    }
                }
            }
            //If processing card
            else if (PBP != null)
            {
                string tempString = string.Empty;
                // Splits a PascalCase name at each capital after the first character, so SawMill
                // becomes Saw Mill; each capital in a run is split too, so ABc gives A Bc.
                foreach (char chara in ProcessingCard)
                {
                    if (char.IsUpper(chara) == true && tempString.Length > 0)
                    {
                        tempString = tempString + " " + chara;
                    }
                    else
                    {
                        tempString = tempString + chara;
                    }
                }
                // If color is null, concatenation treats it as empty, so the name gets no colour
                // tag but keeps the closing [-].
                textList.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] used the " + tempString + " processing building.");
                textListLarge.Add(color + PlayerPrefs.GetString("Player" + ID + "Name") + "[-] used the " + tempString + " processing building.");
                StartCoroutine(SpecBar.DeActivate());
                // Clears these PlayerPrefs keys when the processing building finishes the effect.
                PlayerPrefs.SetInt("Roofing", 0);
                PlayerPrefs.SetInt("DistrictOffices", 0);
                PlayerPrefs.SetInt("Office", 0);
                wasPBP = true;
                Status.DeActivate();
                PBP.End();
            }
            else if (construction == true)
            {
                // Started on every frame while construction is set; Construction's New and
                // constructionRun check lets only the first start act.
                StartCoroutine(Construction());
            }
            else
            {
                // Reached only when no count, flag, processing building or construction is
                // pending.
                endOfGAI();
            }
            // Cancel is honoured only while no processing is active. Zeroing all eight counts
            // keeps the material branches from reopening, and endOfGAI clears ActiveUP, so this is
            // the last frame.
            if (Canceled == true && PlayerPrefs.GetInt("ProcessingActive") == 0)
            {
                print("CANCELED");
                ActiveUP = false;
                Cancel.Clicked = false;
                BrickBox.enabled = false;
                GlassBox.enabled = false;
                GlassPanel.enabled = false;
                BrickPanel.enabled = false;
                // With this false, endOfGAI skips the other-abilities prompt and takes its else
                // path, which sets it back to true.
                CanShowAbilities = false;

                Canceled = false;

                PlayerPrefs.SetInt("CutForest", 0);

                PlayerPrefs.SetInt("IsSelected", 0);

                Brick = 0;
                Clay = 0;
                Glass = 0;
                Sand = 0;
                Mush = 0;
                Coal = 0;
                Water = 0;
                Tree = 0;
                endOfGAI();
            }
        }
    }

    /// <summary>
    /// Finishes the effect: it stops the Update chain, deletes the played card and replays any held
    /// forced-supply command. Unless a processing building ran, it then decides whether to prompt
    /// for the specialist card's other abilities.
    /// </summary>
    private void endOfGAI()
    {
        abilities = 0;
        if (Sub_Supplier == true)
        {
            // Sent to all clients including this one, so every copy's SupplierCount rises by one
            // for each finished supplier turn.
            PV.RPC("increaseSuppCounter", PhotonTargets.All);
        }
        Cover.enabled = false;
        CoverShield.enabled = false;
        Sub_Supplier = false;
        Debug.Log("ELSE");
        ActiveUP = false;

        if (CA != null)
        {
            Debug.Log("ELSE222");
            CA.Delete();
        }

        // Rebuilds the held command by joining CommandHolding with colons; for example,
        // {"spp","cla"} gives spp:cla. An empty array gives an empty command that is still
        // processed.
        if (ForcedSupp == true)
        {
            bool first = true;
            CP.Command = string.Empty;
            for (int i = 0; i < CP.CommandHolding.Length; i++)
            {
                if (first == true)
                {
                    CP.Command = CP.Command + CP.CommandHolding[i];
                    first = false;
                }
                else
                {
                    CP.Command = CP.Command + ":" + CP.CommandHolding[i];
                }
            }
            StartCoroutine(CP.Process());
        }
        ForcedSupp = false;
        Transform PUP = GameObject.Find("PopUpPanel").transform;
        if (wasPBP == false)
        {
            Debug.Log("MAJDNEM");
            if (multiSupplier == false)
            {
                Debug.Log("MAJDNEMmmmm");
                // The last tagged child wins; if none is found, SpecCard keeps whatever it held
                // before.
                foreach (Transform child in PUP)
                {
                    if (child.gameObject.tag == "SpecialistCard")
                    {
                        SpecCard = child;

                    }
                }
                if (SpecCard)
                {
                    // Counts children whose names start with Action; a card with Action1 and
                    // Action2 gives 2.
                    foreach (Transform child in SpecCard)
                    {
                        if (child.name.StartsWith("Action") == true)
                        {
                            abilities++;
                        }
                    }
                    Debug.Log("Abilities:" + abilities);
                    // The prompt appears only when CardFunctions is 2, there is more than one
                    // action, and the previous call did not prompt. The flag flips, so the next
                    // call clears the status and re-arms the prompt.
                    if (GM.CardFunctions == 2 && CanShowAbilities == true && abilities > 1)
                    {
                        Debug.Log("111 Abilities");
                        StartCoroutine(Status.Activate("SCOtherAbilities", string.Empty, 0));
                        CanShowAbilities = false;
                    }
                    else
                    {
                        Status.DeActivate();
                        CanShowAbilities = true;
                    }

                    // Cover3's collider is switched off only when a specialist card was found.
                    GameObject.Find("Cover3").GetComponent<BoxCollider>().enabled = false;

                }
            }
            else
            {
                // With several suppliers, only the status bar is cleared and the specialist card
                // is not examined.
                Status.DeActivate();
            }
        }
    }

    //FUEL COLLECTOR CARD
    private void FuelCollector()
    {
        // Counts card list entries not named Eaten and turns the total into pending coal; four
        // entries with one Eaten give Coal 3, so the coal branch offers 0 to 3. With no entries
        // Coal stays 0 and the chain moves on.
        Transform Grid = GameObject.Find("CardList" + ID + "Grid").transform;
        int counter = 0;
        foreach (Transform child in Grid)
        {
            if (child.name != "Eaten")
            {
                counter++;
            }
        }
        FuelColl = false;
        Coal = counter;
    }

    /// <summary>
    /// Lets the player choose a building. It expects a SpecialistCard child under PopUpPanel, hides
    /// it, and waits until another component sets the Construction key to a value other than 1.
    /// </summary>
    private IEnumerator Construction()
    {
        if (New == true && constructionRun == false)
        {
            Transform PUP = GameObject.Find("PopUpPanel").transform;
            foreach (Transform child in PUP)
            {
                if (child.gameObject.tag == "SpecialistCard")
                {
                    Card = child;
                }
            }
            Debug.Log("CONSTRUCTION");

            GM.TurnOnOffProcessCards(true);

            New = false;

            // 0.3 lies inside the slider range that makes Update use the pay cover as CPanel.
            View.value = 0.3f;

            Card.localScale = new Vector3(0, 0, 0);

            StartCoroutine(Status.Activate("ChooseBuilding", string.Empty, 0));

            PlayerPrefs.SetInt("Construction", 1);

            Cancel.Construction = true;

            constructionRun = true;
            // Polls once per frame; the wait ends only when code outside this class changes the
            // key.
            while (PlayerPrefs.GetInt("Construction") == 1)
            {
                yield return null;
            }
            yield return new WaitForSeconds(1f);
            Debug.Log("construction----");

            View.value = 0;
            Card.localScale = new Vector3(1.3f, 1.3f, 0);
            CoverShield.enabled = false;
            constructionRun = false;
            // Clearing the flag lets the next Update frame reach endOfGAI.
            construction = false;
        }
    }

    /// <summary>
    /// Runs its body once because of New. It selects Grove, Pond or Pit as the building to place,
    /// shows a human or AI status message, and waits until the IsSelected key it set to 1 is
    /// cleared elsewhere.
    /// </summary>
    private IEnumerator Nature()
    {
        if (New == true)
        {
            New = false;
            Transform PUP = GameObject.Find("PopUpPanel").transform;
            foreach (Transform child in PUP)
            {
                if (child.gameObject.tag == "SpecialistCard")
                {
                    Card = child;
                }
            }
            if (SubFunction == true)
            {
                StartCoroutine(SpecBar.DeActivate());
            }
            Debug.Log("NATURE");

            if (grove == true)
            {
                PlayerPrefs.SetString("SelectedBuildingTag", "Grove");
                PlayerPrefs.SetString("SelectedBuildingName", "Grove");
                PlayerPrefs.SetInt("IsSelected", 1);
                // StartBuilding is reset with every selection so a placement that was already
                // pending does not start at once.
                PlayerPrefs.SetInt("StartBuilding", 0);

                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                {
                    StartCoroutine(Status.Activate("PGrove", string.Empty, 0));
                }
                else
                {
                    StartCoroutine(Status.Activate("GotGrove", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
                }
            }
            if (pond == true)
            {
                PlayerPrefs.SetString("SelectedBuildingTag", "Pond");
                PlayerPrefs.SetString("SelectedBuildingName", "Pond");
                PlayerPrefs.SetInt("IsSelected", 1);
                PlayerPrefs.SetInt("StartBuilding", 0);

                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                {
                    StartCoroutine(Status.Activate("PPond", string.Empty, 0));
                }
                else
                {
                    StartCoroutine(Status.Activate("GotPond", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
                }
            }
            if (pit == true)
            {
                PlayerPrefs.SetString("SelectedBuildingTag", "Pit");
                PlayerPrefs.SetString("SelectedBuildingName", "Pit");
                PlayerPrefs.SetInt("IsSelected", 1);
                PlayerPrefs.SetInt("StartBuilding", 0);

                if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
                {
                    StartCoroutine(Status.Activate("PPit", string.Empty, 0));
                }
                else
                {
                    StartCoroutine(Status.Activate("GotPit", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
                }
            }
            // Cover2 is on only for the half-second before the card is hidden.
            Cover2.enabled = true;

            View.value = 0.6f;

            Cover5.enabled = true;
            StartCoroutine(ShowX());
            yield return new WaitForSeconds(.5f);
            Cover2.enabled = false;
            StartCoroutine(SpecBar.DeActivate());
            // When the effect comes from a sub-function, the card is left at its current scale.
            if (SubFunction == false && Card != null)
            {
                Card.localScale = new Vector3(0, 0, 0);
            }

            while (PlayerPrefs.GetInt("IsSelected") == 1)
            {
                yield return null;
            }
            yield return new WaitForSeconds(1f);
            // Clearing IsNature lets the next Update frame move further down the chain.
            IsNature = false;
            View.value = 0;
            if (SubFunction == false && Card != null)
            {
                Card.localScale = new Vector3(1.3f, 1.3f, 0);
            }
            Cover5.enabled = false;
        }
    }

    /// <summary>
    /// After 0.3 s, turns on the first child of every tile whose tag contains Pond, Pit or Grove,
    /// in both the small and the large landscape views of the acting player; each such tile needs
    /// at least one child.
    /// </summary>
    private IEnumerator ShowX()
    {
        yield return new WaitForSeconds(0.3f);

        Transform LandScapeSmall = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
        Transform LandScapeLarge = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(1).GetChild(0);

        foreach (Transform child in LandScapeSmall)
        {
            if (child.transform.tag.Contains("Pond") || child.transform.tag.Contains("Pit") || child.transform.tag.Contains("Grove"))
            {
                child.GetChild(0).gameObject.SetActive(true);
            }
        }

        foreach (Transform child in LandScapeLarge)
        {
            if (child.transform.tag.Contains("Pond") || child.transform.tag.Contains("Pit") || child.transform.tag.Contains("Grove"))
            {
                child.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// For a human player, shows the sub-function in the specialist bar and hides the card until
    /// HideSpecialistCard is cleared elsewhere. An AI player skips all waiting.
    /// </summary>
    private IEnumerator HideCard()
    {
        if (New == true)
        {
            New = false;
            Debug.Log("HideCard");
            Transform PUP = GameObject.Find("PopUpPanel").transform;
            foreach (Transform child in PUP)
            {
                if (child.gameObject.tag == "SpecialistCard")
                {
                    Card = child;
                }
            }

            if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
            {
                StartCoroutine(SpecBar.Activate(CardSubFunctionName));
                PlayerPrefs.SetInt("HideSpecialistCard", 1);

                Card.localScale = new Vector3(0, 0, 0);
                while (PlayerPrefs.GetInt("HideSpecialistCard") == 1)
                {
                    yield return null;
                }
                Card.localScale = new Vector3(1.3f, 1.3f, 0);
                yield return new WaitForSeconds(1f);
            }
            Debug.Log("00000");
            // Clearing the flag lets the next Update frame move further down the chain.
            HaveSubFunction = false;
        }
    }

    /// <summary>
    /// Pauses Update for the given number of seconds and then re-enables it in every case; Delay(1)
    /// keeps the material branch from reloading RM until a second after the command was started.
    /// </summary>
    private IEnumerator Delay(int time)
    {
        ActiveUP = false;
        yield return new WaitForSeconds(time);
        ActiveUP = true;
    }

    /// <summary>
    /// Waits 2 s with Update paused, ends the supplier rotation, and gives the turn and skin back
    /// to the player recorded in gai().
    /// </summary>
    private IEnumerator SupplierEnd()
    {
        ActiveUP = false;
        yield return new WaitForSeconds(2f);
        Supplier = false;
        GM.CurrentPlayer = OriginalID;
        StartCoroutine(GM.ChangeSkin(OriginalID));
        Debug.Log("Supplier False + ORIGINALID:" + OriginalID);
        ActiveUP = true;
    }

    /// <summary>
    /// Closes both works switchers for the nature effect and sets the four Adjacent keys to the
    /// text Null, not to a null reference.
    /// </summary>
    private void PanelBoxOff()
    {
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            CPanel.enabled = false;
        }
        PlayerPrefs.SetString("Adjacent0", "Null");
        PlayerPrefs.SetString("Adjacent1", "Null");
        PlayerPrefs.SetString("Adjacent2", "Null");
        PlayerPrefs.SetString("Adjacent3", "Null");
        
    }

    /// <summary>
    /// Arms the component for a new effect. The flags and counts that describe the effect are read
    /// by the first Update frame after this call.
    /// </summary>
    public void gai()
    {
        Debug.Log("gai");

        //Do the user can't activate his own panel
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            CPanel.enabled = false;
        }
        CoverShield.enabled = true;

        // Clears the selection, works choice and immediate-card keys so nothing from an earlier
        // effect is acted on.
        PlayerPrefs.SetInt("IsSelected", 0);
        PlayerPrefs.SetInt("IBPSwitch", 0);
        PlayerPrefs.SetInt("ImmediateCard", 0);

        ID = PlayerPrefs.GetInt("CurrentPlayer");
        Debug.Log(PlayerPrefs.GetInt("CurrentPlayer"));
        CanShowAbilities = true;
        //if it came from the deck
        if (CA != null)
        {
            // The amount prompt is shown for plain material cards only; TwoComponent shows it even
            // when one of these flags is set.
            if (Feudal == false && grove == false && pond == false && pit == false && construction == false && HaveSubFunction == false)
            {
                StartCoroutine(Status.Activate("RawAmount", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
            }
            if (TwoComponent == true)
            {
                StartCoroutine(Status.Activate("RawAmount", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
            }
        }
        else if (multiSupplier == true || GM.Tutorial == true)
        {
            StartCoroutine(Status.Activate("RawAmount", PlayerPrefs.GetString("Player" + ID + "Name"), 0));
        }
        // Saved so SupplierEnd can return the turn here after the rotation.
        OriginalID = GM.CurrentPlayer;
        GM.TurnOnOffProcessCards(false);
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        if (Supplier == true)
        {
            // Restarts the rotation count for this effect; the first Supplier frame raises it to
            // 1.
            SupplierCount = 0;
            SupplierOriginator = GM.CurrentPlayer;
        }
        wasPBP = false;
        // Turns on the Update chain, which starts on the next frame.
        ActiveUP = true;
    }

    /// <summary>
    /// Plays one AI player's supply turn with a fixed amount of 1. Food and clay go to the brick
    /// works, the rest to the glass works, with pauses of 1 s before and 2 s after.
    /// </summary>
    private IEnumerator AISupplier()
    {
        Debug.Log("AISupplier");
        ActiveUP = false;
        yield return new WaitForSeconds(1f);
        switch (SupplierTarget)
        {
            case "Mush":
                CP.Command = "gai:brw:foo:1";
                break;
            case "Clay":
                CP.Command = "gai:brw:cla:1";
                break;
            case "Tree":
                CP.Command = "gai:glw:woo:1";
                break;
            case "Sand":
                CP.Command = "gai:glw:san:1";
                break;
            case "Water":
                CP.Command = "gai:glw:wat:1";
                break;
            case "Coal":
                CP.Command = "gai:glw:coa:1";
                break;
            default:
                break;
        }
        StartCoroutine(CP.Process());
        yield return new WaitForSeconds(2f);
        ActiveUP = true;
    }

    /// <summary>
    /// Photon RPC target called from endOfGAI on every client; the multiplayer Supplier branch ends
    /// once this count reaches NumberOfPlayers.
    /// </summary>
    [PunRPC]
    private void increaseSuppCounter()
    {
        SupplierCount++;
    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }
}
