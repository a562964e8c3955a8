/*
 * Builds a snapshot of player one's game state and hands it to the GlassRoadAI simulation. Start
 * sets a fixed landscape layout, three start buildings and an empty specialist marker.
 * UpdatePlayerData copies this player's pond, pit and grove grids out of LSM. refAI merges the
 * shared building board from DB, this player's goods from PRM, the landscape and the visible hand
 * into a GameState, runs Simulation.simulate on it and passes the state to SC.SCommand. Index 1
 * picks this player's slot in LSM and PRM, and refAI needs Start to have run first because DB is
 * only assigned there.
 */
using UnityEngine;

public class Player1 : MonoBehaviour {

	public int brick;
	public int clay;
	public int bfood;
	public int bcoal;
	public int glass;
	public int sand;
	public int gfood;
	public int gcoal;
	public int water;
	public int wood;
	public int pondNumber;
	public int groveNumber;
	public int pitNumber;
	public int forestNumber;
	
	private DataBase DB;
	
	
	public Transform BonusCardsObject;
	public Transform ProcessingCardsObject;
	public Transform ImmediateCardsObject;

	public string[] BonusCards;
	public string[] ProcessingCards;
	public string[] ImmedaiteCards;
	public LandScapeManager LSM;

	/// <summary>
	/// Start replaces this with a 5-by-4 grid (five rows of four), which is the shape refAI reads;
	/// "Place" marks a cell with no building.
	/// </summary>
	public string[,] Landscape = new string[4,5];
	public string[] StartBuildings = new string[3];
	/// <summary>
	/// Ponds, Pits and Groves hold LSM's grids for this player with the two indices swapped, and
	/// are filled by UpdatePlayerData.
	/// </summary>
	public int[,] Ponds = new int[4,5];
	public int[,] Pits = new int[4,5];
	public int[,] Groves = new int[4,5];
	public PlayerRawMaterials PRM;
	public GameMotor GM;
	public SelectCommand SC;
	/// <summary>
	/// Holds a specialist name for refAI, where the literal string "null" means no specialist.
	/// </summary>
	public string CurrentSpecialist;

	// Use this for initialization
	void Start () {

		// The DataBase component is taken from this same GameObject and supplies the building
		// board cards that refAI reads.
		DB = gameObject.GetComponent<DataBase>();
		
		Landscape = new string[,]{
			{"Forest","Forest","Forest","Forest"},
			{"Grove","Pit","Forest","Forest"},
			{"Pond","Place","Grove","Pond"},
			{"Pit","Place","Forest","Forest"},
			{"Forest","Forest","Forest","Forest"}
		};

		StartBuildings = new string[]{
			"ForestGlassworks",
			"GlassmakersColony",
			"BrotherhoodOfTheMasons"
		};

		// The text "null", not a null reference, is the sentinel that refAI tests for.
		CurrentSpecialist = "null";
	}

	void Update () {

	}


	public void UpdatePlayerData(){

		// LSM's first index 1 selects player one, and its [i,j] cell is stored at [j,i] here, so
		// LSM.Ponds[1,4,3] lands in Ponds[3,4].
		for(int i = 0; i < 5;i++){
			for(int j = 0; j < 4;j++){
				Ponds [j,i] = LSM.Ponds [1,i, j];
				Pits [j,i] = LSM.Pits [1,i,j];
				Groves [j,i] = LSM.Groves [1,i,j];
			}
	
		}
	}

