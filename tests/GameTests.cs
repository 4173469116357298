/*
 * Starts the built example host as a separate dotnet process for each test, so every test begins
 * with fresh static state and only the PlayerPrefs passed as arguments. Run writes the whole
 * command script to standard input and closes it so the host's read loop ends. It then reads
 * everything printed and checks the exit code before splitting the output into lines. The tests
 * look for lines printed by the stubs' ad and sound calls and by show, which lists active objects
 * in creation order.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

#endregion

/// <summary>
/// Each test is a new launch of the game: the example host in its own process, fed commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The 6 s frame lets level 0's delayed work come due. The zero-length frame after it runs
    /// Start on whatever that frame built, because a frame only calls the behaviours that existed
    /// when it began.
    /// </summary>
    private const string Splash = "wait 6\nwait 0\n";
    /// <summary>
    /// wait 0 runs Start on level 2's objects before the break arrives. The 1 reaches OnJointBreak
    /// as a float.
    /// </summary>
    private const string GameOver = "load 2\nwait 0\nsend chain OnJointBreak 1\n";

    private static string[] Run(string commands, params string[] prefs)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        foreach (var pref in prefs)
        {
            start.ArgumentList.Add(pref);
        }
        using (var game = Process.Start(start))
        {
            game.StandardInput.Write(commands);
            // Closing input is what makes the host's ReadLine return null and the process exit.
            // Reading to the end before this would block, since the host keeps waiting for
            // commands.
            game.StandardInput.Close();
            var output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.Equal(0, game.ExitCode);
            // Empty entries are dropped, so blank lines in the output never count in the
            // assertions.
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }
    }

    [Fact]
    public void SplashPreparesAdsThenOpensTheCarMenuOnCar0()
    {
        // car1 being absent means only the first car is active, and ads being absent means level
        // 0's object was cleared by the load.
        var lines = Run("wait 6\nwait 0.1\nshow\n");
        Assert.Contains("AdMob banner defaultBanner 300x250 MIDDLE_LEFT YOUR_ADMOB_BANNER_ID", lines);
        Assert.Contains("car0", lines);
        Assert.Contains("speed 0.1", lines);
        Assert.DoesNotContain("car1", lines);
        Assert.DoesNotContain("ads", lines);
    }

    [Fact]
    public void NextShowsTheNextCarWithItsPriceAndStats()
    {
        var lines = Run("load 1\nwait 0\nsend menu onButtonPress Next\nwait 0\nshow\n");
        Assert.Contains("sound click", lines);
        Assert.Contains("car1", lines);
        Assert.Contains("price1", lines);
        Assert.Contains("buy", lines);
        Assert.Contains("previous", lines);
        Assert.Contains("speed 0.3", lines);
        Assert.DoesNotContain("car0", lines);
        Assert.DoesNotContain("select", lines);
    }

    [Fact]
    public void PreviousOntoACarNotBoughtOffersBuy()
    {
        // The argument car2=1 is stored before level 0 loads. Two Nexts and then one Previous land
        // back on car1, which must offer buy rather than select.
        var lines = Run("load 1\nwait 0\nsend menu onButtonPress Next\nsend menu onButtonPress Next\nwait 0\n"
            + "send menu onButtonPress Previous\nwait 0\nshow\n", "car2=1");
        Assert.Contains("car1", lines);
        Assert.Contains("buy", lines);
        Assert.DoesNotContain("select", lines);
    }

    [Theory]
    [InlineData("Back", "mainMenu")]
    [InlineData("Select", "levelMenu")]
    [InlineData("unlock", "shop")]
    public void MenuButtonOpensItsPanel(string button, string panel)
    {
        var lines = Run(Splash + "send menu onButtonPress " + button + "\nshow\n");
        Assert.Contains(panel, lines);
        // Only unlock leaves carMenu listed, and only Select prints the banner removal line.
        Assert.Equal(button == "unlock", lines.Contains("carMenu"));
        Assert.Equal(button == "Select", lines.Contains("AdMob removes banner defaultBanner"));
    }

    [Fact]
    public void AdButtonsShowTheirAds()
    {
        // With no fourth word, each of these messages is called with no arguments.
        var lines = Run(Splash + "send menu AdmobInter\nsend menu Unity\nsend menu Heyzap\n");
        Assert.Contains("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID", lines);
        Assert.Contains("AdMob native banner Native3 280x250 BOTTOM_LEFT YOUR_ADMOB_NATIVE_ID_3", lines);
        Assert.Contains("Unity Ads video YOUR_UNITY_ADS_GAME_ID", lines);
        Assert.Contains("Heyzap interstitial YOUR_HEYZAP_PUBLISHER_ID", lines);
    }

    [Fact]
    public void ChangeSwitchesWhichCarDrivesAndWraps()
    {
        // show prints truck before trailer because they were made in that order. The six expected
        // lines are three pairs: before any change, after one change, and after a second change
        // that returns to the first pair.
        var lines = Run("load 2\nwait 0\nshow\nchange\nwait 0\nshow\nchange\nwait 0\nshow\n");
        var cars = lines.Where(l => l.StartsWith("truck") || l.StartsWith("trailer"));
        Assert.Equal(new[]
        {
            "truck 0.75", "trailer 0.05 driving", "truck 0.05 driving", "trailer 0.751", "truck 0.75",
            "trailer 0.05 driving"
        }, cars);
    }

    [Fact]
    public void JointBreakEndsTheRun()
    {
        // wait 1.38 is a single frame, so anything delayed up to 1.38 s after the break comes due
        // within it. The two blast(Clone) lines are two instantiated objects active at show.
        var lines = Run(GameOver + "wait 1.38\nshow\n");
        Assert.Contains("failSound", lines);
        Assert.Contains("tryAgain", lines);
        Assert.Contains("levelFailed", lines);
        Assert.Equal(2, lines.Count(l => l == "blast(Clone)"));
    }

    [Fact]
    public void PanelWaitsFor138SecondsAndASecondBreakDoesNothing()
    {
        // At 1.37 s, tryAgain is listed but levelFailed is not. Each of the two shows lists the
        // same two blasts, so four lines mean the second break instantiated none.
        var lines = Run(GameOver + "wait 1.37\nshow\nsend chain OnJointBreak 1\nwait 5\nshow\n");
        Assert.Equal(2, lines.Count(l => l == "tryAgain"));
        Assert.Equal(1, lines.Count(l => l == "levelFailed"));
        Assert.Equal(4, lines.Count(l => l == "blast(Clone)"));
    }

    [Fact]
    public void UnlockedAdsLeaveAllButNativeBannersAlone()
    {
        var gameOver = GameOver + "wait 1.38\nshow\n";
        // Three game overs in one process each reload level 2 and show once, giving three
        // levelFailed lines.
        var lines = Run(Splash + "send menu AdmobInter\nsend menu Unity\nsend menu Heyzap\n" + gameOver + gameOver
            + gameOver, "ADSUNLOCK=1");
        Assert.All(lines.Where(l => l.StartsWith("AdMob") || l.StartsWith("Unity") || l.StartsWith("Heyzap")
            || l.StartsWith("Chartboost")), l => Assert.StartsWith("AdMob native banner", l));
        Assert.Equal(3, lines.Count(l => l == "levelFailed"));
    }

    [Fact]
    public void GameOversCycleHeyzapThenUnityAdsEverySix()
    {
        // Each of the seven rounds reloads level 0 in the same process, so PlayerPrefs and other
        // static fields keep their values between rounds. l[0] keeps H for Heyzap lines and U for
        // Unity Ads lines, and the expected string has seven letters for the seven rounds.
        var commands = string.Concat(Enumerable.Repeat("load 0\n" + Splash + GameOver + "wait 1.2\n", 7));
        var ads = Run(commands).Where(l => l.StartsWith("Heyzap") || l.StartsWith("Unity")).Select(l => l[0]);
        Assert.Equal("HHHUUUH", string.Concat(ads));
    }
}
