using System.Reflection;

// The entry of this assembly, which a test starts as a child process (Game.Paid): the test's own call switches the
// billing stand-in to paid, then the host runs as usual.
static class PaidStart
{
    static void Main()
    {
        OnePF.OpenIAB.paid = true;
        Assembly.Load("Host").EntryPoint.Invoke(null, null);
    }
}
