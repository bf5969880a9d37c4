// The start: plays the Unity engine's part for the game's scripts. It registers the scene builders, loads scene 0,
// then reads one command a line from standard input (see README.md) until `quit` or the end of input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The last pointer position. "wait" and "hold" reuse it, so a wait keeps the pointer where the
    /// last click, swipe or hold left it.
    /// </summary>
    static Vector3 mouse;

    static void Main()
    {
        // These are fixed before any scene is built, and ScreenPoint converts world positions with
        // this 1280 by 720 screen.
        Application.platform = RuntimePlatform.WindowsPlayer;
        Screen.width = 1280;
        Screen.height = 720;
        Engine.AddScene(0, "Intro", IntroScene.Create);
        Engine.AddScene(1, "Menu", MenuScene.Create);
        Engine.AddScene(2, "Survival", SurvivalScene.Create);
        Engine.AddScene(3, "Versus", VersusScene.Create);
        Engine.AddScene(4, "Bottles", BottlesScene.Create);
        Engine.AddScene(5, "Ragdoll", RagdollScene.Create);
        // Scene 0 goes first because it sets IntroScene's mixer groups, which the Menu and
        // Survival builders route their sounds through.
        Engine.LoadScene(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0 || a[0].StartsWith("#"))
                continue;
            try
            {
                // The second split keeps the line's tail whole while a holds single tokens. For
                // example, "type Name John Smith" gives rest[2] = "John Smith", and "press Menu
                // Say hello there" gives rest[3] = "hello there".
                Run(a, line.Trim().Split(' ', a[0] == "type" ? 3 : 4, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // A bad number, an unknown object (a null from Find) or any other exception is
                // printed, and the next line is read.
                Console.WriteLine("host: " + e.GetType().Name + ": " + e.Message);
            }
        }
        if (!Engine.quit)
            Application.Quit();
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Run(string[] a, string[] rest)
    {
        switch (a[0])
        {
            case "wait": Frames(F(a[1]), Input.GetMouseButton(0)); break;
            case "click": Click(new Vector3(F(a[1]), F(a[2]), 0)); break;
            // The object name is rejoined from the remaining tokens, so names with spaces such as
            // "Player (1)" can be clicked.
            case "clickon": Click(ScreenPoint(GameObject.Find(string.Join(" ", a, 1, a.Length - 1)))); break;
            // Takes three frames: press at (x, y1), move to (x, y2) still held, then release
            // there. The swipe is vertical only.
            case "swipe":
                Mouse(new Vector3(F(a[1]), F(a[2]), 0), true);
                Mouse(new Vector3(F(a[1]), F(a[3]), 0), true);
                Mouse(new Vector3(F(a[1]), F(a[3]), 0), false);
                break;
            case "hold":
                mouse = new Vector3(F(a[1]), F(a[2]), 0);
                // Holds the button for the given seconds, then releases on one more frame at the
                // same point.
                Frames(F(a[3]), true);
                Mouse(mouse, false);
                break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Frame(); break;
            case "press":
                GameObject target = GameObject.Find(a[1]);
                // With no argument the bare message is sent. A fourth token that parses as an int
                // is sent as an int; otherwise the rest of the line goes as one string.
                if (a.Length < 4)
                    target.SendMessage(a[2]);
                else if (int.TryParse(a[3], out int n))
                    target.SendMessage(a[2], n);
                else
                    target.SendMessage(a[2], rest[3]);
                Engine.Frame();
                break;
            case "type":
                GameObject.Find(a[1]).GetComponent<InputField>().text = a.Length > 2 ? rest[2] : "";
                break;
            case "seed": UnityEngine.Random.InitState(int.Parse(a[1])); break;
            case "ui": EventSystem.pointerOverUI = a[1] == "on"; break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("host: unknown command " + a[0]); break;
        }
    }

    static void Mouse(Vector3 at, bool held)
    {
        mouse = at;
        Input.SetMouse(at, held);
        Engine.Frame();
    }

    static void Click(Vector3 at)
    {
        Mouse(at, true);
        Mouse(at, false);
    }

    static void Frames(float seconds, bool held)
    {
        // Runs sixty frames a second, rounded: 0.5 runs 30 frames, while 0.005 rounds to 0 and
        // runs none. The loop also stops once the game quits.
        for (int i = 0; i < (int)Math.Round(seconds * 60) && !Engine.quit; i++)
            Mouse(mouse, held);
    }

    // the screen pixel over an object, through the orthographic main camera
    static Vector3 ScreenPoint(GameObject go)
    {
        Camera cam = Camera.main;
        Vector3 d = go.transform.position - cam.transform.position;
        // With orthographic size 5 and height 720 this is 72 pixels a unit. An object at (2, 5)
        // under the camera at (0, 5) maps to (640 + 144, 360) = (784, 360).
        float perUnit = Screen.height / (2 * cam.orthographicSize);
        return new Vector3(Screen.width / 2 + d.x * perUnit, Screen.height / 2 + d.y * perUnit, 0);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(t.gameObject.name + ": " + t.text);
        Console.WriteLine("lives " + GameData.lives + ", fame " + GameData.fame_tokens + ", level " + GameData.level
            + ", experience " + GameData.experience + ", score " + GameData.score + ", wave " + GameData.wave
            + ", kills " + GameData.kills + ", deaths " + GameData.deaths + ", innocents " + GameData.innocents_died
            + ", difficulty " + GameData.difficulty + ", versus " + GameData.player1_versus_score + ":" + GameData.player2_versus_score);
        // Takes the first GameData found. With none, indexing throws and the main loop prints the
        // exception.
        GameData data = UnityEngine.Object.FindObjectsOfType<GameData>()[0];
        data.sounds_mixer.GetFloat("SoundsVolume", out float sounds);
        data.music_mixer.GetFloat("MusicVolume", out float music);
        Console.WriteLine("mixers: sounds " + sounds + ", music " + music + ", timeScale " + Time.timeScale);
    }
}
