/*
 * Each test starts the built example as a child process, writes its commands to standard input and
 * checks the text it prints, which is mostly the dumps that "show" writes, with a scene line and
 * then one line per object, plus "sound" lines. Run feeds the commands and returns the whole
 * output. InOrder checks that several expected pieces appear in sequence.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

/// <summary>
/// Each job through the start: the built example fed commands, as a player would type them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// A seeded match, and a minigame round whose Space presses fall in both success windows.
    /// </summary>
    const string EarnBoth = "seed 2\nbutton Play\nkey R\nwait 3.25\nkey Space\nkey Space";

    static string Run(params string[] commands)
    {
        // Example.dll is named without a path, so it must sit in the test output folder, which is
        // used as the working directory.
        var start = new ProcessStartInfo("dotnet", "Example.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process example = Process.Start(start);
        example.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing input lets the example see the end of its commands and exit, so ReadToEnd can
        // finish.
        example.StandardInput.Close();
        // Reading all output before waiting for exit keeps a full output pipe from stalling both
        // processes.
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    /// <summary>
    /// Asserts that the parts stand in the output in this order.
    /// </summary>
    static void InOrder(string output, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            // Each search starts just past the previous match, so the pieces must not overlap: "ab
            // ab" with parts "ab","ab" matches at 0, then searches from 2 and matches at 3.
            at = output.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(at >= 0, $"missing in order: {part}\n{output}");
            at += part.Length;
        }
    }

    [Fact]
    public void MainMenuShowsHowToPlayAndBackThenExits()
    {
        const string menu = "scene MainMenu\nMenu at 0,0,0 scale 1\nPlay at 0,1,0 scale 1\nHowToPlay at 0,0,0 scale 1\nExit at 0,-1,0 scale 1\n";
        const string panel = "scene MainMenu\nMenu at 0,0,0 scale 1\nHowToPlayPanel at 0,0,0 scale 1 fill 1.00\nBack at 0,-2,0 scale 1\n";
        // The whole output is compared exactly, so the fourth show, after Exit, must print
        // nothing.
        Assert.Equal(menu + panel + menu, Run("show", "button HowToPlay", "show", "button Back", "show", "button Exit", "show"));
        Assert.StartsWith("scene Ixmelix", Run("button Play", "show"));
    }

    [Fact]
    public void HudShowsTheRunningMatchTime()
    {
        Assert.Contains("Time at 0,3.5,0 scale 1 text \"00:05\"", Run("button Play", "wait 5", "show"));
    }

    [Fact]
    public void CustomersTakeBarSpotsInOrderThenAnArcade()
    {
        // The shows fall 1, 33 and 35 seconds after Play.
        string output = Run("seed 2", "button Play", "wait 1", "show", "wait 32", "show", "wait 2", "show");
        InOrder(output,
            "Customer(Clone) at -4.25,0,5.97 scale 0.207",
            "Customer(Clone) at 3.5,0,5 scale 0.255",
            "Customer(Clone) at -3,0,6.5 scale 0.18");
    }

    [Fact]
    public void AngerFillsThenStrikesAndTheThirdStrikeEndsTheMatch()
    {
        // The shows fall at 33.3 and 38.3 seconds, and the leaderboard expects the time 00:36.
        string output = Run("seed 2", "button Play", "wait 33.3", "show", "wait 5", "show");
        InOrder(output,
            "AngerFill at 3.5,0.5,5 scale 1 fill 0.42",
            "SITIO LIBERADO", "GAMEOVER",
            "scene Leaderboard", "NewScore at 1,-2.5,0 scale 1 text \"00:36\"");
    }

    [Fact]
    public void MinigameRoundEarnsBottleAndTapAndBlocksThrowing()
    {
        string output = Run(EarnBoth, "show", "wait 1.5", "show", "key R", "click 0", "wait 1.5", "click 0", "wait 1", "show");
        InOrder(output,
            "12 24", "sound PickBottle\nsound PickTap\n",
            "TapIcon(Clone) at -1,-18,0", "BottleIcon(Clone) at 1,-18,0",
            "MainCamera at 0,1,-10",
            "24 36", "MainCamera at 0,-19,-10");
        Assert.DoesNotContain("Chapa(Clone)", output);
    }

    [Fact]
    public void MinigameRoundFailsBothAndLeavesNothingToThrow()
    {
        string output = Run("seed 2", "button Play", "key R", "wait 1.5", "key Space", "wait 0.5", "key Space",
            "wait 1.5", "click 0", "click 1", "wait 0.5", "show");
        InOrder(output, "sound PickBottle\nsound Failure\n", "sound FailureChapa\n", "MainCamera at 0,1,-10");
        Assert.DoesNotContain("Icon(Clone)", output);
        // "a(Clone)" matches both "Botella(Clone)" and "Chapa(Clone)".
        Assert.DoesNotContain("a(Clone)", output);
    }

    [Fact]
    public void ASecondMatchFromTheMenuRunsItsOwnTimerAndMinigame()
    {
        string output = Run("seed 2", "button Play", "wait 38", "button Menu", "button Play", "wait 2", "key R", "wait 2", "show");
        // With 2 seconds of waiting before R and 2 after it, 00:04 counts only the second match.
        InOrder(output, "scene Ixmelix", "MainCamera at 0,-19,-10", "Time at 0,3.5,0 scale 1 text \"00:04\"");
    }

    [Fact]
    public void ThrowsServeTheCustomerTheyHitWhileItemsLast()
    {
        string output = Run(EarnBoth, "wait 29", "mouse 750 200", "click 1", "wait 0.5", "show", "wait 0.7", "show",
            "wait 1.5", "mouse 100 200", "click 0", "click 1", "wait 0.5", "show", "wait 0.6", "show");
        InOrder(output,
            "Customer(Clone) at 3.5,0,5 scale 0.255", "Botella(Clone) at 3.5,2,", "SITIO LIBERADO",
            "Customer(Clone) at -3.43,0,6.36");
        // The text before the first "scene " goes to index 0, so shows[k] is the k-th show's dump,
        // together with any sound lines printed after it.
        string[] shows = output.Split("scene ");
        Assert.DoesNotContain("Customer(Clone) at 3.5,0,5", shows[2]);
        Assert.Contains("Chapa(Clone)", shows[3]);
        Assert.DoesNotContain("Botella(Clone)", shows[3]);
        Assert.Contains("Hand at -3,-1.5,-9", shows[4]);
        Assert.Contains("Customer(Clone) at -4,0,6.5", shows[4]);
        Assert.DoesNotContain("Customer(Clone) at -3,", shows[4]);
    }

    [Fact]
    public void LeaderboardTakesANameAndInsertsTheTimeOnce()
    {
        // The second Space must not insert the time again, so no fourth row may appear.
        string output = Run("seed 2", "button Play", "wait 38", "type abcd", "key Backspace", "type Zx",
            "key Space", "key Space", "show", "button Menu", "show");
        InOrder(output,
            "Name1 at -1,2.5,0 scale 1 text \"BEA\"",
            "Name2 at -1,2,0 scale 1 text \"ABX\"\nScore2 at 1,2,0 scale 1 text \"00:36\"",
            "Name3 at -1,1.5,0 scale 1 text \"CID\"",
            "scene MainMenu");
        Assert.DoesNotContain("Row4", output);
    }

    [Fact]
    public void AngerIndicatorStartsAndStopsOnK()
    {
        string output = Run("button Play", "key K", "wait 1", "show", "key K", "wait 1", "show", "key K", "wait 0.5", "show");
        // Only the last four characters of each IndicatorFill line are kept. The fill climbs 0.40
        // in one second, is 0.00 after the second K, and reaches 0.20 half a second after the
        // third K, so it restarts from zero.
        Assert.Equal(new[] { "0.40", "0.00", "0.20" },
            output.Split('\n').Where(l => l.StartsWith("IndicatorFill")).Select(l => l.Substring(l.Length - 4)));
    }
}
