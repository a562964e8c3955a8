/*
 * Drives one special card's payment. Start caches scene objects, disables the brick and glass
 * switchers, records the current player and, for a non-droid player, calls Activate at once.
 * Activate compares the card's costs with PlayerRawMaterials for that player. If they are covered
 * it sets Selected, and the next Update hands the costs and this component to Pay and calls pay
 * once. If not, it shows a "NotEnoughResource" status and disables itself. Delete restores the
 * switcher state and removes this component.
 */
using UnityEngine;

public class SpecialCardAction : MonoBehaviour {

    public bool Done;
    public int Glass;
    public int Sand;
    public int Mush;
    public int Coal;
    public int Water;
    public int Tree;
    public int Brick;
    public int Clay;
    public bool forest;
    public bool Canceled;
    private bool StatusActive;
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
    private PlayerRawMaterials PRM;
    private GameObject Cover;
    private BoxCollider CPanel;
    private BoxCollider Cover2;
    private BoxCollider Cover3;
    /// <summary>
    /// Read from the "CurrentPlayer" PlayerPrefs key in Start and used as the index into every
    /// PlayerRawMaterials array.
    /// </summary>
    private int ID;
    public int Switch;
    private bool EnoughMush;
    private bool EnoughCoal;
    private bool Selected;
    private bool New = true;
    UISlider View;
    UITextList textList;
    UITextListLarge textListLarge;
    private UIGrid Grid;
    CancelButton Cancel;
    private DeleteEmpty DE;
    private CommandProcessing CP;

    private Pay Pay;
    // Use this for initialization
    void Start() {
        Pay = GameObject.Find("Pay").GetComponent<Pay>();
        Done = false;
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        DE = gameObject.GetComponent<DeleteEmpty>();
        Cover2 = GameObject.Find("Cover2").GetComponent<BoxCollider>();
        Cover3 = GameObject.Find("Cover3").GetComponent<BoxCollider>();
        LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
        Cancel = GameObject.Find("Cancel!").GetComponent<CancelButton>();
        textList = GameObject.Find("ChatArea").GetComponent<UITextList>();
        textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
        DeductMaterialSprite = GameObject.Find("DeductMaterialSprite").GetComponent<UISprite>();
        DeductAmountLabel = GameObject.Find("DeductAmount").GetComponent<UILabel>();
        // Cleared here and set to 1 or 0 again by Activate, so other scripts can read whether the
        // last check failed.
        PlayerPrefs.SetInt("NotEnoughResource", 0);
        Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
        View = GameObject.Find("ViewSlider").GetComponent<UISlider>();
        BrickBox = GameObject.Find("BrickSwitcher").transform.GetComponentInChildren<BoxCollider>();
        GlassBox = GameObject.Find("GlassSwitcher").transform.GetComponentInChildren<BoxCollider>();
        BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
        GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
        Cover = GameObject.Find("Cover");
        CPanel = Cover.GetComponent<BoxCollider>();
        CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
        PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        // The card must sit under a parent object for this lookup to work.
        Grid = transform.parent.gameObject.GetComponent<UIGrid>();
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        StatusActive = false;
        PlayerPrefs.SetInt("IsSelected", 0);
        PlayerPrefs.SetInt("IBPSwitch", 0);
        ID = PlayerPrefs.GetInt("CurrentPlayer");
        GM.TurnOnOffProcessCards(false);
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        // The key is built from the player ID, e.g. ID 2 reads "Player2IsDroid"; only a value of 0
        // leads to Activate here.
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            CPanel.enabled = false;
            Activate();
        }
    }

    /// <summary>
    /// Runs the payment only on the frame after Activate sets Selected, then clears it so pay is
    /// called once per selection.
    /// </summary>
    void Update() {
        if (Selected)
        {
            Debug.Log("SCA Selected");
            Pay.Brick = Brick;
            Pay.Clay = Clay;
            Pay.Glass = Glass;
            Pay.Sand = Sand;
            Pay.Mush = Mush;
            Pay.Coal = Coal;
            Pay.Water = Water;
            Pay.Tree = Tree;
            Pay.forest = forest;
            Pay.Done = false;
            // Gives Pay a reference to this component along with the cost values copied above.
            Pay.SCA = this;
            Pay.New = true;
            Debug.Log("SCA  ID:" + ID);
            Pay.pay();
            Selected = false;
        }
    }

    /// <summary>
    /// Turns the switchers off again, re-enables process cards and, for a human player, the cover
    /// panel collider. Destroy(this) removes only this component, not its GameObject.
    /// </summary>
    public void Delete()
    {
        Debug.Log("DELETE");
        Cancel.Clicked = false;
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        GM.TurnOnOffProcessCards(true);
        if (PlayerPrefs.GetInt("Player" + ID + "IsDroid") == 0)
        {
            CPanel.enabled = false;
        }
        StatusActive = false;
        Selected = false;
        Destroy(this);
    }
        /// <summary>
        /// Every check must pass: Brick against brick stock, Mush against either of the two mush
        /// stocks, Coal against either coal stock, and all other costs against their own stock.
        /// Example: Mush 2 with stocks 1 and 3 passes. Any failure falls through to the not-enough
        /// path below.
        /// </summary>
        public void Activate()
    {
        Debug.Log("SCA Activate");
        if (Brick <= PRM.BrickValue[ID])
        {
            if (Mush <= PRM.BMushValue[ID] || Mush <= PRM.GMushValue[ID])
            {
                if (Coal <= PRM.BCoalValue[ID] || Coal <= PRM.GCoalValue[ID])
                {
                    if (Clay <= PRM.ClayValue[ID] && Glass <= PRM.GlassValue[ID] && Sand <= PRM.SandValue[ID] && Water <= PRM.WaterValue[ID] && Tree <= PRM.TreeValue[ID])
                    {
                        Selected = true;
                        StatusActive = false;
                        Debug.Log("SCA 1");
                        PlayerPrefs.SetInt("NotEnoughResource", 0);
                        return;
                    }
                }
            }
        }
        Debug.Log("SCA 2");
        Selected = false;
        StatusActive = false;
        CPanel.enabled = true;
        GM.TurnOnOffProcessCards(true);
        PlayerPrefs.SetInt("NotEnoughResource", 1);
        Debug.Log("NotEnoughResource -------------------------");
        // StatusBar.Activate returns at once for a droid current player, so this message shows
        // only for human players.
        StartCoroutine(Status.Activate("NotEnoughResource", string.Empty,0));
        // Disabling the component stops Update, so no payment can start after a failed check.
        enabled = false;
        Cover3.enabled = false;
    }
}
