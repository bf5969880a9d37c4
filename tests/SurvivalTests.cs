using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

// The duel, death (continue, level up), cosmetics, ammo, lives and achievements in scene 2.
// A registered player past the tutorial goes online from the intro to Survival; the seed fixes the duel's rolls
// (seed 2: a guilty enemy that a click at 1.5 s kills and that, left alone, shoots back).
public class SurvivalTests
{
    const string Kill = "wait 1.5; clickon E_Head; wait 3; ";

    static string Play(Game g, int seed, string script, string prefs = "", params string[] env)
    {
        // a local stamp newer than the online one, so the local progress fills the online store
        Guest(g, "TutorialShown\tTrue\nStamp\t999999999999999999\n" + prefs);
        return g.Run("wait 1; click 640 360; wait 2; seed " + seed + "; press MenuInterface PlaySurvival; " + script + "; quit",
            env.Append("DEVICE_ID=a").ToArray());
    }

    // a guest OKAY on a fresh online store, as a new player registers, then prefs lines added to that session's prefs
    static void Guest(Game g, string prefs)
    {
        File.Delete(Path.Combine(g.Dir, "prefs.txt"));
        File.Delete(Path.Combine(g.Dir, "gameup.json"));
        g.Run(MenuTests.Guest + "quit", "DEVICE_ID=a");
        File.AppendAllText(Path.Combine(g.Dir, "prefs.txt"), prefs);
    }

    // what each `show` printed (a load prints the scene's name too, without the counters)
    static string[] Shows(string output) =>
        output.Split("\nscene: Survival\n").Where(part => Regex.IsMatch(part, @"(?m)^lives \d")).ToArray();

    [Fact]
    public void Duel()
    {
        using var g = new Game();
        string[] s = Shows(Play(g, 2, Kill + "show; swipe 640 300 400; wait 1; show"));
        Assert.Matches(@"fame 100, level 1, experience 1\d\d\.\d+, score 1, wave 1, kills 1,", s[0]);
        Assert.Contains("SwipeUp: SWIPE UP FOR THE NEXT DUEL\nLevel: 1\nDifficulty: 1.10", s[0]);
        Assert.Contains("Wave: 2", s[1]);
        Assert.Contains("score 1, wave 2, kills 1, deaths 0, innocents 0, difficulty 1.2,", s[1]);

        string o = Play(g, 14, Kill + "wait 2; show", "Fame\t1000\n");   // an innocent killed, in a slow-motion duel
        Assert.Contains("sound: Boo", o);
        Assert.Contains("timeScale 1\n", o);   // slowed once, then back to full speed
        Assert.Contains("fame 850, level 1", o);
        Assert.Contains("score 0, wave 1, kills 1, deaths 0, innocents 1", o);

        o = Play(g, 15, "wait 5; show");   // an innocent spared
        Assert.Contains("sound: Cheer", o);
        Assert.Contains("fame 100, level 1", o);
        Assert.Contains("score 1, wave 1, kills 0, deaths 0, innocents 0", o);
    }

    [Fact]
    public void DeathContinueAndLevelUp()
    {
        using var g = new Game();
        string[] s = Shows(Play(g, 2, Kill + "swipe 640 300 400; wait 7; show; press Rules Continue; wait 1; show", "Fame\t1000\n"));
        Assert.Contains("DeathScreenScore: NEW HI-SCORE: 1\nBuyLifeText: CONTINUE", s[0]);
        Assert.Matches("lives 5, fame 900, .* score 0, wave 0, kills 1, deaths 1", s[0]);
        Assert.Matches("lives 4, fame 900, .* score 1, wave 3, kills 1, deaths 1, innocents 0, difficulty 1.3", s[1]);
        var boards = JsonNode.Parse(g.Online)["Leaderboards"];
        Assert.Equal(2, (int)boards["YOUR_WAVES_LEADERBOARD_ID"].AsObject().Single().Value);
        Assert.Equal(1, (int)boards["YOUR_LIFETIME_LEADERBOARD_ID"].AsObject().Single().Value);

        s = Shows(Play(g, 2, Kill + "show; press Rules IncreaseBulletSpeed; wait 1; show; swipe 640 300 400; wait 7; press Rules Continue; show",
            "EXP\t990\nLives\t0\n"));
        Assert.Contains("LvlNum: YOU'RE NOW LEVEL 2!\nUnlockText: RAZOR BULLETS UNLOCKED", s[0]);
        Assert.DoesNotContain("Score:", s[0]);   // the HUD waits for a choice
        Assert.Contains("level 2, experience 0.1,", s[0]);
        Assert.Contains("Score: 1", s[1]);
        Assert.Contains("Speed\t2", g.Prefs);
        Assert.Contains("BuyLifeText: BUY LIVES", s[2]);
        Assert.Contains("ShopTitle: BUY LIVES AND FAME TOKENS", s[2]);
    }

