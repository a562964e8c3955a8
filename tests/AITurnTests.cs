using System.Linq;
using UnityEngine;
using Xunit;

public class AITurnTests
{
    // The AI-turn job through DataBase.PlayerUpdate, on the scene the example builds.
    [Fact]
    public void AnAISeatChoosesFiveSpecialistsThenPlaysOneOfItsHand()
    {
        string[] reh = Program.AITurn(true).Split(':');
        Assert.Equal("reh", reh[0]);
        Assert.Equal(5, reh.Length - 1);
        Assert.All(reh.Skip(1), card => Assert.Contains(card, GlassRoadAI.Specialist.specialistNames));

        string[] chs = Program.AITurn(false).Split(':');
        Assert.Equal(2, chs.Length);
        Assert.Equal("chs", chs[0]);
        Assert.Contains(chs[1], Program.Hand);
        Assert.NotEqual("Eaten", chs[1]);
    }

    // A four-player game's turn after a three-player one: the search reuses the pooled states of
    // the narrower board.
    [Fact]
    public void AnAITurnOnTheWiderBoardOfFourPlayersFollowsOneOfThree()
    {
        GlassRoadAI.GameState.freeInstances.Clear();
        Program.AITurn(true, 3);

        Assert.StartsWith("reh:", Program.AITurn(true, 4));
    }

    // Outside the selection and playing periods SelectCommand sends the search's whole action
    // list, joined by colons.
    [Fact]
    public void OutsideThePeriodsEveryActionIsSentInOneColonSeparatedCommand()
    {
        Program.AITurn(false);
        GameObject.Find("GameMOTOR").GetComponent<GameMotor>().SelectPeriod = false;
        GlassRoadAI.GameState gs = new GlassRoadAI.GameState();
        gs.init();
        gs.player.strategy = new GlassRoadAI.Strategy2();

        GameObject.Find("SelectCommand").GetComponent<SelectCommand>().SCommand(gs);

        string command = GameObject.Find("CommandProcessing").GetComponent<CommandProcessing>().Command;
        Assert.StartsWith("reh:", command);
        Assert.DoesNotContain("", command.Split(':'));
    }
}
