/*
 * Builds a snapshot of player two's game state and hands it to the GlassRoadAI simulation. Start
 * sets a fixed landscape, three start buildings and an empty specialist marker, and Update can
 * dump that landscape to the log. UpdatePlayerData pulls this player's pond, pit and grove grids
 * from LSM. refAI fills a GameState from the shared board in DB, player two's goods in PRM, the
 * landscape and the cards in the hand grid, simulates it and sends it to SC.SCommand. Slot 2
 * selects this player in LSM and PRM, and refAI depends on Start having assigned DB.
 */
using UnityEngine;
using System.Collections;

public class Player2 : MonoBehaviour {
	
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
	/// Start swaps in a 5-by-4 array, rows first, matching the loops in Update and refAI; "Place"
	/// means an empty cell.
	/// </summary>
	public string[,] Landscape = new string[4,5];
	public string[] StartBuildings = new string[3];
	/// <summary>
	/// Filled by UpdatePlayerData from LSM with row and column swapped.
	/// </summary>
	public int[,] Ponds = new int[4,5];
	public int[,] Pits = new int[4,5];
	public int[,] Groves = new int[4,5];
	public PlayerRawMaterials PRM;
	public GameMotor GM;
	public SelectCommand SC;
	/// <summary>
	/// A specialist name, or the string "null" when none is held; refAI turns it into a Specialist
	/// or a null reference.
	/// </summary>
	public string CurrentSpecialist;
	// Use this for initialization
	void Start () {
		
		// The DataBase on this GameObject provides the card rows that refAI places on the board.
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
		
		CurrentSpecialist = "null";
	}
	
	void Update () {

		// Pressing the 1 key logs all 20 landscape cells with their row and column.
		if(Input.GetKeyDown(KeyCode.Alpha1)){
			for (int i =0;i <5;i++){
				for (int j=0;j<4;j++){
					UnityEngine.Debug.Log("[" + i + "," + j + "]:" + Landscape[i,j]);
				}
			}
		}
	}
	
	public void UpdatePlayerData(){
		
		for(int i = 0; i < 5;i++){
			for(int j = 0; j < 4;j++){
				// LSM slot 2 is player two; LSM.Pits[2,0,3] is stored in Pits[3,0].
				Ponds [j,i] = LSM.Ponds [2,i, j];
				Pits [j,i] = LSM.Pits [2,i,j];
				Groves [j,i] = LSM.Groves [2,i,j];
			}
			
		}
	}
	public void refAI(){
		// Only a result above zero from GM.SCIH makes refAI read the hand grid below.
		int cardNum = GM.SCIH ();
		//Initialize Settings
		//Basic
		if (GM.NumberOfPlayers < 4) {
			// These static Settings are shared with every other caller, so this overwrites them;
			// the board width is 4 below four players and 5 from four players up.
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
		// Both counters drop by one, e.g. CardRound 3 becomes cardRound 2.
		gs.cardRound = GM.CardRound - 1;
		
		UnityEngine.Debug.Log("================================================ Player 2 ============================================================");
		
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
					// The three rows hold processing, immediate and bonus cards in that order; the
					// string "null" leaves a cell empty, and DB's arrays must be at least bbWidth
					// long.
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
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue [2];
		// Slot 2 of every PRM array holds player two's stock, and the wheels are filled from that
		// slot alone.
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue [2];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue [2];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue [2];
		
		// Glass
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue [2];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.SAND] = PRM.SandValue [2];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue [2];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue [2];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue [2];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue [2];
		
		for (int j = 0; j < 5; j++){
			for (int k = 0; k < 4; k++){
				// Cells named "Place" stay empty; every other name becomes a building.
				gs.player.landscape.buildings[j,k] = Landscape[j,k] == "Place" ? null : GlassRoadAI.Building.instantiate(Landscape[j,k]);
			}
		}
		
		// Start Buildings
		gs.player.landscape.startBuildings[0] = GlassRoadAI.Building.instantiate(StartBuildings[0]);
		gs.player.landscape.startBuildings[1] = GlassRoadAI.Building.instantiate(StartBuildings[1]);
		gs.player.landscape.startBuildings[2] = GlassRoadAI.Building.instantiate(StartBuildings[2]);
		
		//Specialist In Hand
		if (cardNum > 0) {
			// The hand grid is looked up by GM.CurrentPlayer, so CurrentPlayer 2 finds
			// "CardList2Grid"; five children are read and "Eaten" ones are left out.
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
		// Logs the static hand size set above, which is 5 here, not the number of cards just
		// added.
		UnityEngine.Debug.Log ("SPECIALIST IN HAND: " + GlassRoadAI.Settings.specialistsInHand);
		UnityEngine.Debug.Log (CurrentSpecialist);
		if (CurrentSpecialist != "null") {
			gs.player.currentSpecialist = GlassRoadAI.Specialist.instantiate (CurrentSpecialist);
		} else {
			gs.player.currentSpecialist = null;
		}
		// CardFunctions 2 means the current specialist was just played; every other value marks it
		// forced.
		if (GM.CardFunctions == 2) {
			UnityEngine.Debug.Log("JUST_PLAYED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.JUST_PLAYED;
		} else {
			UnityEngine.Debug.Log("FORCED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.FORCED;
		}
		// Start AI
		GlassRoadAI.Simulation sp = new GlassRoadAI.Simulation();
		// Simulation runs on gs, and that same object goes to SC.SCommand.
		GlassRoadAI.GameState rs = sp.simulate(gs, 0);
		SC.SCommand(gs);
		
	}
	
	/// <summary>
	/// Waits for the number of seconds stored under the PlayerPrefs key "AI2SimulationDuration",
	/// then sends gs to SC.SCommand, so it only has effect when started as a coroutine.
	/// </summary>
	private IEnumerator StartAI(GlassRoadAI.GameState gs) {
		yield return new WaitForSeconds(PlayerPrefs.GetFloat("AI2SimulationDuration"));
		  SC.SCommand(gs);
	}
}
