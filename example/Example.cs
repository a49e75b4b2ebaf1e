// Does the engine's part of starting the game, and no more: builds the game's one scene in code (there
// is no scene file), puts the level to play into PlayerPrefs "LevelNo" as the level menu would, and
// turns typed commands into what the player and the physics do. After each command one frame runs
// and a line shows what is on screen.
using System;
using System.Globalization;
using System.Linq;
using EVP;
using UnityEngine;

public static class Example
{
    /// <summary>Real seconds in a frame.</summary>
    public const float Step = 0.1f;

    public static Level1Complete Player;
    public static LevelLoadManager Manager;
    public static Collider Enemy;
    public static Gameover GameEnd;

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? int.Parse(args[0]) : PlayerPrefs.GetInt("LevelNo"));
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    /// <summary>Plays the level given, level 1 when none is given or saved.</summary>
    public static void Open(int level)
    {
        PlayerPrefs.SetInt("LevelNo", level > 0 ? level : 1);
        Engine.LoadScene("Game", Build);
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "skip":
                Player.Skip();
                break;
            case "finish":
                Player.gameObject.SendMessage("OnTriggerEnter", ActiveLevel().transform.GetChild(1).GetComponent<Collider>());
                break;
            case "crash":
                Player.gameObject.SendMessage("OnTriggerEnter", Enemy);
                break;
            case "next":
                Manager.NextLevel();
                break;
            case "restart":
                Manager.RestartLevel();
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = 0; i < Math.Round(seconds / Step); i++)
                    Engine.Frame(Step);
                break;
            default:
                return "commands: skip, finish, crash, next, restart, wait S (seconds)";
        }
        Engine.Frame(Step);
        return Screen();
    }

    /// <summary>The level that is active, what is showing, the time scale and the engine sound.</summary>
    public static string Screen()
    {
        GameObject level = ActiveLevel();
        GameObject[] shown = { Player.startPnl, Player.LevelCompleted, Player.LastLevel, Player.AdLoading, GameEnd.GameOverPanel, Manager.Loading, Player.finishCamera, Player.Fireworks };
        return (level?.name ?? "no level") + " | showing: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name))
            + " | time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture)
            + " | engine sound " + (Player.GetComponent<VehicleAudio>().enabled ? "on" : "off");
    }

    static GameObject ActiveLevel() => Manager.Level.FirstOrDefault(l => l.activeInHierarchy);

    static void Build()
    {
        Make("MainSound").AddComponent<AudioSource>();
        Make("Analytics").AddComponent<GoogleAnalyticsV3>();

        GameObject enemy = Make("EnemyCar", "Enemy");
        enemy.AddComponent<Rigidbody>();
        Enemy = enemy.AddComponent<Collider>();

        GameEnd = Make("Rope", "RopeBreak").AddComponent<Gameover>();
        GameEnd.GameOverPanel = Make("GameOverPanel", active: false);

        GameObject player = Make("PlayerCar", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<VehicleAudio>();
        Player = player.AddComponent<Level1Complete>();
        Player.startPnl = Make("StartPanel");
        Player.LevelCompleted = Make("LevelCompletedPanel", active: false);
        Player.LastLevel = Make("LastLevelPanel");
        Player.AdLoading = Make("AdLoading");

        Manager = Make("LevelLoadManager").AddComponent<LevelLoadManager>();
        Manager.Loading = Make("Loading");
        Manager.Level = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            GameObject level = Manager.Level[i] = Make("Level" + (i + 1), "Level");
            Make("Road", parent: level);
            GameObject finish = Make("Finish", "FinishLine" + (i + 1), level);
            finish.AddComponent<Collider>();
            GameObject celebration = Make("Celebration", parent: finish);
            Make("Fireworks", parent: celebration);
            Make("FinishCamera", parent: celebration);
        }
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name) { tag = tag };
        if (parent != null)
            o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }
}
