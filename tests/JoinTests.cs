/*
 * Checks how the menu and MainScene scripts work together, with each test building only the
 * objects the scripts look up by name. NewScene loads a level, clears PlayerPrefs, sets two
 * players with player 1 current and resets Time.timeScale. Send calls a script's Unity message by
 * reflection, Wait advances frames in 0.1-second steps, and Click sends OnMouseDown and then
 * OnMouseUp as a mouse click would. Each test then drives one flow: the pass-and-play hand-over,
 * buying after an office discard, swiping help pages, starting a game, joining a lobby room, the
 * statistics frame, the rule-book link and the statistics table.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The joins between the scripts, on a fresh scene of the objects each one finds.
public class JoinTests
{
    /// <summary>
    /// Creates a named object with one component; the name is what the scripts look up.
    /// </summary>
    static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static void NewScene(string level)
    {
        Application.LoadLevel(level);
        MonoBehaviour.AdvanceFrame();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NumberOfPlayers", 2);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        // The time scale is static and outlives scene loads, so any value left by an earlier test
        // is reset here.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Private messages are found too, and the result is returned so that a message returning a
    /// coroutine can be started.
    /// </summary>
    static object Send(object script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);

    static void Wait(float seconds)
    {
        // About ten frames for each second asked.
        for (float t = 0; t < seconds; t += 0.1f)
            MonoBehaviour.AdvanceFrame(0.1f);
    }

    [Fact]
    public void PassAndPlayGoesOnOnceTheHandOverMessageIsClosed()
    {
        NewScene("MainScene");
        Make<FadeInOut>("FadePanel").Panel = Make<UIPanel>("Fade");
        PlayAudio audio = Make<PlayAudio>("PlayAudio");
        (audio.clips, audio.sound) = (new AudioClip[0], audio.gameObject.AddComponent<AudioSource>());
        Make<ViewSelect>("ViewSelect");
        BoxCollider cover = Make<BoxCollider>("Cover4");
        SpecialistBar bar = Make<SpecialistBar>("SpecialistBar");
        bar.Targets = new[] { Make<UIPanel>("PutDown").gameObject };
        GameMotor GM = Make<GameMotor>("GameMOTOR");
        Send(bar, "Start");
        (GM.CurrentPlayer, GM.PassAndPlay, GM.textListSmall) = (1, true, GM.gameObject.AddComponent<UITextList>());

        // In pass-and-play, CheckCards must halt with Cover4 enabled and Check false until the
        // hand-over message is closed.
        GM.StartCoroutine(GM.CheckCards());
        Wait(2);
        Assert.True(cover.enabled);
        Assert.False(GM.Check);

        // Closing the message through the Ok button's OnClick lets CheckCards go on: the cover is
        // lifted and Check becomes true.
        Send(Make<HandOverButton>("Ok"), "OnClick");
        Wait(2);

        Assert.False(cover.enabled);
        Assert.True(GM.Check);
    }

    [Fact]
    public void AfterAnOfficeDiscardAPrivateOfferCanBeBoughtAgain()
    {
        NewScene("MainScene");
        GameMotor GM = Make<GameMotor>("GameMOTOR");
        PlayerRawMaterials PRM = Make<PlayerRawMaterials>("PlayerRawMaterialManager");
        foreach (string name in new[] { "BrickSwitcher", "GlassSwitcher" })
            Make<BoxCollider>("Box").transform.parent = Make<UIPanel>(name).transform;
        Make<Pay>("Pay"); Make<UITextList>("ChatArea"); Make<UITextListLarge>("LargeLogWindow"); Make<LandScapeManager>("LandScapeManager");
        Make<UISlider>("ViewSlider"); Make<UISprite>("DeductMaterialSprite"); Make<UILabel>("DeductAmount"); Make<BoxCollider>("Cover");
        BuyBuilding buy = Make<BuyBuilding>("Buy!");
        Make<CommandProcessing>("CommandProcessing"); Make<PopUp>("PopUpManager"); Make<DeletePrivateOffer>("DeletePrivate");
        StatusBar status = Make<StatusBar>("StatusBar");
        (status.GM, status.Label, status.Targets, status.Cancels) = (GM, status.gameObject.AddComponent<UILabel>(), new GameObject[0], new GameObject[0]);
        status.CancelBar = Make<UIPanel>("CancelBar");
        Make<CancelButton>("Cancel!").transform.parent = status.CancelBar.transform;
        new GameObject("PrivateTab");
        // Player 1's three private rows; both offers, Kiln and Shed, sit in the Immediate row.
        UIGrid[] privates = new[] { "Process", "Immediate", "Bonus" }.Select(row => Make<UIGrid>("P1_Private_" + row)).ToArray();
        SelectBuildingCard[] offers = new[] { "Kiln", "Shed" }.Select(Make<SelectBuildingCard>).ToArray();
        foreach (SelectBuildingCard offer in offers)
        {
            offer.transform.parent = privates[1].transform;
            Send(offer, "Start");
        }
        // The office is a processing building in player 1's list, and it is set as selected.
        ProcessingPrice office = Make<ProcessingPrice>("Office");
        office.transform.parent = Make<UIGrid>("ProcessingList1").transform;
        Send(office, "Start");
        (office.Office, office.Selected) = (true, true);

        // One Update of the selected office asks for a private offer to be discarded, which shows
        // as DeletePrivateOffer set to 1.
        Send(office, "Update");
        Wait(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("DeletePrivateOffer"));
        // After Kiln is discarded, clicking Shed during construction must hand Shed to
        // BuyBuilding.
        offers[0].Delete();
        Wait(0.5f);
        PlayerPrefs.SetInt("Construction", 1);
        // OnClick returns a coroutine here, so it is started on the card itself.
        offers[1].StartCoroutine((System.Collections.IEnumerator)Send(offers[1], "OnClick"));
        Wait(0.5f);

        Assert.Same(offers[1], buy.SBC);
    }

    [Fact]
    public void ASwipeTurnsTheHowToPagesWithinTheModesPages()
    {
        NewScene("menu");
        foreach (string arrow in new[] { "ht forward", "ht backward" })
            Make<SpriteRenderer>(arrow).gameObject.AddComponent<BoxCollider2D>();
        new GameObject("ht back");
        RectTransform panel = Make<RectTransform>("ht Panel");
        panel.gameObject.AddComponent<UnityEngine.UI.ScrollRect>();
        Swipe swipe = panel.gameObject.AddComponent<Swipe>();
        // Four pages, numbered 0 to 3, under the panel.
        for (int page = 0; page < 4; page++)
            Make<RectTransform>("page " + page).SetParent(panel);
        ScrollAnimation forward = GameObject.Find("ht forward").AddComponent<ScrollAnimation>();
        ScrollAnimation backward = GameObject.Find("ht backward").AddComponent<ScrollAnimation>();
        (forward.isForward, forward.pair, backward.pair) = (true, backward, forward);
        (forward.cover, backward.cover) = (new GameObject("cover"), new GameObject("cover"));
        // As LoadBuildingCards sets them: the building cards' pages 0 to 3.
        (swipe.isBuildingCards, forward.isBuildingCards, backward.isBuildingCards) = (true, true, true);

        // Sends a drag as two half-deltas followed by the end of the drag, then waits 1.1 seconds
        // before the next drag.
        void Drag(float x, float y)
        {
            swipe.OnDrag(new PointerEventData { delta = new Vector2(x / 2, y / 2) });
            swipe.OnDrag(new PointerEventData { delta = new Vector2(x / 2, y / 2) });
            swipe.OnEndDrag(new PointerEventData());
            Wait(1.1f);
        }

        // A rightward drag on the first page stays on page 0.
        Drag(50, 0);
        Assert.Equal(0, swipe.counter);
        // Four leftward drags with a small vertical part stop at the last page, 3, and both
        // arrows' counters follow.
        for (int page = 1; page <= 4; page++)
            Drag(-50, 10);
        Assert.Equal(new[] { 3, 3, 3 }, new[] { swipe.counter, forward.counter, backward.counter });
        // A mostly vertical drag turns no page.
        Drag(10, -50);
        Assert.Equal(3, swipe.counter);
        // One rightward drag goes back to page 2.
        Drag(50, 0);
        Assert.Equal(new[] { 2, 2, 2 }, new[] { swipe.counter, forward.counter, backward.counter });
    }

    // The menu's click: Unity sends the message to every script of the clicked object.
    static void Click(GameObject button)
    {
        // OnMouseDown and then OnMouseUp, as a press and release would send them; scripts that
        // lack a message are skipped.
        foreach (string message in new[] { "OnMouseDown", "OnMouseUp" })
            foreach (MonoBehaviour script in button.GetComponents<MonoBehaviour>())
                if (script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                    Send(script, message);
    }

    [Fact]
    public void TheStartWritesTheSetUpGameMotorReadsAndLoadsMainScene()
    {
        NewScene("menu");
        new GameObject("Menu Resolution");
        // Seat 4 is marked as a computer player beforehand, so the test can see the start write it
        // back as 0 in a three-player game.
        PlayerPrefs.SetInt("Player4IsDroid", 1);
        StartGame start = Make<StartGame>("Start");
        start.Lobby = Make<JoinServer>("Join");
        (start.NumberOfPlayers, start.IsDroid[3], start.SimulationDuration[3]) = (3, true, 2);

        Click(start.gameObject);
        Wait(2.1f);

        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Menu Resolution"));
        // IsDroid[3] is written as Player3IsDroid, so the array index is the seat number. Seat 4,
        // beyond the three players, is written as 0.
        Assert.Equal(new[] { 0, 0, 1, 0 }, Enumerable.Range(1, 4).Select(n => PlayerPrefs.GetInt("Player" + n + "IsDroid")));
        // SimulationDuration[3] is written as AI3SimulationDuration 2. CurrentAI and AISpeed are
        // 1, and Multiplayer and Tutorial are 0 for this local game.
        Assert.Equal((1, 1f, 2f, 0, 0), (PlayerPrefs.GetInt("CurrentAI"), PlayerPrefs.GetFloat("AISpeed"), PlayerPrefs.GetFloat("AI3SimulationDuration"), PlayerPrefs.GetInt("Multiplayer"), PlayerPrefs.GetInt("Tutorial")));
        // A GameMotor made in the loaded scene reads the 3 players that the start wrote.
        Assert.Equal(3, Make<GameMotor>("GameMOTOR").NumberOfPlayers);
    }

    [Fact]
    public void ARoomMadeInTheLobbyIsListedPickedAndJoinedAndTheStartMakesItAnOnlineGame()
    {
        // Builds a lobby for the named player: the Join object stays inactive while its scripts
        // are added and set, then Start and one Update are sent.
        JoinServer Lobby(string player)
        {
            Make<Animator>("Loading_Screen");
            GameObject join = new GameObject("Join");
            join.SetActive(false);
            JoinServer lobby = join.AddComponent<JoinServer>();
            (lobby.PlayerName, join.AddComponent<LoadingScreenAnimation>().Join) = (player, true);
            join.SetActive(true);
            Send(lobby, "Start");
            Send(lobby, "Update");
            return lobby;
        }
        NewScene("menu");
        // Ann's click on her lobby is expected to make the room that the next scene's lobby finds.
        Click(Lobby("Ann").gameObject);

        NewScene("menu");
        JoinServer lobby = Lobby("Max");
        // Max's click picks the room and joins it. After 1.1 seconds the loading screen is moving,
        // and the joined room is Ann's with a player count of 1.
        Click(lobby.gameObject);
        Wait(1.1f);

        Assert.True(GameObject.Find("Loading_Screen").GetComponent<Animator>().GetBool("loadingScreenMove"));
        Assert.Equal(("Ann", 1), (PhotonNetwork.room.name, PhotonNetwork.room.playerCount));
        StartGame start = Make<StartGame>("Start");
        start.Lobby = lobby;
        // Starting from this lobby writes an online game: Multiplayer 1, NumberOfPlayers 1 and
        // CurrentAI 0.
        Click(start.gameObject);
        Wait(2.1f);
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("Multiplayer"), PlayerPrefs.GetInt("NumberOfPlayers"), PlayerPrefs.GetInt("CurrentAI")));
    }

    // The menu's statistics frame (job 2) gives the menu canvas its layer back when it slides out.
    [Fact]
    public void TheStatFrameGivesTheMenuItsLayerBackWhenItSlidesOut()
    {
        NewScene("menu");
        Canvas menu = Make<Canvas>("Menu Resolution");
        // The menu starts at sorting order 10.
        menu.sortingOrder = 10;
        GameObject button = new GameObject("stat frame button");
        // The button stays inactive while its script is added and given its frame and cover.
        button.SetActive(false);
        stat_frame_animation slide = button.AddComponent<stat_frame_animation>();
        (slide.statFrame, slide.cover) = (Make<Animator>("stat frame").gameObject, new GameObject("cover"));
        button.SetActive(true);

        // The first release slides the frame in and raises the menu's order to 16. The second
        // slides it out, puts the order back to 10 and deactivates the frame.
        Send(slide, "OnMouseUp");
        Wait(2);
        Assert.Equal(16, menu.sortingOrder);
        Send(slide, "OnMouseUp");
        Wait(3);

        Assert.Equal(10, menu.sortingOrder);
        Assert.False(slide.statFrame.activeSelf);
    }

    // The rule-book PDF link (job 4) opens the English book while the German option is hidden.
    [Fact]
    public void TheRuleBookLinkOpensWhileTheGermanOptionIsHidden()
    {
        NewScene("menu");
        new GameObject("ger option").SetActive(false);

        // The test passes if opening the English rule book throws no exception while ger option is
        // inactive.
        Send(Make<DownloadRuleBook>("ht download pdf"), "OnMouseUp");
    }

    // The statistics table (job 6) holds each line of the stats file once, however often it opens.
    [Fact]
    public void TheStatisticsTableHoldsEachLineOnceOnEveryOpening()
    {
        NewScene("menu");
        // The line holders of the three tables; only "single player", with singlePlayer set, is
        // opened here.
        foreach (string table in new[] { "1_table", "2_table", "4_table" })
            Make<RectTransform>("lines").SetParent(Make<RectTransform>(table));
        GameObject grid = Make<RectTransform>("st Grid").gameObject;
        grid.AddComponent<UnityEngine.UI.GridLayoutGroup>();
        Make<RectTransform>("st Panel");
        Make<RectTransform>("st Container");
        GameObject row = Resources.Load<GameObject>("rowSingle");
        // The rowSingle prefab is padded to four Text cells, so each row has a third cell to read.
        while (row.transform.childCount < 4)
            Make<UnityEngine.UI.Text>("cell").transform.SetParent(row.transform);
        // Two lines of the one-player stats file, with their fields separated by underscores.
        System.IO.File.WriteAllLines(Application.dataPath + "/OnePlayerStats.txt", new[] { "Tom_12_02:05", "Ann_20_03:10" });
        LoadStatistics statistics = Make<LoadStatistics>("single player");
        statistics.singlePlayer = true;

        // After two openings the grid must still hold two rows, one for each line, and the first
        // row's third cell must read 20, from Ann's line.
        Send(statistics, "OnMouseUp");
        Wait(1.5f);
        Send(statistics, "OnMouseUp");
        Wait(1.5f);

        Assert.Equal(2, grid.transform.childCount);
        Assert.Equal("20", grid.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
    }
}
