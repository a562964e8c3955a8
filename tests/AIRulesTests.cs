/*
 * Checks the GlassRoadAI rules on fresh game states: wheel gains and payments, paying a building's
 * cost, a specialist's abilities, building, scoring and two building abilities. NewGame starts
 * each test from an initialized state whose action log holds one entry, "test", so a test can
 * compare exactly what an action writes to the log. Perform puts a specialist and its state on
 * such a game and returns the states that the specialist's performActions yields.
 */
using System.Collections.Generic;
using System.Linq;
using GlassRoadAI;
using Xunit;

public class AIRulesTests
{
    static GameState NewGame()
    {
        GameState gs = new GameState();
        gs.init();
        gs.performedActions.Add("test");
        return gs;
    }

    [Fact]
    public void WheelsCapGainsRotateIntoTheProductAndPayNoLowerThanZero()
    {
        Wheels wheels = NewGame().player.wheels;
        // Gaining 9 sand is expected to leave 6 sand and 1 glass, and a later gain of 5 glass is
        // expected to leave 3 glass.
        wheels.gain(Goods.SAND, 9);
        Assert.Equal(6, wheels.countGood(Goods.SAND));
        Assert.Equal(1, wheels.countGood(Goods.GLASS));
        wheels.gain(Goods.GLASS, 5);
        Assert.Equal(3, wheels.countGood(Goods.GLASS));

        // Paying 2 clay leaves 0 clay, and the log below shows that payment as two payments of 1.
        wheels.pay(Goods.CLAY, 2);
        Assert.Equal(0, wheels.countGood(Goods.CLAY));
        wheels.gain(Goods.FOOD, 1);
        // The log keeps the requested amounts, 9 and 5, not the counts the wheels reached, and
        // appends each action to the last entry, separated by colons.
        Assert.EndsWith(":gai:glw:san:9:gai:glw:gla:5:pay:brw:cla:1:pay:brw:cla:1:gai:glw:foo:1", wheels.gs.performedActions.Last());
    }

    [Fact]
    public void SettingsNamesPayTheGoodsTheLoggedGamesShow()
    {
        GameState gs = NewGame();
        // The whole cost goes onto the same log entry as "test": one wood from the glass wheel,
        // then one clay from the brick wheel.
        gs.player.payCost(Building.instantiate("ColonizationHouse").cost);
        Assert.Equal("test:pay:glw:woo:1:pay:brw:cla:1", gs.performedActions.Last());
    }

    static List<GameState> Perform(string specialist, int state, GameState gs = null)
    {
        gs = gs ?? NewGame();
        gs.player.currentSpecialist = Specialist.instantiate(specialist);
        gs.player.currentSpecialistState = state;
        return gs.player.currentSpecialist.performActions(gs);
    }

    [Fact]
    public void SpecialistOffersItsAbilitiesFromEachState()
    {
        // Each result state becomes the first colon field of its last log entry followed by its
        // specialist state, or "-" once the specialist is cleared, so "spa30" is "spa" with state
        // 30.
        string Abilities(List<GameState> states) => string.Join(" ", states.Select(s => s.performedActions.Last().Split(':')[0] + (s.player.currentSpecialist == null ? "-" : s.player.currentSpecialistState.ToString())));

        Assert.Equal("spa30 spa40 spa40", Abilities(Perform("PitWorker", Player.SpecialistStates.JUST_PLAYED)));
        Assert.Equal("spa- spa- spa- dis-", Abilities(Perform("PitWorker", Player.SpecialistStates.FORCED)));
        Assert.Equal("spa- spa-", Abilities(Perform("PitWorker", Player.SpecialistStates.FIRST_ABILITY_PERFORMED)));
        Assert.Equal("spa- dis-", Abilities(Perform("PitWorker", Player.SpecialistStates.SECOND_ABILITY_PERFORMED)));
    }

    [Fact]
    public void BuilderBuildsOnlyWhatIsLeftAffordableAfterPayingItsOwnCost()
    {
        GameState gs = NewGame();
        // An empty board holding only ArtistsColony, at row 1 and column 0, so any build that is
        // found can only be that card.
        gs.buildingBoard.buildings = new Building[Settings.bbHeight, Settings.bbWidth];
        gs.buildingBoard.buildings[1, 0] = Building.instantiate("ArtistsColony");
        gs.player.wheels.brickWheel.goods[BrickWheel.FOOD] = 0;
        // With no brick-wheel food, no result state logs a build; with one food, some result state
        // builds ArtistsColony.
        Assert.DoesNotContain(Perform("Builder", Player.SpecialistStates.JUST_PLAYED, gs), s => s.performedActions.Any(a => a.Contains(":bub:")));

        gs.player.wheels.brickWheel.goods[BrickWheel.FOOD] = 1;
        Assert.Contains(Perform("Builder", Player.SpecialistStates.JUST_PLAYED, gs), s => s.performedActions.Any(a => a.Contains(":bub:ArtistsColony:")));
    }

    [Fact]
    public void BathhouseScoresOnePointForEachPondBesideIt()
    {
        GameState gs = NewGame();
        Building bathhouse = Building.instantiate("Bathhouse");
        gs.player.landscape.buildings[2, 1] = bathhouse;
        // The bathhouse scores 1 point with the starting landscape around [2,1], and 2 points once
        // a Pond fills [2,2].
        Assert.Equal(1f, bathhouse.calcPoints(gs.player));
        gs.player.landscape.buildings[2, 2] = Building.instantiate("Pond");
        Assert.Equal(2f, bathhouse.calcPoints(gs.player));
    }

    // The search stops chaining building abilities at Settings.maxConsequtiveBuildingAbilities.
    [Fact]
    public void ABoathouseAbilityCountsOnTheChainOfBuildingAbilities()
    {
        GameState gs = NewGame();
        gs.consequtiveBuildingAbilities = 2;
        List<GameState> dest = new List<GameState>();
        Building.instantiate("Boathouse").performAbility(gs, dest);

        // The single result state counts 3, one more than the 2 it started from.
        Assert.Equal(3, dest.Single().consequtiveBuildingAbilities);
    }

    [Fact]
    public void ButteryGivesThreeFoodToEachWheelAndLogsIt()
    {
        GameState gs = NewGame();
        List<GameState> dest = new List<GameState>();
        Building.instantiate("Buttery").performAbility(gs, dest);

        Wheels wheels = dest.Single().player.wheels;
        Assert.Equal(4, wheels.glassWheel.goods[GlassWheel.FOOD]);
        Assert.Equal(5, wheels.brickWheel.goods[BrickWheel.FOOD]);
        // The ability starts a new log entry, "iba:Buttery", instead of appending to "test", then
        // logs one gain of 3 food for each wheel.
        Assert.Equal("iba:Buttery:gai:glw:foo:3:gai:brw:foo:3", dest.Single().performedActions.Last());
    }
}
