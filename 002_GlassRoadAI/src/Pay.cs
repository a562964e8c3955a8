/*
 * Walks a player through paying a set of raw-material costs, one material at a time. pay() arms it
 * for a human current player. Then, while ActiveUP holds, Update shows the first nonzero cost,
 * enables the brick and/or glass switcher, and waits for PlayerPrefs IBPSwitch to become nonzero.
 * It then sends a pay command to CommandProcessing and pauses through Delay. With no cost left, a
 * set forest flag runs Forest so a forest tile can be cut; otherwise Update finishes once and
 * hands control to whichever of PP, SCA, SBC or IBP is set, while Canceled unwinds everything
 * instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pay : MonoBehaviour
{
    /// <summary>
    /// Lets Forest run its body only once: it is cleared at the start of that run and not set back
    /// in this class, so the later calls Update starts each frame return at once.
    /// </summary>
    public bool New = true;

    /// <summary>
    /// Update acts on these four when they are non-null: on finish it ends or notifies them, and on
    /// cancel it unwinds only the first one set.
    /// </summary>
    [HideInInspector] public SpecialCardAction SCA;
    [HideInInspector] public SelectBuildingCard SBC;
    [HideInInspector] public ProcessingPrice PP;
    [HideInInspector] public ImmediateBuildingProperties IBP;

    private PlayerRawMaterials PRM;
    private UIGrid Grid;

    /// <summary>
    /// Set true once every cost has been paid and the finish branch of Update has run; Start clears
    /// it.
    /// </summary>
    public bool Done = false;

    /// <summary>
    /// Amounts still to pay per material. Update pays the first nonzero one in the order Clay,
    /// Brick, Sand, Water, Glass, Tree, Coal, Mush, and the cancel path zeroes them all.
    /// </summary>
    public int Glass;
    public int Sand;
    public int Mush;
    public int Coal;
    public int Water;
    public int Tree;
    public int Brick;
    public int Clay;
    /// <summary>
    /// When true and no amount remains, Update starts Forest each active frame; Forest clears it
    /// once the cut is finished.
    /// </summary>
    public bool forest;
    
    public int Score;
    /// <summary>
    /// Read on each active frame after the cost branches; when it is true, Update resets the whole
    /// payment and clears this flag itself.
    /// </summary>
    public bool Canceled = false;
    /// <summary>
    /// Keeps the DeductRaw status from being started again every frame; pay() and the finish branch
    /// reset it.
    /// </summary>
    public bool StatusActive = false;
    

    private GameObject StatusBarObject;
    private StatusBar Status;
    private LandScapeManager LSM;
    private GameObject DeductAmount;
    private UILabel DeductAmountLabel;
    private GameObject DeductMaterial;
    private UISprite DeductMaterialSprite;
    private GameMotor GM;
    private UIPanel BrickPanel;
    private UIPanel GlassPanel;
    private BoxCollider BrickBox;
    private BoxCollider GlassBox;
    private GameObject Cover;
    /// <summary>
    /// Cover that Update enables while a cost is shown. It is re-pointed on each active frame to
    /// GaiPayCover or Cover, depending on the view slider.
    /// </summary>
    private BoxCollider CPanel;
    private BoxCollider Cover2;
    private BoxCollider Cover3;
    private BoxCollider CoverShield;
    /// <summary>
    /// Gate for all of Update. pay() sets it, Delay drops it for a second after each payment step,
    /// and it is cleared when the payment finishes or is cancelled.
    /// </summary>
    public bool ActiveUP;

    /// <summary>
    /// Player index into the PlayerRawMaterials coal and food arrays and into the PlayerPrefs and
    /// landscape object names; set in pay().
    /// </summary>
    private int ID;
    /// <summary>
    /// Last value read from PlayerPrefs IBPSwitch. 0 means no choice yet, 1 builds a command with
    /// the brw prefix and 2 one with glw.
    /// </summary>
    public int Switch;
    bool EnoughMush = false;
    bool EnoughCoal = false;

    private bool Selected;

    private UISlider View;

    private UITextList textList;
    private UITextListLarge textListLarge;

    private CancelButton Cancel;

    DeleteEmpty DE;
    CommandProcessing CP;
    public Gai gai;

    private PopUp POP;
    private PopUpOff PUOFF;
    // Use this for initialization
    void Start()
    {
        Done = false;
        // Scene objects are cached by exact name. GameObject.Find returns null when a name is
        // missing, so the GetComponent call on that line then throws.
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
        Cover3 = GameObject.Find("Cover3").GetComponent<BoxCollider>();
        CoverShield = GameObject.Find("CoverShield").GetComponent<BoxCollider>();
        LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
        Cancel = GameObject.Find("Cancel!").GetComponent<CancelButton>();
        textList = GameObject.Find("ChatArea").GetComponent<UITextList>();
        textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
        PUOFF = GameObject.Find("PopUpCover").GetComponent<PopUpOff>();
        DeductMaterialSprite = GameObject.Find("DeductMaterialSprite").GetComponent<UISprite>();
        DeductAmountLabel = GameObject.Find("DeductAmount").GetComponent<UILabel>();
        Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
        View = GameObject.Find("ViewSlider").GetComponent<UISlider>();
        // Each switcher's collider is the first BoxCollider found among its children, while its
        // UIPanel sits on the switcher object itself.
        BrickBox = GameObject.Find("BrickSwitcher").transform.GetComponentInChildren<BoxCollider>();
        GlassBox = GameObject.Find("GlassSwitcher").transform.GetComponentInChildren<BoxCollider>();
        BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
        GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
        CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
        CPanel = GameObject.Find("Cover").GetComponent<BoxCollider>();
        PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        POP = GameObject.Find("PopUpManager").GetComponent<PopUp>();
        Grid = transform.parent.gameObject.GetComponent<UIGrid>();	
    }
    // Update is called once per frame
    void Update()
    {
        if (ActiveUP)
        {
             
            // Both covers are switched off first so that only the one picked below gets enabled by
            // the cost branches. A slider value strictly between 0.29 and 0.4, such as 0.35, picks
            // GaiPayCover; anything else, such as 0.6, picks Cover.
            GameObject.Find("GaiPayCover").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Cover").GetComponent<BoxCollider>().enabled = false;
            if (View.value > 0.29 && View.value < 0.4)
            {

                CPanel = GameObject.Find("GaiPayCover").GetComponent<BoxCollider>();
            }
            else
            {
                CPanel = GameObject.Find("Cover").GetComponent<BoxCollider>();
            }

            // Clay and brick are paid only through the brick switcher. In this group only Switch 1
            // sends a command; any other nonzero value just resets the switch and pauses.
            if (Clay > 0 || Brick > 0)
            {
                BrickBox.enabled = true;
                BrickPanel.enabled = true;
                CPanel.enabled = true;
                if (Clay > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Clay.ToString();
                    DeductMaterialSprite.spriteName = "clay";
                    if(StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    // A nonzero switch means a target was picked. The choice is consumed by
                    // writing 0 back to IBPSwitch, and Delay then stops Update for one second.
                    if(Switch != 0)
                    {
                        if (Switch == 1)
                        {
                            CP.Command = "pay:brw:cla:" + Clay.ToString();
                            StartCoroutine(CP.Process());
                        }
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                        
                }
                else if (Brick > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Brick.ToString();
                    DeductMaterialSprite.spriteName = "brick";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if(Switch != 0)
                    {
                        if(Switch == 1)
                        {
                            CP.Command = "pay:brw:bri:" + Brick.ToString();
                            StartCoroutine(CP.Process());
                        }       
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                }
            }
            else if (Sand > 0 || Water > 0 || Tree > 0 || Glass > 0)
            {
                GlassBox.enabled = true;
                GlassPanel.enabled = true;
                CPanel.enabled = true;
                if (Sand > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Sand.ToString();
                    DeductMaterialSprite.spriteName = "quartz sand";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "pay:glw:san:" + Sand.ToString();
                            StartCoroutine(CP.Process());
                        }
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                }
                else if (Water > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Water.ToString();
                    DeductMaterialSprite.spriteName = "water";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "pay:glw:wat:" + Water.ToString();
                            StartCoroutine(CP.Process());
                        }
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                }
               
                else if (Glass > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Glass.ToString();
                    DeductMaterialSprite.spriteName = "glass";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            CP.Command = "pay:glw:gla:" + Glass.ToString();
                            StartCoroutine(CP.Process());
                        }
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }

                }
                else
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Tree.ToString();
                    DeductMaterialSprite.spriteName = "wood";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        if (Switch == 2)
                        {
                            Debug.Log("ssdsdsadsadadas");
                            CP.Command = "pay:glw:woo:" + Tree.ToString();
                            StartCoroutine(CP.Process());
                        }
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                }
            }
            else if (Coal > 0 || Mush > 0)
            {
                // Each switcher is enabled only if the player's stock in its arrays covers both
                // amounts. For example, Coal 2 and Mush 0, with BCoalValue[ID] 1, GCoalValue[ID] 3
                // and both food values at least 0, enables only the glass switcher.
                if (PRM.BCoalValue[ID] >= Coal && PRM.BMushValue[ID] >= Mush)
                {
                    BrickBox.enabled = true;
                    BrickPanel.enabled = true;
                    
                }
                if (PRM.GCoalValue[ID] >= Coal && PRM.GMushValue[ID] >= Mush)
                {
                    GlassBox.enabled = true;
                    GlassPanel.enabled = true;
                }
                CPanel.enabled = true;
                if(Coal > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Coal.ToString();
                    DeductMaterialSprite.spriteName = "charcoal";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        // Switch 1 builds the brw command and 2 the glw one, before Process is
                        // started.
                        if(Switch == 1)
                        {
                            CP.Command = "pay:brw:coa:" + Coal.ToString();
                        }
                        if(Switch == 2)
                        {
                            CP.Command = "pay:glw:coa:" + Coal.ToString();
                        }
                        StartCoroutine(CP.Process());
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                    
                }
                else if (Mush > 0)
                {
                    Switch = PlayerPrefs.GetInt("IBPSwitch");
                    DeductAmountLabel.text = Mush.ToString();
                    DeductMaterialSprite.spriteName = "food";
                    if (StatusActive == false)
                    {
                        StartCoroutine(Status.Activate("DeductRaw", string.Empty, 0));
                        StatusActive = true;
                    }
                    if (Switch != 0)
                    {
                        if (Switch == 1)
                        {
                            CP.Command = "pay:brw:foo:" + Mush.ToString();
                        }
                        if (Switch == 2)
                        {
                            CP.Command = "pay:glw:foo:" + Mush.ToString();
                        }
                        StartCoroutine(CP.Process());
                        PlayerPrefs.SetInt("IBPSwitch", 0);
                        StartCoroutine(Delay(1));
                    }
                      
                }
            }else if (forest)
            {
                StartCoroutine(Forest());
            }
            else{

                GameObject.Find("Cover3").GetComponent<BoxCollider>().enabled = false;
                PUOFF.active = true;
                CoverShield.enabled = false;
                 PlayerPrefs.SetInt("IBPSwitch", 0);
                StatusActive = false;
                Done = true;
                ActiveUP = false;

                // PP is ended and dropped so that a later finish or cancel does not end it again.
                if (PP != null)
                {
                    PP.End();
                    PP = null;
                }

                if (SCA != null)
                {
                    SCA.Delete();
                    SCA.Done = true;
                    // GM.CardFunctions picks the follow-up: 1 shows SCOneAbilities, 2 shows
                    // SCAbilities and sets gai.TwoAbility, and other values show nothing.
                    if (GM.CardFunctions == 1)
                    {
                        StartCoroutine(Status.Activate("SCOneAbilities", string.Empty, 0));
                    }
                    else if (GM.CardFunctions == 2)
                    {
                        StartCoroutine(Status.Activate("SCAbilities", string.Empty, 0));
                        Debug.Log("ABILITIES");
                        gai.TwoAbility = true;
                        
                    }
                }
                
                if(SBC != null)
                {
                    // Outside the tutorial, the building-card flow goes on with BCard. In the
                    // tutorial it moves on only when the next step is construction, by setting the
                    // view slider to 0.6 and clearing the status bar.
                    if (!GM.Tutorial)
                    {
                        StartCoroutine(SBC.BCard());
                    }
                    else{
                        Tutorial tut = GameObject.Find("Tutorial").GetComponent<Tutorial>();
                        if(tut.nextStepIsConstruction){
                            Debug.Log("------------asdsad-------------");
                            GM.VSelect.Slider.value = 0.6f;
                            Status.DeActivate();
                        }
                    }
                }
                
                // The wood-trader follow-up runs only if the cancel button was not clicked.
                if (IBP != null && Cancel.Clicked == false)
                {
                    StartCoroutine(IBP.WoodTraderFuction());   
                }
                PRM.canRotate = true;
            }

            // Runs after the branches above in the same frame, so a cancel overrides whatever step
            // was shown. Only the first non-null of PP, IBP, SBC, SCA, in that order, is unwound.
            if (Canceled)
            {
                if (PP != null)
                {
                    Debug.Log("22222323231312312313213");
                    PP.End();
                    PP = null;
                }
                else if (IBP != null)
                {
                    // For IBP, the wood-trader state and related PlayerPrefs keys are cleared, and
                    // control passes to gai by setting its ActiveUP.
                    IBP.WoodTrader = false;
                    PlayerPrefs.SetInt("HideSpecialistCard", 0);
                    PlayerPrefs.SetInt("IBPSwitch", 0);
                    PlayerPrefs.SetInt("Construction", 0);
                    gai.ActiveUP = true;
                    

                }else if (SBC != null)
                {
                    CPanel.enabled = false;
                    POP.PP = true;
                }
                else if (SCA != null)
                {
                    // For SCA, the DeleteEmpty on the card is marked cancelled and a dis command
                    // is processed.
                    DE = SCA.GetComponent<DeleteEmpty>();
                    DE.Canceled = true;
                    CP.Command = "dis";
                    StartCoroutine(CP.Process());
                   
                }

                GameObject.Find("Cover3").GetComponent<BoxCollider>().enabled = false;
                CoverShield.enabled = false;
                IBP = null;
                print("CANCELED");
                Canceled = false;
                ActiveUP = false;
                Cancel.Clicked = false;
                BrickBox.enabled = false;
                GlassBox.enabled = false;
                GlassPanel.enabled = false;
                BrickPanel.enabled = false;
                // Setting CutForest to 0 also ends the wait loop in a running Forest coroutine.
                PlayerPrefs.SetInt("CutForest", 0);          
                // All amounts are zeroed so that no leftover cost is shown the next time ActiveUP
                // is set.
                Brick = 0;
                Clay = 0;
                Glass = 0;
                Sand = 0;
                Mush = 0;
                Coal = 0;
                Water = 0;
                Tree = 0;
                PRM.canRotate = true;

            }
            
        }
    }
    /// <summary>
    /// Suspends Update for time seconds after each payment step, then turns it back on.
    /// </summary>
    IEnumerator Delay(int time)
    {
        ActiveUP = false;
        yield return new WaitForSeconds(time);
        ActiveUP = true;
    }
    /// <summary>
    /// Starts a payment only when PlayerPrefs Player{ID}IsDroid is 0; for other players nothing
    /// changes here. ID comes from GM.CurrentPlayer for that test and is then replaced by the
    /// PlayerPrefs CurrentPlayer value used for the rest of the payment.
    /// </summary>
    public void pay()
    {
        ID = GM.CurrentPlayer;

        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {

            Debug.Log("PAY");
            CPanel.enabled = false;
            CoverShield.enabled = true;

            PUOFF.active = false;
            PlayerPrefs.SetInt("IBPSwitch", 0);

            ID = PlayerPrefs.GetInt("CurrentPlayer");
            GM.TurnOnOffProcessCards(false);

            // Switchers and cover start off so that Update enables only what the first remaining
            // cost needs.
            BrickBox.enabled = false;
            GlassBox.enabled = false;
            GlassPanel.enabled = false;
            BrickPanel.enabled = false;
            StatusActive = false;


            ActiveUP = true;
        }

    }
   
   


    /// <summary>
    /// Runs the forest-cut step. It hides this object by scaling it to zero, sets CutForest to 1,
    /// and switches on the first child of every Forest-tagged tile in the player's small and large
    /// landscapes. It then waits until CutForest is no longer 1, restores the scale, clears forest
    /// and the LandScapeManager delete state, and hides those children again.
    /// </summary>
    IEnumerator Forest()
    {

        if (New)
        {
            PUOFF.active = true;
            Cancel.cancelEnabled = false;
            Debug.Log("2");
            New = false;
            Cover2.enabled = true;
            Cover3.enabled = true;
            yield return new WaitForSeconds(1);
            // Cover2 stays on for a droid player and is dropped for a human one.
            if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
            {
                Cover2.enabled = false;
            }

            View.value = 0.6f;
            CoverShield.enabled = true;
            transform.localScale = new Vector3(0, 0, 0);
            PlayerPrefs.SetInt("CutForest", 1);
            StartCoroutine(Status.Activate("CutOutForest!", string.Empty, 0));
            yield return new WaitForSeconds(1);
            // Both landscape containers are reached by fixed child positions under
            // Player{ID}LandScape, so the hierarchy order must match these indices.
            Transform LandScapeSmall = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
            Transform LandScapeLarge = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(1).GetChild(0);
            foreach (Transform child in LandScapeSmall)
            {
                if (child.transform.tag.Contains("Forest"))
                {
                    child.GetChild(0).gameObject.SetActive(true);
                }
                
            }
            foreach (Transform child in LandScapeLarge)
            {
                if (child.transform.tag.Contains("Forest"))
                {
                    child.GetChild(0).gameObject.SetActive(true);
                }

            }
            Cancel.cancelEnabled = true;
            // Polled once per frame; the cancel path in Update writes 0 to CutForest, which ends
            // this loop.
            while (PlayerPrefs.GetInt("CutForest") == 1)
            {
                yield return null;
            }   
            yield return new WaitForSeconds(1);
            Cover3.enabled = false;
            View.value = 0f;

            transform.localScale = new Vector3(1.3f, 1.3f, 0);
            // Clearing forest lets Update reach the finish branch on its next active frame,
            // provided no amount remains.
            forest = false;
            LSM.DeleteName = string.Empty;
            LSM.Delete = false;
            CoverShield.enabled = false;
            foreach (Transform child in LandScapeSmall)
            {
                if (child.transform.tag.Contains("Forest"))
                {
                    child.GetChild(0).gameObject.SetActive(false);
                }

            }
            foreach (Transform child in LandScapeLarge)
            {
                if (child.transform.tag.Contains("Forest"))
                {
                    child.GetChild(0).gameObject.SetActive(false);
                }

            }

        }
    }
    IEnumerator CoverOff()
    {
        yield return new WaitForSeconds(2);
        print("COVER OFF");
        CoverShield.enabled = false;

    }
}
