// Plays Unity's part, and no more, for an AI seat's turn: the menu's PlayerPrefs, the scene's
// objects and inspector fields, their Start, then DataBase.PlayerUpdate as GameMotor calls it.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public const int Seat = 2;
    // A hand in the selection period: the card played before is named "Eaten", as chs_function names it.
    public static readonly string[] Hand = { "ClayWorker", "Eaten", "Woodcutter", "Builder", "Supplier" };

    public static void Main()
    {
        string reh = AITurn(true), chs = AITurn(false);
        Console.WriteLine("Seat " + Seat + ", empty hand at the start of a round: " + reh);
        Console.WriteLine("Seat " + Seat + ", hand " + string.Join(",", Hand) + " in the selection period: " + chs);
    }

    // Builds the scene, plays the seat's turn and returns the command CommandProcessing got.
    public static string AITurn(bool emptyHand, int players = 3)
    {
        Application.LoadLevel("MainScene");
        MonoBehaviour.AdvanceFrame();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NumberOfPlayers", players);
        for (int n = 1; n <= players; n++)
            PlayerPrefs.SetInt("Player" + n + "IsDroid", n == Seat ? 1 : 0);
        PlayerPrefs.SetFloat("AI" + Seat + "SimulationDuration", 0.2f);

        // GameMotor.Awake runs here and stops at the first object of the whole scene that is
        // missing (logged, as Unity does); the fields this turn reads are set as the scene and
        // Awake would have set them.
        GameMotor GM = new GameObject("GameMOTOR").AddComponent<GameMotor>();
        GM.NumberOfPlayers = players;
        GM.CurrentPlayer = Seat;
        GM.Round = 1;
        GM.SelectPeriod = true;
        GM.CardRound = emptyHand ? 0 : 1; // card rounds played in this round
        GM.CardFunctions = emptyHand ? 0 : 2; // the last card round's cards were all different

        GameObject hand = new GameObject("CardList" + Seat + "Grid");
        if (!emptyHand)
            foreach (string card in Hand)
                new GameObject(card).transform.parent = hand.transform;

        Spawn_BuildingCards[] rows = new Spawn_BuildingCards[3];
        string[] rowNames = { "Processing", "Immediate", "Bonus" };
        for (int i = 0; i < 3; i++)
        {
            GameObject row = new GameObject(rowNames[i]);
            row.AddComponent<UIGrid>();
            rows[i] = row.AddComponent<Spawn_BuildingCards>();
            rows[i].GM = GM;
        }

        PlayerRawMaterials PRM = new GameObject("PlayerRawMaterialManager").AddComponent<PlayerRawMaterials>();
        PRM.BrickValue = new int[5]; PRM.ClayValue = new int[5]; PRM.BCoalValue = new int[5]; PRM.BMushValue = new int[5];
        PRM.GlassValue = new int[5]; PRM.SandValue = new int[5]; PRM.GMushValue = new int[5];
        PRM.GCoalValue = new int[5]; PRM.WaterValue = new int[5]; PRM.TreeValue = new int[5];

        GameObject gears = new GameObject("AIGears");
        CommandProcessing CP = new GameObject("CommandProcessing").AddComponent<CommandProcessing>();
        CP.AIGears = gears;
        SelectCommand SC = new GameObject("SelectCommand").AddComponent<SelectCommand>();
        SC.GM = GM;
        SC.CP = CP;

        GameObject dataBase = new GameObject("DataBase");
        DataBase DB = dataBase.AddComponent<DataBase>();
        PlayerUpdate PU = dataBase.AddComponent<PlayerUpdate>();
        (DB.GM, DB.PRM, DB.playerUpdate, DB.AIGears) = (GM, PRM, PU, gears);
        DB.ProcessingCardsObject = rows[0].transform;
        DB.ImmediateCardsObject = rows[1].transform;
        DB.BonusCardsObject = rows[2].transform;
        (DB.ProcessingCards, DB.ImmedaiteCards, DB.BonusCards) = (new string[5], new string[5], new string[5]);
        (PU.GM, PU.PRM, PU.SC) = (GM, PRM, SC);
        (PU.Processing, PU.Immediate, PU.Bonus) = (rows[0], rows[1], rows[2]);

        // The other objects CommandProcessing.Start looks up; their scripts are not reached here.
        foreach (string name in new[] { "Pay", "SelectCardReady", "PopUpManager", "GameMOTOR_Multi", "ViewSelect", "Cover2" })
            new GameObject(name);

        Send(PU, "Start");
        foreach (Spawn_BuildingCards row in rows)
            Send(row, "Start");
        Send(CP, "Start");

        // GameMotor's call on an AI turn; Process then waits 0.3 s before its handlers, so no
        // frame is advanced once the command is there (and 10 frames are 0.2 s).
        DB.PlayerUpdate(GM.name);
        for (int frame = 0; CP.Command.Length == 0 && frame < 10; frame++)
            MonoBehaviour.AdvanceFrame();
        return CP.Command;
    }

    static void Send(object script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);
}
