// The start: does the host's part that a Unity scene does. It builds the scene in code, feeds
// typed commands as input and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static UI_Manager ui;
    public static mainMenu icons;
    public static SpawnManager spawnManager;
    public static GameObject sayan;
    public static Background background;
    public static Audio audio;
    public static RectTransform canvasRect;
    public static RectTransform splash;

    public static void Main()
    {
        Build();
        // One frame before printing runs Start on every live behaviour, so the sizes printed here
        // are the ones those Start methods leave.
        Engine.Frame(1f / 60f);
        Console.WriteLine("splash " + Size(splash) + ", canvas " + Size(canvasRect));
        string line;
        // Each input line is one command. ReadLine gives null at end of input, which ends the
        // program.
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    /// <summary>
    /// The scene, built as Unity's scene loading would, with blank placeholders for art.
    /// </summary>
    public static void Build()
    {
        // Reset empties the scene and restores time, input, ad readiness and random seed 0. Build
        // can therefore run again, and each build replays the same random sequence.
        Engine.Reset();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>().orthographicSize = 5f;
        camera.transform.position = new Vector3(0f, 0f, -10f);

        var canvas = new GameObject("Canvas");
        canvasRect = canvas.AddComponent<RectTransform>();
        // The canvas takes the screen size, 1080x1920 here, which the first printed line reports.
        canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
        ui = canvas.AddComponent<UI_Manager>();
        ui.point_text = new GameObject("Score").AddComponent<Text>();
        ui.nTextPoints = new GameObject("Points").AddComponent<Text>();
        ui.bestScore = new GameObject("Best Score").AddComponent<Text>();
        ui.menu = new GameObject("Menu");
        ui.menu.SetActive(false);
        ui.tapHint = new GameObject("Tap");
        icons = canvas.AddComponent<mainMenu>();
        icons.soundOn = new GameObject("Sound On");
        icons.soundOff = new GameObject("Sound Off");
        icons.soundOff.SetActive(false);

        var player = Prefab("Player", "Player", 0.5f);
        // Sayan is created as a prefab, so it stays out of the scene. Tag and name searches never
        // find it, and only its active flag is reported.
        sayan = new GameObject("Sayan", true);
        sayan.SetActive(false);
        // Every Instantiate copy of the player shares this one sayan object, since copies take the
        // original's field values.
        Serialize(player.AddComponent<PlayerController>(), "sayan", sayan);
        var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        Serialize(gameManager, "playerPrefab", player);

        var falling = Prefab("FallingObject", "Zeta", 0.5f);
        falling.AddComponent<FallingObject>();
        falling.AddComponent<Rigidbody2D>();
        // There are two separator prefabs, 6 and 4 world units wide, and each gets Suicide.
        var separators = new[] { Prefab("Separator", "separator", 6f), Prefab("Separator", "separator", 4f) };
        foreach (var s in separators)
            s.AddComponent<Suicide>();
        spawnManager = new GameObject("SpawnManager").AddComponent<SpawnManager>();
        Serialize(spawnManager, "_zPrefab", falling);
        Serialize(spawnManager, "separators", separators);

        var back = new GameObject("Background");
        back.AddComponent<SpriteRenderer>();
        background = back.AddComponent<Background>();
        // The 16 colours run from blue to red: i = 0 gives (0, 0.5, 1) and i = 15 gives (1, 0.5,
        // 0), with green fixed at 0.5.
        background.colori = Enumerable.Range(0, 16).Select(i => new Color(i / 15f, 0.5f, 1f - i / 15f)).ToArray();

        var sound = new GameObject("Audio");
        sound.AddComponent<AudioSource>();
        audio = sound.AddComponent<Audio>();

        var page = new GameObject("Splash");
        splash = page.AddComponent<RectTransform>();
        page.AddComponent<SplashPage>().canvas = canvas.AddComponent<Canvas>();
    }

    /// <summary>
    /// Runs one typed command, then one frame of 1/60 s (N for frames), and tells what the screen
    /// shows.
    /// </summary>
    public static string Run(string line)
    {
        // Repeated spaces are dropped, so "frames   3" still reads as two words. An empty line has
        // no first word and reaches the help text.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var frames = 1;
        switch (words.FirstOrDefault())
        {
            case "tap":
                Input.mouseButtonDown = true;
                break;
            // This case matches only when N parses. A missing or bad N falls to the default and
            // runs no frame.
            case "frames" when words.Length > 1 && int.TryParse(words[1], out frames):
                // A touch needs both X and Y. It is held, stationary, for all N frames and cleared
                // after them. float.Parse throws on text that is not a number.
                if (words.Length > 3)
                    Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[2]), float.Parse(words[3])), phase = TouchPhase.Stationary } };
                break;
            case "restart":
                // Restart does nothing unless the end-of-run menu is shown.
                if (ui.menu.activeSelf)
                    ui.hideMenu();
                break;
            case "mute":
                audio.mute_s();
                break;
            default:
                // Unknown commands return the help text without advancing time.
                return "commands: tap, frames N [X Y], restart, mute";
        }
        for (var i = 0; i < frames; i++)
        {
            Engine.Frame(1f / 60f);
            // A tap is seen only in the first of the N frames.
            Input.mouseButtonDown = false;
        }
        Input.touches = new Touch[0];
        // Find returns null once the player is destroyed or inactive, which is shown as none.
        var player = GameObject.Find("Player");
        var color = background.m_SpriteRenderer.color;
        return string.Join(" | ", ui.point_text.text,
            ui.menu.activeSelf ? "menu " + ui.nTextPoints.text + " " + ui.bestScore.text : "no menu",
            "tap hint " + (ui.tapHint.activeSelf ? "on" : "off"),
            "player " + (player == null ? "none" : $"({player.transform.position.x:0.00}, {player.transform.position.y:0.00})"),
            "falling " + GameObject.FindGameObjectsWithTag("Zeta").Length,
            "separators " + GameObject.FindGameObjectsWithTag("separator").Length,
            "sayan " + (sayan.activeSelf ? "on" : "off"),
            $"background ({color.r:0.00}, {color.g:0.00}, {color.b:0.00})",
            (Audio.muted ? "muted" : "sound on") + ", icon " + (icons.soundOff.activeSelf ? "muted" : "sound on"));
    }

    private static GameObject Prefab(string name, string tag, float width)
    {
        var prefab = new GameObject(name, true) { tag = tag };
        // The collider box has the given width, is 0.5 high and is centred on the object's
        // position.
        prefab.AddComponent<Collider2D>().size = new Vector2(width, 0.5f);
        return prefab;
    }

    /// <summary>
    /// Sets a [SerializeField] field, private ones included, as Unity's scene loading does.
    /// </summary>
    private static void Serialize(object component, string field, object value)
    {
        // The field must be a non-public instance field of the component's type. For any other
        // name, GetField returns null and the call throws NullReferenceException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    private static string Size(RectTransform rect)
    {
        return rect.sizeDelta.x + "x" + rect.sizeDelta.y;
    }
}
