/*
 * Runs the console AI simulation and the QuickSort program and checks what they print or return.
 * RunCapturingOutput collects each run's console output as lines.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class ConsoleTests
{
    static string[] RunCapturingOutput(Action run)
    {
        TextWriter original = Console.Out;
        StringWriter output = new StringWriter();
        // Console.Out is replaced by a StringWriter and put back in the finally block, so a run
        // that throws does not leave later tests writing into it.
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(original);
        }
        // Trailing carriage returns are removed, so the lines compare the same whatever line
        // ending was written.
        return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    }

    [Fact]
    public void AIConsolePlaysOneGameToTheLastRoundAndScoresTheFinalState()
    {
        // A short simulation budget keeps the run quick.
        GlassRoadAI.Settings.simulationDuration = 0.02f;
        float points = 0f;
        string[] lines = RunCapturingOutput(() => points = GlassRoadAI.main.runSimulation(GC.GetTotalMemory(false)));

        string lastStep = lines.Last(l => l.StartsWith("nodes:"));
        // The last progress line must come from the final round, Settings.gameRounds.
        Assert.Contains(" R:" + GlassRoadAI.Settings.gameRounds + " ", lastStep);
        Assert.Contains(lines, l => l.StartsWith("VALUE: ") && l.EndsWith(" POINTS: " + points));
        Assert.True(points > 0f);
    }

    [Fact]
    public void QuickSortPrintsItsArraySorted()
    {
        var entry = System.Reflection.Assembly.Load("QuickSort").EntryPoint;
        // The first line is skipped; the nine lines after it must be 1 to 9 in order.
        string[] lines = RunCapturingOutput(() => entry.Invoke(null, new object[] { new string[0] }));

        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" }, lines.Skip(1).Take(9).ToArray());
    }

    [Fact]
    public void QuickSortSortsValuesEqualToThePivot()
    {
        int[] numbers = { 2, 3, 2, 1, 2 };
        var sort = System.Reflection.Assembly.Load("QuickSort").GetType("QuickSort.Program").GetMethod("QuickSortRecursive");

        // The sort runs on a task with a five-second limit, so a run that does not return fails
        // the assertion instead of blocking the test run. The bounds 0 and Length - 1 are both
        // inclusive.
        Assert.True(System.Threading.Tasks.Task.Run(() => sort.Invoke(null, new object[] { numbers, 0, numbers.Length - 1 })).Wait(5000));
        Assert.Equal(new[] { 1, 2, 2, 2, 3 }, numbers);
    }
}