	public void refAI(){
		// The value from GM.SCIH is used only to decide, when above zero, whether the hand is read
		// further down.
		int cardNum = GM.SCIH ();
		//Initialize Settings
		//Basic
		if (GM.NumberOfPlayers < 4) {
			// Settings fields are static and shared by every caller, so each refAI call overwrites
			// them; the board is 4 columns wide with fewer than four players, otherwise 5.
			GlassRoadAI.Settings.bbWidth = 4;
		}
		else {
			GlassRoadAI.Settings.bbWidth = 5;
		}
		GlassRoadAI.Settings.bbHeight = 3;
		GlassRoadAI.Settings.gameRounds = GM.RoundNumber;
		GlassRoadAI.Settings.cardRounds = GM.CardRoundNumber;
		GlassRoadAI.Settings.specialistsInHand = 5;

		GlassRoadAI.GameState gs = new GlassRoadAI.GameState ();

		//Create instance
		gs.init ();

		//Setting Turn
		gs.gameRound = GM.Round - 1;
		// Round counters are shifted down by one, so GM.Round 1 becomes gameRound 0.
		gs.cardRound = GM.CardRound - 1;

		UnityEngine.Debug.Log("================================================ Player 1 ============================================================");
		
		UnityEngine.Debug.Log(GlassRoadAI.Settings.bbHeight);
		UnityEngine.Debug.Log(GlassRoadAI.Settings.bbWidth);
		for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++){
			UnityEngine.Debug.Log(DB.ProcessingCards[j]);
		}
		for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++){
			UnityEngine.Debug.Log(DB.ImmedaiteCards[j]);
		}
		for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++){
			UnityEngine.Debug.Log(DB.BonusCards[j]);
		}
		//Using card in this turn
		for (int i = 0; i < GlassRoadAI.Settings.bbHeight; i++){
			UnityEngine.Debug.Log("i:" + i);
			for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++){
				UnityEngine.Debug.Log("j:" + j);
	
				switch( i ){
				case 0:
					UnityEngine.Debug.Log(DB.ProcessingCards[j]);
					// Row 0 takes processing cards, row 1 immediate cards and row 2 bonus cards; a
					// "null" entry leaves the cell empty instead of instantiating a building, and
					// each DB array needs at least bbWidth entries.
					gs.buildingBoard.buildings [i, j] = DB.ProcessingCards [j] == "null" ? null : GlassRoadAI.Building.instantiate (DB.ProcessingCards [j]);
					break;
				case 1:
					UnityEngine.Debug.Log(DB.ImmedaiteCards[j]);
					gs.buildingBoard.buildings [i, j] = DB.ImmedaiteCards [j] == "null" ? null : GlassRoadAI.Building.instantiate (DB.ImmedaiteCards [j]);
					break;
				case 2:
					UnityEngine.Debug.Log(DB.BonusCards[j]);
					gs.buildingBoard.buildings [i, j] = DB.BonusCards [j] == "null" ? null : GlassRoadAI.Building.instantiate (DB.BonusCards [j]);
					break;
				}
			}
		}

		UnityEngine.Debug.Log("======================================================================================================================");
		//Setting Static Player Data
		//Strategy

		gs.player.strategy = new GlassRoadAI.Strategy2();

		// Brick
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue [1];
		// Slot 1 of each PRM array is player one's amount, and the same slot is used for every
		// good.
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue [1];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue [1];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue [1];
		
		// Glass
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue [1];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.SAND] = PRM.SandValue [1];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue [1];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue [1];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue [1];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue [1];
		
		for (int j = 0; j < 5; j++){
			for (int k = 0; k < 4; k++){
				// "Place" cells become empty landscape slots, and every other name is instantiated
				// as a building.
				gs.player.landscape.buildings[j,k] = Landscape[j,k] == "Place" ? null : GlassRoadAI.Building.instantiate(Landscape[j,k]);
			}
		}
		
		// Start Buildings
		gs.player.landscape.startBuildings[0] = GlassRoadAI.Building.instantiate(StartBuildings[0]);
		gs.player.landscape.startBuildings[1] = GlassRoadAI.Building.instantiate(StartBuildings[1]);
		gs.player.landscape.startBuildings[2] = GlassRoadAI.Building.instantiate(StartBuildings[2]);
		
		//Specialist In Hand
		if (cardNum > 0) {
			// The grid is found through GM.CurrentPlayer rather than a fixed number, e.g.
			// CurrentPlayer 1 gives "CardList1Grid"; the first five children are read, and any
			// named "Eaten" are skipped.
			GameObject cardList = GameObject.Find ("CardList" + GM.CurrentPlayer + "Grid");
			UnityEngine.Debug.Log ("[" + cardNum + "]Card in AI hand:");
			for (int i = 0; i < 5; i++) {
				Transform card = cardList.transform.GetChild (i);
				if (card.name != "Eaten") {
					UnityEngine.Debug.Log (card.name);
					gs.player.specialistsInHand.Add (GlassRoadAI.Specialist.instantiate (card.name));
				}
			}
		}
		UnityEngine.Debug.Log (CurrentSpecialist);
		if (CurrentSpecialist != "null") {
			gs.player.currentSpecialist = GlassRoadAI.Specialist.instantiate (CurrentSpecialist);
		} else {
			gs.player.currentSpecialist = null;
		}
		// A CardFunctions value of 2 marks the current specialist as just played, and any other
		// value marks it forced.
		if (GM.CardFunctions == 2) {
			UnityEngine.Debug.Log("JUST_PLAYED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.JUST_PLAYED;
		} else {
			UnityEngine.Debug.Log("FORCED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.FORCED;
		}
		// Start AI
		GlassRoadAI.Simulation sp = new GlassRoadAI.Simulation();
		// The simulation runs on gs, and the same gs object is then passed to SC.SCommand.
		GlassRoadAI.GameState rs = sp.simulate(gs, 0);
		SC.SCommand (gs);
		
	}
}
