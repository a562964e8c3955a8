/*
 * Scripts a fixed tutorial through numbered steps driven by four counters that only count upward:
 * i for player steps, j for AI steps, k for popups and p for pointer placements. A click on this
 * object hides the pointer and starts NextPlayerStep. Most player steps set a colon-separated
 * command string on CommandProcessing, start its Process coroutine, may set amounts on Gai or Pay,
 * wait fixed times, and then call NextPopUpStep or NextPointerStep. NextPointerStep moves this
 * object and its Pointer child and re-enables the click, so the player can only advance in order.
 * NextAIStep replays the opponent's turns with chained commands and relies on objects that player
 * step 43 stores in SwampHut and ClayPit.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Set true at the payment that starts a construction and cleared once the matching build
	/// command has had its delay. Steps 62, 63, 66 and 67 clear it again. It is public and is not
	/// read in this class.
	/// </summary>
	public bool nextStepIsConstruction;

	/// <summary>
	/// Player step counter. NextPlayerStep increments it before its switch, so the first click runs
	/// case 1, and counts past 70 run nothing.
	/// </summary>
	private int i;
	/// <summary>
	/// AI step counter, advanced the same way by NextAIStep, with cases 1 to 11.
	/// </summary>
	private int j;
	/// <summary>
	/// Popup counter for NextPopUpStep. The value 2 opens the tutorial screen instead of a popup.
	/// </summary>
	private int k;
	/// <summary>
	/// Pointer counter for NextPointerStep, with placements for 1 to 69. Later counts keep the last
	/// placement but still re-enable the pointer.
	/// </summary>
	private int p;
	
	/// <summary>
	/// Receives the command strings. Each step writes Command and then starts Process as a separate
	/// coroutine without waiting for it to finish.
	/// </summary>
	private CommandProcessing CP;
	public PopUp POP;
	
	private Transform Pointer;
	private UISprite PointerSprite;
	private BoxCollider PointerBox;
	
	private Transform PopPanel;
	/// <summary>
	/// Set once a child tagged SpecialistCard appears under PopPanel during a wait loop.
	/// NextPlayerStep and NextAIStep both use it, and it stays true after a loop, so later waits
	/// clear it first.
	/// </summary>
	private bool Ok;
	
	private Gai Gai;
	private Pay Pay;
	private ViewSelect VS;
	
	public CorPManager CorP;
	
	private Transform CardList1;
	
	/// <summary>
	/// Card chosen in a select step (24, 43, 56) and destroyed in the pay step that follows it (26,
	/// 44, 59). Each pay step therefore acts on whichever card its select step stored.
	/// </summary>
	private GameObject building;
	/// <summary>
	/// Grid that held the destroyed card. It is read before the destroy so it can be repositioned
	/// afterwards.
	/// </summary>
	private UIGrid grid;
	
	public GameObject ProcessingBuildingTab;
	
	public StatusBar status;
	private GameMotor GM;
	
	//--------------------------------------------------------
	
	public bool TutEnd;
	/// <summary>
	/// Raised when the popup counter reaches 2, just before TutorialScreen starts. Nothing in this
	/// class clears it.
	/// </summary>
	public bool TutScreen;
	public GameObject TutorialTexture;
	/// <summary>
	/// Assigned in player step 43 and destroyed in AI step 9 (SwampHut) and AI step 10 (ClayPit),
	/// so those AI steps depend on player step 43 having run first.
	/// </summary>
	public GameObject SwampHut;
	public GameObject ClayPit;
	
	//--------------------------------------------------------
	
	void Awake() {
		// Looks up scene objects by name. Each must exist and be active when Awake runs, because
		// GameObject.Find returns null otherwise and the chained GetComponent call throws. The
		// pointer sprite is on the child named Pointer, while the click collider is on this object
		// itself.
		GM = GameObject.Find("GameMOTOR").GetComponent<GameMotor>();
		VS = GameObject.Find("ViewSelect").GetComponent<ViewSelect>();
		Gai = GameObject.Find("Gai").GetComponent<Gai>();
		Pay = GameObject.Find("Pay").GetComponent<Pay>();
		
		PopPanel = GameObject.Find("PopUpPanel").transform;
		CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();
		Pointer = transform.FindChild("Pointer");
		PointerSprite = Pointer.GetComponent<UISprite>();
		PointerBox = transform.GetComponent<BoxCollider>();
		CardList1 = GameObject.Find("CardList1").transform;
	}

	void OnClick() {
		// Hides the pointer and disables this object's collider first, so further clicks cannot
		// start another step while the current coroutine is still waiting. NextPointerStep turns
		// both back on.
		PointerSprite.enabled = false;
		PointerBox.enabled = false;
		StartCoroutine(NextPlayerStep());
	}

	/// <summary>
	/// Runs one scripted player step per call. Cases fire CP.Process without waiting for it and
	/// then use fixed delays before handing over. Cases that end with neither a popup nor a pointer
	/// (for example 1, 7 and 11) leave the collider disabled. Only NextPointerStep re-enables the
	/// click, so the sequence resumes only when a caller starts NextPlayerStep again.
	/// </summary>
	public IEnumerator NextPlayerStep() {
		i++; 
		switch (i) {
		//-------------------------------------------------------- Чистимо папку-------------------------------------------------------------------------
		case 1:
			// Command tokens are separated by colons and handed to CommandProcessing. The names
			// after the first token are passed exactly as written.
			CP.Command = "reh:ClayWorker:SlashAndBurnFarmer:CharcoalBurner:WaterCarrier:Cultivator";
			StartCoroutine(CP.Process());
			break;
		//-------------------------------------------------------- Обираємо ClayWorker-------------------------------------------------------------------
		case 2:
			CP.Command = "chs:ClayWorker";
			StartCoroutine(CP.Process());
			// Waits until PopPanel holds a child tagged SpecialistCard. It yields one frame for
			// each non-matching child it visits, so with three other children one full pass takes
			// three frames. Ok starts false and this is the earliest player wait, so it is not
			// cleared here.
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			// Fixed pause after the card appears and before the popup. The delay is not tied to
			// any completion signal from CommandProcessing.
			yield return new WaitForSeconds(2);
			NextPopUpStep();
			break;
		//------------------------------------------------------- платити за CW --------------------------------------------------------------------------
		case 3:
			CP.Command = "pay:glw:wat:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPopUpStep();
			break;
		//-------------------------------------------------------- 1 і 2 раунд CW після оплати -----------------------------------------------------------
		case 4:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			// Prepares Gai: clears RMActive and Done, sets one amount (Clay 2 here), calls gai(),
			// then sets ActiveUP. Later steps repeat this exact order with a different field and
			// amount. Keep the order when copying it.
			Gai.RMActive = false;
			Gai.Clay = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPopUpStep();
			break;
		case 5:                                                       
			CP.Command = "gai:brw:cla:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPopUpStep();
			break;
		case 6:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Clay = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			// From here on, most steps hand over to the pointer rather than a popup, so the player
			// advances by clicking the placed pointer.
			NextPointerStep();
			//set pointer
			break;
		case 7:
			yield return new WaitForSeconds(1);
			// Runs after a one-second delay and ends with no handover, so the pointer stays hidden
			// afterwards.
			CP.Command = "gai:brw:cla:2:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
		break;
		//-------------------------------------------------------- Вибір респа SAF ---------------------------------------------------------------------
		case 8:
			CP.Command = "chs:SlashAndBurnFarmer";
			StartCoroutine(CP.Process());
			// Cleared because the previous wait left it true. Without this reset the loop would
			// exit at once, before the new card appears.
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			// This choice waits four seconds before the popup, where most other specialist choices
			// wait two.
			yield return new WaitForSeconds(4);
			NextPopUpStep();
			break;
		//----------------------------------------------------- відправляємо спрацювати Rebel ----------------------------------------------------------
		case 9:
			CP.Command = "reb:0:0";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPopUpStep();
			break;
		//----------------------------------------------------- 1 і 2 раунд SAF після Rebel ------------------------------------------------------------
		case 10:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Mush = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 11:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:foo:2:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
		break;
		//---------------------------------------------------------------------- CW ------------------------------------------------------------------
		case 12:
			CP.Command = "pay:glw:woo:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		//--------------------------------------------------------- 1 і 2 раун CW-----------------------------------------------------------------------
		case 13:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Coal = 3;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 14:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:brw:coa:3:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			
			// Scrolls CardList1 by setting its position and its UIPanel clip offset in the same
			// step. Step 37 later sets a second pair (645 and -210), and the two values are always
			// changed together.
			CardList1.localPosition = new Vector3(0, 690);
			CardList1.GetComponent<UIPanel>().clipOffset = new Vector2 (0, -253);
			
			break;
		//-------------------------------------------------------- Вибір респа WC------------------------------------------------------------------
		case 15:
			CP.Command = "chs:WaterCarrier";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 16:
			CP.Command = "pay:glw:foo:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 17:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Water = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 18:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:wat:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
			Gai.RMActive = false;
			Gai.Tree = 1;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 19:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:woo:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 20:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Water = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 21:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:wat:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
			Gai.RMActive = false;
			Gai.Sand = 1;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 22:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:san:1:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
		break;
		//--------------------------------------------------------- 1 і 2 раун WC-----------------------------------------------------------------------
		case 23:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			// Moves the ViewSelect slider to 0.3. Steps 26, 44, 49 and 59 set it to 0.6, and step
			// 50 sets it to 0.
			VS.Slider.value = 0.3f;
			NextPopUpStep();
			break;
		case 24:
			// Marks the Buttery card in the Immediate list as selected and stores its tag in
			// PlayerPrefs. The card is kept in building for the destroy in step 26.
			building = GameObject.Find("Immediate").transform.FindChild("Buttery").gameObject;
			PlayerPrefs.SetString("SelectedBuildingTag", "ImmediateBuilding");
			building.GetComponent<SelectBuildingCard>().Selected = true; 
			yield return new WaitForSeconds(2);
			NextPopUpStep();
			break;
		case 25:
			// Raised before this payment and kept through step 26, until the build command in step
			// 27 has had four seconds.
			nextStepIsConstruction = true;
			CP.Command = "pay:brw:cla:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 26:
			CP.Command = "pay:glw:woo:2";
			StartCoroutine(CP.Process());
			// The grid is read from the card's parent before NGUITools.Destroy and is then
			// repositioned, so the remaining cards close the gap.
			grid = building.transform.parent.GetComponent<UIGrid>();
			NGUITools.Destroy(building);          
			grid.Reposition();
			
			yield return new WaitForSeconds(1);
			VS.Slider.value = 0.6f;
			
			yield return new WaitForSeconds(1);
			// Status bar activation runs as its own coroutine, started one second after the slider
			// move.
			StartCoroutine(status.Activate("PBuilding"));
			NextPopUpStep();
			break;
		case 27:
			CP.Command = "bub:Buttery:2:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(4);
			nextStepIsConstruction = false;
			NextPopUpStep();
			break;
		case 28:							         
			CP.Command = "gai:brw:foo:3";          
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			
			break;
		case 29:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:foo:3:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
		break;
		//------------------------------------------------------- Прибираємо Папку-------------------------------------------------------------------------
		case 30:
			// Same command type as step 1, with a different list of names.
			CP.Command = "reh:FeudalLord:FuelCollector:Carpenter:PitWorker:Builder";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			break;
		//--------------------------------------------------------- SpecialistCard -------------------------------------------------------------------------
		case 31:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			// After a two-second delay, enables CardActions on the ActionTop child of every
			// SpecialistCard in PopPanel. Step 51 does the same for ActionLower.
			foreach (Transform t1 in PopPanel) {
				if (t1.tag == "SpecialistCard") {t1.FindChild("ActionTop").GetComponent<CardActions>().enabled = true;}
			}
			yield return new WaitForSeconds(2);
			break;
		//-------------------------------------------------------- Respа Fuel Collector ------------------------------------------------------------------
		case 32:
			CP.Command = "chs:FuelCollector"; 
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 33:
			CP.Command = "pay:glw:wat:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 34:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Coal = 3;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 35:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:brw:coa:3";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 36:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Tree = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 37:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:woo:2:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			
			// Second CardList1 placement, paired with the one in step 14.
			CardList1.localPosition = new Vector3(0, 645);
			CardList1.GetComponent<UIPanel>().clipOffset = new Vector2 (0, -210);
			
			break;
		//-------------------------------------------------------- Respа Carpenter ------------------------------------------------------------------
		case 38:
			CP.Command = "chs:Carpenter";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			yield return new WaitForSeconds(4);
			NextPointerStep();
			break;
		case 39:
			CP.Command = "reb:4:0";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		//--------------------------------------------------------- 1 раун Carpenter-------------------------------------------------------------------
		case 40:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Tree = 1;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 41:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:woo:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		//--------------------------------------------------------- 2 раун Carpenter і включення SandPit-----------------------------------------------
		case 42:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			// The slider is set and one end-of-frame wait passes before CorP.Switch. The switch
			// therefore runs only after the rest of that frame has finished.
			VS.Slider.value = 0.3f;
			yield return new WaitForEndOfFrame();
			CorP.Switch();
			yield return new WaitForSeconds(1);
			NextPopUpStep();
			break;
		case 43:
			Debug.Log("Processing SandPit");
			// Besides selecting SandPit, stores ClayPit and SwampHut from the Processing list in
			// public fields. AI steps 10 and 9 destroy them.
			ClayPit = GameObject.Find("Processing").transform.FindChild("ClayPit").gameObject;
			SwampHut = GameObject.Find("Processing").transform.FindChild("SwampHut").gameObject;
			building = GameObject.Find("Processing").transform.FindChild("SandPit").gameObject;
			PlayerPrefs.SetString("SelectedBuildingTag", "ProcessingBuilding");
			building.GetComponent<SelectBuildingCard>().Selected = true; 
			yield return new WaitForSeconds(2);
			NextPointerStep();
		break;
		case 44:
			Debug.Log("Processing PAY");
			nextStepIsConstruction = true;
			CP.Command = "pay:glw:wat:1";
			StartCoroutine(CP.Process());
			// Same destroy-and-reposition order as step 26, here for SandPit.
			grid = building.transform.parent.GetComponent<UIGrid>();
			NGUITools.Destroy(building);          
			grid.Reposition();
			
			yield return new WaitForSeconds(1);
			VS.Slider.value = 0.6f;
			
			yield return new WaitForSeconds(1);
			StartCoroutine(status.Activate("PBuilding"));

			NextPointerStep();
	
			break;
		case 45:
			// Ends without a popup or pointer. The status bar activated in step 44 stays on until
			// step 46 deactivates it.
			CP.Command = "bub:SandPit:0:0:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			nextStepIsConstruction = false;
			break;
		//--------------------------------------------------------- 1 і 2 раун PW після вибору респу PW ---------------------------------------------
		case 46:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:wat:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			status.DeActivate();
			break;
		case 47:
			CP.Command = "chs:PitWorker";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 48:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			Gai.RMActive = false;
			Gai.Clay = 1;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
		break;
		case 49:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:brw:cla:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
			VS.Slider.value = 0.6f;
			yield return new WaitForSeconds(1);
			StartCoroutine(status.Activate("PBuilding"));
			NextPointerStep();
			break;
		case 50:
			CP.Command = "bub:Pit:3:1";
			// After starting the command, the loop below waits frame by frame until CP.Command is
			// emptied instead of using a fixed delay. The slider reset at the end of the step
			// therefore follows the command being consumed.
			StartCoroutine(CP.Process());
			while (CP.Command != "")yield return null;
			yield return new WaitForSeconds(1);
			VS.Slider.value = 0;
			NextPointerStep();
			break;
		case 51:
			CP.Command = "spa:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			foreach (Transform t1 in PopPanel) {
				if (t1.tag == "SpecialistCard") {t1.FindChild("ActionLower").GetComponent<CardActions>().enabled = true;}
			}
			
			yield return new WaitForSeconds(2);
			NextPointerStep();
		break;
		case 52:
			// Starts SpecialistBar's DeActivate coroutine, which is found by name here rather than
			// cached in Awake, and then prepares Gai with Sand 3.
			StartCoroutine(GameObject.Find("SpecialistBar").GetComponent<SpecialistBar>().DeActivate());
			Gai.RMActive = false;
			Gai.Sand = 3;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 53:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:san:3:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
		break;
		//------------------------------------------------------------ PAY 1 і 2 раунд-------------------------------------------------------------------
		case 54:
			CP.Command = "pay:glw:foo:1"; StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 55:
			CP.Command = "spa:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			VS.Slider.value = 0.3f;
			yield return new WaitForSeconds(1);
			NextPopUpStep();
			break;
		case 56:
			// Selects the GlassmakersVillage card in the Bonus list. Steps 57 and 58 pay for it
			// before step 59 destroys it.
			building = GameObject.Find("Bonus").transform.FindChild("GlassmakersVillage").gameObject;
			PlayerPrefs.SetString("SelectedBuildingTag", "BonusBuilding");
			building.GetComponent<SelectBuildingCard>().Selected = true; 
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 57:
			nextStepIsConstruction = true;
			CP.Command = "pay:brw:cla:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 58:
			nextStepIsConstruction = true;
			CP.Command = "pay:brw:bri:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 59:
			CP.Command = "pay:glw:woo:3"; StartCoroutine(CP.Process());
			grid = building.transform.parent.GetComponent<UIGrid>();    
			NGUITools.Destroy(building);          
			grid.Reposition();
			yield return new WaitForSeconds(1);
			VS.Slider.value = 0.6f;
			// Stores StartBuilding 2 in PlayerPrefs during this pay step. The value is not read in
			// this class.
			PlayerPrefs.SetInt("StartBuilding", 2);
			yield return new WaitForSeconds(1);
			StartCoroutine(status.Activate("PBuilding"));
			NextPointerStep();
			break;
		case 60:
			CP.Command = "bub:GlassmakersVillage:-1:1:dis";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(4);
			nextStepIsConstruction = false;
			
			Debug.Log("===----------------------------===");
		break;
		//--------------------------------------- ProcessingBuilding  ---------------------------------------------
		case 61:
			// Triggers the ProcessingBuildingTab by calling its ProcessOrBonus.OnClick directly
			// instead of waiting for a real click.
			ProcessOrBonus POB = ProcessingBuildingTab.GetComponent<ProcessOrBonus>();
			POB.OnClick();
			yield return new WaitForSeconds(1);
			NextPointerStep();
		break;
		//--------------------------------------- Other 3 ProcessingBuilding  ---------------------------------------------
		case 62:
			// Acts on whatever is the first child of ProcessingList1 at that moment. Steps 63, 66
			// and 67 call the first child again, so the order of that list decides which card each
			// call reaches.
			GameObject.Find("ProcessingList1").transform.GetChild(0).GetComponent<PopUpSwitcher>().Action();
			yield return new WaitForSeconds(1);
			nextStepIsConstruction = false;
			NextPointerStep();
		break;
		case 63:
			GameObject.Find("ProcessingList1").transform.GetChild(0).GetComponent<PopUpSwitcher>().Action();
			// Same preparation order as for Gai, applied to Pay with Water 1.
			Pay.Water = 1;
			Pay.Done = false;
			Pay.pay();
			Pay.ActiveUP = true;
			
			yield return new WaitForSeconds(1);
			nextStepIsConstruction = false;
			NextPointerStep();
		break;
		case 64:
			CP.Command = "pay:glw:wat:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
			
			Gai.RMActive = false;
			Gai.Sand = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 65:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:san:2";
			StartCoroutine(CP.Process());
			
			// Deactivates the status bar right after starting the command, without waiting for the
			// command to finish.
			status.DeActivate();
			yield return new WaitForSeconds(2);
			NextPointerStep();
			break;
		case 66:
			GameObject.Find("ProcessingList1").transform.GetChild(0).GetComponent<PopUpSwitcher>().Action();
			yield return new WaitForSeconds(1);
			nextStepIsConstruction = false;
			NextPointerStep();
		break;
		case 67:
			GameObject.Find("ProcessingList1").transform.GetChild(0).GetComponent<PopUpSwitcher>().Action();
			Pay.Water = 1;
			Pay.Done = false;
			Pay.pay();
			Pay.ActiveUP = true;
			yield return new WaitForSeconds(1);
			nextStepIsConstruction = false;
			NextPointerStep();
		break;
		case 68:
			CP.Command = "pay:glw:wat:1";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
			Gai.RMActive = false;
			Gai.Sand = 2;
			Gai.Done = false;
			Gai.gai();
			Gai.ActiveUP = true;
			NextPointerStep();
			break;
		case 69:
			yield return new WaitForSeconds(1);
			CP.Command = "gai:glw:san:2";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(2);
			
			// Resets the finish-round counter to 0 before calling FinishRound. Step 70 calls
			// FinishRound again without resetting it.
			GM.finishRoundCounter = 0;
			GM.FinishRound();            
			NextPointerStep();
			break;
		case 70:
			GM.FinishRound();
			// Re-enables every BoxCollider on Cover4, because GetComponents returns all of them
			// rather than only the first.
			var myColliders = GameObject.Find("Cover4").GetComponents<BoxCollider>();
			foreach (var bc in myColliders) {
				bc.enabled = true;        
			}
			
			//------- Переходимо до вільної гри
			yield return new WaitForSeconds(6);
			NextPopUpStep();
		break;
		}
	}
	
	/// <summary>
	/// Runs one AI turn per call. It activates the AITurn status bar before the counter moves, so
	/// the bar appears even for counts past 11. Unlike player steps, most cases join several
	/// commands into one colon-separated string and send it in a single Process call.
	/// </summary>
	public IEnumerator NextAIStep() {
		StartCoroutine(status.Activate("AITurn")); 
		j++; 
		switch (j) {
		//	-------------------------------------------------------- Чистимо папку-------------------------------------------------------------------------
		case 1:
			yield return new WaitForSeconds(2);
			CP.Command = "reh:FishFarmer:SlashAndBurnFarmer:CharcoalBurner:Cultivator:WoodCutter";
			StartCoroutine(CP.Process());
			break;
		//	-------------------------------------------------------- Обираємо FF-------------------------------------------------------------------
		case 2:
			yield return new WaitForSeconds(1);
			CP.Command = "chs:FishFarmer";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			// Sent only after the wait sees the specialist card, not after a fixed delay.
			CP.Command = "pay:glw:coa:1:spa:1:gai:brw:foo:2:spa:2:gai:brw:foo:2:dis";
			StartCoroutine(CP.Process());
			break; 
		//----------------------------------------------------- 1 і 2 раунд FF після вибору респа FF --------------------------------------------
		case 3:
			yield return new WaitForSeconds(2);
			CP.Command = "reb:0:0:spa:2:gai:glw:foo:2:dis";
			StartCoroutine(CP.Process());
			break;
		//-------------------------------------------------------- Обираємо СВ---------------------------------------------------------------------
		case 4:
			yield return new WaitForSeconds(1);
			CP.Command = "chs:CharcoalBurner";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			CP.Command = "pay:glw:woo:1:spa:2:gai:glw:coa:3:dis";
			StartCoroutine(CP.Process());
			break;
		//-------------------------------------------------------- Обираємо Cultivator---------------------------------------------------------------------
		case 5:
			yield return new WaitForSeconds(1);
			CP.Command = "chs:Cultivator";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			CP.Command = "spa:1:bub:Pond:2:1:dis";
			StartCoroutine(CP.Process());
			break;
		//-------------------------------------------------------- Прибираємо Папку-------------------------------------------------------------------------
		case 6:
			yield return new WaitForSeconds(1);
			CP.Command = "reh:FeudalLord:ForestManager:Supplier:Builder:WoodCutter";
			StartCoroutine(CP.Process());
			yield return new WaitForSeconds(1);
		break;
		//-------------------------------------------------------- Вибір респа FeudalLord ------------------------------------------------------------------
		case 7:
			yield return new WaitForSeconds(2);
			CP.Command = "chs:FeudalLord"; 
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			CP.Command = "spa:2:gai:brw:cla:1:gai:glw:woo:1:dis";
			StartCoroutine(CP.Process());
			break;
		//-------------------------------------------------------- Вибір респа ForestManager ------------------------------------------------------------------
		case 8:
			yield return new WaitForSeconds(2);
			CP.Command = "chs:ForestManager";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			CP.Command = "spa:1:gai:glw:woo:1:bub:Grove:3:1";
			// The loop below waits until CP.Command is emptied before moving the slider to 0 and
			// writing the second chain. This keeps the second chain from replacing the first while
			// the first is still set.
			StartCoroutine(CP.Process());
			while (CP.Command != "")yield return null;
			VS.Slider.value = 0;
			yield return new WaitForSeconds(1);
			CP.Command = "spa:2:gai:glw:foo:3:dis";
			StartCoroutine(CP.Process());
		break;
		//-------------------------------------------------------- Вибір респа Supplier ------------------------------------------------------------------
		case 9:
			yield return new WaitForSeconds(2);
			CP.Command = "chs:Supplier";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			// Stores the selected tag and destroys the SwampHut card that player step 43 kept,
			// before the chain that includes its build command.
			PlayerPrefs.SetString("SelectedBuildingTag", "ProcessingBuilding");
			NGUITools.Destroy(SwampHut);
			CP.Command = "spa:1:gai:glw:wat:2:spa:2:bub:SwampHut:0:0:pay:brw:cla:2:dis";
			StartCoroutine(CP.Process());
		break;
		//-------------------------------------------------------- Вибір респа Builder ------------------------------------------------------------------
		case 10:
			yield return new WaitForSeconds(2);
			CP.Command = "chs:Builder";
			StartCoroutine(CP.Process());
			Ok = false;
			while (! Ok) {
				foreach (Transform t1 in PopPanel) {
					if (t1.tag == "SpecialistCard") {Ok = true;}
					else			{yield return null;}
				}
			}
			PlayerPrefs.SetString("SelectedBuildingTag", "ProcessingBuilding");
			// Same pattern for ClayPit, stored by the same player step.
			NGUITools.Destroy(ClayPit);
			CP.Command = "spa:1:bub:ClayPit:0:1:pay:glw:wat:2:dis";
			StartCoroutine(CP.Process());
		break;
		//-------------------------------------------------------- Завершення раунду -----------------------------------------------------------
		case 11:  Debug.Log("NEEEEEEEEEEEXT AIsssssssssssssssssssss");
			yield return new WaitForSeconds(2);
			GM.FinishRound();
			GameObject.Find("TutorialCover").GetComponent<BoxCollider>().enabled = false;
		break;
		}
	}
	
	
	/// <summary>
	/// Shows localized popups by counter. From 3 to 28 the key number is one less than k, so k 10
	/// shows PopUP9, and k 30 shows PopUP28. Counts with no case show nothing, and k 2 is handled
	/// after the switch.
	/// </summary>
	public void NextPopUpStep() {
		k++;
		switch (k) {
		case 1: POP.InfoPopUpString("", Localization.Get("PopUP1")); 
			break;
		case 3:
			POP.InfoPopUpString("", Localization.Get("PopUP2"));
			break;
		case 4:
			POP.InfoPopUpString("", Localization.Get("PopUP3")); 
			break;
		case 5:
			POP.InfoPopUpString("", Localization.Get("PopUP4")); 
			break;
		case 6:
			POP.InfoPopUpString("", Localization.Get("PopUP5")); 
			break;
		case 7:
			POP.InfoPopUpString("", Localization.Get("PopUP6")); 
			break;
		case 8:
			POP.InfoPopUpString("", Localization.Get("PopUP7")); 
			break;
		case 9:
			POP.InfoPopUpString("", Localization.Get("PopUP8"));
			break;
		case 10:
			POP.InfoPopUpString("", Localization.Get("PopUP9"));
			break;
		case 11:
			POP.InfoPopUpString("", Localization.Get("PopUP10"));
			break;
		case 12:
			POP.InfoPopUpString("", Localization.Get("PopUP11"));
			break;
		case 13:
			POP.InfoPopUpString("", Localization.Get("PopUP12")); 
			break;
		case 14:
			POP.InfoPopUpString("", Localization.Get("PopUP13")); 
			break;
		case 15:
			POP.InfoPopUpString("", Localization.Get("PopUP14")); 
			break;
		case 16:
			POP.InfoPopUpString("", Localization.Get("PopUP15")); 
			break;
		case 17:
			POP.InfoPopUpString("", Localization.Get("PopUP16")); 
			break;
		case 18:
			POP.InfoPopUpString("", Localization.Get("PopUP17")); 
			break;
		case 19:
			POP.InfoPopUpString("", Localization.Get("PopUP18")); 
			break;
		case 20:
			POP.InfoPopUpString("", Localization.Get("PopUP19")); 
			break;
		case 21:
			POP.InfoPopUpString("", Localization.Get("PopUP20")); 
			break;
		case 22:
			POP.InfoPopUpString("", Localization.Get("PopUP21")); 
			break;
		case 23:
			POP.InfoPopUpString("", Localization.Get("PopUP22")); 
			break;
		case 24:
			POP.InfoPopUpString("", Localization.Get("PopUP23")); 
			break;
		case 25:
			POP.InfoPopUpString("", Localization.Get("PopUP24")); 
			break;
		case 26:
			POP.InfoPopUpString("", Localization.Get("PopUP25")); 
			break;
		case 27:
			POP.InfoPopUpString("", Localization.Get("PopUP26"));
			break;
		case 28:
			POP.InfoPopUpString("", Localization.Get("PopUP27")); 
			break;
		
		case 30:
			POP.InfoPopUpString("", Localization.Get("PopUP28")); 
		break;
		}
		// Raises TutScreen and starts TutorialScreen, which activates TutorialTexture two seconds
		// later.
		if (k == 2) {
			TutScreen = true;
			Debug.Log("TutorialScreen------------------------------");
			StartCoroutine(TutorialScreen());
		}
	}
	
	/// <summary>
	/// Places the pointer for the next click and then re-enables its sprite and this object's
	/// collider unconditionally, even when p has no case. In this class it is the only method that
	/// reopens the click after OnClick closes it.
	/// </summary>
	public void NextPointerStep() {
		p++;
		switch (p) {
		case 1: 
			// Arguments, in order: this object's x and y, the pointer's z rotation, the pointer's
			// x and y offset, then the pointer's x and y scale. Here the object goes to (250,
			// -400) and the pointer sits at (-135, -15) from it.
			setPointer(250, -400, 0, -135, -15, 1, 1);
			break;
		case 2:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 3:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 4:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 5:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 6:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 7:
			setPointer(250, -500, 0, -135, -15, 1, 1);
			break;
		case 8:
			setPointer(32, 257, 0, -86, -18, 1, 1);
			break;
		case 9:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 10:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 11:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 12:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 13:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 14:
			setPointer(250, -440, 0, -135, -15, 1, 1);
			break;
		case 15:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 16:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 17:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 18:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 19:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 20:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 21:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 22:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 23:
			setPointer(-21, -208, 0, -170, -19, 1, 1);
			break;
		case 24:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 25:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 26:
			setPointer(15, -19, 0, -97, -15, 1, 1);
			// Also stores IsSelected 1 in PlayerPrefs, as placements 43, 48 and 58 do.
			PlayerPrefs.SetInt("IsSelected", 1);
			break;
		case 27:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 28:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 29:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 30:
			setPointer(250, -500, 0, -135, -15, 1, 1);  // SpecialistCard
			break;
		case 31:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 32:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 33:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 34:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 35:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 36:
			setPointer(250, -400, 0, -135, -15, 1, 1);
			break;
		case 37:
			setPointer(40, -228, 0, -97, -15, 1, 1);
			break;
		case 38:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 39:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 40:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 41:
			// An x scale of -1 mirrors the pointer horizontally and is paired with a positive x
			// offset, 144 here. Placements 58 to 61, 64 and 65 do the same.
			setPointer(-205, 205, 0, 144, -23, -1, 1);
			break;
		case 42:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 43:
			setPointer(-110, 216, 0, -106, -19, 1, 1);
			PlayerPrefs.SetInt("IsSelected", 1);
			break;
		case 44:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 45:
			setPointer(250, -500, 0, -135, -15, 1, 1);
			break;
		case 46:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 47:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 48:
			setPointer(19, -140, 0, -106, -19, 1, 1);
			PlayerPrefs.SetInt("IsSelected", 1);
			break;
		case 49:
			setPointer(-5, -125, 0, -170, -19, 1, 1);
			break;
		case 50:
			setPointer(-120, -78, 0, -106, -19, 1, 1);
			break;
		case 51:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 52:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 53:
			setPointer(-5, -50, 0, -170, -19, 1, 1);
			break;
		case 54:
			setPointer(158, -207, 0, -106, -19, 1, 1);
			break;
		case 55:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 56:
			setPointer(-146, -477, 0, -106, -19, 1, 1);
			break;
		case 57:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 58:
			setPointer(-236, -14, 0, 102, -19, -1, 1);
			PlayerPrefs.SetInt("IsSelected", 1);
			break;
		case 59:
			setPointer(-289, -369, 0, 120, -21, -1, 1);
		break;
		case 60:
			setPointer(-307, -444, 0, 120, -21, -1, 1);
			break;
		case 61:
			setPointer(110, -185, 0, 120, -21, -1, 1);
			break;
		case 62:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 63:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 64:
			setPointer(-307, -444, 0, 120, -21, -1, 1);
			break;
		case 65:
			setPointer(110, -185, 0, 120, -21, -1, 1);
			break;
		case 66:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 67:
			setPointer(72, -477, 0, -106, -19, 1, 1);
			break;
		case 68:
			setPointer(16, -311, 0, -150, -19, 1, 1);
			break;
		case 69:
			setPointer(16, -2000, 0, -160, -48, 1, 1);
			break;
		}
		PointerSprite.enabled = true;
		PointerBox.enabled = true;
	}
	
	/// <summary>
	/// Sets this object's local position from TPX and TPY, then the Pointer child's local position,
	/// z rotation and scale. The scale's z is set to 0, and every call in this class passes a
	/// rotation of 0.
	/// </summary>
	private void setPointer(int TPX, int TPY, int PRZ, int PPX, int PPY, int PSX, int PSY) {
		transform.localPosition = new Vector3(TPX, TPY, 0);
		Pointer.localPosition = new Vector3(PPX, PPY, 0);
		Pointer.localEulerAngles = new Vector3(0, 0, PRZ);
		Pointer.localScale = new Vector3(PSX, PSY, 0);
	}
	
	/// <summary>
	/// Waits two seconds before showing TutorialTexture. Nothing in this class hides it again.
	/// </summary>
	private IEnumerator TutorialScreen()
	{	
		yield return new WaitForSeconds(2);
		TutorialTexture.SetActive(true);
	}
}
