/*
 * Holds the material cost of one processing action and carries it through paying, clearing a
 * nature tile or discarding private offers, then restores the component for its next use.
 * NeedMaterial checks the current player's stock in PlayerRawMaterials. If the stock is enough it
 * sets Selected; if not, it starts Warning, which ends the step through
 * ProcessingBuildingProperties. Update then starts NeedNature when NeedNatureBool is set, runs
 * DeletePrivateOfferFunction for the three office-type flags, or hands the costs to Pay. End
 * copies the "2" fields back over the working fields, turns the process cards back on and disables
 * this component. Several steps coordinate with other scripts through PlayerPrefs keys such as
 * "DeletedPrivateOffer", "ProcessingActive" and "IBPSwitch".
 */
using UnityEngine;
using System.Collections;

public class ProcessingPrice : MonoBehaviour
{
    PlayerRawMaterials PRM;
    UIGrid Grid;
    /// <summary>
    /// Working costs: NeedMaterial compares them against the player's stock and Update copies them
    /// into Pay; End overwrites them from the matching fields ending in 2.
    /// </summary>
    public int Glass;
    public int Sand;
    public int Mush;
    public int Coal;
    public int Water;
    public int Tree;
    public int Brick;
    public int Clay;
    public bool Pond;
    public bool Pit;
    public bool Grove;

