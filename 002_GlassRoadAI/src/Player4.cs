/*
 * Builds an AI game state for player slot 4 from the scene's components and runs the GlassRoadAI
 * simulation on it. Start sets a fixed 5-row by 4-column landscape, three start building names and
 * a "null" specialist marker. UpdatePlayerData copies slot 4 of the landscape manager's pond, pit
 * and grove grids. refAI reads the database's building rows, slot 4's raw-material wheels, the
 * landscape, the start buildings and the on-screen specialist cards into a fresh
 * GlassRoadAI.GameState, simulates it and passes it to SelectCommand. Start has to run before
 * refAI so that DB and Landscape are set.
 */
using UnityEngine;

public class Player4 : MonoBehaviour {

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
	
	public GameMotor GM;
	public SelectCommand SC;
	
	/// <summary>
	/// Declared 4 by 5, but Start replaces it with a grid of 5 rows by 4 columns, which is how
	/// refAI indexes it as [row, column].
	/// </summary>
	public string[,] Landscape = new string[4, 5];

	public string[] StartBuildings = new string[3];

	/// <summary>
	/// The string "null", not a null reference, means no specialist is active, and refAI compares
	/// against that string.
	/// </summary>
	public string CurrentSpecialist;

	/// <summary>
	/// UpdatePlayerData fills these with [column, row] indices, transposed from the landscape
	/// manager's layout.
	/// </summary>
	public int[,] Ponds = new int[4, 5];
	public int[,] Pits = new int[4, 5];
	public int[,] Groves = new int[4, 5]; 
	
	// Use this for initialization
	void Start () {

		// DataBase has to sit on the same GameObject, because refAI reads its card rows.
		DB = gameObject.GetComponent<DataBase>();

		Landscape = new string[,]
		{
			{"Forest", "Forest", "Forest", "Forest"},
			{"Grove", "Pit", "Forest", "Forest"},
			{"Pond", "Place", "Grove", "Pond"},
			{"Pit", "Place", "Forest", "Forest"},
			{"Forest", "Forest", "Forest", "Forest"}
		}; 

		StartBuildings = new string[]{"ForestGlassworks", "GlassmakersColony", "BrotherhoodOfTheMasons"}; 
		CurrentSpecialist = "null";	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UpdatePlayerData()
	{
		// Copies slot 4 of each three-dimensional grid and swaps the axes, so LSM.Ponds[4, 2, 3]
		// lands in Ponds[3, 2].
		for(int j = 0; j < 5; j++)
		{
			for(int i = 0; i < 4; i++)
			{
				Ponds[i,j] = LSM.Ponds[4,j,i];
				Pits[i,j] = LSM.Pits[4,j,i];
				Groves[i,j] = LSM.Groves[4,j,i];
			}
		}
	}

	public void refAI()
	{
		int SCIH = GM.SCIH(); // specialist(s) in hand

		// Sets the building board width: with fewer than four players it has 4 columns, so 3
		// players give 4 columns and 4 or 5 players give 5. Settings is written through its type
		// name, so every caller shares these values and each refAI call rewrites them.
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
		// Subtracts one from GameMotor's counters, so GM.Round 1 becomes gameRound 0.
		gameState.gameRound = GM.Round - 1; 
		gameState.cardRound = GM.CardRound - 1; 

        Debug.Log("================================================ Player 4 ============================================================");

        Debug.Log(GlassRoadAI.Settings.bbHeight);
        Debug.Log(GlassRoadAI.Settings.bbWidth);


        for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++ )
        {
            Debug.Log(DB.ProcessingCards[j]);
        }

        for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++)
        {
            Debug.Log(DB.ImmedaiteCards[j]);
        }

