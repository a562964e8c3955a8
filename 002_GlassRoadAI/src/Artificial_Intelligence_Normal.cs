/*
 * Drives a computer player's moves: picking hand cards, choosing how to pay, running card
 * sub-actions and choosing what to build, mostly by random choice after fixed delays. Most entry
 * points start coroutines that wait a second or more, then find a scene object by name and child
 * index and call Activate on one of its components, so the real game effects happen in other
 * scripts. Payment choices are not returned but written as 1 or 2 to the PlayerPrefs key
 * IBPSwitch. The flags IBPDone, BuildDone and Done mark when a multi-step action has finished. ID
 * is set in ComeOnAI from PlayerPrefs and used by the other methods to index resource arrays and
 * find per-player objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

public class Artificial_Intelligence_Normal : MonoBehaviour
{
    public DataBase DB;
    public PlayerRawMaterials PRM;
    public ReadyButton RB;
    public GameMotor Motor;
    public ViewSelect View;
    public SelectedCards SC;
    public GameObject CardAction;
    public CardActions CultivatorMaterial;
    public CardActions SuppliarMaterial;
    bool GoodSelect;
    /// <summary>
    /// Six distinct values from 1 to 15 filled by GetRandom; ComeOnAI reads only indices 1 to 5.
    /// </summary>
    public int[] RandomNumbers;
    /// <summary>
    /// Static, so every instance and every Between call shares this one generator.
    /// </summary>
    private static readonly System.Security.Cryptography.RNGCryptoServiceProvider _generator = new System.Security.Cryptography.RNGCryptoServiceProvider();
    public int ID;
    public string TestCard1;
    public string TestCard2;
    public UIPanel BrickPanel;
    public UIPanel GlassPanel;
    /// <summary>
    /// False from ActivateIBP until SelectWheelIBP has finished its delays, about three seconds
    /// later.
    /// </summary>
    public bool IBPDone = true;
    /// <summary>
    /// Cleared when Construction activates a card and set again at the end of Nature.
    /// </summary>
    private bool BuildDone = true;
    /// <summary>
    /// Scratch buffer refilled on each Construction call; only the slots filled in the current call
    /// are read when picking.
    /// </summary>
    private Transform[] YouCanBuild = new Transform[20];
    public bool Done = true;
    /// <summary>
    /// Refilled by DeleteForest; entries left from earlier calls beyond the current count are never
    /// picked, since the int Random.Range excludes its upper bound.
    /// </summary>
    private Transform[] Forests = new Transform[6];
    /// <summary>
    /// Refilled by Nature with the player's ordinary Place tiles, read the same way as Forests.
    /// </summary>
    private Transform[] Places = new Transform[20];

    /// <summary>
    /// Returns an integer from minimumValue to maximumValue inclusive, scaling one byte from the
    /// shared generator into the range. For Between(1, 15): byte 128 gives 128/255 ≈ 0.502, times
    /// range 15 is 7.53, floored to 7, result 8; byte 0 gives 1, and byte 255 gives just under 15,
    /// floored to 14, result 15.
    /// </summary>
    public static int Between(int minimumValue, int maximumValue)
    {
        byte[] randomNumber = new byte[1];

        _generator.GetBytes(randomNumber);
        double asciiValueOfRandomCharacter = Convert.ToDouble(randomNumber[0]);
        // We are using Math.Max, and substracting 0.00000000001,
        // to ensure "multiplier" will always be between 0.0 and .99999999999
        // Otherwise, it's possible for it to be "1", which causes problems in our rounding.
        double multiplier = Math.Max(0, asciiValueOfRandomCharacter / 255d - 0.00000000001d);

        // We need to add one to the range, to allow for the rounding done with Math.Floor
        int range = maximumValue - minimumValue + 1;

        double randomValueInRange = Math.Floor(multiplier * range);

        return (int)(minimumValue + randomValueInRange);
    }
    
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Plays the computer's move for the current phase, covering the player's list cards with the
    /// player's cover sprite before and after. In the five-card phase it draws five distinct
    /// specialist numbers, moves the view slider, stores the card names in SC and reports ready; in
    /// the selection phase it picks one random list card and reports it.
    /// </summary>
    public IEnumerator ComeOnAI()
    {
        // ID stays on the object, so the later methods of this class act for this player until the
        // next call.
        ID = PlayerPrefs.GetInt("CurrentPlayer");
        if (GameObject.Find("CardList" + ID).transform.childCount != 0)
        {
            // Assumes the list has at least five children whenever it has any.
            for (int i = 0; i < 5; i++)
            {
                UISprite ListCardSprite = GameObject.Find("CardList" + ID).transform.GetChild(i).gameObject.GetComponent<UISprite>();
                ListCardSprite.spriteName = ("CardCover" + ID);
            }
        }
        if (Motor.Select5Card)
        {
            RB.FirstReady = true;
            GetRandom();
            yield return new WaitForSeconds(1);
            View.Slider.value = 0.5f;
            yield return new WaitForSeconds(1);
            View.Slider.value = 0f;
            yield return new WaitForSeconds(1);
            // Index 0 of RandomNumbers is skipped. Numbers below ten get a leading zero, so 7
            // becomes SpecialistCard07 and 12 becomes SpecialistCard12.
            for (int i = 1; i <= 5; i++)
            {
                if (RandomNumbers[i] < 10)
                    SC.Cards[i] = "SpecialistCard0" + RandomNumbers[i];
                else
                    SC.Cards[i] = "SpecialistCard" + RandomNumbers[i];
            }
            SC.Counter = 5;
            StartCoroutine(RB.ImReady());
        }
        // With every card of the hand eaten there is no card to choose.
        if (Motor.SelectPeriod && Motor.SCIH() > 0)
        {
            yield return new WaitForSeconds(3);
            GoodSelect = false;
            GameObject SelectedListCard = null;
            yield return new WaitForSeconds(1);
            // Draws again until a card not named "Eaten" is found.
            while (!GoodSelect) {
                // The int Random.Range excludes 5, so each pass tries one of the first five
                // children; the loop does not yield, so all retries run within one frame.
                SelectedListCard = GameObject.Find("CardList" + ID).transform.GetChild(Random.Range(0, 5)).gameObject;
                if (SelectedListCard.name != "Eaten") {
                    GoodSelect = true;
                }
            }
            RB.ListCardObject = SelectedListCard;
            OriginalCardName Name = SelectedListCard.GetComponent<OriginalCardName>();
            RB.SelectedCardName = Name.OriginalName;
            StartCoroutine(RB.ImReady());
        }
        if (GameObject.Find("CardList" + ID).transform.childCount != 0)
        {
            for (int i = 0; i < 5; i++)
            {
                UISprite ListCardSprite = GameObject.Find("CardList" + ID).transform.GetChild(i).gameObject.GetComponent<UISprite>();
                ListCardSprite.spriteName = ("CardCover" + ID);
            }
        }
    }
    /// <summary>
    /// Fills all six slots with distinct numbers from Between(1, 15). A draw equal to any value
    /// already in the array is discarded; zero, the value of an unfilled slot, can never be drawn,
    /// so empty slots never block a number. The loop ends once slot 5 is non-zero, which happens
    /// exactly when the sixth distinct value is stored.
    /// </summary>
    private void GetRandom()
    {
        RandomNumbers = new int[6];
        bool Good = true;
        int index = 0;
        bool Fail = false;
        while (Good)
        { 
            Fail = false;
            int Random = Between(1, 15);
            foreach (int item in RandomNumbers)
                if (Random == item)
                {
                    Fail = true;
                    break;
                }
            if (Fail)
                continue;
            RandomNumbers[index] = Random;
            index++;
            if (RandomNumbers[5] != 0)
                Good = false;
        }
    }

    /// <summary>
    /// Chooses payment for a special card after one second, checking cost kinds in a fixed order so
    /// the first match decides: a forest cost removes a forest instead, clay gives 1, and water,
    /// tree or sand give 2.
    /// </summary>
    public IEnumerator Pay(SpecialCardAction SCASCript)
    {
        SpecialCardAction SCA = SCASCript;
        yield return new WaitForSeconds(1);
        if (SCA.forest)
        {
            StartCoroutine(DeleteForest());
        }
        else if (SCA.Clay > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 1);
        }
        else if (SCA.Water > 0 || SCA.Tree > 0 || SCA.Sand > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 2);
        }
        else if (SCA.Mush > 0 || SCA.Coal > 0)
        {
            // For mush or coal alone it avoids a stock that cannot cover both: B short gives 2,
            // else G short gives 1, else 1 or 2 at random since the int Random.Range excludes 3.
            // Example: mush cost 2 with BMushValue 1 gives 2. With no cost above zero, IBPSwitch
            // keeps its previous value.
            if (PRM.BMushValue[ID] < SCA.Mush || PRM.BCoalValue[ID] < SCA.Coal)
                PlayerPrefs.SetInt("IBPSwitch", 2);
            else if (PRM.GMushValue[ID] < SCA.Mush || PRM.GCoalValue[ID] < SCA.Coal)
                PlayerPrefs.SetInt("IBPSwitch", 1);
            else
                PlayerPrefs.SetInt("IBPSwitch", Random.Range(1, 3));
        }
    }
    /// <summary>
    /// Same choice as Pay for a building card, without the forest case.
    /// </summary>
    public IEnumerator PayBuilding(SelectBuildingCard SBCScript)
    {
        SelectBuildingCard SBC = SBCScript;
        yield return new WaitForSeconds(1);
        if (SBC.Clay > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 1);
        }
        else if (SBC.Water > 0 || SBC.Tree > 0 || SBC.Sand > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 2);
        }
        else if (SBC.Mush > 0 || SBC.Coal > 0)
        {
            if (PRM.BMushValue[ID] < SBC.Mush || PRM.BCoalValue[ID] < SBC.Coal)
                PlayerPrefs.SetInt("IBPSwitch", 2);
            else if (PRM.GMushValue[ID] < SBC.Mush || PRM.GCoalValue[ID] < SBC.Coal)
                PlayerPrefs.SetInt("IBPSwitch", 1);
            else
                PlayerPrefs.SetInt("IBPSwitch", Random.Range(1, 3));
        }
    }
    /// <summary>
    /// Like PayBuilding, except a mush or coal cost picks 1 or 2 at random without checking stocks,
    /// and it waits one more second after writing.
    /// </summary>
    public IEnumerator SelectWheel(CardActions CAScript)
    {
        CardActions CA = CAScript;
        yield return new WaitForSeconds(1);
        if (CA.Clay > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 1);
        }
        else if (CA.Water > 0 || CA.Tree > 0 || CA.Sand > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 2);
        }
        else if (CA.Mush > 0 || CA.Coal > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", Random.Range(1, 3));
        }
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Callers can poll IBPDone to learn when the choice below has been written.
    /// </summary>
    public void ActivateIBP(ImmediateBuildingProperties IBPScript)
    {
        IBPDone = false;
        StartCoroutine(SelectWheelIBP(IBPScript));
    }

    private IEnumerator SelectWheelIBP(ImmediateBuildingProperties IBPScript)
    {
        ImmediateBuildingProperties IBP = IBPScript;
        yield return new WaitForSeconds(2);
        // Brick counts with clay toward 1, and glass joins the water group toward 2.
        if (IBP.Clay > 0 || IBP.Brick > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 1);
        }
        else if (IBP.Water > 0 || IBP.Tree > 0 || IBP.Sand > 0 || IBP.Glass > 0)
        {
            PlayerPrefs.SetInt("IBPSwitch", 2);
        }
        else if (IBP.Mush > 0 || IBP.Coal > 0)
        {
                PlayerPrefs.SetInt("IBPSwitch", Random.Range(1, 3));
        }
        yield return new WaitForSeconds(1);
        IBPDone = true;
    }

    /// <summary>
    /// Collects the children tagged Forest under the player's landscape grid in hierarchy order,
    /// picks one at random and calls Delete for this player on the DeleteNature of its first child.
    /// </summary>
    IEnumerator DeleteForest()
    {
        yield return new WaitForSeconds(1);
        int i = 0;
        // The grid is reached by a fixed chain of first children, so the scene hierarchy must
        // match this depth.
        Transform LandScape = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
        foreach (Transform Child in LandScape)
        {
            if (Child.transform.tag == "Forest")
            {
                Forests[i] = Child.transform;
                i++;
            }
        }
        DeleteNature DN = Forests[Random.Range(0, i)].GetChild(0).GetComponent<DeleteNature>();
        DN.Delete(ID);
    }

    public void SetNature()
    {
        // Always takes the random-place branch of Nature, since an empty name matches no special
        // building.
        StartCoroutine(Nature(string.Empty));
    }

    /// <summary>
    /// After two seconds activates a landscape place: the three special building names map to their
    /// fixed place objects found by name, and any other string to a random Place child of the
    /// player's landscape that is not one of those three. It sets BuildDone one second later, about
    /// three seconds after the call.
    /// </summary>
    IEnumerator Nature(string SpecialBuilding)
    {
        yield return new WaitForSeconds(2);
        int i = 0;
        if (SpecialBuilding == "Glassworks")
        {
            Transform Place = GameObject.Find("PlaceGlassWorks").transform;
            LandScapeCard LSC = Place.GetComponent<LandScapeCard>();
            LSC.Activate();
        }
        else if (SpecialBuilding == "Glassmakers")
        {
            Transform Place = GameObject.Find("PlaceGlassmakers").transform;
            LandScapeCard LSC = Place.GetComponent<LandScapeCard>();
            LSC.Activate();
        }
        else if (SpecialBuilding == "Brotherhood")
        {
            Transform Place = GameObject.Find("PlaceBrotherhood").transform;
            LandScapeCard LSC = Place.GetComponent<LandScapeCard>();
            LSC.Activate();
        }
        else
        {
            Transform LandScape = GameObject.Find("Player" + ID + "LandScape").transform.GetChild(0).GetChild(0).GetChild(0);
            foreach (Transform Child in LandScape)
            {
                if (Child.transform.name.StartsWith("Place")
                && Child.transform.name != "PlaceGlassWorks"
                && Child.transform.name != "PlaceGlassmakers"
                && Child.transform.name != "PlaceBrotherhood")
                {
                    Places[i] = Child.transform;
                    i++;
                }
            }
            int random = Random.Range(0, i);
            LandScapeCard LSC = Places[random].GetComponent<LandScapeCard>();
            LSC.Activate();
        }
        yield return new WaitForSeconds(1);
        BuildDone = true;
    }

    public void ActivateFunctions()
    {
        // The must-card period picks one of two actions once; otherwise Function2 runs the first
        // action twice.
        if (Motor.MustCardPeriod)
        {
            StartCoroutine(Function1());
        }
        else
        {
            StartCoroutine(Function2());
        }
    }
    /// <summary>
    /// After one second activates one of the first two actions under child 4 of PopUpPanel, chosen
    /// at random.
    /// </summary>
    private IEnumerator Function1()
    {
        yield return new WaitForSeconds(1);
        CardAction = GameObject.Find("PopUpPanel").transform.GetChild(4).GetChild(UnityEngine.Random.Range(0, 2)).gameObject;
        print(CardAction.name);
        ActivateCardAction Action = CardAction.GetComponent<ActivateCardAction>();
        Action.Activate();
    }
    /// <summary>
    /// Activates the pop-up's first action twice, with i taking the values 1 and 2. After each
    /// activation it sets Done false and polls once per frame; nothing in this class sets Done back
    /// to true, so the wait ends only when another component does.
    /// </summary>
    private IEnumerator Function2()
    {
        for (int i = 1; i < 3; i++)
        {
            yield return new WaitForSeconds(1);
            CardAction = GameObject.Find("PopUpPanel").transform.GetChild(4).GetChild(0).gameObject;
            ActivateCardAction Action = CardAction.GetComponent<ActivateCardAction>();
            Action.Activate();
            Done = false;
            while (!Done)
            {
                yield return null;
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Dispatches on the card's sub-function name; any name other than the five checked starts
    /// nothing.
    /// </summary>
    public void SubFunction(CardActions script)
    {
        CardActions CA = script;
        if (CA.CardSubFunctionName == "PitWorker" || CA.CardSubFunctionName == "PondBuilder" || CA.CardSubFunctionName == "ForestManager")
        {
            StartCoroutine(TwoComponentSwitcher(CA.CardSubFunctionName));
        }
        if (CA.CardSubFunctionName == "Supplier")
        {
            StartCoroutine(Supplier());
        }
        if (CA.CardSubFunctionName == "Cultivator")
        {
            StartCoroutine(Cultivator());
        }
    }

    /// <summary>
    /// After three seconds activates one of the first two children of the scene object that has the
    /// same name as the sub-function.
    /// </summary>
    private IEnumerator TwoComponentSwitcher(string SubFunctionName)
    {
        yield return new WaitForSeconds(3);
        if (SubFunctionName == "ForestManager")
        {
            GameObject chosenFunct = GameObject.Find("ForestManager").transform.GetChild(Random.Range(0, 2)).gameObject;
            ActivateCardAction chosen = chosenFunct.GetComponent<ActivateCardAction>();
            chosen.Activate();
        }
        if (SubFunctionName == "PondBuilder")
        {
            GameObject chosenFunct = GameObject.Find("PondBuilder").transform.GetChild(Random.Range(0, 2)).gameObject;
            ActivateCardAction chosen = chosenFunct.GetComponent<ActivateCardAction>();
            chosen.Activate();
        }
        if (SubFunctionName == "PitWorker")
        {
            GameObject chosenFunct = GameObject.Find("PitWorker").transform.GetChild(Random.Range(0, 2)).gameObject;
            ActivateCardAction chosen = chosenFunct.GetComponent<ActivateCardAction>();
            chosen.Activate();
        }
        yield return new WaitForSeconds(1);
    }

    private IEnumerator Supplier()
    {
        yield return new WaitForSeconds(1);
        // One of the first five Supplier children, each equally likely.
        GameObject SupplierMaterialObject = GameObject.Find("Supplier").transform.GetChild(Random.Range(0, 5)).gameObject;
        ActivateCardAction SupplierMaterialActivate = SupplierMaterialObject.GetComponent<ActivateCardAction>();
        SupplierMaterialActivate.Activate();
        yield return new WaitForSeconds(1);
    }
    /// <summary>
    /// Activates one of two Cultivator options, keeps its CardActions in CultivatorMaterial, then
    /// after two more seconds places nature on a random place through SetNature.
    /// </summary>
    private IEnumerator Cultivator()
    {
        yield return new WaitForSeconds(2);
        GameObject CultivatorMaterialObject = GameObject.Find("Cultivator").transform.GetChild(Random.Range(0, 2)).gameObject;
        ActivateCardAction CultivatorMaterialActivate = CultivatorMaterialObject.GetComponent<ActivateCardAction>();
        CultivatorMaterialActivate.Activate();
        CultivatorMaterial = CultivatorMaterialObject.GetComponent<CardActions>();
        yield return new WaitForSeconds(2);
        SetNature();
    }

    public void WantToBuild()
    {
        StartCoroutine(Construction());
    }
    /// <summary>
    /// Collects every affordable card from the three grids, up to twenty in total. Mush and coal
    /// must both fit one of the two stocks, the single source the payment choice picks, while the
    /// other costs must each be covered.
    /// </summary>
    private IEnumerator Construction()
    {
        yield return new WaitForSeconds(2);
        int index = 0;
        // The grids are child 0 of CommonTab's children 0, 1 and 2, scanned in that order with the
        // same test for each.
        Transform ProcessGrid = GameObject.Find("CommonTab").transform.GetChild(0).GetChild(0);
        foreach (Transform Child in ProcessGrid)
        {
            SelectBuildingCard SBC = Child.GetComponent<SelectBuildingCard>();
            if (SBC.Brick <= PRM.BrickValue[ID])
            {
                if (SBC.Mush <= PRM.BMushValue[ID] || SBC.Mush <= PRM.GMushValue[ID])
                {
                    // && binds tighter than ||, so this reads (B coal and B mush fit) or (G coal
                    // and G mush fit). Example: cost mush 2, coal 1, with B holding mush 3, coal 0
                    // and G holding mush 1, coal 2, passes the check above but fails here, since
                    // neither stock covers both.
                    if (SBC.Coal <= PRM.BCoalValue[ID] && SBC.Mush <= PRM.BMushValue[ID] || SBC.Coal <= PRM.GCoalValue[ID] && SBC.Mush <= PRM.GMushValue[ID])
                    {
                        if (SBC.Clay <= PRM.ClayValue[ID] && SBC.Glass <= PRM.GlassValue[ID] && SBC.Sand <= PRM.SandValue[ID]
                            && SBC.Water <= PRM.WaterValue[ID] && SBC.Tree <= PRM.TreeValue[ID])
                        {
                            YouCanBuild[index] = Child.transform;
                            index++;
                        }
                    }
                }
            }
        }

        Transform ImmediateGrid = GameObject.Find("CommonTab").transform.GetChild(1).GetChild(0);
        foreach (Transform Child in ImmediateGrid)
        {
            SelectBuildingCard SBC = Child.GetComponent<SelectBuildingCard>();
            if (SBC.Brick <= PRM.BrickValue[ID])
            {
                if (SBC.Mush <= PRM.BMushValue[ID] || SBC.Mush <= PRM.GMushValue[ID])
                {
                    if (SBC.Coal <= PRM.BCoalValue[ID] && SBC.Mush <= PRM.BMushValue[ID] || SBC.Coal <= PRM.GCoalValue[ID] && SBC.Mush <= PRM.GMushValue[ID])
                    {
                        if (SBC.Clay <= PRM.ClayValue[ID] && SBC.Glass <= PRM.GlassValue[ID] && SBC.Sand <= PRM.SandValue[ID]
                            && SBC.Water <= PRM.WaterValue[ID] && SBC.Tree <= PRM.TreeValue[ID])
                        {
                            YouCanBuild[index] = Child.transform;
                            index++;
                        }
                    }
                }
            }
        }

        Transform BonusGrid = GameObject.Find("CommonTab").transform.GetChild(2).GetChild(0);
        foreach (Transform Child in BonusGrid)
        {
            SelectBuildingCard SBC = Child.GetComponent<SelectBuildingCard>();
            if (SBC.Brick <= PRM.BrickValue[ID])
            {
                if (SBC.Mush <= PRM.BMushValue[ID] || SBC.Mush <= PRM.GMushValue[ID])
                {
                    if (SBC.Coal <= PRM.BCoalValue[ID] && SBC.Mush <= PRM.BMushValue[ID] || SBC.Coal <= PRM.GCoalValue[ID] && SBC.Mush <= PRM.GMushValue[ID])
                    {
                        if (SBC.Clay <= PRM.ClayValue[ID] && SBC.Glass <= PRM.GlassValue[ID] && SBC.Sand <= PRM.SandValue[ID]
                            && SBC.Water <= PRM.WaterValue[ID] && SBC.Tree <= PRM.TreeValue[ID])
                        {
                            YouCanBuild[index] = Child.transform;
                            index++;
                        }
                    }
                }
            }
        }
        print(index);
        // BuildDone stays false from the card's activation until Nature finishes, so a second call
        // in the meantime cancels instead of building again; with no affordable card it also
        // cancels.
        if (index > 0 && BuildDone)
        {
            // The int Random.Range excludes index, so only slots filled in this call can be
            // picked.
            SelectBuildingCard SBC = YouCanBuild[Random.Range(0, index)].GetComponent<SelectBuildingCard>();
            SBC.Activate();
            BuildDone = false;
            yield return new WaitForSeconds(2);
            // The place kind follows the card's special-building flags; a plain building gets a
            // random place.
            if (SBC.ForestGlassworks)
                StartCoroutine(Nature("Glassworks"));
            else if (SBC.GlassmakersColony)
                StartCoroutine(Nature("Glassmakers"));
            else if (SBC.BrotherhoodOfTheMasons)
                StartCoroutine(Nature("Brotherhood"));
            else
                StartCoroutine(Nature(string.Empty));
        }
        else
        {
            CancelButton Cancel = GameObject.Find("Cancel!").GetComponent<CancelButton>();
            Cancel.Activate();
        }
    }
}
