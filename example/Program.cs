// Plays the host's part in place of the Unity player: builds each scene's objects in code, runs
// the frames, takes typed commands (see README.md) and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
    private static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    private static string adUnitId;
    private static bool fps, vr;
    private static float vrRestYaw;

    public static void Main(string[] args)
    {
        // Makes typed numbers parse, and printed numbers appear, with a dot as decimal separator
        // on any machine; the tests parse screens with the invariant culture too.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Without --ad the Loading scene's adUnitID is an empty string rather than null.
        adUnitId = Option(args, "--ad") ?? string.Empty;
        fps = args.Contains("--fps");
        vr = args.Contains("--vr");
        // The number after --vr is the head's resting yaw, so "--vr 300" gives 300; --vr alone or
        // followed by a non-number gives 0, while Contains above sets the flag either way.
        vrRestYaw = float.TryParse(Option(args, "--vr"), out var yaw) ? yaw : 0;
        Scene("Menu", BuildMenu);
        Scene("Loading", BuildLoading);
        Scene("LevelSelector", BuildLevelSelector);
        foreach (var level in new[] { "Level1", "Level2", "Level3" }) Scene(level, BuildLevel);

        PlayerLoop.Start("Menu");
        // Prints one screen before any input is read, so output always begins with the menu.
        RunFrames(1);
        string line;
        // Stops at end of input or once a frame sets Quit; lines after that are never read.
        while (!PlayerLoop.Quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // A command that gives 0 runs no frame and prints no screen, only the unknown line.
            int frames = Command(words[0], words.Skip(1).ToArray());
            if (frames > 0) RunFrames(frames);
            else Console.WriteLine("unknown: " + line);
        }
        if (PlayerLoop.Quit) Console.WriteLine("quit");
    }

    // The argument after the option, or null when there is none.
    private static string Option(string[] args, string name)
    {
        int at = Array.IndexOf(args, name);
        return at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
    }

    // Applies one command and gives the frames it runs, or 0 when it is unknown.
    private static int Command(string verb, string[] words)
    {
        // The words after the verb joined by single spaces serve as the button, key or object
        // name, so "click Play" gives Play.
        string name = string.Join(" ", words);
        // One entry per word, NaN where a word is not a number, so numbers[i] lines up with
        // words[i].
        float[] numbers = words.Select(w => float.TryParse(w, out var n) ? n : float.NaN).ToArray();
        // Find only sees active objects, so a hidden car, target or head counts as absent and the
        // command that needs it is unknown.
        var car = GameObject.Find("Car");
        var target = GameObject.Find(name);
        var head = GameObject.Find("VRHead");
        KeyCode key;
        switch (verb)
        {
            // Only buttons registered by the current scene's builder answer, and whether the
            // button's object is shown is not checked.
            case "click" when buttons.ContainsKey(name):
                buttons[name]();
                return 1;
            // The name must match a KeyCode member exactly, case included; a number such as "7"
            // parses but fails IsDefined. The key lasts one frame, since Frame clears KeysDown.
            case "key" when Enum.TryParse(name, out key) && Enum.IsDefined(key):
                PlayerLoop.KeysDown.Add(key);
                return 1;
            // The last word is the value and the words before it the axis name: "axis Mouse Y
            // -100" sets "Mouse Y" to -100 until it is set again.
            case "axis" when words.Length > 1 && !float.IsNaN(numbers[^1]):
                PlayerLoop.Axes[string.Join(" ", words[..^1])] = numbers[^1];
                return 1;
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                // Seconds over the 0.02 s frame, rounded, at least one frame: wait 5.1 runs 255
                // frames, wait 0 runs 1.
                return Math.Max(1, (int)Math.Round(numbers[0] / PlayerLoop.FrameLength));
            // The when covers both verbs: a car must exist, so only in levels, and the named
            // object needs a Collider; each MonoBehaviour on it gets the car's collider.
            case "enter" or "exit" when car && target && target.GetComponent<Collider>():
                PlayerLoop.Send(target, verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", car.GetComponent<Collider>());
                return 1;
            case "hit" when car:
                PlayerLoop.Send(car, "OnCollisionEnter", new Collision());
                return 1;
            case "head" when head && numbers.Length == 3 && !numbers.Any(float.IsNaN):
                // Sets the head's angles as typed, replacing the resting yaw; the frame that
                // follows lets the level's scripts act on them.
                head.transform.localRotation = Quaternion.Euler(numbers[0], numbers[1], numbers[2]);
                return 1;
        }
        return 0;
    }

    private static void RunFrames(int frames)
    {
        for (int i = 0; i < frames && !PlayerLoop.Quit; i++) PlayerLoop.Frame();
        // A scene that the last frame loaded is shown as the engine first draws it, after its first frame.
        if (PlayerLoop.JustLoaded) PlayerLoop.Frame();
        // Every screen starts with the scene name in brackets, which is where the tests split the
        // output.
        Console.WriteLine("[" + PlayerLoop.Scene + "]");
        foreach (var o in PlayerLoop.Objects)
            Console.WriteLine("  " + o.name + ": " + (o.activeInHierarchy ? Describe(o) : "hidden"));
        Console.WriteLine("  volume: " + AudioListener.volume);
        // Values come from a SortedDictionary, so keys print in alphabetical order.
        Console.WriteLine("  prefs: " + string.Join(" ", PlayerPrefs.Values.Select(p => p.Key + "=" + p.Value)));
    }

    private static string Describe(GameObject o)
    {
        // Each component gives a part or null by the first case it matches; a Transform shows only
        // when its wrapped angles are not all zero, so 360 degrees prints nothing.
        var shown = o.Components.Select(c => c switch
        {
            Text text => "\"" + text.text + "\"",
            Image image => "sprite " + image.sprite.name,
            CarController car => $"speed {car.CurrentSpeed:0.##}, revs {car.Revs:0.##}, steer {car.CurrentSteerAngle:0.##}",
            Animation anim when anim.Playing != null => $"playing {anim.Playing} at {anim[anim.Playing].time:0.##}",
            AudioSource audio => "played " + string.Join(" ", audio.Played.Select(clip => clip.name)),
            Transform t when !t.localRotation.eulerAngles.Equals(default(Vector3)) => "rotation " + t.localRotation.eulerAngles,
            _ => null,
        }).Where(s => s != null).ToList();
        // An object with nothing printable, such as a button, reads shown.
        return shown.Count == 0 ? "shown" : string.Join(", ", shown);
    }

    private static void Scene(string name, Action build)
    {
        PlayerLoop.Scenes[name] = () => { buttons.Clear(); build(); };
    }

    private static GameObject Button(string name, Action onClick)
    {
        buttons[name] = onClick;
        return new GameObject(name);
    }

    private static void BuildMenu()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.gameObject.AddComponent<SoundHandler>();
        menu.soundOn = new Sprite { name = "SoundOn" };
        menu.soundOff = new Sprite { name = "SoundOff" };
        menu.soundBtn = Button("Sound", menu.Mute).AddComponent<Image>();
        Button("Play", menu.Play);
    }

    private static void BuildLoading()
    {
        var loading = new GameObject("Loading").AddComponent<Loading>();
        loading.adUnitID = adUnitId;
        loading.gameObject.AddComponent<SoundHandler>();
    }

    private static void BuildLevelSelector()
    {
        var selector = new GameObject("LevelSelector").AddComponent<LevelSelector>();
        selector.gameObject.AddComponent<SoundHandler>();
        selector.levels = new List<string> { "Level1", "Level2", "Level3" };
        selector.levelText = new GameObject("LevelText").AddComponent<Text>();
        selector.prevBtn = Button("Prev", selector.PrevButton);
        selector.nextBtn = Button("Next", selector.NextButton);
        Button("Start", selector.StartButton);
    }

    private static void BuildLevel()
    {
        var car = new GameObject("Car") { tag = "Player" };
        car.AddComponent<Collider>();
        // With a 30-degree maximum, full right axis gives steer 30, as the driving test expects.
        car.AddComponent<CarController>().m_MaximumSteerAngle = 30;
        var player = car.AddComponent<PlayerContoller>();
        player.detectCrash = true;
        player.isFPS = fps;
        player.isVR = vr;
        player.fpsCamera = new GameObject("FPSCamera").AddComponent<Camera>();
        player.tpsCamera = new GameObject("TPSCamera").AddComponent<Camera>();
        player.breakLights = new GameObject("BreakLights");
        player.vrHead = new GameObject("VRHead").transform;
        player.vrHead.localRotation = Quaternion.Euler(0, vrRestYaw, 0);
        player.crashSound = new AudioClip { name = "Crash" };

        var dashboard = new GameObject("Dashboard").AddComponent<IndicatorHandler>();
        // Needles rest at 120 and 180 degrees about z; the tests expect each to turn back by value
        // times coefficient.
        dashboard.speedIndicator = Needle("SpeedNeedle", 120);
        dashboard.speedCoef = 1;
        dashboard.rpmIndicator = Needle("RevNeedle", 180);
        dashboard.rpmCoef = 180;

        var wheel = new GameObject("SteeringWheel").AddComponent<Animation>();
        // Both clips are 2 long, so half right steer is expected to show Right at time 1.
        wheel.Clips["Right"] = new AnimationState { length = 2 };
        wheel.Clips["Left"] = new AnimationState { length = 2 };
        wheel.gameObject.AddComponent<AnimationHandler>().anim = wheel;

        var place = new GameObject("ParkingPlace").AddComponent<ParkingPlace>();
        // Front and Back are the names the enter and exit commands address.
        place.parkTriggers = new List<ParkTrigger> { Trigger("Front"), Trigger("Back") };
        var manager = new GameObject("ParkingManager");
        manager.AddComponent<ParkingManager>();
        manager.AddComponent<SoundHandler>();
        new GameObject("LevelMsg").AddComponent<Text>();
    }

    private static Transform Needle(string name, float rest)
    {
        var needle = new GameObject(name).transform;
        needle.localRotation = Quaternion.Euler(0, 0, rest);
        return needle;
    }

    private static ParkTrigger Trigger(string name)
    {
        var trigger = new GameObject(name);
        trigger.AddComponent<Collider>();
        return trigger.AddComponent<ParkTrigger>();
    }
}
