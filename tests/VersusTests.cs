using System.Text.RegularExpressions;
using Xunit;

// The Versus duel (player 1 left, clicks on the right half; player 2 right, clicks on the left half)
public class VersusTests
{
    [Fact]
    public void MisfireKillBulbDisarmsAndEscape()
    {
        using var g = new Game();
        string o = g.Run("wait 1; click 640 360; wait 1; press MenuInterface PlayVersus; wait 0.5"
            + "; click 208 360; wait 6; click 1072 360; wait 3; show"      // player 2 too early; player 1 hits player 2
            + "; wait 5.5; click 784 612; wait 0.6"                          // the bulb
            + "; click 1007 418; click 273 389; wait 3; show"             // at once, each at the other's pistol
            + "; key Escape; wait 1; show", "GAMEUP_OFFLINE=1");
        string[] counters = Regex.Matches(o, "^lives .*$", RegexOptions.Multiline).Select(m => m.Value).ToArray();
        Assert.Matches(@"sound: Misfire\n(.*\n)*?Score: 1\nScore2: 0\n", o);
        Assert.EndsWith("versus 1:0", counters[0]);
        Assert.Contains("sound: Break", o);
        Assert.Contains("SATISFACTION Shot out the bulb", o);
        Assert.Equal(3, Regex.Matches(o, "^sound: Reload$", RegexOptions.Multiline).Count);   // both disarmed ended round 2
        Assert.Equal("scene: Menu", Regex.Matches(o, "^scene: .*$", RegexOptions.Multiline)[^1].Value);   // Escape
        Assert.EndsWith("versus 1:0", counters[^1]);                                         // nobody died in round 2
    }
}
