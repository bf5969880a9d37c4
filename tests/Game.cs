using System.Diagnostics;

// Runs the built host as a child process on a short command script, in a folder of its own
// (its own PREFS, GAMEUP and a copy of the site's files), and keeps what it printed.
public sealed class Game : IDisposable
{
    public readonly string Dir = Directory.CreateTempSubdirectory("duel").FullName;

    public Game()
    {
        string site = Path.Combine(Root, "stubs", "site");
        Directory.CreateDirectory(Path.Combine(Dir, "site"));
        foreach (string f in Directory.GetFiles(site))
            File.Copy(f, Path.Combine(Dir, "site", Path.GetFileName(f)));
    }

    static string Root
    {
        get
        {
            string d = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "Game.slnx")))
                d = Path.GetDirectoryName(d);
            return d;
        }
    }

    // true: the host starts through PaidStart, with billing switched to paid
    public bool Paid;

    // the commands, one a line; env: NAME=value pairs (DEVICE_ID, GAMEUP_OFFLINE …)
    public string Run(string script, params string[] env)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, Paid ? "Tests.dll" : "Host.dll"))
        {
            WorkingDirectory = Dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["PREFS"] = Path.Combine(Dir, "prefs.txt");
        start.Environment["GAMEUP"] = Path.Combine(Dir, "gameup.json");
        start.Environment["SITE"] = Path.Combine(Dir, "site");
        foreach (string e in env)
            start.Environment[e.Split('=')[0]] = e.Substring(e.IndexOf('=') + 1);
        using Process p = Process.Start(start);
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEndAsync();
        p.StandardInput.Write(script.Replace("; ", "\n") + "\n");
        p.StandardInput.Close();
        if (!p.WaitForExit(120_000))
            p.Kill(true);
        return output.Result + err.Result;
    }

    public string Prefs => File.ReadAllText(Path.Combine(Dir, "prefs.txt"));

    public string Online => File.ReadAllText(Path.Combine(Dir, "gameup.json"));

    public string Site(string file) => Path.Combine(Dir, "site", file);

    public void Dispose() => Directory.Delete(Dir, true);
}
