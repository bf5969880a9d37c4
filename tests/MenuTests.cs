/*
 * Drives the host through one Game per test with command scripts, then checks the printed text and
 * the files left behind: prefs.txt and the gameup.json online store. Several tests run the same
 * Game twice, so the second run starts from the prefs and store the first one wrote, or from
 * copies the test rewrote in between. DEVICE_ID picks the device a run reports, and
 * GAMEUP_OFFLINE=1 starts the host without the online service. Shows cuts the output at each show,
 * and Online and GamerId read the store back as JSON.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

// Accounts, cloud save, settings, statistics (leaderboards, achievements), the message of the day and the lists
public class MenuTests
{
    /// <summary>
    /// The shared start of most scripts: a second's wait, a click at 640 360, then another second
    /// before the menu commands.
    /// </summary>
    const string ToMenu = "wait 1; click 640 360; wait 1; ";
    /// <summary>
    /// This is also the guest start of StartTests and SurvivalTests: the nickname Ann, confirmed
    /// with Okay, then a second's wait.
    /// </summary>
    internal const string Guest = ToMenu + "press MenuInterface ShowGuestPanel; type GuestNickname Ann; press MenuInterface Okay; wait 1; ";

    // the text of each show, in order (each ends at its counters line)
    static string[] Shows(string output) => output.Split("\nlives ");

    /// <summary>
    /// The file is read again on each call, so changes from a later run are seen; File.ReadAllText
    /// throws if no run has written it yet.
    /// </summary>
    static JsonObject Online(Game g) => JsonNode.Parse(g.Online).AsObject();

    /// <summary>
    /// Returns the key of the gamer entry whose Device equals the DEVICE_ID a run used; First
    /// throws when no run on that device has logged in.
    /// </summary>
    static string GamerId(Game g, string device) =>
        Online(g)["Gamers"].AsObject().First(p => (string)p.Value["Device"] == device).Key;

    [Fact]
    public void Accounts()
    {
        using var g = new Game();
        string o = g.Run(Guest + "show; press MenuInterface LogOut; wait 1; "
            + "press MenuInterface ShowRegistrationPanel; type RegEmail bob@example.com; type RegPassword short; type RegNickname Bob; "
            + "press MenuInterface Register; show; type RegPassword longenough; press MenuInterface Register; wait 1; show; "
            + "press MenuInterface LogOut; wait 1; type LoginEmail bob@example.com; type LoginPassword wrongpass; press MenuInterface LogIn; show; "
            + "press MenuInterface ResetPassword; show; type LoginPassword longenough; press MenuInterface LogIn; wait 1; show", "DEVICE_ID=a");
        Assert.Contains("Nickname: Ann", o);
        // There are two LogOut presses, so two such lines are expected, because each logout falls
        // back to a guest login.
        Assert.Equal(2, o.Split("Logged out and logged in as guest.").Length - 1);
        // The password "short" has five characters, under eight, so the first Register fails;
        // "longenough" has ten and passes.
        Assert.Contains("ErrorText: Password must be 8+ characters", o);
        Assert.Contains("Guest account became registered.", o);
        Assert.Contains("ErrorText: Email or password is incorrect", o);
        Assert.Contains("ErrorText: CHECK YOUR EMAIL", o);
        Assert.Contains("Guest logged in as registered account.", o);
        // [^2] is the last show, since the final element holds only what follows the last counters
        // line. For example, four shows split into five parts, and [^2] is index 3.
        Assert.Contains("Nickname: Bob", Shows(o)[^2]);
    }

    [Fact]
    public void CloudSaveAndLoad()
    {
        using var g = new Game();
        // Prefs hold one key, a tab and a value per line. This progress exists before any account,
        // so the Register run has to upload it.
        File.WriteAllText(Path.Combine(g.Dir, "prefs.txt"), "Lives\t7\nKills\t12\nHighScore\t345\nLVL\t3\n");   // progress made before registering
        string o = g.Run(ToMenu + "press MenuInterface ShowRegistrationPanel; type RegEmail cy@example.com; type RegPassword longenough; "
            + "press MenuInterface Register; wait 1; press MenuInterface Show_Settings; press MenuInterface ChangeBlood; show; "
            + "press MenuInterface Back_From_Settings; show", "DEVICE_ID=a");
        // Holds the Blood value after one ChangeBlood, whatever it became, as printed in capitals.
        string blood = Regex.Match(o, "BloodValue: (\\w+)").Groups[1].Value;
        Assert.Contains("All game data has been saved to online storage.", o);
        // Shows(o)[1] is the show after Back_From_Settings, where no SavingLoading line may be
        // left.
        Assert.DoesNotContain("SavingLoading:", Shows(o)[1]);
        // Cloud values are strings, and Blood is in title case: a printed DISABLED is expected as
        // "Disabled". The prefs key HighScore is expected under HiScore.
        foreach (string saved in new[] { "\"Blood\": \"" + blood[0] + blood.Substring(1).ToLower() + "\"", "\"Lives\": \"7\"", "\"Kills\": \"12\"", "\"HiScore\": \"345\"", "\"LVL\": \"3\"" })
            Assert.Contains(saved, g.Online);

        // With prefs gone and a new DEVICE_ID, b, every value checked below can only come from the
        // online copy.
        File.Delete(Path.Combine(g.Dir, "prefs.txt"));
        o = g.Run(ToMenu + "type LoginEmail cy@example.com; type LoginPassword longenough; press MenuInterface LogIn; wait 1; "
            + "press MenuInterface Show_Settings; show; press MenuInterface Back_From_Settings; press MenuInterface Show_Statistics; show", "DEVICE_ID=b");
        Assert.Contains("All game data has been loaded from online storage.", o);
        Assert.Contains("BloodValue: " + blood, Shows(o)[0]);
        Assert.DoesNotContain("SavingLoading:", Shows(o)[0]);
        Assert.Contains("HiScoreValue: 345", Shows(o)[1]);
        // Shows(o)[2] starts right after the second show's "lives ", so the leading 7 is the lives
        // count, followed by level 3 and kills 12 as uploaded.
        Assert.Matches("^7, fame [0-9]+, level 3, .* kills 12,", Shows(o)[2]);
    }

    [Fact]
    public void SettingsCycleReloadTranslatedAndSave()
    {
        using var g = new Game();
        string o = g.Run(ToMenu + "press MenuInterface Show_Settings; show; press MenuInterface ChangeBlood; "
            + "press MenuInterface ChangeMuted; press MenuInterface ChangeMuted; show; press MenuInterface ChangeLanguage; wait 1; show",
            "DEVICE_ID=a", "GAMEUP_OFFLINE=1");
        string[] shows = Shows(o);
        Assert.Contains("LanguageValue: ENGLISH", shows[0]);
        Assert.Contains("AudioValue: ENABLED", shows[0]);
        Assert.Contains("BloodValue: DISABLED", shows[1]);
        // Two ChangeMuted presses starting from ENABLED land on MUTE MUSIC; the mixers line
        // checked next has music at -100 and sounds at 0.
        Assert.Contains("AudioValue: MUTE MUSIC", shows[1]);
        Assert.Contains("mixers: sounds 0, music -100,", shows[2]);
        // After ChangeLanguage the Menu scene loads again and prints its input-field translation.
        Assert.Contains("scene: Menu\nTranslated input fields.", shows[2]);
        foreach (string ru in new[] { "LanguageValue: РУССКИЙ", "LanguageLabel: ЯЗЫК", "BloodValue: ВЫКЛЮЧЕНО", "AudioValue: БЕЗ МУЗЫКИ", "SettingsBack: НАЗАД" })
            Assert.Contains(ru, shows[2]);
        // With GAMEUP_OFFLINE=1 the settings can only be checked in prefs, where they are stored
        // as Russian, Disabled and NoMusic.
        foreach (string saved in new[] { "Language\tRussian", "Blood\tDisabled", "Audio\tNoMusic" })
            Assert.Contains(saved, g.Prefs);
    }

    [Fact]
    public void StatisticsLeaderboardsAndAchievements()
    {
        using var g = new Game();
        // This run only creates the guest gamer in gameup.json, so the test can edit that entry
        // before the second run.
        g.Run(Guest + "quit", "DEVICE_ID=a");
        JsonObject online = Online(g);
        string me = GamerId(g, "a");
        // Both boards get this gamer with score 7, which the checks below expect printed as 007
        // before the nickname.
        foreach (string board in new[] { "YOUR_LIFETIME_LEADERBOARD_ID", "YOUR_MONTHLY_LEADERBOARD_ID" })
            online["Leaderboards"][board] = new JsonObject { [me] = 7 };
        // Two ids go into the gamer's achievement list; the Achievements view must then show
        // PUPPET MASTER and not SLIPPERY FLOOR.
        online["Gamers"][me]["Achievements"] = new JsonArray("7a1d9519b5c343cfad34a824b358f72e", "27e273c4a32dc08021769994ddc95c42");
        File.WriteAllText(Path.Combine(g.Dir, "gameup.json"), online.ToJsonString());

        string o = g.Run(ToMenu + "press MenuInterface Show_Statistics; show; press MenuInterface Show_Leaderboards; show; "
            + "press MenuInterface Back_From_Leaderboards; press MenuInterface Show_Achievements; show; press MenuInterface Back_From_Achievements; show",
            "DEVICE_ID=a");
        string[] shows = Shows(o);
        Assert.Contains("HiScoreValue: 7", shows[0]);
        Assert.Contains("HiScores: 007  Ann", shows[1]);
        Assert.Contains("Monthly: 007  Ann", shows[1]);
        Assert.Contains(": PUPPET MASTER\n", shows[2]);
        Assert.Contains(": Killed a bad guy.", shows[2]);
        Assert.DoesNotContain(": SLIPPERY FLOOR", shows[2]);
        // shows[3] follows Back_From_Achievements, where the list is no longer printed.
        Assert.DoesNotContain("PUPPET MASTER", shows[3]);

        // Offline, the high score of 7 still shows, but no leaderboard rows are printed.
        o = g.Run(ToMenu + "press MenuInterface Show_Statistics; press MenuInterface Show_Leaderboards; show", "DEVICE_ID=a", "GAMEUP_OFFLINE=1");
        Assert.Contains("HiScoreValue: 7", o);
        Assert.DoesNotContain("HiScores:", o);
    }

    [Fact]
    public void MessageOfTheDayAndLists()
    {
        // the list's account lands in the cloud copy at the next save: after a level, the menu start saves
        const string Round = ToMenu + "press LoadingScreen LoadLevel 4; wait 1; press LoadingScreen LoadLevel 1; wait 1; show; quit";
        using var g = new Game();
        // The first guest run shows the message of the day from the site files that Game copied.
        string o = g.Run(Guest + "show; press MenuInterface CloseMessageOfTheDay; quit", "DEVICE_ID=a");
        Assert.Contains("MessageText: Welcome, gunslinger!", o);
        string me = GamerId(g, "a");

        // The list holds another id and then this gamer's id; the match also sets Account to VIP
        // in prefs.
        File.WriteAllText(g.Site("vipsid.txt"), "someone\n" + me);
        o = g.Run(Round, "DEVICE_ID=a");
        Assert.DoesNotContain("MessageText:", o);
        Assert.Contains(me + " is VIP, disabling ads.", o);
        Assert.Contains("Account\tVIP", g.Prefs);

        File.WriteAllText(g.Site("vipsid.txt"), "");
        // Emptying the VIP list and blacklisting the id turns the account into Cheater on the next
        // round, and the new motd_eng.txt text is shown.
        File.WriteAllText(g.Site("blacklist.txt"), me + "\n");
        File.WriteAllText(g.Site("motd_eng.txt"), "Double fame this weekend.");
        o = g.Run(Round, "DEVICE_ID=a");
        Assert.Contains(me + " is cheater, will show more ads.", o);
        Assert.Contains("Account\tCheater", g.Prefs);
        Assert.Contains("MessageText: Double fame this weekend.", o);
    }
}
