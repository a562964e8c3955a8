/*
 * Keeps each player's landscape boards in step: a small and a large map per player, whose child
 * slots are matched by name, plus per-player grids and PlayerPrefs counts of Ponds, Pits, Groves
 * and Forests. Other scripts talk to it mostly through PlayerPrefs keys such as IsSelected,
 * StartBuilding, Place, SelectedBuildingName and SelectedBuildingTag, and through the public
 * Delete and DeleteName fields. Update polls these each frame. It calls SetTitles to mark where a
 * building may go when a selection starts, calls DeleteTitles to clear the marks when it ends, and
 * clears a named slot on both maps when Delete is set. Build puts the selected card on the chosen
 * slot of both maps, adds list copies to the bonus or processing scroll, and updates scores and
 * the playerUpdate save arrays. For one of the three start slots it runs StartingBuildingFunction,
 * which rebuilds the bonus list in a coroutine.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Player IDs are 1-based: Start writes indices 1 to 4 of the per-player arrays, so every inspector
/// array indexed by player needs at least five entries.
/// </summary>
public class LandScapeManager : MonoBehaviour {
	
	//Egyes játékosokra jutó Landscape hazrendezés
	public Transform[] LandscapeSmall; 
	/// <summary>
	/// Large-map counterpart of LandscapeSmall, indexed the same way; Build and the Delete path
	/// treat the slot with the same name on both maps as one place.
	/// </summary>
	public Transform[] LandscapeLarge; 
	
	//Szkriptek - komponensek
	private ImmediateBuildingProperties IBP;
	private ProcessingBuildingProperties PBP;
	private PopUpSwitcher PUS;
	private SelectBuildingCard SBC;
	private UISprite sprite;	
	/// <summary>
	/// Set by the small-map pass of Build and still used after it: the large-map pass pairs it with
	/// the large copy, and StartingBuildingFunction reparents it into the start slot.
	/// </summary>
	private GameObject Card;	//Loklális Kártya referencia
	/// <summary>
	/// Read for CurrentPlayer and for the Multiplayer flag, which decides whether player IDs come
	/// from PlayerPrefs or from the Build argument.
	/// </summary>
	public GameMotor GM; 		//GarlaRen BRANCH: Ezt a scriptet a CommandProcessing prefab-ban is megtaláljuk
	private GameMotor_Multi GMM; 		//GarlaRen BRANCH: Ezt a scriptet a CommandProcessing prefab-ban is megtaláljuk
	public PlayerRawMaterials PRM;

	//Bonus és Processing scroll-ok
	public GameObject[] BonusScroll;
	public GameObject[] ProcessingScroll;
	
	//Bonus és Processing counterek
	public int[] BonusCounter;
	/// <summary>
	/// Same layout rule for the processing scroll with an 80 step: with 0 cards the first goes to
	/// -50, the third (count 2) to -210.
	/// </summary>
	public int[] ProcessingCounter;
	
	/// <summary>
	/// Its localScale is copied onto each processing card added to a scroll.
	/// </summary>
	public GameObject Minta; 
	
	/// <summary>
	/// Reassigned by Start (from PlayerPrefs), by Update (from GM.CurrentPlayer), by SetTitles and
	/// by Build (from its argument). Every per-player lookup uses whichever value was set last.
	/// </summary>
	public int Player;

	//Aktuális playeren rajtvaló Landscape Card referenciák könnyebb elérése céljából
	private LandScapeCard LSC; 
	
	//Segéd változók Deletekhez
	private GameObject SPlace1;
	/// <summary>
	/// SPlace1 holds the small-map start slot and SPlace2 the large-map one. Only SetTitles or the
	/// remote branch of Build fill them, and StartingBuildingFunction needs both set.
	/// </summary>
	private GameObject SPlace2;
	private GameObject Place;
	private UISprite PlaceSprite;
	private BoxCollider PlaceBox;
	/// <summary>
	/// When true, DeleteTitles repaints empty slots through Bush. The deselect path in Update
	/// clears it, and the non-start branch of SetTitles or the Delete path sets it again.
	/// </summary>
	private bool PlaceChanged;
	/// <summary>
	/// Lets one Delete request lower a count only once, even if several small-map slots share
	/// DeleteName. It is reset to true when the request finishes.
	/// </summary>
	private bool OneTime =  true;
	
	//Ponds, Pits and Groves helyének és számának nyilvántartása
	public int[,,] Ponds = new int [5,5,4]; 
	public int[,,] Pits = new int [5,5,4];
	public int[,,] Groves = new int [5,5,4];
	
	/// <summary>
	/// Running per-player suffixes for Nature names, seeded to 2 in Start. Build increments them
	/// before naming, so the first new Pond is "Pond3". The Delete path lowers only the PlayerPrefs
	/// count, not these, so later names keep climbing.
	/// </summary>
	private int[] PondNumber = new int[20]; //20 személyig
	private int[] GroveNumber = new int[20];
	private int[] PitNumber = new int[20];
	
	//Forest nyilvántartás
	public bool Delete = false;
	public string DeleteName = null;
	public Transform LandScape;
	private string SpriteName;
	private UISprite CardSprite;
	private bool Nullazas = true;
	
	//Price Atlas referenciák
	public UIAtlas BonusBig;
	public UIAtlas ProcessingBig;
	public UIAtlas BonusMini;
	public UIAtlas ProcessingMini;
	public UIAtlas ImmediateBig;
	public UIAtlas Scifi;
	public UIAtlas LSA;
	
	//Aktuális LS 
	private Transform currentSpace;
	
	//Pondd, Grove, Pit számozáshoz
	public int LSCAdjacents;
	public int LSCPondAdjacents;
	public string NatureName;
	
	/// <summary>
	/// True while a start slot is being built. SetTitles sets it, and Build sets it again from
	/// LSC.y == -1 for building cards or to false for Pond, Pit and Grove. The large-map pass and
	/// the bonus, immediate and processing branches read it.
	/// </summary>
	private bool isStartBuilding;
	
	//Text Lists
	public UITextList textListSmall;
	public UITextListLarge textListLarge;
	
	//Status
	private StatusBar Status;
	private bool StatusActive = false;
	
	//aktuális building Neve
	private string Name;
	private string[] bonusCardNames = new string[20];
	
	public bool HaveTitles; 						//HaveTitles kapcsolóval ellenőrizhető hogy van e BG és GM címke a masterjeine-en
	private bool HaveStartTitles = false;

	//Bonus lists
	public GameObject[] BonusLists;
	
	public PlayerUpdate playerUpdate;
    public Player1 P1;
    public Player2 P2;
    public Player3 P3;
    public Player4 P4;
	

	
	public GameObject ProcessingBuildingTab;
	public GameObject BonusBuildingTab;
	

	
	private int LSX;
	private int LSY;

    private CommandProcessing CP;

	//Start Building collider referenciák
	private BoxCollider GlassWorksBoxSmall;
	/// <summary>
	/// Child colliders of the two start slots that are not being built. SetTitles disables and
	/// caches them; DeleteTitles re-enables them and drops the references.
	/// </summary>
	private BoxCollider GlassMakersBoxSmall;
	private BoxCollider BrotherhoodBoxSmall;
	private BoxCollider GlassWorksBoxLarge;
	private BoxCollider GlassMakersBoxLarge;
	private BoxCollider BrotherhoodBoxLarge;

	/// <summary>
	/// Current names of the three start slots. They start as the "Place..." names and
	/// StartingBuildingFunction replaces them with the built card's name. FindChild(StartBuildingN)
	/// therefore finds the slot both before and after it is built, and the empty-slot filters skip
	/// it.
	/// </summary>
	public string StartBuilding1;
	public string StartBuilding2;
	public string StartBuilding3;

	private LandScapeCard[] tmpLSC;
	
	/// <summary>
	/// Looks up the CommandProcessing, StatusBar and GameMOTOR_Multi objects by name, so those must
	/// exist in the scene. Then it resets the board bookkeeping and the PlayerPrefs flags that
	/// other scripts poll.
	/// </summary>
	void Start () {		
		
        StatusActive = false;
        PlaceChanged = true;

        CP = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>();

        Status = GameObject.Find("StatusBar").GetComponent<StatusBar>();

        GMM = GameObject.Find("GameMOTOR_Multi").GetComponent<GameMotor_Multi>();

		//Initialize Count variables
		for (int k = 1; k < 5; k++){
			// Only players 1 to 4 are cleared; index 0 of each grid stays at its default of 0.
			for(int i = 0; i < 5; i++){
				for(int j = 0; j < 4; j++){
					Ponds[k,i,j] = 0;
					Pits[k,i,j] = 0;
					Groves[k,i,j] = 0;
				}
			}
		}

		// Each board begins with two Ponds, two Pits and two Groves at fixed cells. This matches
		// the counts of 2 written to PlayerPrefs and the name suffixes below.
		for(int p = 1; p< 5; p++){
			Ponds[p,2,0] = 1;
			Ponds[p,2,3] = 1;
			Pits[p,1,1] = 1;
			Pits[p,3,0] = 1;
			Groves[p,1,0] = 1;
			Groves[p,2,2] = 1;

			// With 3 as the starting count, the first placed bonus card goes to y = -50 - 90 * 3 =
			// -320.
			BonusCounter[p] = 3;
			// Runs after 0.1 s, so label layout is applied once the bonus lists exist.
			StartCoroutine(SetName(p));
		}
		
		SPlace1 = null;
		SPlace2 = null;
		
		//Start Building ID = 0
		PlayerPrefs.SetInt ("StartBuilding", 0);
	
		//ezt a multioknál kell használni de a SingleSceneben is inicializálni kell
		PlayerPrefs.SetInt ("DeleteButton", 1);
		
		// These flags are shared with other scripts through PlayerPrefs, so they are zeroed here
		// so that no value from a previous session carries over.
		PlayerPrefs.SetInt ("CutForest", 0);
		
		PlayerPrefs.SetInt ("DeletePrivateOffer", 0);
		PlayerPrefs.SetInt ("IsSelected", 0);
		PlayerPrefs.SetInt ("IsChanged", 0);
		PlayerPrefs.SetInt ("IsDeleted", 0);
		PlayerPrefs.SetInt ("NeedToBeAdjacent", 0);
		
		// Per-player totals, with keys such as "ImmediateBuilding3"; Build adds one for each
		// building of that kind it places.
		for(int k = 1; k < 5; k++){
			PlayerPrefs.SetInt ("UsedBricks" + k, 0);
			PlayerPrefs.SetInt ("ImmediateBuilding" + k, 0);
			PlayerPrefs.SetInt ("ProcessingBuilding" + k, 0);
			PlayerPrefs.SetInt ("BonusBuilding" + k, 0);
		}
		
		// Starting with true means the first Update with IsSelected 0 runs DeleteTitles once and
		// then settles at false.
		HaveTitles = true;
		
		//GarlaRen BRANCH: Az átdobott adatnak megfelelően állítjuk az aktuális játkosazonosítót. 
		this.Player = PlayerPrefs.GetInt("CurrentPlayer");
		
		// Keys look like "Player_2_Pond". The arrays are read back from the same keys so both
		// start at 2, and Forest starts at 6.
		for(int k = 1; k < 5; k++){
			PlayerPrefs.SetInt ("Player_" + k + "_Pond", 2);
			PondNumber[k] = PlayerPrefs.GetInt ("Player_" + k + "_Pond");
			PlayerPrefs.SetInt ("Player_" + k + "_Pit", 2);
			PitNumber[k] = PlayerPrefs.GetInt ("Player_" + k + "_Pit");
			PlayerPrefs.SetInt ("Player_" + k + "_Grove", 2);
			GroveNumber[k] = PlayerPrefs.GetInt ("Player_" + k + "_Grove");
			PlayerPrefs.SetInt ("Player_" + k + "_Forest", 6);
		}
		
		StartBuilding1 = "PlaceGlassWorks";
		StartBuilding2 = "PlaceGlassmakers" ;
		StartBuilding3 = "PlaceBrotherhood" ;
	
	}


	/// <summary>
	/// Each frame: switches placement marks on or off when IsSelected changes, handles a pending
	/// Delete request, and shows a status message once per selection.
	/// </summary>
	void Update () {
		
		// IsSelected változónk alapján kiválasztjuk hogy az adott LS kijelölt-e 
		// ha két jelölt LS van akkor a BUTTON nem enged PausedMode-ba lépni
		// Ha kiválasztottunk nincs tovább Titles és a gombnyomásra útvonalat jelöli ki
		if(PlayerPrefs.GetInt("IsSelected") == 1){
			// HaveTitles turns the polled IsSelected value into edge events, so SetTitles runs
			// once when a selection starts and not every frame.
			if(HaveTitles == false){
				//GarlaRen BRANCH
				this.Player = GM.CurrentPlayer;
				SetTitles();
				HaveTitles = true;
			}
		}else{
			if(HaveTitles == true){
				//GarlaRen BRANCH
				this.Player = GM.CurrentPlayer;
				// Runs once when the selection ends. It also allows the status message again and
				// stops later DeleteTitles calls from repainting with Bush until something sets
				// PlaceChanged.
				DeleteTitles();
				StatusActive = false;
				HaveTitles = false;
				PlaceChanged = false;
			}	
		}
		
		
		// DELETE SÉGÉD
		if(Delete == true){
			
			//SingleSceneben meghívjuk a tartalmát is!
			if(!GM.Multiplayer)
				this.Player = PlayerPrefs.GetInt("CurrentPlayer");
			
			// Delete handling: in single player the player comes from PlayerPrefs; in multiplayer
			// Player keeps its last value, which decides which boards are searched.
			Debug.Log ("PlayerID:" + this.Player);
			Debug.Log (GM.CurrentPlayer);
			
			Debug.Log (DeleteName);
			Debug.Log (LandscapeSmall[this.Player].name);
			
			//Small LS
			foreach(Transform Space in LandscapeSmall[this.Player]){
				// The slot's name goes back to its tag, so it matches its empty-slot name again.
				// The matching count below is chosen by DeleteName's prefix and lowered by one.
				if(Space.name == DeleteName){
					Debug.Log (Space.tag);
					Space.name = Space.tag;
					
					
					// If DeleteName starts with none of the four prefixes, no count changes but
					// the slot is still renamed.
					if(OneTime == true){
						if(DeleteName.StartsWith("Grove")){
							PlayerPrefs.SetInt ("Player_" + this.Player + "_Grove", PlayerPrefs.GetInt("Player_" + this.Player + "_Grove") - 1);	
							print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Grove"));
						}
						else if(DeleteName.StartsWith("Pond")){	
							PlayerPrefs.SetInt ("Player_" + this.Player + "_Pond", PlayerPrefs.GetInt("Player_" + this.Player + "_Pond") - 1);	
							print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Pond"));
						}
						else if(DeleteName.StartsWith("Pit")){
							PlayerPrefs.SetInt ("Player_" + this.Player + "_Pit", PlayerPrefs.GetInt("Player_" + this.Player + "_Pit") - 1);	
							print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Pit"));
						}
						else if(DeleteName.StartsWith("Forest")){
							PlayerPrefs.SetInt ("Player_" + this.Player + "_Forest", PlayerPrefs.GetInt("Player_" + this.Player + "_Forest") - 1);	
							print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Forest"));
						}
						OneTime = false;
					}
					
					
				}
													   
			}
			
			//Large LS
			foreach(Transform Space in LandscapeLarge[this.Player]){
				// The large slot is renamed the same way and its own sprite is shown again.
				if(Space.name == DeleteName){
					Space.name = Space.tag;
					UISprite LPA = Space.GetComponent<UISprite>();
					LPA.enabled = true;
					Debug.Log (Space.gameObject.name);
				}
													   
			}
			
			// Only the player who owns the boards refreshes marks. If nothing is selected,
			// HaveTitles true makes the next Update run DeleteTitles with Bush repainting;
			// otherwise HaveTitles false makes it run SetTitles.
			if(!GM.Multiplayer || (GM.Multiplayer == true && this.Player == GM.CurrentPlayer)){
				if(PlayerPrefs.GetInt("IsSelected") == 0){
					PlaceChanged = true;
					HaveTitles = true; 
				}
				else HaveTitles = false;
				PlaceChanged = true;
				DeleteX();
			} 
			
			// Clearing both flags ends the request, so the next Update does not repeat it.
			OneTime = true;
			Delete = false;
		}
		
		
		
		//Status Message
		//megjelenítunk egy kurta infót ha kiválasztottunk egy Buildingot, pillanatnyilag csak Immediate, meg a Bonus Pits, Pond, Grove ellenben nem mindet lehet epitni...!
		if(PlayerPrefs.GetInt("IsSelected") == 1){
			// Shown once per selection and skipped for Pit, Pond and Grove. StatusActive is
			// cleared when the selection ends or when Build completes.
			if(StatusActive == false){
				Name = PlayerPrefs.GetString("SelectedBuildingName");
				if(Name != "Pit" && Name != "Pond" && Name != "Grove"){
					StartCoroutine(Status.Activate("PBuilding", string.Empty, 0)); 
					StatusActive = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Marks where the selected building may go on the current player's boards. A StartBuilding
	/// value of 1 to 3 marks only that start slot on both maps and locks the other two start slots.
	/// Any other value highlights every empty "Place" slot that is not a start slot.
	/// </summary>
	void SetTitles(){
		//Ez csak akkor fut le, amikor StartBuilding-et próbálunk rárakni a map-re
		if(PlayerPrefs.GetInt ("StartBuilding") == 1 
			|| PlayerPrefs.GetInt ("StartBuilding") == 2 
			|| PlayerPrefs.GetInt ("StartBuilding") == 3  ){
			
			string tmpStartBuilding = string.Empty;
			//GarlaRen BRANCH: PlayerID beállítása
			this.Player = PlayerPrefs.GetInt("CurrentPlayer");
			Debug.Log("SET TITLE START BUILDING: " + PlayerPrefs.GetInt("StartBuilding"));
			// For example, StartBuilding 2 selects the "PlaceGlassmakers" slot; values outside 1-3
			// never reach this switch.
			switch (PlayerPrefs.GetInt ("StartBuilding")){
				case 1:
					tmpStartBuilding = "PlaceGlassWorks"; //Ezt Majd Mondassuk ki!
					break;
				case 2:
					tmpStartBuilding = "PlaceGlassmakers"; //Ezt Majd Mondassuk ki!
					break;
				case 3:
					tmpStartBuilding = "PlaceBrotherhood"; //Ezt Majd Mondassuk ki!
					break;
			}
		
			//SELECTEDColor is, BOXCollider beiktása hogy ne lehessen bele rakni valamit. + Megjelölni minden helyet a Titlessal hol épithetünk.
			foreach(Transform Space in LandscapeLarge[this.Player]){
										
				// The chosen large slot is shown and made clickable, while its first child's
				// collider is turned off so the current child cannot be clicked.
				if(Space.name == tmpStartBuilding){	
					SPlace2 = Space.gameObject;
					PlaceSprite = Space.GetComponent<UISprite>();
					PlaceSprite.enabled = true;
					isStartBuilding = true;
					PlaceBox = Space.GetComponent<BoxCollider>();
					PlaceBox.enabled = true;
					BoxCollider tmpCol = Space.transform.GetChild(0).GetComponent<BoxCollider>();
					tmpCol.enabled = false;
					
					if(tmpStartBuilding == "PlaceGlassWorks"){
						Debug.Log("STARTBUILDING 1");
						// The other two start slots are found by their current names through
						// FindChild, so a missing name makes this lookup fail. Their child
						// colliders are cached for DeleteTitles.
						BoxCollider GlassMakers = LandscapeLarge[this.Player].FindChild(StartBuilding2).transform.GetChild(0).GetComponent<BoxCollider>();
											
						GlassMakersBoxLarge = GlassMakers;
						
						BoxCollider Brotherhood = LandscapeLarge[this.Player].FindChild(StartBuilding3).transform.GetChild(0).GetComponent<BoxCollider>();
										
						BrotherhoodBoxLarge = Brotherhood;
						
						GlassMakers.enabled = false;
						Brotherhood.enabled = false;

						
						// Records the slot name chosen for this player's start building in
						// PlayerRawMaterials.
						PRM.Glassworks[this.Player] = tmpStartBuilding;
					}
					else if(tmpStartBuilding == "PlaceGlassmakers"){
						Debug.Log("STARTBUILDING 2");
						
						BoxCollider GlassWorks = LandscapeLarge[this.Player].FindChild(StartBuilding1).transform.GetChild(0).GetComponent<BoxCollider>();
						
						
						GlassWorksBoxLarge = GlassWorks;
						
						BoxCollider Brotherhood = LandscapeLarge[this.Player].FindChild(StartBuilding3).transform.GetChild(0).GetComponent<BoxCollider>();
						
						
						BrotherhoodBoxLarge = Brotherhood;

						GlassWorks.enabled = false;
						Brotherhood.enabled = false;

						PRM.Glassmakers[this.Player] = tmpStartBuilding;
					}
					else{
						Debug.Log("STARTBUILDING 3");
						
						BoxCollider GlassMakers = LandscapeLarge[this.Player].FindChild(StartBuilding2).transform.GetChild(0).GetComponent<BoxCollider>();
					
						GlassMakersBoxLarge = GlassMakers;
						
						BoxCollider GlassWorks = LandscapeLarge[this.Player].FindChild(StartBuilding1).transform.GetChild(0).GetComponent<BoxCollider>();
						
						
						GlassWorksBoxLarge = GlassWorks;
						
						GlassMakers.enabled = false;
						GlassWorks.enabled = false;
						
						PRM.Brotherhood[this.Player] = tmpStartBuilding;
						
					}
										
				}

			}
			
			//Small LS
			foreach(Transform Space in LandscapeSmall[this.Player]){
										
				// Small-map counterpart; SPlace1 is set here, and the child's sprite is hidden as
				// well as its collider.
				if(Space.name == tmpStartBuilding){	
					
					SPlace1 = Space.gameObject;
					PlaceSprite = Space.GetComponent<UISprite>();
					PlaceSprite.enabled = true;
					isStartBuilding = true;
					PlaceBox = Space.GetComponent<BoxCollider>();
					PlaceBox.enabled = true;
					
					BoxCollider tmpCol = Space.transform.GetChild(0).GetComponent<BoxCollider>();
					UISprite tmpSprite = Space.transform.GetChild(0).GetComponent<UISprite>();
					tmpCol.enabled = false;
					tmpSprite.enabled = false;
				
					// Space.name equals tmpStartBuilding here, so the branches follow the same
					// 1-2-3 choice as the large map.
					if(Space.name == "PlaceGlassWorks" ){
						
						BoxCollider GlassMakers = LandscapeSmall[this.Player].FindChild(StartBuilding2).transform.GetChild(0).GetComponent<BoxCollider>();
						
						GlassMakersBoxSmall = GlassMakers;
						
						BoxCollider Brotherhood = LandscapeSmall[this.Player].FindChild(StartBuilding3).transform.GetChild(0).GetComponent<BoxCollider>();
							
						BrotherhoodBoxSmall = Brotherhood;
						
						GlassMakers.enabled = false;
						Brotherhood.enabled = false;
						
					}else if(Space.name == "PlaceGlassmakers" ){
						
						BoxCollider Brotherhood = LandscapeSmall[this.Player].FindChild(StartBuilding3).transform.GetChild(0).GetComponent<BoxCollider>();
						
						BrotherhoodBoxSmall = Brotherhood;
						
						BoxCollider GlassWorks = LandscapeSmall[this.Player].FindChild(StartBuilding1).transform.GetChild(0).GetComponent<BoxCollider>();
						
						GlassWorksBoxSmall = GlassWorks;
						
						Brotherhood.enabled = false;
						GlassWorks.enabled = false;
						
					}else{
						
						BoxCollider GlassMakers = LandscapeSmall[this.Player].FindChild(StartBuilding2).transform.GetChild(0).GetComponent<BoxCollider>();
						
						GlassMakersBoxSmall = GlassMakers;
						
						BoxCollider GlassWorks = LandscapeSmall[this.Player].FindChild(StartBuilding1).transform.GetChild(0).GetComponent<BoxCollider>();
						
						GlassWorksBoxSmall = GlassWorks;
						
						GlassMakers.enabled = false;
						GlassWorks.enabled = false;
						
					}
					
					
				}
				
			}
			
			// Build calls SetTitles directly, not only through Update, so the flag is set here as
			// well.
			HaveTitles = true;
		}
		else{ //Ez akkor fut le ha nem startbuildingot próbálunk rárakni
			
			foreach(Transform Space in LandscapeSmall[this.Player]){
				
				//SELECTEDColor is, BOXCollider beiktása hogy ne lehessen bele rakni valamit. + Megjelölni minden helyet a Titlessal hol épithetünk.
				if(Space.name.StartsWith("Place") && Space.name != StartBuilding1 && Space.name != StartBuilding2 && Space.name != StartBuilding3){
					// Setting PlaceChanged lets the matching DeleteTitles repaint these slots
					// through Bush.
					PlaceChanged = true;
					PlaceBox = Space.GetComponent<BoxCollider>();
					PlaceBox.enabled = true;
					PlaceSprite = Space.GetComponent<UISprite>();
					// Each free slot gets this sprite name and is shown, so every legal target is
					// visible while the selection lasts.
					PlaceSprite.spriteName = "mélyedés";
					PlaceSprite.enabled = true;
				}
			
			}
		}
	
	}
	
	/// <summary>
	/// Removes placement marks from the current player's small map. Every "Place" slot loses its
	/// collider. Free slots are repainted through Bush when PlaceChanged is set, and start slots
	/// get back the colliders and sprites that SetTitles turned off.
	/// </summary>
	void DeleteTitles(){
		Debug.Log("DeleteTitles");
		//A return actionnal elvesztettük a kijelölt objekt Nevét
		//Ezért a kijelölt LS-re erőtlünk, és ő meghatározza hogy melyik a kijelölt és melyik a régebbi kijelölt Landscape-et
		
		foreach(Transform Space in LandscapeSmall[this.Player]){
			if(Space.name.StartsWith("Place")){
				PlaceBox = Space.GetComponent<BoxCollider>();
				// Colliders go off first so no slot stays clickable once the selection has ended.
				PlaceBox.enabled = false;
				
				if(Space.name != StartBuilding1 && Space.name != StartBuilding2 && Space.name != StartBuilding3){
					
					// With PlaceChanged false the free slots keep their current sprites.
					if(PlaceChanged == true){
						Bush(Space.gameObject);
					}	
				
				}else{
					
					Debug.Log("1 FAZ");
					// Start-slot colliders and sprites are restored only when both the small and
					// large start slots were marked, by SetTitles or by Build for another client's
					// start building. Each slot resets SPlace1 and SPlace2 to null, so this block
					// runs once per clear.
					if(SPlace1 != null && SPlace2 != null){
																															 		
						if(SPlace1.transform.childCount > 0){
						
							BoxCollider tmpCol = SPlace1.transform.GetChild(0).GetComponent<BoxCollider>();
							UISprite tmpSprite = SPlace1.transform.GetChild(0).GetComponent<UISprite>();
							tmpCol.enabled = true;
							tmpSprite.enabled = true;
							
							Debug.Log("2 FAZ");
						}	
						
						if(SPlace2.transform.childCount > 0){
							foreach(Transform Star in SPlace2.transform){
								if(Star.name != "Label"){
									BoxCollider tmpCol = Star.transform.GetComponent<BoxCollider>();
									UISprite tmpSprite = Star.transform.GetComponent<UISprite>();
									tmpCol.enabled = true;
									tmpSprite.enabled = true;
									Debug.Log("3 FAZ");
								}
							}
						}
						
						PlaceSprite.enabled = false;
						SPlace1 = null;
						SPlace2 = null;
						
						Debug.Log("4 FAZ");
						
						// Each cached collider is re-enabled once and then set to null, so a later
						// clear does not touch it again.
						if(GlassWorksBoxSmall != null){
							GlassWorksBoxSmall.enabled = true;
							GlassWorksBoxSmall = null;
						}
						if(GlassMakersBoxSmall != null){
							GlassMakersBoxSmall.enabled = true;
							GlassMakersBoxSmall = null;
						}
						if(BrotherhoodBoxSmall != null){
							BrotherhoodBoxSmall.enabled = true;
							BrotherhoodBoxSmall = null;
						}
						if(GlassWorksBoxLarge != null){
							GlassWorksBoxLarge.enabled = true;
							GlassWorksBoxLarge = null;
						}
						if(GlassMakersBoxLarge != null){
							GlassMakersBoxLarge.enabled = true;
							GlassMakersBoxLarge = null;
						}
						if(BrotherhoodBoxLarge != null){
							BrotherhoodBoxLarge.enabled = true;
							BrotherhoodBoxLarge = null;
						}
						
					}
				}
			}	
			
		}
	}
	
	
	//FŰ-KŐ-FA Spriteok betöltése és a STATikus ID-k FIND-olása    
	void Bush(GameObject GO){
		// Repaints every scene object whose name starts with GO's name, except children of an
		// object named "LandScapeLarge". The sprite name comes from the object's tag. It searches
		// the whole scene, so its cost grows with the number of objects.
		Debug.Log("Bush:" + GO.tag);
		foreach(GameObject root in GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[]){
			
			if(root.name.StartsWith(GO.name) && root.transform.parent.name != "LandScapeLarge"){
				PlaceSprite = root.GetComponent<UISprite>();
				// A six-character tag gives the single character at index 5, so a tag ending in 7
				// shows sprite "7". Longer tags use characters 5-6: "10" stays "10", and any other
				// pair drops by 10, so "13" becomes "3".
				if(root.tag.Length == 6){
					PlaceSprite.spriteName = root.tag.Substring(5,1);
					PlaceSprite.enabled = true;
				}else{
					string tmptag = root.tag.Substring(5,2);
					if(tmptag == "10"){
						PlaceSprite.spriteName = tmptag;
					}else{
						// int.Parse expects those two characters to be digits.
						int tmptagInt = int.Parse(tmptag);
						tmptagInt = tmptagInt - 10;
						tmptag = tmptagInt.ToString();
						PlaceSprite.spriteName = tmptag;
					}
					PlaceSprite.enabled = true;
				}
			}
		}
	}
	
	//Delete X-ek
	public void DeleteX(){
		// Hides the first child of every Pond, Pit or Grove-tagged slot on both of the current
		// player's maps. Each matching slot must have at least one child.
		Transform Small = LandscapeSmall[this.Player];
		Transform Large = LandscapeLarge[this.Player];
		foreach(Transform Child in Small){
			if(Child.transform.tag.Contains("Pond") || Child.transform.tag.Contains("Pit") || Child.transform.tag.Contains("Grove")){
				Child.GetChild(0).gameObject.SetActive(false);
			}
		}
		foreach(Transform Child in Large){
			if(Child.transform.tag.Contains("Pond") || Child.transform.tag.Contains("Pit") || Child.transform.tag.Contains("Grove")){
				Child.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	//ForestDelete X-ek
	public void DeleteForestX(){
		// Same as DeleteX but for slots whose tag contains "Forest".
		Transform Small = LandscapeSmall[this.Player];
		Transform Large = LandscapeLarge[this.Player];
		foreach(Transform Child in Small){
			if(Child.transform.tag.Contains("Forest")){
				Child.GetChild(0).gameObject.SetActive(false);
			}
		}
		foreach(Transform Child in Large){
			if(Child.transform.tag.Contains("Forest")){
				Child.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	
	//Building lehelyezése
	//Be adjuk magunknak hogy épült-e már
	public void Build(int PlayerID){
		// Places the building named by PlayerPrefs "SelectedBuildingName" on the slot named by
		// "Place", first on the small map and then on the large one. The order matters: the small
		// pass sets Card, the Nature counters, isStartBuilding and the start-slot data that the
		// large pass and StartingBuildingFunction use.
		this.Player = PlayerID;
		
		//GarlaRen BRANCH
		if( PlayerPrefs.GetInt("OwnerBuilder") == 1){
			// On the client that made the selection, SetTitles runs again here so SPlace1, SPlace2
			// and the start-slot locks exist before placing.
			SetTitles();
		}else if(PlayerPrefs.GetInt("StartBuilding") != 0){
			// Another client's start building: no titles are shown here, but the start-building
			// steps below need the start slot on both maps.
			SPlace1 = LandscapeSmall[this.Player].FindChild(PlayerPrefs.GetString("Place")).gameObject;
			SPlace2 = LandscapeLarge[this.Player].FindChild(PlayerPrefs.GetString("Place")).gameObject;
		}
	
		// Read once, because the small-map pass renames the slot and the large-map pass still has
		// to find its twin by the old name.
		string placeName = PlayerPrefs.GetString("Place");
		foreach(Transform Space in LandscapeSmall[this.Player]){
			if(Space.name == placeName){
				
				currentSpace = Space;
				
				UISprite PPA;
				
				PPA = currentSpace.GetComponent<UISprite>();
				LSC = Space.GetComponent<LandScapeCard>();
				LSC.OldName = Space.name;
				
				Debug.Log("LS Small Build");			
				
				LSCAdjacents = 0;
				LSCPondAdjacents = 0;
                
				// Example: neighbours named Place3, Pond4, Pit2 and one null give LSCAdjacents 1
				// and LSCPondAdjacents 1; null entries are skipped.
				for (int i = 0; i < LSC.Adjacent.Length; i++ ){
					if (LSC.Adjacent[i] != null){
						if( LSC.Adjacent[i].name.StartsWith("Place") ){
							LSCAdjacents ++;
						}
						if(LSC.Adjacent[i].name.StartsWith("Pond")){
							LSCPondAdjacents ++;
						}
					}
				}
				
				// From here on the slot carries the building's name. The branches below test that
				// name, and Nature slots are renamed again later with a number.
				Space.name = PlayerPrefs.GetString("SelectedBuildingName");
				
				Debug.Log("LSS Build");
					
				if(Space.name == "Pond" || Space.name == "Pit" || Space.name == "Grove"){
					isStartBuilding = false;
					// Nature cards load from a resource named exactly "Pond", "Pit" or "Grove".
					Card = Instantiate(Resources.Load<GameObject>(Space.name));
				}
				
				if(Space.name == "Grove"){
					// Counter, PlayerPrefs count, grid cell and save array are all updated
					// together. A second Grove for a player seeded with 2 gets the name "Grove3",
					// and "Player_N_Grove" becomes 3.
					GroveNumber[this.Player]++;
					NatureName = PlayerPrefs.GetString("SelectedBuildingName") + GroveNumber[this.Player];
					
					PlayerPrefs.SetInt ("Player_" + this.Player + "_Grove", PlayerPrefs.GetInt("Player_" + this.Player + "_Grove") + 1);	
					print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Grove"));
					
					print(("X,Y:" + LSC.y + " " + LSC.x));
					Groves[this.Player, LSC.y, LSC.x] = 1;
					playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = "Grove";
				}
				else if(Space.name == "Pond"){
					Debug.Log("POND");
					PondNumber[this.Player]++;
					NatureName = PlayerPrefs.GetString("SelectedBuildingName") + PondNumber[this.Player];
					
					PlayerPrefs.SetInt ("Player_" + this.Player + "_Pond", PlayerPrefs.GetInt("Player_" + this.Player + "_Pond") + 1);	
					print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Pond"));
					
					Ponds[this.Player, LSC.y, LSC.x] = 1;
					print(("X,Y:" + LSC.y + " " + LSC.x));
					playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = "Pond";
				}
				else if(Space.name == "Pit"){
					Debug.Log("PIT");
					PitNumber[this.Player]++;
					NatureName = PlayerPrefs.GetString("SelectedBuildingName") + PitNumber[this.Player];
					
					PlayerPrefs.SetInt ("Player_" + this.Player + "_Pit", PlayerPrefs.GetInt("Player_" + this.Player + "_Pit") + 1);
					print(PlayerPrefs.GetInt ("Player_" + this.Player + "_Pit"));
					
					Pits[this.Player, LSC.y, LSC.x] = 1;
					print(("X,Y:" + LSC.y + " " + LSC.x));
					playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = "Pit";
				}
					
				else{
				
					Space.tag = PlayerPrefs.GetString("SelectedBuildingTag");
					//Space tag cimkét ráihletygelve majd betöltjuk a megfelelő buildingot.
					Debug.Log(Space.tag);
					Debug.Log(Space.name);
					
					// Buildings load from "<tag>s/<name>", so tag "ImmediateBuilding" with name
					// "Tavern" loads "ImmediateBuildings/Tavern".
					Card = Instantiate(Resources.Load<GameObject>(Space.tag + "s/" + Space.name));
					
					Debug.Log(PlayerPrefs.GetString("SelectedBuildingTag"));
					
					//Kivesszük az SHOW Cimkéjű "lapocskákat"
					foreach(Transform ShowCard in Card.transform){
						// Every child of the new card is destroyed. Unity's Destroy takes effect
						// only at the end of the frame, so the nameLabel lookups further down
						// still find their child in this call.
						Destroy(ShowCard.gameObject);
					}
				}
				
				// The card takes the slot's position, parent and scale; the type branches below
				// then adjust the scale.
				Card.transform.position = Space.transform.position;
				Card.transform.SetParent(Space.transform.parent);
				Card.transform.localScale = Space.transform.localScale;
				
				//SELECTED textúra törlése (animáció)
				CardSprite = Card.GetComponent<UISprite>();
				
				UI2DSprite PBCard2DSprite = Card.GetComponent<UI2DSprite>();
				UI2DSpriteAnimation Anm = Card.GetComponent<UI2DSpriteAnimation>(); 
				UISpriteAnimation PBAnim = Card.GetComponent<UISpriteAnimation>();
				
				// The original sprite name is saved because the atlas swaps below replace the
				// atlas, and this name is written back afterwards.
				SpriteName = CardSprite.spriteName;
				
				// The same deferred Destroy lets the immediate branch below still read
				// SelectBuildingCard.Score from this card during the current frame.
				Destroy(Card.GetComponent<SelectBuildingCard>());
				
				Debug.Log("OWNER:" + PlayerPrefs.GetInt("OwnerBuilder") );
				
				// All three building types share one pattern: scale the slot size down by 1.55,
				// use the type's big atlas, and treat the card as a start building when its slot's
				// LandScapeCard has y == -1.
				if(Card.tag == "ProcessingBuilding"){
					Card.transform.localScale = Space.transform.localScale / 1.55f;
					CardSprite.atlas = ProcessingBig;
					
					UILabel tmpPBLabel = Card.transform.FindChild("nameLabel").GetComponent<UILabel>();
					string tmpPB = tmpPBLabel.text;
					
					//START BUILDING értékének meghatározása!!
					if(LSC.y == -1){
						isStartBuilding = true;
					}else{
						isStartBuilding = false;
					}
					
					if(PBAnim != null){
						Debug.Log("isStartBuilding:" + isStartBuilding);
						Debug.Log(PlayerPrefs.GetString("SelectedBuildingName"));
						// Animated cards use an atlas prefab at "Atlas/<Type>/<Name>_", and a
						// missing prefab makes the AtlasRef lookup fail.
						GameObject AtlasRef = Resources.Load("Atlas/ProcessingBuilding/" + PlayerPrefs.GetString("SelectedBuildingName") + "_") as GameObject;
						Debug.Log(AtlasRef.name);
						CardSprite.atlas = AtlasRef.GetComponent<UIAtlas>();

						// A board card becomes 0.6 scale at 190x190, while a start card stays at
						// scale 1 and 130x130.
						if(!isStartBuilding){
							Card.transform.localScale = new Vector3(0.6f,0.6f, 0);
							CardSprite.SetDimensions(190, 190);
						}else{
							Card.transform.localScale = new Vector3(1,1, 0);
							CardSprite.SetDimensions(130, 130);
						}
						
						PBAnim.enabled = true;
					}
				}
				
				if(Card.tag == "ImmediateBuilding"){
					Card.transform.localScale = Space.transform.localScale / 1.55f;
					CardSprite.atlas = ImmediateBig;
					
					// Counts immediate buildings per player in "ImmediateBuilding<ID>".
					PlayerPrefs.SetInt ("ImmediateBuilding" + this.Player, PlayerPrefs.GetInt("ImmediateBuilding" + this.Player) + 1);
			
					UILabel tmpILabel = Card.transform.FindChild("nameLabel").GetComponent<UILabel>();
					string tmpI = tmpILabel.text;
					
					//START BUILDING értékének meghatározása!!
					Debug.Log("ID" + this.Player + "Y " + LSC.y + " X " + LSC.x);
					
					if(LSC.y == -1){
						isStartBuilding = true;
					}else{
						isStartBuilding = false;
					}
					
					if(PBAnim != null){
						Debug.Log("isStartBuilding:" + isStartBuilding);
						Debug.Log(PlayerPrefs.GetString("SelectedBuildingName"));
						GameObject AtlasRef = Resources.Load("Atlas/ImmediateBuilding/" + PlayerPrefs.GetString("SelectedBuildingName") + "_") as GameObject;
						Debug.Log(AtlasRef.name);
						CardSprite.atlas = AtlasRef.GetComponent<UIAtlas>();

						if(!isStartBuilding){
							Card.transform.localScale = new Vector3(0.6f,0.6f, 0);
							CardSprite.SetDimensions(190, 190);
						}else{
							Card.transform.localScale = new Vector3(1,1, 0);
							CardSprite.SetDimensions(130, 130);
						}
						
						PBAnim.enabled = true;
					}
				}	
			
				
				if(Card.tag == "BonusBuilding"){
					Card.transform.localScale = Space.transform.localScale / 1.55f;
					CardSprite.atlas = BonusBig;
					UILabel tmpBLabel = Card.transform.FindChild("nameLabel").GetComponent<UILabel>();
					string tmpB = tmpBLabel.text;
					
					//START BUILDING értékének meghatározása!!
					if(LSC.y == -1){
						isStartBuilding = true;
					}else{
						isStartBuilding = false;
					}
					
					if(PBAnim != null){
						Debug.Log("isStartBuilding:" + isStartBuilding);
						Debug.Log(PlayerPrefs.GetString("SelectedBuildingName"));
						GameObject AtlasRef = Resources.Load("Atlas/BonusBuilding/" + PlayerPrefs.GetString("SelectedBuildingName") + "_") as GameObject;
						Debug.Log(AtlasRef.name);
						CardSprite.atlas = AtlasRef.GetComponent<UIAtlas>();

						if(!isStartBuilding){
							Card.transform.localScale = new Vector3(0.6f,0.6f, 0);
							CardSprite.SetDimensions(190, 190);
						}else{
							Card.transform.localScale = new Vector3(1,1, 0);
							CardSprite.SetDimensions(130, 130);
						}
						Debug.Log(PBAnim.namePrefix);
						PBAnim.enabled = true;
					}	
				}
				
				Debug.Log("OwnerBuilderOwnerBuilderOwnerBuilder");
				
				if(Card.tag == "BonusBuilding"){
					// Second pass for bonus cards: besides the board card, a list copy is added to
					// the owner's bonus scroll.
					PlayerPrefs.SetInt("Construction", 0);
										
					//201241 MULTIFIX BONUS
					int PID;
					// In single player the owner comes from PlayerPrefs "CurrentPlayer"; in
					// multiplayer from the Build argument.
					if(!GM.Multiplayer){
						PID = PlayerPrefs.GetInt("CurrentPlayer");
					}else{
						PID = PlayerID;
					}
					
					
					GameObject BonusCard2 = Instantiate(Resources.Load<GameObject>(Space.tag + "s/" + Space.name));
					BonusCard2.transform.parent = BonusScroll[PID].transform;
					
					// Layout from the counter: with BonusCounter 3 the copy goes to (1.5, -320)
					// and the counter then becomes 4.
					BonusCard2.transform.localPosition = new Vector3(1.5f, (-50 - 90 * BonusCounter[PID]), 0);
					BonusCard2.transform.localScale = new Vector3(0.77f, 0.7f, 0);
					Debug.Log("BonusCounter:" + BonusCounter[PID]);
					Debug.Log("Is_START_B:" + isStartBuilding);
					
					Debug.Log("BBP feltöltése");				
					Debug.Log("ID:" + PID + " Name:" + BonusCard2.name);		
					BonusBuildingProperties BBP2 = BonusCard2.GetComponent<BonusBuildingProperties>();
					
					BBP2.LSC = LSC;
					BBP2.ID = PID;
					BoxCollider BCardCollider2 = BonusCard2.GetComponent<BoxCollider>();
					BCardCollider2.enabled = true;
					// The board card's sprite takes the list copy's sprite name after the copy is
					// switched to the mini atlas.
					sprite = Card.GetComponent<UISprite>();
					
					
					
					CardSprite = BonusCard2.GetComponent<UISprite>();
					SpriteName = CardSprite.spriteName;
					
					CardSprite.atlas = BonusMini;
					sprite.spriteName = SpriteName;

					SBC = BonusCard2.GetComponent<SelectBuildingCard>(); //Ezt lehetne globalizálni de nem javaslom a belső működését nem ismerjük eléggé
					Destroy(SBC);
					
					Debug.Log(BonusCard2);
					
					BonusCard2.name = PlayerPrefs.GetString("SelectedBuildingName");
					
					// The counter is raised before the start-building path, whose coroutine lowers
					// it again after rebuilding the list.
					BonusCounter[PID]++;
					
					StartCoroutine(SetName(this.Player));
					
					// A start building rebuilds the bonus list and reparents Card into SPlace1, so
					// both slot references must be set.
					if(isStartBuilding){
						StartingBuildingFunction();
					}
					
					// Start buildings are saved by column only, board buildings by cell.
					if(isStartBuilding){
						playerUpdate.StartBuildings[this.Player, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}else{
						playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}
			
					
					// Counts bonus buildings per player in "BonusBuilding<ID>".
					PlayerPrefs.SetInt ("BonusBuilding" + this.Player, PlayerPrefs.GetInt("BonusBuilding" + this.Player) + 1);	
					
					// Triggers the bonus tab's ProcessOrBonus click handler.
					ProcessOrBonus POB2 = BonusBuildingTab.GetComponent<ProcessOrBonus>();
					POB2.OnClick();
					
				}
				
				// Egyélebként immediate
				if(Card.tag == "ImmediateBuilding"){
										
					SBC = Card.GetComponent<SelectBuildingCard>();
					// Score comes from the SelectBuildingCard, which is still readable because its
					// removal takes effect only at the end of the frame.
					PRM.AddScore(this.Player, SBC.Score);
					
					// A start card moves into the slot itself and the slot's first child is
					// destroyed.
					if(isStartBuilding){
						Card.transform.SetParent(Space.transform);
						Card.transform.localScale = new Vector3(0.62f, 0.88f, 0);
						GameObject kill = Space.transform.GetChild(0).gameObject;
						Destroy(kill);
					}
					
					CardSprite = Card.GetComponent<UISprite>();
					
					Debug.Log("CARDSPRITENAME:" + CardSprite.spriteName);
					
					Destroy(SBC);
					
					IBP = Card.GetComponent<ImmediateBuildingProperties>();
					
					// The neighbour counts worked out earlier pass to the building's properties
					// component.
					IBP.AdjacentNumber = LSCAdjacents;
					IBP.PondAdjacentNumber = LSCPondAdjacents;
					
					Immediate_Gai GetI = GameObject.Find("Immediate_Gai").GetComponent<Immediate_Gai>();


					
					Debug.Log("LSCPondAdjacents:" + LSCPondAdjacents);
					
					Debug.Log("LSCAdjacents:" + LSCAdjacents);
					
					//Tavern Epites ha tavernt építünk akkor bejegyezzük hogy mire épiltük rá.
					PlayerPrefs.SetString("CurrentBuilding", Space.name);
					
					// For a Tavern, each non-null neighbour's name is stored as
					// "TavernAdjacent<i>" with the neighbour's index.
					if(PlayerPrefs.GetString("CurrentBuilding") == "Tavern"){
						Debug.Log("////////////////////////////////////////////////////////////////////////////////////////////////");
						for(int i = 0; i< LSC.Adjacent.Length; i ++){
							if(LSC.Adjacent[i] != null){
								PlayerPrefs.SetString("TavernAdjacent" + i, LSC.Adjacent[i].name);
							}
						}
					}	
					
					// The properties component is enabled only on the client that built it and
					// only for a player whose "Player<N>IsDroid" flag is 0.
					if(PlayerPrefs.GetInt ("Player" + this.Player + "IsDroid") == 0 && PlayerPrefs.GetInt("OwnerBuilder") == 1){
						IBP.enabled = true;
					}
					
					//START BUILDING, tulajdonképpen ezt úgy kell értelmezni hogy a Túra indításakor rakunk le ezeket a buildingokat, tmindenki 3 _t rak le
					//itt más a menete.
					if(isStartBuilding){
						StartingBuildingFunction();
					}
					
					if(isStartBuilding){
						playerUpdate.StartBuildings[this.Player, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}else{
						playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}
				}
				
				
				if(Card.tag == "ProcessingBuilding"){
					// Processing cards follow the bonus pattern: a list copy goes into the owner's
					// processing scroll, the score is added, and the processing tab is clicked.
					PlayerPrefs.SetInt("Construction", 0);
											
					//201241 MULTIFIX PROCESSING
					int PID;
					if(!GM.Multiplayer){
						PID = PlayerPrefs.GetInt("CurrentPlayer");
					}else{
						PID = PlayerID;
					}
					
					GameObject ProcessingCard2 = Instantiate(Resources.Load<GameObject>(Space.tag + "s/" + Space.name));
					ProcessingCard2.transform.parent = ProcessingScroll[PID].transform;
					
					// Example: with two processing cards already listed, the new copy goes to y =
					// -50 - 80 * 2 = -210.
					ProcessingCard2.transform.localPosition = new Vector3(0, (-50 -80 * ProcessingCounter[PID]), 0);
					ProcessingCard2.transform.localScale = Minta.transform.localScale ;
					
					BoxCollider PCardCollider = ProcessingCard2.GetComponent<BoxCollider>();
					PCardCollider.enabled = true;
					CardSprite = ProcessingCard2.GetComponent<UISprite>();
					SpriteName = CardSprite.spriteName;
					
					CardSprite.atlas = ProcessingMini;
					CardSprite.spriteName = SpriteName;
					
					SBC = ProcessingCard2.GetComponent<SelectBuildingCard>();
					// Processing score is read from the list copy's SelectBuildingCard, not from
					// the board card.
					PRM.AddScore(this.Player, SBC.Score);
					
					Destroy(SBC);

					ProcessingCard2.name = PlayerPrefs.GetString("SelectedBuildingName");
					
					ProcessingCounter[PID]++;
	
					// The list copy's popup is keyed by the building name and marked as a list
					// entry.
					PUS = ProcessingCard2.GetComponent<PopUpSwitcher>();
					PUS.PopUpOCN = PlayerPrefs.GetString("SelectedBuildingName");
					PUS.IsListCard = true;
					

					//SAVE rész
					if(isStartBuilding){
						playerUpdate.StartBuildings[this.Player, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}else{
						playerUpdate.Landscape[this.Player, LSC.y, LSC.x] = PlayerPrefs.GetString("SelectedBuildingName");
					}
					
					// Counts processing buildings per player in "ProcessingBuilding<ID>".
					PlayerPrefs.SetInt ("ProcessingBuilding" + this.Player, PlayerPrefs.GetInt("ProcessingBuilding" + this.Player) + 1);	
					
					ProcessOrBonus POB = ProcessingBuildingTab.GetComponent<ProcessOrBonus>();
					POB.OnClick();
				}

				//Sprite default beállítása
				CardSprite.spriteName = SpriteName;
				
				
				//A legvégén be kérjük a kártyát és meghívjuk a kártyán beegyezett parancsokat
				Card = GameObject.Find(Card.name);
				// Card was just looked up again with GameObject.Find by name, which returns the
				// first active object in the scene with that name.
				SBC = Card.GetComponent<SelectBuildingCard>(); //Ezt lehetne globalizálni de nem javaslom a belső működését nem ismerjük eléggé
				Destroy(SBC);

				//LAndscape nyomtávoskövetés
				PPA.enabled = false;
				
				// Nature slots and cards get their numbered name, such as "Pond3"; other cards
				// keep the plain building name.
				sprite = Card.GetComponent<UISprite>();
				if(Space.name == "Grove" || Space.name == "Pit" || Space.name == "Pond"){
					Space.name = NatureName;
					Card.name = NatureName;
				}else{
					Card.name = PlayerPrefs.GetString("SelectedBuildingName");
				}
				
			}
		}
		
		
		
		//Large Titleshoz is ugyan ez az eljárás!
		foreach(Transform Space in LandscapeLarge[this.Player]){
			// Large-map pass for the same slot. It builds a second card, makes it drag the whole
			// large map, and for Nature pairs it with the small-map card.
			if(Space.name == placeName){
				//Large méretű kijelölt LS
				Space.name = PlayerPrefs.GetString("SelectedBuildingName");
				Debug.Log("sssss:" + Space.name);
			
				Debug.Log("LSL Bould");
				
				GameObject Card2;
				
				
				// Large-map Nature cards load the same resource as the small ones but lose their
				// sprite animation.
				if(Space.name == "Pond" || Space.name == "Pit" || Space.name == "Grove"){
					Card2 = Instantiate(Resources.Load<GameObject>(Space.name));
					
					Destroy(Card2.GetComponent<UISpriteAnimation>());
					
				} //Itt épp odafigyelünk mélyen hogy mindenhez járjon le a building properties.
				else{
					Space.tag = PlayerPrefs.GetString("SelectedBuildingTag");
					Card2 = Instantiate(Resources.Load<GameObject>(Space.tag + "s/" + Space.name));
					Debug.Log(Space.tag + "s/" + Space.name);
					// After 0.1 s this resets the scale of each child of the large card.
					StartCoroutine(SetBuildingName(Card2.transform));
					
					
				}
				
				Card2.transform.position = Space.transform.position;
				Card2.transform.SetParent(Space.transform.parent);
				
				//Drag sztori
				if(isStartBuilding){
					// isStartBuilding still holds the value set by the small-map pass. For a start
					// slot the large slot's first child is replaced by this card.
					Debug.Log("OOOOPPASDASDSA");
					Destroy (SPlace2.transform.GetChild(0).gameObject);
					Card2.transform.SetParent(SPlace2.transform);
				}
				
				// Dragging the card moves the large map's parent, because that parent is the drag
				// target.
				UIDragObject Egyszazeves = Card2.AddComponent<UIDragObject>();
				Egyszazeves.target = LandscapeLarge[this.Player].transform.parent;
				Egyszazeves.dragEffect = UIDragObject.DragEffect.None;
				
				
				//SELECTED textúra törlése (animáció)
				SBC = Card2.GetComponent<SelectBuildingCard>();
				Destroy(SBC);
				
				sprite = Card2.GetComponent<UISprite>();
				
				SpriteName = sprite.spriteName;
				
				// Large cards have a fixed size and scale whatever their type.
				sprite.SetDimensions(180, 124);
				Card2.transform.localScale = new Vector3(0.62f, 0.87f, 0);
	
				Card2.name = PlayerPrefs.GetString("SelectedBuildingName");
				Space.name = PlayerPrefs.GetString("SelectedBuildingName");
				
				Card2.name = PlayerPrefs.GetString("SelectedBuildingName");
				
				if(Space.name == "Grove" || Space.name == "Pit" || Space.name == "Pond"){
					sprite.atlas = LSA;
					switch(Space.name){
						case "Grove":
							// The counters were already raised in the small-map pass, so the large
							// copy gets the same name, for example "Pond3" on both maps.
							NatureName = PlayerPrefs.GetString("SelectedBuildingName") + GroveNumber[this.Player];
							break;
						case "Pit":
							NatureName = PlayerPrefs.GetString("SelectedBuildingName") + PitNumber[this.Player];
							break;
						case "Pond":
							NatureName = PlayerPrefs.GetString("SelectedBuildingName") + PondNumber[this.Player];
							break;
					}
					
					// Large Nature cards use the "_" variant of the sprite from the landscape
					// atlas.
					sprite.spriteName = SpriteName + "_";
					Space.name = NatureName;
					Card2.name = NatureName;
					Transform tmpTransform = Card2.transform.GetChild(0); 	
					tmpTransform.localScale = new Vector3(0.6f, 0.6f, 0f); 
					tmpTransform.localPosition = new Vector3(72, 47, 0); 
				}
				
				UISprite tmpspr = Space.GetComponent<UISprite>();
				tmpspr.enabled = false;
				
				// Hides the markers of every Pond, Pit and Grove slot on both maps.
				DeleteX();
				
				// Each copy's DeleteNature.Pair points to the other copy, and both cards need a
				// first child that carries DeleteNature.
				if(Card2.tag.StartsWith("Grove") || Card2.tag.StartsWith("Pit") || Card2.tag.StartsWith("Pond")){
					DeleteNature LargeDN = Card.transform.GetChild(0).GetComponent<DeleteNature>();
					DeleteNature SmallDN = Card2.transform.GetChild(0).GetComponent<DeleteNature>();
					LargeDN.Pair = Card2;
					SmallDN.Pair = Card;
				}
				
				// With IsSelected 0 and HaveTitles still true, the next Update runs DeleteTitles
				// and clears the placement marks.
				PlayerPrefs.SetInt ("IsChanged", 0);
				
				PlayerPrefs.SetInt ("IsSelected", 0);
				
				StatusActive = false;
				
			}
		}
	
		
	}
	
	/// <summary>
	/// Runs after a start building is placed. It removes the matching entry from the player's bonus
	/// list, then destroys and re-creates the remaining cards so they sit in consecutive positions
	/// again.
	/// </summary>
	IEnumerator DestroyBonusListItem()
	{

		GameObject BonusList = BonusLists[this.Player];

        // LSC.x is the start slot's column: 0, 1 and 2 each remove one fixed entry, and any other
        // column removes nothing.
        switch (LSC.x){
			case 0:
			foreach(Transform child in BonusList.transform){
				if(child.name == "ForestGlassworks"){
				   Destroy(child.gameObject);
				}
			}
			break;
			
			case 1:
			foreach(Transform child in BonusList.transform){
				if(child.name == "GlassmakersColony"){
		           Destroy(child.gameObject);
				}
			}
			break;
			
			case 2:
			foreach(Transform child in BonusList.transform){
				if(child.name == "BrotherhoodOfTheMasons"){
		           Destroy(child.gameObject);
				}
			}
			break;
		}
		// The wait lets the destroyed entry disappear, so childCount below no longer includes it.
		yield return new WaitForSeconds(0.1f);
		
		int count = BonusList.transform.childCount;
				
		// The whole bonus list is rebuilt, so each card's LandScapeCard link is saved here before
		// the card is destroyed. bonusCardNames has 20 slots, so more than 20 remaining cards
		// would overflow it.
		tmpLSC = new LandScapeCard[count];
		
		// Destroy is deferred, so GetChild(i) keeps the same indices while this loop runs.
		for(int i = 0; i < count; i++){
			
			Debug.Log (BonusList.transform.GetChild(i).name);
			
			BonusBuildingProperties BBP = BonusList.transform.GetChild(i).GetComponent<BonusBuildingProperties>();
			if(BBP.LSC !=null){
							
				tmpLSC[i] = BBP.LSC;
				
			}else tmpLSC[i] = null;
			
			bonusCardNames[i] = BonusList.transform.GetChild(i).name;
			Destroy (BonusList.transform.GetChild(i).gameObject);
			
		}
		
		for(int i = 0; i < count; i++){
			
			Debug.Log(bonusCardNames[i]);
			
			// Re-created from "BonusBuildings/<name>" and placed at y = -50 - 90 * i; four
			// remaining cards go to -50, -140, -230 and -320.
			GameObject BonusCard = Instantiate(Resources.Load<GameObject>("BonusBuildings/" + bonusCardNames[i]));
			BonusCard.transform.parent = BonusScroll[this.Player].transform;
			
			BonusCard.transform.localPosition = new Vector3(1.5f, (-50 - 90 * i), 0);
			BonusCard.transform.localScale = new Vector3(0.77f, 0.7f, 0);
			BoxCollider BCardCollider = BonusCard.GetComponent<BoxCollider>();
			BCardCollider.enabled = true;
			
			BonusBuildingProperties BBP = BonusCard.GetComponent<BonusBuildingProperties>();
			BBP.LSC = tmpLSC[i];
			BBP.ID = this.Player;
			
			CardSprite = BonusCard.GetComponent<UISprite>();
			SpriteName = CardSprite.spriteName;
			
			CardSprite.atlas = BonusMini;

			SBC = BonusCard.GetComponent<SelectBuildingCard>(); //Ezt lehetne globalizálni de nem javaslom a belső működését nem ismerjük eléggé
			Destroy(SBC);
			
			BonusCard.name = bonusCardNames[i];
			
			StartCoroutine(SetName(this.Player));
		}
		
		// Undoes the increment Build made for the start card, whose list entry was removed above.
		BonusCounter[this.Player]--;
	}
	
	/// <summary>
	/// After 0.1 s, gives every card in the player's bonus list a nameLabel at scale 1.5 and local
	/// y 35. The delay covers cards created in the same frame.
	/// </summary>
	public IEnumerator SetName(int ID) {
		
		Debug.Log("SetName:" + ID);
		
		GameObject BonusList = BonusLists[ID];
		
		yield return new WaitForSeconds(0.1f);
		
		int count = BonusList.transform.childCount;
		
		for (int i = 0; i < count; i++){
			foreach(Transform Label in BonusList.transform.GetChild(i).transform){
				if(Label.name == "nameLabel"){
					Label.localScale = new Vector3(1.5f, 1.5f, 0f);
					Label.localPosition = new Vector3(0, 35, 0f);
				}
			}
		}
		
	}
	
	/// <summary>
	/// After 0.1 s, sets every direct child of the card to scale 1.
	/// </summary>
	IEnumerator SetBuildingName(Transform Card2) {
							
			yield return new WaitForSeconds(0.1f);
			foreach(Transform NameTrans in Card2.transform){
				UILabel UIName = NameTrans.GetComponent<UILabel>();
				NameTrans.localScale = new Vector3(1f, 1f, 0f);
			}
			
		
	}

	/// <summary>
	/// Records which start slot was built, clears the large slot's children, moves Card into the
	/// small slot and starts the bonus-list rebuild. SPlace1 and SPlace2 must already be set by
	/// SetTitles or by the remote branch of Build.
	/// </summary>
	void StartingBuildingFunction(){
		
		// The checks test the slot's name, not the child's, so each StartBuildingN update happens
		// only when the slot has children. If SPlace1 is the slot Build just renamed, these checks
		// no longer match.
		foreach(Transform ST in SPlace1.transform){
			if(SPlace1.name == "PlaceGlassWorks"){
		
				StartBuilding1 = PlayerPrefs.GetString("SelectedBuildingName");
			}else if(SPlace1.name == "PlaceGlassmakers"){
				
				StartBuilding2 = PlayerPrefs.GetString("SelectedBuildingName");
		
			}else if(SPlace1.name == "PlaceBrotherhood"){
				
				StartBuilding3 = PlayerPrefs.GetString("SelectedBuildingName");
			
			}
			
		}
		
		// Build renames the large slot only after this runs, so here the "Place..." name still
		// matches and sets StartBuildingN. Every child of the large slot is then destroyed.
		foreach(Transform ST in SPlace2.transform){
			if(SPlace2.name == "PlaceGlassWorks"){
		
				StartBuilding1 = PlayerPrefs.GetString("SelectedBuildingName");
				
			}else if(SPlace2.name == "PlaceGlassmakers"){
				
				StartBuilding2 = PlayerPrefs.GetString("SelectedBuildingName");
				
			}else if(SPlace2.name == "PlaceBrotherhood"){
				
				StartBuilding3 = PlayerPrefs.GetString("SelectedBuildingName");
				
			}
			
			Destroy(ST.gameObject);
		}
		
		//Nagyobbik Start Building törlése
		Destroy (SPlace1.transform.GetChild(0).gameObject);
		
		// Card becomes a child of the small start slot at scale 1, replacing the child destroyed
		// just before.
		Card.transform.SetParent(SPlace1.transform);
		
		Card.transform.localScale = new Vector3(1f, 1f, 0);
		
		//BonusList DESTROY & Update counter
		StartCoroutine(DestroyBonusListItem());
	}
}