        for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++)
        {
            Debug.Log(DB.BonusCards[j]);
        }


		// Row 0 takes processing cards, row 1 immediate cards and row 2 bonus cards. The string
		// "null" in DB leaves a slot empty, and any other name is instantiated. Each DB array
		// needs at least bbWidth entries.
		for (int i = 0; i < GlassRoadAI.Settings.bbHeight; i++) 
		{
            Debug.Log("i:" + i);
            for (int j = 0; j < GlassRoadAI.Settings.bbWidth; j++) 
			{
                Debug.Log("j:" + j);
				switch (i)
				{
				case 0: // processing cards
                    Debug.Log(DB.ProcessingCards[j]);
					gameState.buildingBoard.buildings[i,j] = DB.ProcessingCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.ProcessingCards[j]);
					break;
				case 1: // immedaite cards
                    Debug.Log(DB.ImmedaiteCards[j]);
					gameState.buildingBoard.buildings[i,j] = DB.ImmedaiteCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.ImmedaiteCards[j]);
					break;
				case 2: // bonus cards
                    Debug.Log(DB.BonusCards[j]);
					gameState.buildingBoard.buildings[i,j] = DB.BonusCards[j] == "null" ? null : GlassRoadAI.Building.instantiate(DB.BonusCards[j]);
					break;
				}
			}
		}

        Debug.Log("======================================================================================================================");

		// A new Strategy2 is made on each call, so no strategy state carries over from one call to
		// the next here.
		gameState.player.strategy = new GlassRoadAI.Strategy2 ();
	
		// Index 4 picks this player's slot in each PlayerRawMaterials array.
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.BRICK] = PRM.BrickValue[4];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.CLAY] = PRM.ClayValue[4];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.COAL] = PRM.BCoalValue[4];
		gameState.player.wheels.brickWheel.goods[GlassRoadAI.BrickWheel.FOOD] = PRM.BMushValue[4];
		
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.GLASS] = PRM.GlassValue[4];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.SAND] = PRM.SandValue[4];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.FOOD] = PRM.GMushValue[4];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.COAL] = PRM.GCoalValue[4];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WATER] = PRM.WaterValue[4];
		gameState.player.wheels.glassWheel.goods[GlassRoadAI.GlassWheel.WOOD] = PRM.TreeValue[4];
		
		for (int j = 0; j < 5; j++) 
        {
			for (int i = 0; i < 4; i++) 
            {
				// Cells named "Place" become empty slots, and every other cell name is
				// instantiated as a building.
				gameState.player.landscape.buildings[j,i] = Landscape[j,i] == "Place" ? null : GlassRoadAI.Building.instantiate(Landscape[j,i]);
			}
		}

		gameState.player.landscape.startBuildings[0] = GlassRoadAI.Building.instantiate(StartBuildings[0]);
		gameState.player.landscape.startBuildings[1] = GlassRoadAI.Building.instantiate(StartBuildings[1]);
		gameState.player.landscape.startBuildings[2] = GlassRoadAI.Building.instantiate(StartBuildings[2]);

        // Reads the first five children of the current player's card grid and skips any named
        // "Eaten". The grid has to exist and have at least five children.
        if (SCIH > 0)
        {
            GameObject cardList = GameObject.Find("CardList" + GM.CurrentPlayer + "Grid");

            for (int j = 0; j < 5; j++) 
            {
                Transform card = cardList.transform.GetChild(j);

                Debug.Log("[" + SCIH + "]" + "Card in AI hand:");

                if (card.name != "Eaten") 
                {
                    Debug.Log(card.name);
                    gameState.player.specialistsInHand.Add(GlassRoadAI.Specialist.instantiate(card.name));
                    
                }
                
            }
            
        }

        Debug.Log("SPECIALIST IN HAND: " + GlassRoadAI.Settings.specialistsInHand);

		// A CurrentSpecialist value of "null" becomes no current specialist.
		if (CurrentSpecialist != "null")
        {
			gameState.player.currentSpecialist = GlassRoadAI.Specialist.instantiate(CurrentSpecialist);
		}
		else 
        {
			gameState.player.currentSpecialist = null;
		}

		// When GM.CardFunctions equals 2 the specialist is marked as just played; any other value
		// marks it as forced.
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

		// The simulation starts with argument 0, and SCommand is then given gameState, the same
		// object that was passed to simulate.
		GlassRoadAI.GameState result = simulation.simulate(gameState, 0);
		
		SC.SCommand(gameState);
	}
}
