/*
 * Checks MainScene's game-rule scripts one rule at a time: dealing and replacing building offers,
 * scoring, affordability, immediate gains, the status bar, command processing, tiles, online
 * turns, the one-player result, music and the scripted AI. Each test builds its scene by hand.
 * Scene loads MainScene, clears PlayerPrefs, writes the player count and creates GameMotor,
 * PlayerRawMaterials, PlayerUpdate, the three offer rows and CheckFinancial, all wired to each
 * other. NewStatusBar and NewWorks add further objects that some scripts look up by name. Send
 * calls Unity messages such as Start and Update by reflection, and Wait advances frames so that
 * coroutines and timed steps run.
 */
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
        // Preferences left by an earlier test are cleared before the set-up is written.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NumberOfPlayers", players);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        GameMotor GM = new GameObject("GameMOTOR").AddComponent<GameMotor>();
        // Player 1 is the seat whose entries, index 1 of the PlayerRawMaterials arrays, the tests
        // read and write.
        GM.CurrentPlayer = 1;
        PlayerRawMaterials PRM = new GameObject("PlayerRawMaterialManager").AddComponent<PlayerRawMaterials>();
        // Every public array field of PlayerRawMaterials gets five entries, so the indices 1 to 4
        // are in range. GameObject arrays get five "Puck" objects, and any other array type is set
        // to null.
        foreach (FieldInfo f in typeof(PlayerRawMaterials).GetFields().Where(f => f.FieldType.IsArray))
            f.SetValue(PRM, f.FieldType == typeof(int[]) ? new int[5] : f.FieldType == typeof(float[]) ? new float[5]
                : f.FieldType == typeof(GameObject[]) ? Enumerable.Range(0, 5).Select(i => new GameObject("Puck")).ToArray() : null);
        PlayerUpdate PU = new GameObject("DataBase").AddComponent<PlayerUpdate>();
        PU.GM = GM;
        Send(PU, "Start");
        // The rows are named Processing, Immediate and Bonus in that order, so rows[0] deals
        // ProcessingCards and rows[1] deals ImmediateCards.
        Spawn_BuildingCards[] rows = new[] { "Processing", "Immediate", "Bonus" }.Select(r => new GameObject(r).AddComponent<Spawn_BuildingCards>()).ToArray();
        foreach (Spawn_BuildingCards row in rows)
        {
            row.gameObject.AddComponent<UIGrid>();
            row.GM = GM;
        }
        // CheckFinancial and ViewSelect are wired by hand, and ViewSelect's building rows are the
        // three offer rows.
        PRM.CF = PRM.gameObject.AddComponent<CheckFinancial>();
        PRM.CF.PRM = PRM;
        PRM.CF.VSelect = new GameObject("ViewSelect").AddComponent<ViewSelect>();
        PRM.CF.VSelect.BuildingCards = rows.Select(r => r.transform).ToArray();
        return (GM, PRM, rows);
    }

    /// <summary>
    /// Finds the method by name on the script's own type, public or not, so private Unity messages
    /// can be called. It returns the method's result, so a coroutine's IEnumerator can be started.
    /// </summary>
    static object Send(object script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, args);

    static void Wait(float seconds)
    {
        // Advances frames of 0.1 seconds until the asked time has passed, so Wait(3) is about
        // thirty frames.
        for (float t = 0; t < seconds; t += 0.1f)
            MonoBehaviour.AdvanceFrame(0.1f);
    }

    // The scene's status bar, with its cancel bar and the panels it brings to the front.
    static StatusBar NewStatusBar(GameMotor GM, params GameObject[] targets)
    {
        // The label sits on the bar's own object, Cancels is empty and the cancel bar holds one
        // CancelButton named "Cancel!". Start is sent only after all of these are set.
        StatusBar status = new GameObject("StatusBar").AddComponent<StatusBar>();
        (status.GM, status.Label, status.Targets, status.Cancels) = (GM, status.gameObject.AddComponent<UILabel>(), targets, new GameObject[0]);
        status.CancelBar = new GameObject("CancelBar").AddComponent<UIPanel>();
        new GameObject("Cancel!").AddComponent<CancelButton>().transform.parent = status.CancelBar.transform;
        Send(status, "Start");
        return status;
    }

    // The goods works (Gai) with the objects that it and Immediate_Gai find: covers, wheel
    // switchers, the amount counter and its Up and Down buttons, and the status bar.
    static Gai NewWorks(GameMotor GM)
    {
        // Objects that are only looked up by name stay plain, the next ones carry a BoxCollider,
        // and each switcher is a UIPanel with a child "Box" collider.
        foreach (string name in new[] { "LandScapeManager", "AddPrivateCard", "SpecialistBar", "PopUpPanel" })
            new GameObject(name);
        foreach (string name in new[] { "Pay", "PopUpManager", "GameMOTOR_Multi", "Cover", "Cover2", "CoverShield", "Cover5", "GaiPayCover" })
            new GameObject(name).AddComponent<BoxCollider>();
        foreach (string name in new[] { "BrickSwitcher", "GlassSwitcher" })
            new GameObject("Box").AddComponent<BoxCollider>().transform.parent = new GameObject(name).AddComponent<UIPanel>().transform;
        new GameObject("RawAmountCounter").AddComponent<UILabel>();
        new GameObject("RMaterialSprite").AddComponent<UISprite>();
        new GameObject("ViewSlider").AddComponent<UISlider>();
        new GameObject("Up").AddComponent<MaterialUpDown>();
        new GameObject("Down").AddComponent<MaterialUpDown>();
        NewStatusBar(GM);
        return new GameObject("Gai").AddComponent<Gai>();
    }

    [Theory]
    [InlineData(2, 4)]
    [InlineData(4, 5)]
    public void TheFirstOfferIsDealtInTheDecksShuffledOrder(int players, int cards)
    {
        // With 2 players the first offer is 4 cards; with 4 players it is 5.
        Spawn_BuildingCards deck = Scene(players).rows[0];

        Send(deck, "Start");

        // RandomNumbers must be a shuffle of 0 to 30, with each index present once.
        Assert.Equal(Enumerable.Range(0, 31), deck.RandomNumbers.OrderBy(n => n));
        Assert.Equal(cards, deck.ProcessingCounter);
        // The dealt cards, in child order, are the ProcessingCards at the first entries of
        // RandomNumbers; for 2 players these are the first four shuffled indices.
        Assert.Equal(deck.RandomNumbers.Take(cards).Select(n => deck.ProcessingCards[n]), deck.transform.Cast<Transform>().Select(c => c.name));
    }

    [Fact]
    public void CardReplacementFillsOnlyTheEmptyPlaceFromWhereTheDeckStands()
    {
        var (GM, _, rows) = Scene();
        Spawn_BuildingCards deck = rows[1];
        Send(deck, "Start");
        // The second card of the Immediate offer is the one taken away.
        string built = deck.transform.GetChild(1).name;
        NGUITools.Destroy(deck.transform.GetChild(1).gameObject);
        MonoBehaviour.AdvanceFrame();

        deck.CardReplacement();

        string[] offer = deck.transform.Cast<Transform>().Select(c => c.name).ToArray();
        Assert.Equal(5, deck.ImmediateCounter);
        // The expected offer is the first five cards of the shuffled deck, in deck order, without
        // the card that was built.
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
        // Assert.Subset checks that all five tutorial cards are among the dealt cards, not that
        // the offer holds only these cards.
        Assert.Subset(offer.ToHashSet(), new[] { "SandPit", "ClayPit", "SwampHut", "Buttery", "GlassmakersVillage" }.ToHashSet());
    }

    [Fact]
    public void ABonusBuildingsEndOfGamePointsReachBuildingScoreAndTheScoreSum()
    {
        PlayerRawMaterials PRM = Scene().PRM;
        // Player 1 holds 5 sand and 3 points before the bonus card is scored.
        PRM.SandValue[1] = 5;
        PRM.AddScore(1, 3);
        GameObject card = new GameObject("GlassmakersColony");
        card.transform.parent = new GameObject("BonusList1").transform;
        card.AddComponent<BonusBuildingProperties>().ID = 1;

        card.GetComponent<BonusBuildingProperties>().GetPoint();
        PRM.ScoreSum();

        // Both totals are expected to be 5.5, so the 3 points added earlier do not show in
        // ScoreValue after ScoreSum.
        Assert.Equal(5.5f, PRM.BuildingScore[1]);
        Assert.Equal(5.5f, PRM.ScoreValue[1]);
    }

    [Fact]
    public void CheckFinancialGreysAnOfferCardThePlayerCannotPayUntilAGainLetsThemPay()
    {
        var (_, PRM, rows) = Scene();
        GameObject card = new GameObject("Kiln");
        card.transform.parent = rows[0].transform;
        // The Kiln costs 2 clay, and player 1 has 1 clay.
        card.AddComponent<SelectBuildingCard>().Clay = 2;
        UISprite sprite = card.AddComponent<UISprite>();
        PRM.ClayValue[1] = 1;
        PRM.CF.Active = true;

        PRM.CF.Check();

        Assert.Equal(Color.gray, sprite.color);
        // ViewSelect's tdby stays 0 for the greyed card.
        Assert.Equal(0, PRM.CF.VSelect.tdby);

        // No second Check call follows: the gain alone must turn the card white again once player
        // 1 has 2 clay.
        PRM.AddClay(1, 1);

        Assert.Equal(Color.white, sprite.color);
    }

    [Fact]
    public void AnImmediateBuildingsGainPerEmptyNeighbourReachesPlayerRawMaterials()
    {
        var (GM, PRM, _) = Scene();
        NewWorks(GM);
        CommandProcessing CP = new GameObject("CommandProcessing").AddComponent<CommandProcessing>();
        (CP.PRM, CP.AIGears, CP.textListSmall) = (PRM, new GameObject("AIGears"), CP.gameObject.AddComponent<UITextList>());
        CP.textListLarge = CP.gameObject.AddComponent<UITextListLarge>();
        Immediate_Gai routing = new GameObject("Immediate_Gai").AddComponent<Immediate_Gai>();
        Send(CP, "Start");
        Send(routing, "Start");
        // A ClayDepot-like building: 2 clay for each empty neighbour, built with 2 empty neighbours.
        GameObject depot = new GameObject("ClayDepot");
        // The object is inactive, and the script disabled, while its values are set, so the values
        // are in place before the script runs.
        depot.SetActive(false);
        ImmediateBuildingProperties IBP = depot.AddComponent<ImmediateBuildingProperties>();
        (IBP.enabled, IBP.Clay, IBP.PerAdjacent, IBP.AdjacentNumber) = (false, 2, true, 2);
        depot.SetActive(true);

        // Enabling the script and setting IBPSwitch to 1 hands the building over to the routing,
        // and routing's Update then takes it up.
        IBP.enabled = true;
        PlayerPrefs.SetInt("IBPSwitch", 1);
        Send(routing, "Update");
        MonoBehaviour.AdvanceFrame(0.5f);

        // 2 clay for each of 2 empty neighbours gives 4 clay. The routing's own count goes back to
        // 0, and ImmediateCard is set to 1.
        Assert.Equal(4, PRM.ClayValue[1]);
        Assert.Equal(0, routing.Clay);
        Assert.Equal(1, PlayerPrefs.GetInt("ImmediateCard"));
    }

    [Fact]
    public void TheStatusBarCanBeLoweredWhileItIsStillRising()
    {
        GameMotor GM = Scene().GM;
        UIPanel target = new GameObject("PBuilding").AddComponent<UIPanel>();
        StatusBar status = NewStatusBar(GM, target.gameObject);

        // DeActivate is called straight after the rise starts, while the rise is still running;
        // half a second later the panel must end at depth -5.
        status.StartCoroutine(status.Activate("PBuilding"));
        status.DeActivate();
        Wait(0.5f);

        Assert.Equal(-5, target.depth);
    }

    // The one-player hand (job 8): Process waits for reh1P, then runs the commands behind it.
    [Fact]
    public void AOnePlayerHandLetsProcessGoOnToTheCommandsBehindIt()
    {
        GameMotor GM = Scene(1).GM;
        foreach (string name in new[] { "Pay", "SelectCardReady", "GameMOTOR_Multi", "Cover2", "CardsGrid" })
            new GameObject(name);
        new GameObject("PopUpManager").AddComponent<PopUp>();
        new GameObject("ButtonReady").AddComponent<ReadyButton>();
        new GameObject("CardList1Grid").transform.parent = new GameObject("CardList1").AddComponent<UIPanel>().transform;
        CommandProcessing CP = new GameObject("CommandProcessing").AddComponent<CommandProcessing>();
        (CP.AIGears, CP.SCObj, CP.Status) = (new GameObject("AIGears"), new GameObject("SelectCards").transform, NewStatusBar(GM));
        CP.SC = new GameObject("SelectedCards").AddComponent<SelectedCards>();
        (CP.SC.Cards, CP.SC.NumberOfCards) = (new string[8], new int[8]);
        Send(CP, "Start");

        // The command is reh1P, five specialist cards and three None places. After three seconds
        // the whole command must be consumed, leaving it empty.
        CP.Command = "reh1P:SpecialistCard01:SpecialistCard02:SpecialistCard03:SpecialistCard04:SpecialistCard05:None:None:None";
        CP.StartCoroutine(CP.Process());
        Wait(3);

        Assert.Equal("", CP.Command);
    }

    // Building on a tile that must lie beside the current building (job 11).
    [Fact]
    public void ATileTakesABuildingOnlyBesideTheCurrentBuilding()
    {
        Scene();
        new GameObject("LandScapeManager").AddComponent<LandScapeManager>();
        new GameObject("CommandProcessing").AddComponent<CommandProcessing>().AIGears = new GameObject("AIGears");
        BoxCollider cover = new GameObject("Cover2").AddComponent<BoxCollider>();
        LandScapeCard tile = new GameObject("Place7").AddComponent<LandScapeCard>();
        // Only Kiln is beside this tile; the second neighbour place is empty.
        tile.Adjacent = new[] { new GameObject("Kiln"), null };
        Send(tile, "Start");
        PlayerPrefs.SetInt("IsSelected", 1);
        PlayerPrefs.SetInt("NeedToBeAdjacent", 1);
        PlayerPrefs.SetString("CurrentBuilding", "Kiln");
        tile.Activate();
        // With Kiln as the current building, activating the tile enables Cover2.
        Assert.True(cover.enabled);

        // The cover is reset; activating the tile with a building that is not beside it must leave
        // the cover disabled.
        cover.enabled = false;
        PlayerPrefs.SetString("CurrentBuilding", "Sawmill");
        tile.Activate();

        Assert.False(cover.enabled);
    }

    // Online (job 15): once the last seat has played, every seat may select its next card.
    [Fact]
    public void OnlineEverySeatMaySelectOnceTheLastSeatHasPlayed()
    {
        GameMotor GM = Scene(3).GM;
        GameMotor_Multi multi = new GameObject("GameMOTOR_Multi").AddComponent<GameMotor_Multi>();
        (multi.GM, multi.Status, multi.POP) = (GM, NewStatusBar(GM), new GameObject("PopUpManager").AddComponent<PopUp>());
        (multi.PlayingPeriod, multi.CurrentPlayer) = (true, 3);

        // Seat 3 is the last of three seats in the playing period, so the next-player call must
        // start the selection period and set CardLock to 0.
        Send(multi, "nextPlayer_multi");

        Assert.True(multi.SelectPeriod);
        Assert.Equal(0, PlayerPrefs.GetInt("CardLock"));
    }

    // The one-player result (job 13): each five points is one rank higher.
    [Fact]
    public void AOnePlayerGameOfTwelvePointsRanksPondBuilder()
    {
        var (GM, PRM, _) = Scene(1);
        GM.Status = NewStatusBar(GM);
        GM.SpecBar = new GameObject("SpecialistBar").AddComponent<SpecialistBar>();
        GM.CardList[1] = new GameObject("CardList1");
        new GameObject("CardList1Grid").transform.parent = GM.CardList[1].transform;
        // BonusList1 is a non-public field, so it is set by reflection.
        typeof(GameMotor).GetField("BonusList1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GM, new GameObject("BonusList1"));
        foreach (string name in new[] { "Rank", "SingleScore", "SingleTime", "SingeBrickValue", "SingleGlassValue", "ProcessingNumber", "ImmediateNumber", "BonusNumber" })
            new GameObject(name).AddComponent<UILabel>();
        // Player 1 ends with 12 points, which must read as Pond Builder.
        PRM.AddScore(1, 12);

        // OnePlayerEnd is non-public and returns a coroutine, so it is called by reflection and
        // started on GM.
        GM.StartCoroutine((System.Collections.IEnumerator)Send(GM, "OnePlayerEnd"));
        Wait(3);

        Assert.Equal("Your rank: [D9BC5C]Pond Builder[-]", GameObject.Find("Rank").GetComponent<UILabel>().text);
    }

    // Online (job 15): a card placed for another seat is added once, under that seat's cards.
    [Fact]
    public void ACardPlacedForAnotherSeatIsAddedOnceUnderItsCards()
    {
        Scene(3);
        GameObject cards = new GameObject("Player2Cards");
        new GameObject("CardPlace2").AddComponent<UISprite>();

        // Places the Builder specialist for seat 2 from a resource path; the clone must end up
        // under Player2Cards.
        Send(new GameObject("ButtonReady").AddComponent<ReadyButton>(), "PlaceMultiCard", "Specialists/Builder", 2);

        Assert.Same(cards.transform, GameObject.Find("Builder(Clone)").transform.parent);
    }

    // MainScene's music (job 7) starts on one of the clips it is given.
    [Fact]
    public void TheMusicStartsOnOneOfItsClips()
    {
        Scene();
        BackgroundMusic music = new GameObject("Music").AddComponent<BackgroundMusic>();
        // Three clips give the random pick more than one choice. Twenty runs, each starting from a
        // null clip, make a pick outside the array show up.
        AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip() };
        (music.backgroundMusic, music.Music) = (clips, music.gameObject.AddComponent<AudioSource>());

        for (int i = 0; i < 20; i++)
        {
            music.Music.clip = null;
            music.StartCoroutine((System.Collections.IEnumerator)Send(music, "Start"));
            Assert.Contains(music.Music.clip, clips);
        }
    }

    // The scripted computer player (job 14): it buys only what one stock pays, one building at a
    // time, and gives up the construction otherwise.
    [Fact]
    public void TheScriptedAIBuildsOnlyWhatOneStockPaysAndOneBuildingAtATime()
    {
        var (GM, PRM, _) = Scene();
        Artificial_Intelligence_Normal AI = new GameObject("AI").AddComponent<Artificial_Intelligence_Normal>();
        (AI.PRM, AI.ID) = (PRM, 1);
        Transform tab = new GameObject("CommonTab").transform;
        foreach (string row in new[] { "Processing", "Immediate", "Bonus" })
        {
            Transform rowTab = new GameObject(row + "Tab").transform;
            rowTab.parent = tab;
            new GameObject(row + "Grid").transform.parent = rowTab;
        }
        // A Kiln costing 1 Mush and 1 Coal, placed in the Processing grid of CommonTab.
        SelectBuildingCard card = new GameObject("Kiln").AddComponent<SelectBuildingCard>();
        card.transform.parent = tab.GetChild(0).GetChild(0);
        typeof(SelectBuildingCard).GetField("PRM", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, PRM);
        (card.Mush, card.Coal) = (1, 1);
        CancelButton cancel = new GameObject("Cancel!").AddComponent<CancelButton>();
        (PRM.BMushValue[1], PRM.GCoalValue[1], cancel.Construction) = (1, 1, true);
        // Player 1 has BMushValue 1 and GCoalValue 1, so the Coal can only come from the G value.
        // The AI must give up, and Construction ends at 0.
        PlayerPrefs.SetInt("Construction", 1);

        AI.WantToBuild();
        Wait(3);
        Assert.Equal(0, PlayerPrefs.GetInt("Construction"));

        (PRM.BCoalValue[1], cancel.Construction) = (1, true);
        // With BCoalValue also at 1, the B values alone pay for the Kiln. A second WantToBuild one
        // second later, while the first is still under way, must not start another building, and
        // Construction again ends at 0.
        PlayerPrefs.SetInt("Construction", 1);
        AI.WantToBuild();
        Wait(1);
        AI.WantToBuild();
        Wait(3);
        Assert.Equal(0, PlayerPrefs.GetInt("Construction"));
    }

    [Fact]
    public void TheScriptedAIChoosesNoCardWhenItsWholeHandIsEaten()
    {
        var (GM, _, _) = Scene();
        GM.SelectPeriod = true;
        Artificial_Intelligence_Normal AI = new GameObject("AI").AddComponent<Artificial_Intelligence_Normal>();
        (AI.Motor, AI.RB) = (GM, new GameObject("ButtonReady").AddComponent<ReadyButton>());
        // Both the hand list and its grid hold five cards, all named Eaten.
        foreach (string list in new[] { "CardList1", "CardList1Grid" })
        {
            Transform hand = new GameObject(list).transform;
            for (int i = 0; i < 5; i++)
                new GameObject("Eaten").AddComponent<UISprite>().transform.parent = hand;
        }

        AI.StartCoroutine(AI.ComeOnAI());

        // The waits run on a task with a ten-second limit, so a choice loop that does not end
        // fails the test instead of blocking it. Afterwards no card may have been chosen.
        Assert.True(System.Threading.Tasks.Task.Run(() => Wait(6)).Wait(10000));
        Assert.Null(AI.RB.ListCardObject);
    }

    // A Roofing ability (job 10) gives a human seat one unit of its good, once.
    [Fact]
    public void RoofingGivesAHumanSeatOneUnitOnlyOnce()
    {
        Gai gai = NewWorks(Scene().GM);
        new GameObject("CommandProcessing").AddComponent<CommandProcessing>();
        // Gai's Start runs before the Roofing flags are set.
        Send(gai, "Start");
        (gai.Roofing, gai.SupplierTarget, gai.ActiveUP) = (true, "Clay", true);

        // The first Update gives one clay. The count is then cleared, and a second Update must
        // give none and switch ActiveUP off.
        Send(gai, "Update");
        Assert.Equal(1, gai.Clay);
        gai.Clay = 0;
        Send(gai, "Update");

        Assert.Equal(0, gai.Clay);
        Assert.False(gai.ActiveUP);
    }
}
