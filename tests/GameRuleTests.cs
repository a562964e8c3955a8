using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameRuleTests
{
    // A fresh MainScene with the objects the game-rule classes find, set as the scene sets them:
    // the offer rows carry their decks (not dealt before Start) and are ViewSelect's building rows.
    // GameMotor.Awake reads the set-up from PlayerPrefs, then stops at the first object this scene
    // lacks (Unity logs that).
    static (GameMotor GM, PlayerRawMaterials PRM, Spawn_BuildingCards[] rows) Scene(int players = 2)
    {
        Application.LoadLevel("MainScene");
        MonoBehaviour.AdvanceFrame();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NumberOfPlayers", players);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        GameMotor GM = new GameObject("GameMOTOR").AddComponent<GameMotor>();
        GM.CurrentPlayer = 1;
        PlayerRawMaterials PRM = new GameObject("PlayerRawMaterialManager").AddComponent<PlayerRawMaterials>();
        foreach (FieldInfo f in typeof(PlayerRawMaterials).GetFields().Where(f => f.FieldType.IsArray))
            f.SetValue(PRM, f.FieldType == typeof(int[]) ? new int[5] : f.FieldType == typeof(float[]) ? new float[5]
                : f.FieldType == typeof(GameObject[]) ? Enumerable.Range(0, 5).Select(i => new GameObject("Puck")).ToArray() : null);
        PlayerUpdate PU = new GameObject("DataBase").AddComponent<PlayerUpdate>();
        PU.GM = GM;
        Send(PU, "Start");
        Spawn_BuildingCards[] rows = new[] { "Processing", "Immediate", "Bonus" }.Select(r => new GameObject(r).AddComponent<Spawn_BuildingCards>()).ToArray();
        foreach (Spawn_BuildingCards row in rows)
        {
            row.gameObject.AddComponent<UIGrid>();
            row.GM = GM;
        }
        PRM.CF = PRM.gameObject.AddComponent<CheckFinancial>();
        PRM.CF.PRM = PRM;
        PRM.CF.VSelect = new GameObject("ViewSelect").AddComponent<ViewSelect>();
        PRM.CF.VSelect.BuildingCards = rows.Select(r => r.transform).ToArray();
        return (GM, PRM, rows);
    }

    static void Send(object script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);

    [Theory]
    [InlineData(2, 4)]
    [InlineData(4, 5)]
    public void TheFirstOfferIsDealtInTheDecksShuffledOrder(int players, int cards)
    {
        Spawn_BuildingCards deck = Scene(players).rows[0];

        Send(deck, "Start");

        Assert.Equal(Enumerable.Range(0, 31), deck.RandomNumbers.OrderBy(n => n));
        Assert.Equal(cards, deck.ProcessingCounter);
        Assert.Equal(deck.RandomNumbers.Take(cards).Select(n => deck.ProcessingCards[n]), deck.transform.Cast<Transform>().Select(c => c.name));
    }

    [Fact]
    public void CardReplacementFillsOnlyTheEmptyPlaceFromWhereTheDeckStands()
    {
        var (GM, _, rows) = Scene();
        Spawn_BuildingCards deck = rows[1];
        Send(deck, "Start");
        string built = deck.transform.GetChild(1).name;
        NGUITools.Destroy(deck.transform.GetChild(1).gameObject);
        MonoBehaviour.AdvanceFrame();

        deck.CardReplacement();

        string[] offer = deck.transform.Cast<Transform>().Select(c => c.name).ToArray();
        Assert.Equal(5, deck.ImmediateCounter);
        Assert.Equal(deck.RandomNumbers.Take(5).Select(n => deck.ImmediateCards[n]).Where(n => n != built), offer);
        // PlayerUpdate.refAI's hidden stack, RandomNumbers[counter..30], holds none of the dealt cards.
        Assert.Empty(deck.RandomNumbers.Skip(deck.ImmediateCounter).Select(n => deck.ImmediateCards[n]).Intersect(offer.Append(built)));
        Assert.True(GM.cardReplacement);
    }

    [Fact]
    public void TheTutorialsCardsAreInTheFirstOffer()
    {
        var (GM, _, rows) = Scene();
        GM.Tutorial = true;

        foreach (Spawn_BuildingCards row in rows)
            Send(row, "Start");

        string[] offer = rows.SelectMany(r => r.transform.Cast<Transform>()).Select(c => c.name).ToArray();
        Assert.Subset(offer.ToHashSet(), new[] { "SandPit", "ClayPit", "SwampHut", "Buttery", "GlassmakersVillage" }.ToHashSet());
    }

    [Fact]
    public void ABonusBuildingsEndOfGamePointsReachBuildingScoreAndTheScoreSum()
    {
        PlayerRawMaterials PRM = Scene().PRM;
        PRM.SandValue[1] = 5;
        PRM.AddScore(1, 3);
        GameObject card = new GameObject("GlassmakersColony");
        card.transform.parent = new GameObject("BonusList1").transform;
        card.AddComponent<BonusBuildingProperties>().ID = 1;

        card.GetComponent<BonusBuildingProperties>().GetPoint();
        PRM.ScoreSum();

        Assert.Equal(5.5f, PRM.BuildingScore[1]);
        Assert.Equal(5.5f, PRM.ScoreValue[1]);
    }

    [Fact]
    public void CheckFinancialGreysAnOfferCardThePlayerCannotPayUntilAGainLetsThemPay()
    {
        var (_, PRM, rows) = Scene();
        GameObject card = new GameObject("Kiln");
        card.transform.parent = rows[0].transform;
        card.AddComponent<SelectBuildingCard>().Clay = 2;
        UISprite sprite = card.AddComponent<UISprite>();
        PRM.ClayValue[1] = 1;
        PRM.CF.Active = true;

        PRM.CF.Check();

        Assert.Equal(Color.gray, sprite.color);
        Assert.Equal(0, PRM.CF.VSelect.tdby);

        PRM.AddClay(1, 1);

        Assert.Equal(Color.white, sprite.color);
    }

    [Fact]
    public void AnImmediateBuildingsGainPerEmptyNeighbourReachesPlayerRawMaterials()
    {
        var (GM, PRM, _) = Scene();
        foreach (string name in new[] { "Pay", "PopUpManager", "GameMOTOR_Multi", "Cover2", "Cover" })
            new GameObject(name).AddComponent<BoxCollider>();
        foreach (string name in new[] { "BrickSwitcher", "GlassSwitcher" })
            new GameObject("Box").AddComponent<BoxCollider>().transform.parent = new GameObject(name).AddComponent<UIPanel>().transform;
        new GameObject("Gai").AddComponent<Gai>();
        new GameObject("RawAmountCounter").AddComponent<UILabel>();
        new GameObject("RMaterialSprite").AddComponent<UISprite>();
        new GameObject("Up").AddComponent<MaterialUpDown>();
        new GameObject("Down").AddComponent<MaterialUpDown>();
        StatusBar status = new GameObject("StatusBar").AddComponent<StatusBar>();
        (status.GM, status.Label, status.Targets, status.Cancels) = (GM, status.gameObject.AddComponent<UILabel>(), new GameObject[0], new GameObject[0]);
        status.CancelBar = new GameObject("CancelBar").AddComponent<UIPanel>();
        new GameObject("Cancel!").AddComponent<CancelButton>().transform.parent = status.CancelBar.transform;
        CommandProcessing CP = new GameObject("CommandProcessing").AddComponent<CommandProcessing>();
        (CP.PRM, CP.AIGears, CP.textListSmall) = (PRM, new GameObject("AIGears"), CP.gameObject.AddComponent<UITextList>());
        CP.textListLarge = CP.gameObject.AddComponent<UITextListLarge>();
        Immediate_Gai routing = new GameObject("Immediate_Gai").AddComponent<Immediate_Gai>();
        Send(CP, "Start");
        Send(routing, "Start");
        Send(status, "Start");
        // A ClayDepot-like building: 2 clay for each empty neighbour, built with 2 empty neighbours.
        GameObject depot = new GameObject("ClayDepot");
        depot.SetActive(false);
        ImmediateBuildingProperties IBP = depot.AddComponent<ImmediateBuildingProperties>();
        (IBP.enabled, IBP.Clay, IBP.PerAdjacent, IBP.AdjacentNumber) = (false, 2, true, 2);
        depot.SetActive(true);

        IBP.enabled = true;
        PlayerPrefs.SetInt("IBPSwitch", 1);
        Send(routing, "Update");
        MonoBehaviour.AdvanceFrame(0.5f);

        Assert.Equal(4, PRM.ClayValue[1]);
        Assert.Equal(0, routing.Clay);
        Assert.Equal(1, PlayerPrefs.GetInt("ImmediateCard"));
    }
}
