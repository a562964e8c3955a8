/*
 * Builds a snapshot of player three's game state and hands it to the GlassRoadAI simulation. Start
 * sets a fixed landscape layout, three start buildings and an empty specialist marker.
 * UpdatePlayerData copies player three's pond, pit and grove grids from LSM. refAI fills a
 * GameState with the shared board from DB, this player's goods from PRM, the landscape and the
 * hand grid's cards, then simulates it and passes it to SC.SCommand. Slot 3 selects this player in
 * LSM and PRM, and DB is only set in Start, which refAI relies on.
 */
using UnityEngine;

public class Player3 : MonoBehaviour {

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
	/// Start replaces this with five rows of four names, the shape refAI walks; "Place" marks an
	/// empty cell.
	/// </summary>
	public string[,] Landscape = new string[4,5];
	public string[] StartBuildings = new string[3];
	/// <summary>
	/// Ponds, Pits and Groves receive LSM's player-three grids with indices swapped in
	/// UpdatePlayerData.
	/// </summary>
	public int[,] Ponds = new int[4,5];
	public int[,] Pits = new int[4,5];
	public int[,] Groves = new int[4,5];
	public PlayerRawMaterials PRM;
	public GameMotor GM;
	public SelectCommand SC;
	/// <summary>
	/// Specialist name for refAI, where the string "null" stands for none.
	/// </summary>
	public string CurrentSpecialist;

	void Start () {

		// DB comes from this GameObject and holds the processing, immediate and bonus card rows.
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
	}

	public void UpdatePlayerData(){

		for(int i = 0; i < 5;i++){
			for(int j = 0; j < 4;j++){
				// Slot 3 of LSM is player three; LSM.Groves[3,2,1] is copied to Groves[1,2].
				Ponds [j,i] = LSM.Ponds [3,i, j];
				Pits [j,i] = LSM.Pits [3,i,j];
				Groves [j,i] = LSM.Groves [3,i,j];
			}
			
		}
	}
	public void refAI(){
		// refAI reads the hand only when GM.SCIH returns more than zero.
		int cardNum = GM.SCIH ();
		//Initialize Settings
		//Basic
		if (GM.NumberOfPlayers < 4) {
			// Settings are static, so this call rewrites values shared with every other user;
			// width is 4 with under four players, else 5.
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
		// Both round counters are lowered by one, so Round 2 becomes gameRound 1.
		gs.cardRound = GM.CardRound - 1;
		
		UnityEngine.Debug.Log("================================================ Player 3 ============================================================");
		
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
					// Row 0 gets processing, row 1 immediate and row 2 bonus cards; "null" keeps a
					// cell empty, and DB's arrays need at least bbWidth entries.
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
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue [3];
		// Every good is read from slot 3, player three's entry in PRM.
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue [3];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue [3];
		gs.player.wheels.brickWheel.goods [GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue [3];
		
		// Glass
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue [3];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.SAND] = PRM.SandValue [3];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue [3];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue [3];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue [3];
		gs.player.wheels.glassWheel.goods [GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue [3];
		
		for (int j = 0; j < 5; j++){
			for (int k = 0; k < 4; k++){
				// "Place" leaves the slot empty; any other name is instantiated.
				gs.player.landscape.buildings[j,k] = Landscape[j,k] == "Place" ? null : GlassRoadAI.Building.instantiate(Landscape[j,k]);
			}
		}
		
		// Start Buildings
		gs.player.landscape.startBuildings[0] = GlassRoadAI.Building.instantiate(StartBuildings[0]);
		gs.player.landscape.startBuildings[1] = GlassRoadAI.Building.instantiate(StartBuildings[1]);
		gs.player.landscape.startBuildings[2] = GlassRoadAI.Building.instantiate(StartBuildings[2]);
		
		//Specialist In Hand
		if (cardNum > 0) {
			// GM.CurrentPlayer chooses the grid, e.g. 3 gives "CardList3Grid"; its first five
			// children are read, skipping those named "Eaten".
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
		// Shows the static hand size of 5 set earlier, not how many cards were added.
		UnityEngine.Debug.Log ("SPECIALIST IN HAND: " + GlassRoadAI.Settings.specialistsInHand);
		if (CurrentSpecialist != "null") {
			gs.player.currentSpecialist = GlassRoadAI.Specialist.instantiate (CurrentSpecialist);
		} else {
			gs.player.currentSpecialist = null;
		}
		// CardFunctions 2 sets JUST_PLAYED; any other value sets FORCED.
		if (GM.CardFunctions == 2) {
			UnityEngine.Debug.Log("JUST_PLAYED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.JUST_PLAYED;
		} else {
			UnityEngine.Debug.Log("FORCED");
			gs.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.FORCED;
		}
		// Start AI
		GlassRoadAI.Simulation sp = new GlassRoadAI.Simulation();
		// The simulation works on gs, and the same gs is passed to SC.SCommand afterwards.
		GlassRoadAI.GameState rs = sp.simulate(gs, 0);
		SC.SCommand (gs);
		
	}
}