    /// <summary>
    /// Reset copies: End copies each of these into the field of the same name without the 2, so
    /// they hold the values a fresh use starts from.
    /// </summary>
    public int Glass2;
    public int Sand2;
    public int Mush2;
    public int Coal2;
    public int Water2;
    public int Tree2;
    public int Brick2;
    public int Clay2;
    public bool Pond2;
    public bool Pit2;
    public bool Grove2;
    public bool ForestGlassworks;
    public bool GlassmakersColony;
    public bool BrotherhoodOfTheMasons;
    UISlider View;
    StatusBar Status;
    LandScapeManager LSM;
    UILabel DeductAmountLabel;
    UISprite DeductMaterialSprite;
    UIPanel BrickPanel;
    UIPanel GlassPanel;
    BoxCollider BrickBox;
    BoxCollider GlassBox;
    BoxCollider CPanel;
    /// <summary>
    /// Player index used both to index the PlayerRawMaterials arrays and to build scene object
    /// names; Start reads it from PlayerPrefs and NeedMaterial replaces it with GM.CurrentPlayer.
    /// </summary>
    int ID;
    public int Switch;
    bool EnoughMush;
    bool EnoughCoal;
    /// <summary>
    /// Together with Selected this gates Update, so a branch starts only once: each branch clears
    /// it, and NeedNature (forest case) or DeletePrivateOfferFunction set it true again when their
    /// wait ends, which sends the next frame into the Pay branch.
    /// </summary>
    public bool canCallFunction=true;
    public bool Selected;
    public bool HaveLicense;
    UITextList textList;
    UITextListLarge textListLarge;
    ProcessingBuildingProperties PBP;
    GameMotor GM;
    public bool NeedNatureBool;
    public bool NeedNatureBool2;
    public bool NeedForest;
    public bool NeedPond;
    public bool NeedPit;
    public bool NeedGrove;
    public bool DistrictOffices;
    public bool DistrictOffices2;
    public bool Office;
    public bool Office2;
    public bool ShinglesManufac;
    public bool ShinglesManufac2;
    /// <summary>
    /// When set, Update calls End on the next frame; End also reads it to choose the cancel path
    /// and then clears it.
    /// </summary>
    public bool Canceled;
    int PrivateNumber;
    Pay Pay;
    string Nature;
    /// <summary>
    /// Finds each scene object by name, so all of them must exist when this runs; it also hides the
    /// brick and glass switcher panels and their colliders and resets the "IBPSwitch",
    /// "ShinglesManufac" and "ProcessingFunction" keys.
    /// </summary>
    void Start()
    {
        Pay=GameObject.Find("Pay").GetComponent<Pay>();
        GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
        PlayerPrefs.SetInt("ShinglesManufac",0);
        ID = PlayerPrefs.GetInt("CurrentPlayer");
        PBP = gameObject.GetComponent<ProcessingBuildingProperties>();
        textList = GameObject.Find("ChatArea").GetComponent<UITextList>();
        textListLarge = GameObject.Find("LargeLogWindow").GetComponent<UITextListLarge>();
        LSM = GameObject.Find("LandScapeManager").GetComponent<LandScapeManager>();
        View = GameObject.Find("ViewSlider").GetComponent<UISlider>();
        DeductMaterialSprite = GameObject.Find("DeductMaterialSprite").GetComponent<UISprite>();
        DeductAmountLabel = GameObject.Find("DeductAmount").GetComponent<UILabel>();
        Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();
        BrickBox = GameObject.Find("BrickSwitcher").transform.GetComponentInChildren<BoxCollider>();
        GlassBox = GameObject.Find("GlassSwitcher").transform.GetComponentInChildren<BoxCollider>();
        BrickPanel = GameObject.Find("BrickSwitcher").GetComponent<UIPanel>();
        GlassPanel = GameObject.Find("GlassSwitcher").GetComponent<UIPanel>();
        CPanel=GameObject.Find("Cover").GetComponent<BoxCollider>();
        PRM = GameObject.Find("PlayerRawMaterialManager").GetComponent<PlayerRawMaterials>();
        Grid = transform.parent.gameObject.GetComponent<UIGrid>();
        BrickBox.enabled = false;
        GlassBox.enabled = false;
        GlassPanel.enabled = false;
        BrickPanel.enabled = false;
        CPanel.enabled=false;
        HaveLicense = true;
        Canceled = false;
        PlayerPrefs.SetInt("IBPSwitch", 0);
        PlayerPrefs.SetInt("ProcessingFunction", 1);
    }
    /// <summary>
    /// Office-type actions skip the stock check because their cost is private offers, handled in
    /// DeletePrivateOfferFunction; for all other actions any shortfall falls through to Warning.
    /// </summary>
    public void NeedMaterial()
    {
        Debug.Log("NeedMat.");
        ID = GM.CurrentPlayer;
        if (!DistrictOffices && !ShinglesManufac && !Office)
        {
            if (Brick <= PRM.BrickValue[ID])
            {
                // Mush and coal pass if either the B or the G stock covers them on its own.
                // Example: Mush 2 with BMush 1 and GMush 3 passes.
                if (Mush <= PRM.BMushValue[ID] || Mush <= PRM.GMushValue[ID])
                {
                    if (Coal <= PRM.BCoalValue[ID] || Coal <= PRM.GCoalValue[ID])
                    {
                        if (Clay <= PRM.ClayValue[ID] && Glass <= PRM.GlassValue[ID] && Sand <= PRM.SandValue[ID] && Water <= PRM.WaterValue[ID] && Tree <= PRM.TreeValue[ID])
                        {
                            Selected = true;
                            canCallFunction = true;
                            return;
                        }
                    }
                }
            }
            StartCoroutine(Warning());
        }
        else
        {
            Debug.Log("Nee22");
            Selected = true;
            canCallFunction = true;
        }
    }
    void Update()
    {
        // StartCoroutine runs NeedNature up to its first yield at once, clearing NeedNatureBool
        // and canCallFunction, so the pay check below fails in this same frame and payment waits
        // until the tile is removed.
        if(NeedNatureBool && Selected)
        {
            GM.TurnOnOffProcessCards(false);
            StartCoroutine(NeedNature());
        }
        if (Selected && canCallFunction)
        {
            GM.TurnOnOffProcessCards(false);
            if(DistrictOffices || ShinglesManufac || Office)
            {
                Debug.Log("Nee33");
                StartCoroutine(DeletePrivateOfferFunction());
            }
            else
            {
            // Pay receives the costs and a back reference to this component; canCallFunction is
            // cleared afterwards so payment is requested only once.
            Pay.Glass=Glass;
            Pay.Brick=Brick;
            Pay.Clay=Clay;
            Pay.Glass=Glass;
            Pay.Sand=Sand;
            Pay.Mush=Mush;
            Pay.Coal=Coal;
            Pay.Water=Water;
            Pay.Tree=Tree;
            Pay.PP=this;
            Pay.pay();
            canCallFunction=false;
            }
            
        }
        if (Canceled)
        {
            End();
        }
    }
    /// <summary>
    /// Picks the first needed nature type in the order forest, pond, pit, grove, marks matching
    /// tiles on both landscape views, then waits until LandScapeManager reports a deletion.
    /// </summary>
    IEnumerator NeedNature()
    {
        NeedNatureBool = false;
        View.value = 0.6f;
        canCallFunction = false;
        if(NeedForest)
        {
            Nature="Forest";
        }
        else if(NeedPond)
        {
            Nature="Pond";
        }
        else if(NeedPit)
        {
            Nature="Pit";
        }
        else if (NeedGrove)
        {
            Nature="Grove";
        }
        yield return new WaitForSeconds(0.3f);
        Transform LandScapeSmall;
        Transform LandScapeLarge;
        LandScapeSmall = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
        LandScapeLarge = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(1).GetChild(0);
        // Tiles are matched by their tag containing the nature name and marked by activating their
        // first child.
        foreach (Transform child in LandScapeSmall)
        {
            if (child.transform.tag.Contains(Nature))
            {
                child.GetChild(0).gameObject.SetActive(true);
            }
        }
        foreach (Transform child in LandScapeLarge)
        {
            if (child.transform.tag.Contains(Nature))
            {
                child.GetChild(0).gameObject.SetActive(true);
            }
        }
        if (NeedForest)
        {
            StartCoroutine(Status.Activate("CutOutForest!", string.Empty, 0));
            PlayerPrefs.SetInt("CutForest", 1);
            // Polls once per frame; the loop ends as soon as DeleteName starts with the expected
            // name or Delete is true.
            while (!LSM.DeleteName.StartsWith("Forest") && !LSM.Delete)
            {
                yield return null;
            }
            LSM.DeleteForestX();
        }
        else if (NeedPond)
        {
            StartCoroutine(Status.Activate("RemovePond", string.Empty, 0));
            while (!LSM.DeleteName.StartsWith("Pond") && !LSM.Delete)
            {
                yield return null;
            }
        }
        else if (NeedPit)
        {
            StartCoroutine(Status.Activate("RemovePit", string.Empty, 0));
            while (!LSM.DeleteName.StartsWith("Pit") && !LSM.Delete)
            {
                yield return null;
            }
        }
        else if (NeedGrove)
        {
            StartCoroutine(Status.Activate("RemoveGrove", string.Empty, 0));
            while (!LSM.DeleteName.StartsWith("Grove") && !LSM.Delete)
            {
                yield return null;
            }
        }
        Status.DeActivate();
        yield return new WaitForSeconds(1);
        // Clears the manager's deletion state so the next wait for a deletion does not end at
        // once.
        LSM.DeleteName = string.Empty;
        LSM.Delete = false;
        // Only the forest case goes on to payment by reopening the Update gate; the other nature
        // types end the action here without going through Pay.
        if (Nature == "Forest")
        {
            canCallFunction = true;
        }
        else
        {
            End();
        }
    }
    /// <summary>
    /// Counts the player's private offers across the process, immediate and bonus containers, found
    /// by name from ID; Office needs 1 offer, the other two flags need 2.
    /// </summary>
    IEnumerator DeletePrivateOfferFunction()
    {
        Debug.Log("Nee44");
        canCallFunction = false;
        View.value=0.3f;
        PlayerPrefs.SetInt("CorP", 1);
        PrivateNumber = 0;
        yield return new WaitForSeconds(0.2f);
        Debug.Log("ID:" + ID);
        Transform PrivateOffers = GameObject.Find("PrivateTab").transform;
        Transform Private_Process = GameObject.Find("P" + ID + "_Private_Process").transform;
        Transform Private_Immediate = GameObject.Find("P" + ID + "_Private_Immediate").transform;
        Transform Private_Bonus = GameObject.Find("P" + ID + "_Private_Bonus").transform;
        PrivateNumber += Private_Process.childCount;
        PrivateNumber += Private_Immediate.childCount;
        PrivateNumber += Private_Bonus.childCount;
        int neededPrivateCard;
        if (Office)
        {
            neededPrivateCard = 1;
        }
        else
        {
            neededPrivateCard = 2;
        }
        // With enough offers, every offer gets a delete button child placed at its corner.
        if (PrivateNumber >= neededPrivateCard)
        {
            foreach (Transform P in Private_Process)
            {
                GameObject DB = Instantiate(Resources.Load("DeleteButton")) as GameObject;
                DB.transform.parent = P ;
                DB.transform.localScale = new Vector3(0.6f, 0.6f, 0);
                DB.transform.localPosition = new Vector3(70, 50, 0);
            }
            foreach (Transform P in Private_Immediate)
            {
                GameObject DB = Instantiate(Resources.Load("DeleteButton")) as GameObject;
                DB.transform.parent = P;
                DB.transform.localScale = new Vector3(0.6f, 0.6f, 0);
                DB.transform.localPosition = new Vector3(70, 50, 0);
            }
            foreach (Transform P in Private_Bonus)
            {
                GameObject DB = Instantiate(Resources.Load("DeleteButton")) as GameObject;
                DB.transform.parent = P;
                DB.transform.localScale = new Vector3(0.6f, 0.6f, 0);
                DB.transform.localPosition = new Vector3(70, 50, 0);
            }
            if (neededPrivateCard == 1)
            {
                StartCoroutine(Status.Activate("Delete1PrivateOffer", string.Empty, 0));
            }
            else if (neededPrivateCard == 2)
            {
                StartCoroutine(Status.Activate("Delete2PrivateOffer", string.Empty, 0));
            }
            Debug.Log("DeletePrivateOffer 222");
            PlayerPrefs.SetInt("DeletePrivateOffer", 1);
            Debug.Log("Office:" + Office);
            Debug.Log("DistrictOffices:" + DistrictOffices);
            Debug.Log("ShinglesManufac:" + ShinglesManufac);
            // The counter starts at 1 for Office and 0 otherwise, so the wait below ends after
            // other scripts raise "DeletedPrivateOffer" to 2: one step for Office, two otherwise.
            if (Office)
            {
                PlayerPrefs.SetInt("DeletedPrivateOffer", 1);
            }
            else
            {
                PlayerPrefs.SetInt("DeletedPrivateOffer", 0);
            }
            while (PlayerPrefs.GetInt("DeletedPrivateOffer") < 2)
            {
                yield return null;
            }
            // Clearing the three flags and reopening canCallFunction makes Update take the Pay
            // branch on the next frame, so any material cost is charged after the discard.
            PlayerPrefs.SetInt("DeletePrivateOffer", 0);
            DistrictOffices = false;
            Office = false;
            ShinglesManufac = false;
            View.value = 0.6f;
            canCallFunction = true;
            DistrictOffices = false;
            Office = false;
            ShinglesManufac = false;
        }
        else
        {
            // Warning runs alongside this branch and calls PBP.End after its one-second flash;
            // this branch restores the process cards and the view.
            StartCoroutine(Warning());
            print("NINCS PRIVATE OFFERED");
            yield return new WaitForSeconds(1);
            GM.TurnOnOffProcessCards(true);
            View.value = 0;
            PlayerPrefs.SetInt("CorP", 1);
        }
    }
    /// <summary>
    /// Restores costs and office and nature flags from the 2 copies. On success it enables
    /// ProcessingBuildingProperties; if this or Pay was canceled, it restores the status text and
    /// view saved under "StatusBeforeProc" and "ViewBeforeProc".
    /// </summary>
    public void End()
    {
        Debug.Log("PP END");
        Selected = false;
        Glass = Glass2;
        Sand = Sand2;
        Mush = Mush2;
        Coal = Coal2;
        Water = Water2;
        Tree = Tree2;
        Brick = Brick2;
        Clay = Clay2;
        DistrictOffices = DistrictOffices2;
        Office = Office2;
        ShinglesManufac = ShinglesManufac2;
        NeedNatureBool = NeedNatureBool2;

        if (!Pay.Canceled && !Canceled)
        {
            PBP.enabled = true;
        }
        else
        {
            Debug.Log("PP END 111");
            if(PlayerPrefs.GetString("StatusBeforeProc") !=string.Empty)
            {
                StartCoroutine(Status.Activate(PlayerPrefs.GetString("StatusBeforeProc"), string.Empty, 0));
            }
            // A saved view of 0 also rescales every SpecialistCard in PopUpPanel to 1.3.
            if(PlayerPrefs.GetFloat("ViewBeforeProc")==0)
            {
                Transform PopUpPanel = GameObject.Find("PopUpPanel").transform;
                foreach (Transform child in PopUpPanel)
                {
                    if (child.gameObject.tag == "SpecialistCard")
                    {
                        child.transform.localScale = new Vector3(1.3f, 1.3f, 0);
                    }
                }
            }
            View.value = PlayerPrefs.GetFloat("ViewBeforeProc");
            PlayerPrefs.SetInt("ProcessingActive", 0);
        }
        GM.TurnOnOffProcessCards(true);
        PlayerPrefs.SetInt("IBPSwitch", 0);
        Switch = 0;
        Canceled = false;
        // Disabling the component stops Update until another script enables it again.
        this.enabled = false;
    }
    /// <summary>
    /// Flashes both switcher sprites red for one second, then sets them back to white and returns
    /// control through PBP.End; "ProcessingActive" is cleared at the start.
    /// </summary>
    IEnumerator Warning()
    {
        BrickPanel.enabled = true;
        GlassPanel.enabled = true;
        PlayerPrefs.SetInt("ProcessingActive", 0);
        UISprite BrickSprite = BrickPanel.transform.GetChild(0).GetComponent<UISprite>();
        UISprite GlassSprite = GlassPanel.transform.GetChild(0).GetComponent<UISprite>();
        BrickSprite.color= Color.red;
        GlassSprite.color= Color.red;
        yield return new WaitForSeconds(1);
        BrickPanel.enabled = false;
        GlassPanel.enabled = false;
        BrickSprite.color= Color.white;
        GlassSprite.color= Color.white;
        PBP.End();
    }
}
