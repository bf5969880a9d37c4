using Xunit;

// The ragdoll fight; the fighters may move a second after the scene loads
public class RagdollTests
{
    const string ToFight = "wait 1; click 640 360; wait 1; press MenuInterface PlayRagdolls; wait 1.5";

    [Fact]
    public void AHeldHandBeatsTheComputerAndDropsTokens()
    {
        using var g = new Game();
        // the player's hand is 2.5 units from the pointer, next to the computer's torso: pulled through it, it hits
        string o = g.Run(ToFight + "; hold 748 396 2; wait 2; show; press Player playagain; wait 1; show; press Player quit; wait 1", "GAMEUP_OFFLINE=1");
        string fight = o.Substring(o.IndexOf("scene: Ragdoll\n"));
        Assert.Matches(@"sound: Punch\n(.*\n)*sound: GirlGasp\nsound: Cheer\n", fight);
        Assert.Contains("Player (1) Result: YOU WIN", fight);
        Assert.Contains("fame 3,", fight);                               // three hits, three tokens of 1
        Assert.Matches(@"YOU WIN\n(.*\n)*scene: Ragdoll\n(.*\n)*scene: Menu\n", fight);
        Assert.DoesNotContain("YOU WIN", fight.Substring(fight.LastIndexOf("scene: Ragdoll")));

        // a hold outlasts the power: the hand, swung about the pointer between the fighters, is let go and flies on into the computer
        Assert.Contains("fame 4,", g.Run(ToFight + "; hold 640 396 8; show", "GAMEUP_OFFLINE=1"));
    }

    [Fact]
    public void LeftAloneThePlayerIsBeaten()
    {
        using var g = new Game();
        string o = g.Run(ToFight + "; wait 10; show", "GAMEUP_OFFLINE=1");
        Assert.Matches(@"sound: GirlGasp\nsound: Boo\n", o);
        Assert.Contains("Player Result: YOU LOSE", o);
        Assert.Contains("fame 0,", o);                                   // the computer's hits drop no tokens
    }
}