    [Fact]
    public void Cosmetics()
    {
        using var g = new Game();
        string[] s = Shows(Play(g, 2, "wait 0.2; press Rules PlayAgain; press Rules ShowHideCustomize; show; press Rules cElfEars; press Rules cElfEars; "
            + "press Rules cEars; press Rules cEars; show; press Rules cPruzin; show", "Fame\t3000\n"));
        Assert.Contains("elftext: 1000\nearstext: 1500\npruzintext: 3000", s[0]);
        Assert.Contains("Fame: 500", s[1]);
        Assert.DoesNotContain("earstext", s[1]);
        Assert.DoesNotContain("ShopTitle", s[1]);
        Assert.Contains("ShopTitle: BUY LIVES AND FAME TOKENS", s[2]);
        foreach (string pref in new[] { "BoughtElfEars\tYes", "BoughtEars\tYes", "ElfEarsEnabled\tNo", "EarsEnabled\tYes", "BoughtPruzin\tFalse" })
            Assert.Contains(pref, g.Prefs);

        // the worn trail is on the shot's bullet: a press aimed at it while the bullet flies finds it
        string o = Play(g, 2, "wait 0.5; press Rules cRainbowBullet; press Rules cRainbowBullet; wait 1; clickon E_Head; wait 0.3; press RainbowBullet Worn", "Fame\t5000\n");
        Assert.Contains("SendMessage Worn has no receiver!", o);
    }

    [Fact]
    public void AmmoShopAndSpecialRounds()
    {
        using var g = new Game();
        string o = Play(g, 2, "wait 0.5; press Rules OpenBulletShop; show; press Lock02 Shown; press Rules BuyExplosiveBullet; press Rules BuyExplosiveBullet; "
            + "press Rules BuyInstantBullet; press Rules BuyInstantBullet; press Rules ChooseExplosiveAmmo; show; "
            + "press Rules OpenBulletShop; press Rules ChooseInstantAmmo; wait 0.5; clickon E_Head; wait 0.3; show", "AchievementUnlocked_2\tTrue\n");
        string[] s = Shows(o);
        Assert.Contains("ExplosiveAmmo: X 0", s[0]);
        Assert.Contains("SendMessage Shown has no receiver!", o);   // razor ammo stays locked until level 2
        Assert.Contains("AmmoCounter: ||\nAmmoName: RAZOR AMMO", s[1]);
        Assert.Contains("AmmoCounter: |\nAmmoName: INSTANT AMMO", s[2]);   // a second choice in the same duel shows its name
        Assert.Contains("AchievementNameText: THEY DIDN'T SEE IT COMING", s[2]);
        Assert.Contains("ExplosiveAmmo\t2", g.Prefs);

        foreach (var (ammo, name) in new[] { ("Explosive", "HEADS WILL ROLL"), ("Antigrav", "FLY MY PRETTIES") })
        {
            Assert.Contains("AchievementNameText: " + name, Play(g, 2, Kill + "show", $"AchievementUnlocked_2\tTrue\nCurrentAmmo\t{ammo}Ammo\n{ammo}Ammo\t1\n"));
            Assert.Contains(ammo + "Ammo\t0", g.Prefs);
        }

        // seed 22: the enemy aims at the gun's height, so a round fired at its muzzle as it shoots meets its bullet
        o = Play(g, 22, "wait 2.5; clickon E_Spawner; wait 5; show",
            "AchievementUnlocked_2\tTrue\nAchievementUnlocked_13\tTrue\nCurrentAmmo\tAbsorbingAmmo\nAbsorbingAmmo\t1\n");
        Assert.Contains("AchievementNameText: OM NOM NOM", o);
        Assert.Contains("sound: Pistol", o);   // it flew on and disarmed the enemy
        Assert.Contains("AbsorbingAmmo\t0", g.Prefs);
    }

    [Fact]
    public void BuyLives()
    {
        using var g = new Game();
        const string Shop = "wait 0.5; press Rules cElfEars; press IAP buy5lives; show";
        string o = Play(g, 2, Shop, "Fame\t500\n");
        Assert.Contains("Purchase failed", o);
        Assert.Contains("lives 5, fame 500,", o);
        Assert.Contains("Account\tDefault", g.Prefs);

        g.Paid = true;
        o = Play(g, 2, Shop, "Fame\t500\n");
        Assert.Contains("lives 10, fame 1700,", o);
        Assert.Contains("Account\tVIP", g.Prefs);
    }

    [Fact]
    public void OneAchievementPerRunShownSavedAndSent()
    {
        using var g = new Game();
        string o = Play(g, 2, "wait 0.2; clickon E_Head; wait 6; show");   // a misfire, then shot dead
        Assert.Contains("AchievementNameText: BABY STEPS: MY FIRST MISFIRE\nAchievementDescriptionText: Tried to shoot too early.", o);
        Assert.Contains("analytics: Achievement Ann unlocked achievement=BABY STEPS: MY FIRST MISFIRE", o);
        Assert.Contains("deaths 1", o);
        Assert.Contains("AchievementUnlocked_10\tTrue", g.Prefs);
        Assert.Contains("AchievementUnlocked_11\tFalse", g.Prefs);
        var gamer = JsonNode.Parse(g.Online)["Gamers"].AsObject().Single().Value;
        Assert.Equal("7652b59f585e4e50a09d285216b6457e", (string)gamer["Achievements"].AsArray().Single());
    }

    // the tutorial pauses the first duel; hiding it must let the duel go on
    [Fact]
    public void HidingTheTutorialResumesTheDuel()
    {
        using var g = new Game();
        Guest(g, "");
        string o = g.Run("wait 1; click 640 360; wait 2; seed 2; press MenuInterface PlaySurvival; wait 1; show; press Rules HideTutorial; "
            + "wait 0.5; clickon E_Head; wait 3; show; quit", "DEVICE_ID=a");
        Assert.Contains("TutorialText: TAP ON THE ENEMY TO SHOOT", o);
        Assert.Contains("sound: Shot", o);
        Assert.Contains("TutorialShown\tTrue", g.Prefs);
    }
}
