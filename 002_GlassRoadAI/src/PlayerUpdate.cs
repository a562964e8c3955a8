/*
 * Builds an AI game state for any player slot chosen by ID and runs the GlassRoadAI simulation on
 * it. Start fills landscapes, start buildings and "null" specialist markers for five slots. It
 * also creates one Strategy2 for each player from slot 1 up to GM.NumberOfPlayers and sets the
 * AISimulation preference to 0. refAI(ID) copies into a fresh state the visible building board,
 * the undealt stacks of the three Spawn_BuildingCards spawners, and that slot's raw materials,
 * landscape and specialist cards. It then simulates the state, passes it to SelectCommand and
 * releases it. Update logs slot 1's landscape when L is pressed, and UpdatePlayerData copies slot
 * 1 of the landscape manager's grids.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerUpdate : MonoBehaviour 
{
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
	public PlayerRawMaterials PRM;
	/// <summary>
	/// Declared 5 by 4 by 5, but Start replaces it with five slots of 5 rows by 4 columns, indexed
	/// as [slot, row, column].
	/// </summary>
	public string[,,] Landscape = new string[5, 4, 5];
	
	public GameMotor GM;
	public SelectCommand SC;

	public Spawn_BuildingCards Processing;
	public Spawn_BuildingCards Immediate;
	public Spawn_BuildingCards Bonus;

	public bool AISimulation;

	/// <summary>
	/// Holds one row of three start building names for each slot, indexed by ID.
	/// </summary>
	public string[,] StartBuildings = new string[5, 3];
	
	/// <summary>
	/// Holds a specialist name for each slot, where the string "null" means none.
	/// </summary>
	public string[] CurrentSpecialist = new string[5];
	
	public int[,] Ponds = new int[4, 5];
	public int[,] Pits = new int[4, 5];
	public int[,] Groves = new int[4, 5]; 
	
	/// <summary>
	/// These strategies last across refAI calls, one for each player slot starting at index 1;
	/// Start never fills index 0.
	/// </summary>
	private GlassRoadAI.Strategy[] aiStrategy = new GlassRoadAI.Strategy[5];
	
	/// <summary>
	/// Collects one landscape row at a time for the L-key log.
	/// </summary>
	private string rowText;
	// Use this for initialization
	void Start () 
	{
		DB = gameObject.GetComponent<DataBase>();

		Landscape = new string[,,]
		{
			{
				{"Forest", "Forest", "Forest", "Forest"},
				{"Grove", "Pit", "Forest", "Forest"},
				{"Pond", "Place", "Grove", "Pond"},
				{"Pit", "Place", "Forest", "Forest"},
				{"Forest", "Forest", "Forest", "Forest"}
			}, 
			{
				{"Forest", "Forest", "Forest", "Forest"},
				{"Grove", "Pit", "Forest", "Forest"},
				{"Pond", "Place", "Grove", "Pond"},
				{"Pit", "Place", "Forest", "Forest"},
				{"Forest", "Forest", "Forest", "Forest"}
			}, 
			{
				{"Forest", "Forest", "Forest", "Forest"},
				{"Grove", "Pit", "Forest", "Forest"},
				{"Pond", "Place", "Grove", "Pond"},
				{"Pit", "Place", "Forest", "Forest"},
				{"Forest", "Forest", "Forest", "Forest"}
			},
			{
				{"Forest", "Forest", "Forest", "Forest"},
				{"Grove", "Pit", "Forest", "Forest"},
				{"Pond", "Place", "Grove", "Pond"},
				{"Pit", "Place", "Forest", "Forest"},
				{"Forest", "Forest", "Forest", "Forest"}
			},
			{
				{"Forest", "Forest", "Forest", "Forest"},
				{"Grove", "Pit", "Forest", "Forest"},
				{"Pond", "Place", "Grove", "Pond"},
				{"Pit", "Place", "Forest", "Forest"},
				{"Forest", "Forest", "Forest", "Forest"}
			}
		}; 
		
		StartBuildings = new string[,]{
			{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"}, 
			{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"},
			{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"},
			{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"},
			{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"}
		}; 

		CurrentSpecialist = new string[]{"null", "null", "null", "null", "null"};

		// The loop starts at 1, so player IDs count from 1: with 3 players, slots 1 to 3 each get
		// a Strategy2.
		for(int j = 1; j < GM.NumberOfPlayers + 1; j++) 
		{
			aiStrategy[j] = new GlassRoadAI.Strategy2 ();
		}

		PlayerPrefs.SetInt ("AISimulation", 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.L))
		{
			for(int j = 0; j < 5; j++)
			{
				for(int i = 0; i < 4; i++)
				{
					// rowText starts as null, and C# concatenation treats null as empty, so the
					// first row logs as "Forest Forest Forest Forest ".
					rowText = rowText + Landscape[1, j, i] + " ";
				}
				Debug.Log(rowText);
				// Cleared after each row so that rows don't run together in the log.
				rowText = string.Empty;
			}
		}
	}
	
	public void UpdatePlayerData()
	{
		for(int j = 0; j < 5; j++)
		{
			for(int i = 0; i < 4; i++)
			{
				// Copies slot 1 with the axes swapped, so LSM.Pits[1, 3, 0] goes to Pits[0, 3].
				Ponds[i,j] = LSM.Ponds[1,j,i];
				Pits[i,j] = LSM.Pits[1,j,i];
				Groves[i,j] = LSM.Groves[1,j,i];
			}
		}
	}
	
	public void refAI(int ID)
	{
		// The key is built from ID, so ID 2 reads "AI2SimulationDuration". Unity's GetFloat
		// returns 0 when the key is missing.
		GlassRoadAI.Settings.simulationDuration = PlayerPrefs.GetFloat("AI" + ID + "SimulationDuration"); 

		int SCIH = GM.SCIH(); // specialist(s) in hand

		Debug.Log(SCIH);

		// The board is 4 columns wide with fewer than four players and 5 wide otherwise. These
		// static Settings are shared with every other caller.
		if(GM.NumberOfPlayers < 4)
			GlassRoadAI.Settings.bbWidth = 4;
		else
			GlassRoadAI.Settings.bbWidth = 5;
		
		GlassRoadAI.Settings.bbHeight = 3;
		GlassRoadAI.Settings.gameRounds = GM.RoundNumber;
		GlassRoadAI.Settings.cardRounds = GM.CardRoundNumber;
		GlassRoadAI.Settings.specialistsInHand = 5;

		GlassRoadAI.GameState gameState = new GlassRoadAI.GameState();
		gameState.init();
		// Converts GameMotor's counters to start from zero, so GM.CardRound 1 becomes cardRound 0.
		gameState.gameRound = GM.Round - 1; 
		gameState.cardRound = GM.CardRound - 1;

		Debug.Log("================================================== " + ID + " ============================================================");

		// Row 0 holds processing cards, row 1 immediate cards and row 2 bonus cards. A "null" name
		// leaves the slot empty.
		for (int i = 0; i < GlassRoadAI.Settings.bbHeight; i++) 
		{
			for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++) 
			{
				switch (i)
				{
				case 0: // processing cards
					gameState.buildingBoard.buildings[i,j] = DB.ProcessingCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.ProcessingCards[j]);
					break;
				case 1: // immedaite cards
					gameState.buildingBoard.buildings[i,j] = DB.ImmedaiteCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.ImmedaiteCards[j]);
					break;
				case 2: // bonus cards
					gameState.buildingBoard.buildings[i,j] = DB.BonusCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.BonusCards[j]);
					break;
				}
			}
		}

		// The stacks are replaced with new lists, so they hold only the cards the spawners have
		// not yet dealt.
		gameState.buildingBoard.processingBuildingStack = new List<GlassRoadAI.Building>();
		gameState.buildingBoard.immediateBuildingStack = new List<GlassRoadAI.Building>();
		gameState.buildingBoard.bonusBuildingStack = new List<GlassRoadAI.Building>();
		string cardName = string.Empty;

		// Takes the cards from the spawner's counter through index 30 in shuffled order, with
		// RandomNumbers[i] choosing which name. A ProcessingCounter of 10 gives 21 cards, and 31
		// or more gives an empty stack.
		for (int i=Processing.ProcessingCounter; i<31; i++) 
		{
			cardName = Processing.ProcessingCards [Processing.RandomNumbers [i]];
			gameState.buildingBoard.processingBuildingStack.Add (GlassRoadAI.Building.instantiate(cardName));
		}

		for (int i=Immediate.ImmediateCounter; i<31; i++) 
		{
			cardName = Immediate.ImmediateCards [Immediate.RandomNumbers [i]];
			Debug.Log (cardName);
			gameState.buildingBoard.immediateBuildingStack.Add (GlassRoadAI.Building.instantiate(cardName));
		}

		for (int i=Bonus.BonusCounter; i<31; i++) 
		{
			cardName = Bonus.BonusCards [Bonus.RandomNumbers [i]];
			gameState.buildingBoard.bonusBuildingStack.Add (GlassRoadAI.Building.instantiate(cardName));
		}

		Debug.Log("=========================================================================================================================");

		// The same Strategy instance is reused for this ID on every call, so any state it keeps
		// carries over.
		gameState.player.strategy = aiStrategy[ID];

		// ID indexes each PlayerRawMaterials array directly.
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue[ID];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue[ID];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue[ID];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue[ID];
		
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue[ID];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.SAND] = PRM.SandValue[ID];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue[ID];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue[ID];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue[ID];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue[ID];
		
		for (int i = 0; i < 5; i++) 
		{
			for (int j = 0; j < 4; j++) 
			{
				// Cells named "Place" become empty, and the other cells of this ID's slot are
				// instantiated by name.
				gameState.player.landscape.buildings[i,j] = Landscape[ID,i,j] == "Place" ? null : GlassRoadAI.Building.instantiate(Landscape[ID, i, j]);
			}
		}
		
		gameState.player.landscape.startBuildings[0] = GlassRoadAI.Building.instantiate(StartBuildings[ID, 0]);
		gameState.player.landscape.startBuildings[1] = GlassRoadAI.Building.instantiate(StartBuildings[ID, 1]);
		gameState.player.landscape.startBuildings[2] = GlassRoadAI.Building.instantiate(StartBuildings[ID, 2]);
		
		if (SCIH > 0)
		{
			// The grid is found by ID rather than by GM.CurrentPlayer. Its first five children are
			// read, and any named "Eaten" are skipped.
			GameObject cardList = GameObject.Find("CardList" + ID + "Grid");

			Debug.Log("[" + SCIH + "]" + "Card in AI hand:");
			for (int i = 0; i < 5; i++)
			{
				Transform card = cardList.transform.GetChild(i);
				if(card.name != "Eaten"){
					Debug.Log(card.name);
					gameState.player.specialistsInHand.Add(GlassRoadAI.Specialist.instantiate(card.name));
				}
			}
		}

		Debug.Log (CurrentSpecialist[ID]);
		
		if (CurrentSpecialist[ID] != "null")
		{
			gameState.player.currentSpecialist = GlassRoadAI.Specialist.instantiate(CurrentSpecialist[ID]);
		}
		else 
		{
			gameState.player.currentSpecialist = null;
		}
		
		// When GM.CardFunctions equals 2 the specialist is just played; any other value makes it
		// forced.
		if (GM.CardFunctions == 2)
		{
            Debug.Log("JUST_PLAYED");
            gameState.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.JUST_PLAYED;
		}
		else 
		{
            Debug.Log("FORCED");
			gameState.player.currentSpecialistState = GlassRoadAI.Player.SpecialistStates.FORCED;
		}
		
		GlassRoadAI.Simulation simulation = new GlassRoadAI.Simulation();
		
		GlassRoadAI.GameState result = simulation.simulate(gameState, 0);

        // SCommand is given gameState, the object that was passed to simulate. release comes next,
        // so SCommand has to finish using the state before it returns.
        SC.SCommand(gameState);
        gameState.release();
	}
}
