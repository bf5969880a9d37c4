/*
 * Starts the host through Game and checks the start-up log, the prefs written at quit, and how
 * saved values are read back. Runs are online unless GAMEUP_OFFLINE=1 is passed. A test that runs
 * the same Game twice edits prefs.txt in between to set what the next start finds. Loads builds a
 * fresh Game for each call, seeded with a single Account line, to count ads.
 */
using System.Text.RegularExpressions;
using Xunit;

// The start, prefs saved at quit, and saved data (clamps, pause, ads)
public class StartTests
{
    /// <summary>
    /// Unlike MenuTests' ToMenu, this has no trailing "; ", so callers begin their script with ";
    /// ".
    /// </summary>
    const string ToMenu = "wait 1; click 640 360; wait 1";

    /// <summary>
    /// Multiline makes ^ anchor at each output line, so "^lives " counts counters lines, one per
    /// show that ran.
    /// </summary>
    static int Count(string output, string pattern) => Regex.Matches(output, pattern, RegexOptions.Multiline).Count;

    [Fact]
    public void OnlineStartLogsInAsGuestAndOpensTheLoginPanel()
    {
        using var g = new Game();
        string o = g.Run(ToMenu + "; show", "DEVICE_ID=a");
        Assert.Contains("Connected to Heroic Labs.", o);
        Assert.Contains("No previous session found, new session has been created, logged in as guest.", o);
        Assert.Contains("scene: Menu", o);
        Assert.Contains("LogInButton: LOG IN", o);
        // The session saved here lets the next run on device a continue it, which the following
        // line checks.
        Assert.Matches(@"(?m)^Session\t\w+", g.Prefs);
        Assert.Contains("Successfully continued previous session.", g.Run("wait 1", "DEVICE_ID=a"));

        // a stored session that the service no longer knows is replaced by a new guest login
        File.WriteAllText(Path.Combine(g.Dir, "prefs.txt"), Regex.Replace(g.Prefs, @"(?m)^Session\t\w+", "Session\tstale"));
        o = g.Run(MenuTests.Guest, "DEVICE_ID=a");
        Assert.Contains("Player's nickname: Ann", o);
        Assert.Contains("All game data has been saved to online storage.", o);
    }

    [Fact]
    public void OfflineStartOpensTheMainMenuReady()
    {
        using var g = new Game();
        string o = g.Run(ToMenu + "; show; press MenuInterface Quit; show", "DEVICE_ID=a", "GAMEUP_OFFLINE=1");
        Assert.Contains("Can't connect to Heroic Labs servers.", o);
        Assert.Contains("PlayButton: PLAY", o);
        Assert.DoesNotContain("LogInButton", o);
        Assert.Equal(1, Count(o, "^lives "));   // Quit was allowed: the show after it never ran
    }

    [Fact]
    public void ProgressIsSavedAtQuitKeptAndClamped()
    {
        using var g = new Game();
        string o = g.Run("wait 1; show; quit", "DEVICE_ID=a");
        Assert.Contains("Trying to load application data from device.", o);
        Assert.Contains("Connected to Heroic Labs.", o);
        Assert.Contains("scene: Intro", o);
        foreach (string kept in new[] { "Lives\t5", "LVL\t1", "Fame\t0", "AchievementUnlocked_0\tFalse", "AchievementUnlocked_40\tFalse" })
            Assert.Contains(kept, g.Prefs);

        // These values are out of range: Lives -3, LVL 0 and Speed 12 are expected back as 0, 1
        // and 10, while Kills 7 and Fame 50 pass through unchanged.
        File.WriteAllText(Path.Combine(g.Dir, "prefs.txt"), g.Prefs.Replace("Lives\t5", "Lives\t-3").Replace("LVL\t1", "LVL\t0")
            .Replace("Kills\t0", "Kills\t7").Replace("Fame\t0", "Fame\t50").Replace("Speed\t1", "Speed\t12"));
        o = g.Run("wait 1; show; quit", "DEVICE_ID=a");
        Assert.Contains("lives 0, fame 50, level 1, experience 0, score 0, wave 0, kills 7", o);
        Assert.Contains("Speed\t10", g.Prefs);
    }

    // counted loads (scene 4) from the intro, offline; a show before the last one marks where the ninth begins
    static string Loads(string account, int count)
    {
        using var g = new Game();
        File.WriteAllText(Path.Combine(g.Dir, "prefs.txt"), "Account\t" + account + "\n");
        string load = "press LoadingScreen LoadLevel 4; wait 0.5; ";
        // With count 9 this runs eight loads, then the show, then the ninth load, so the show's
        // counters line separates what happened before the ninth load from what it did.
        return g.Run("wait 1; " + string.Concat(Enumerable.Repeat(load, count - 1)) + "show; " + load, "DEVICE_ID=a", "GAMEUP_OFFLINE=1");
    }

    [Fact]
    public void LoadsPauseAndShowAnAdEveryNinthCountedLoad()
    {
        string o = Loads("Default", 9);
        Assert.Contains("Paused by GameData.cs\nsaved timescale: 1", o);
        Assert.Equal(1, Count(o, "^ad: cached"));
        Assert.Equal(1, Count(o, "^ad: shown"));
        // The ad is cached before the show and shown only after it, at the ninth load.
        Assert.True(o.IndexOf("ad: cached") < o.IndexOf("\nlives ") && o.IndexOf("\nlives ") < o.IndexOf("ad: shown"));
        Assert.DoesNotContain("ad: ", Loads("VIP", 9));
        // A Cheater account shows an ad at both of its two loads.
        Assert.Equal(2, Count(Loads("Cheater", 2), "^ad: shown"));
    }
}
