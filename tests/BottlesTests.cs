using System.Text.RegularExpressions;
using Xunit;

// Bottles thrown at the player; the run is seeded, so each thrown bottle flies the same way every time
public class BottlesTests
{
    const string ToBottles = "wait 1; click 640 360; wait 1; seed 1; press MenuInterface PlayBottles; ";

    [Fact]
    public void ShotBottlesPayTheComboTheFloorResetsItABottleKills()
    {
        using var g = new Game();
        string o = g.Run(ToBottles + "wait 0.1; show"
            + "; wait 0.4; click 640 36; wait 0.6"                       // the first shot (draw) into the floor
            + "; clickon Bottle(Clone); wait 1.5; show"                   // combo 1: one token of 50
            + "; clickon Bottle(Clone); wait 2.5; show"                   // combo 2: two of 100; the next bottle lands on the floor
            + "; wait 0.1; clickon Bottle(Clone); wait 1.2; show"         // combo 1 again: 50
            + "; wait 20; show; press BottleThrower Restart; wait 1; show", "GAMEUP_OFFLINE=1");
        int[] fame = Regex.Matches(o, @"^Fame: (\d+)$", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.Equal(new[] { 0, 50, 250, 300, 250, 250 }, fame.Select(f => f - fame[0]));   // a bottle hit the player: -50
        Assert.Single(Regex.Matches(o, "^RetryText: TRY AGAIN$", RegexOptions.Multiline));    // after the kill, gone after Restart
        Assert.Matches(@"RetryText: TRY AGAIN\n(.*\n)*sound: Reload\n(.*\n)*scene: Bottles\n", o);

        // a bottle shot close to the player slows time, which comes back once the bullet is gone
        o = g.Run(ToBottles + "wait 0.5; click 640 36; wait 0.65"
            + "; clickon Bottle(Clone); wait 0.05; show; wait 3; show", "GAMEUP_OFFLINE=1");
        Assert.Matches(@"timeScale 0.05\n(.*\n)*.*timeScale 1\n", o);
    }
}
