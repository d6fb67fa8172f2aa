// The console host that starts the game: it does the Unity editor's and the player's part. It
// builds the four scenes in code, as the editor's scene files would hold them, runs frames of
// 1/30 s and takes typed commands for taps, touches, sticks and waiting (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame is 1/30 s of game time, and "wait" turns seconds into frames with it: "wait 2"
    /// gives 2 / (1/30) = 60 frames.
    /// </summary>
    public const float FrameSeconds = 1f / 30;
    /// <summary>
    /// The prefs that Report watches. A pref not listed here is never printed, however it changes.
    /// </summary>
    static readonly string[] prefNames = { "Points", "boughtheli", "heli_to_play", "openlevel" };

    /// <summary>A button: what a tap calls, and the lock that stops it while shown.</summary>
    class Button
    {
        public Action tap;
        /// <summary>
        /// The tap is refused while this object is active in the hierarchy. Null means the button
        /// has no lock.
        /// </summary>
        public GameObject lockedBy;
    }

    /// <summary>
    /// Cleared by each scene's builder wrapper, so only the current scene's buttons can be tapped.
    /// Keys are objects, so several buttons may share a name, such as "ok" or "restart".
    /// </summary>
    static readonly Dictionary<GameObject, Button> buttons = new Dictionary<GameObject, Button>();
    /// <summary>
    /// The snapshot of each object's activeSelf that Report compares against; Remember rebuilds it.
    /// </summary>
    static readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    static readonly Dictionary<GameObject, string> texts = new Dictionary<GameObject, string>();
    /// <summary>
    /// The last value seen for each watched pref. It starts empty, so the first report only records
    /// values and prints none.
    /// </summary>
    static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
    /// <summary>
    /// The last printed helicopter position. It starts at the zero vector, so a helicopter first
    /// seen at the origin is not printed.
    /// </summary>
    static Vector3 flyingAt;

    public static void Main()
    {
        Start();
        string line;
        // The loop ends when input ends.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Starts the game afresh in "Loading" with no mission chosen and nothing stored.</summary>
    public static void Start()
    {
        // Prefs, axes, time scale and the chosen mission are static and outlive scene loads, so
        // they are reset here. LevelSelected 0 sends the loading scene on to the hangar.
        PlayerPrefs.DeleteAll();
        CF2Input.axes.Clear();
        Time.timeScale = 1f;
        levelSelection.LevelSelected = 0;
        Scene("Loading", () => Make("loading").AddComponent<loading>());
        Scene("hanger", Hangar);
        Scene("levelselection", LevelSelection);
        Scene("gameplay", Gameplay);
        // Builds "Loading" at once. The first Step runs its Start, which asks for "hanger", and
        // Step's reload then gives the hangar its first frame too.
        Engine.Load("Loading");
        Step();
        Report();
    }

    /// <summary>Runs one command, then prints what changed.</summary>
    public static void Run(string line)
    {
        // Splits into the command word and the rest, so "tap level 3" gives "tap" and the argument
        // "level 3", and button names may hold spaces. An empty line falls to the usage text.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                Tap(arg);
                Step();
                break;
            case "enter":
            case "exit":
            case "touch":
                Meet(words[0], arg);
                Step();
                break;
            case "axis":
                string[] axis = arg.Split(' ');
                // An axis keeps its value across frames until another "axis" command changes it.
                CF2Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                Step();
                break;
            case "back":
                // Step clears held keys after the frame, so Escape is down for exactly this one
                // frame and GetKeyDown sees it once.
                Input.held.Add(KeyCode.Escape);
                Step();
                break;
            case "wait":
                // Rounds to whole frames. "wait 0" runs no frame, but its changes are still
                // reported.
                double frames = Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / FrameSeconds);
                for (int a = 0; a < frames; a++)
                {
                    Step();
                }
                break;
            default:
                Console.WriteLine("commands: tap NAME, enter TAG, exit TAG, touch TAG, axis NAME VALUE, back, wait SECONDS");
                // Returns without Report, so the snapshot stays as it was.
                return;
        }
        Report();
    }

    /// <summary>One frame; a key is held for one frame, and a newly loaded scene gets its first frame too.</summary>
    static void Step()
    {
        bool loaded = Engine.Frame(FrameSeconds);
        // Cleared before any reload, so a held key does not carry into the new scene's first
        // frame.
        Input.held.Clear();
        if (loaded)
        {
            // A scene that loads another in its first frame, as "Loading" does, chains through
            // here until a frame loads nothing.
            Step();
        }
    }

    static void Tap(string name)
    {
        foreach (KeyValuePair<GameObject, Button> b in buttons)
        {
            // Only a button whose parents are all active can be tapped. Hiding a panel therefore
            // disables its buttons.
            if (b.Key.name == name && b.Key.activeInHierarchy)
            {
                if (b.Value.lockedBy != null && b.Value.lockedBy.activeInHierarchy)
                {
                    Console.WriteLine("tap " + name + ": locked");
                    // The scan stops at the first shown button of that name, even when it is
                    // locked; a later shown button with the same name is not tried.
                    return;
                }
                b.Value.tap();
                return;
            }
        }
        Console.WriteLine("tap " + name + ": no such button shown");
    }

    /// <summary>The flying helicopter enters, leaves or touches the first shown object with that tag.</summary>
    static void Meet(string how, string tag)
    {
        GameObject heli = Flying();
        // The first match in creation order, so with several tagged objects shown, the earliest
        // made one is met.
        GameObject other = Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
        if (heli == null || other == null)
        {
            Console.WriteLine(how + " " + tag + ": nothing shown to " + how);
        }
        else if (how == "touch")
        {
            // Both sides get the message, so a script on either object can react. For example,
            // HelicopterController sees the helipad's tag and sets landed.
            heli.SendMessage("OnCollisionEnter", new Collision(other));
            other.SendMessage("OnCollisionEnter", new Collision(heli));
        }
        else
        {
            string message = how == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
            // The trigger handlers take a Collider, so one is passed even for objects built
            // without one.
            heli.SendMessage(message, ColliderOf(other));
            other.SendMessage(message, ColliderOf(heli));
        }
    }

    static GameObject Flying()
    {
        return Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<HelicopterController>() != null);
    }

    static Collider ColliderOf(GameObject o)
    {
        // An added Collider stays on the object, so later calls reuse it.
        return o.GetComponent<Collider>() ?? o.AddComponent<Collider>();
    }

    /// <summary>Prints the objects shown or hidden, the texts, the prefs and the flying helicopter's place that changed since the last report.</summary>
    static void Report()
    {
        GameObject heli = Flying();
        // The position is printed only when it differs from the last printed one, field by field.
        if (heli != null && !heli.transform.position.Equals(flyingAt))
        {
            flyingAt = heli.transform.position;
            Console.WriteLine(heli.name + " at " + flyingAt);
        }
        foreach (GameObject o in Engine.objects)
        {
            // Compares activeSelf, not activeInHierarchy. A child hidden only because its parent
            // was hidden is not reported.
            if (shown[o] != o.activeSelf)
            {
                Console.WriteLine((o.activeSelf ? "shown " : "hidden ") + o.name);
            }
            Text text = o.GetComponent<Text>();
            if (text != null && texts[o] != text.text)
            {
                Console.WriteLine("text " + o.name + ": " + text.text);
            }
        }
        foreach (string name in prefNames)
        {
            // GetInt gives 0 for an unset key, so a pref that is cleared shows as a change to 0.
            if (prefs.TryGetValue(name, out int was) && was != PlayerPrefs.GetInt(name))
            {
                Console.WriteLine(name + " = " + PlayerPrefs.GetInt(name));
            }
            prefs[name] = PlayerPrefs.GetInt(name);
        }
        // The new snapshot makes the next report show only what the coming command changes.
        Remember();
    }

    static void Remember()
    {
        shown.Clear();
        texts.Clear();
        foreach (GameObject o in Engine.objects)
        {
            shown[o] = o.activeSelf;
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                texts[o] = text.text;
            }
        }
    }

    static void Scene(string name, Action build)
    {
        // Engine.Load has already emptied the object list. The old buttons go before the build,
        // and the snapshot comes after it, so a new scene's objects are not all reported as
        // "shown".
        Engine.scenes[name] = () =>
        {
            buttons.Clear();
            build();
            Console.WriteLine("scene " + name);
            Remember();
        };
    }

    /// <summary>
    /// A parent given here is set after the object is made, so a later At sets the child's world
    /// position directly.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.SetActive(active);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        return o;
    }

    static GameObject MakeButton(string name, GameObject parent, Action tap, GameObject lockedBy = null)
    {
        GameObject o = Make(name, parent);
        buttons[o] = new Button { tap = tap, lockedBy = lockedBy };
        return o;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static GameObject At(GameObject o, float x, float y, float z)
    {
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void Hangar()
    {
        heliSelection h = Make("heliSelection").AddComponent<heliSelection>();
        h.helis = new GameObject[4];
        h.selectheli = new GameObject[4];
        h.buyheli = new GameObject[4];
        h.heliname = new GameObject[4];
        h.helistats = new GameObject[4];
        for (int a = 0; a <= 3; a++)
        {
            // A copy per pass is needed because the lambdas capture the variable. Without it,
            // every button would see the loop's final value 4 and index past the four helicopters.
            int heli = a;
            h.helis[a] = Make("helicopter " + a);
            h.heliname[a] = Make("name " + a);
            h.helistats[a] = Make("stats " + a);
            h.selectheli[a] = MakeButton("select " + a, null, () => h.for_heli_select(heli));
            h.buyheli[a] = MakeButton("buy " + a, null, () => h.Buyheli(heli));
        }
        // Both messages start hidden until the hangar's buy logic shows them.
        h.notenoughcash = Make("notenoughcash", null, false);
        h.helipurchased = Make("helipurchased", null, false);
        h.click = Make("click").AddComponent<AudioSource>();
        h.slip = Make("slip").AddComponent<AudioSource>();
        h.coins = Label("coins");
        MakeButton("next", null, h.next);
        MakeButton("previous", null, h.previous);
        MakeButton("back", null, h.backtomain);
    }

    static void LevelSelection()
    {
        levelSelection l = Make("levelSelection").AddComponent<levelSelection>();
        l.locks = new GameObject[10];
        for (int n = 1; n <= 10; n++)
        {
            int level = n;
            l.locks[n - 1] = Make("lock " + n);
            // Button "level n" is locked by "lock n", stored at index n - 1. For example, "level
            // 3" cannot be tapped while "lock 3" is shown.
            MakeButton("level " + n, null, () => l.selectlevel(level), l.locks[n - 1]);
        }
        MakeButton("back", null, l.backto_hanger);
    }

    static void Gameplay()
    {
        GameMAin g = Make("GameMAin").AddComponent<GameMAin>();
        GameObject hud = Make("hud");
        Image tank = Make("waterintank", hud).AddComponent<Image>();
        // The tank starts empty (Image defaults to full), and the mission clock starts at 120 s.
        tank.fillAmount = 0f;
        TimerScript timer = Make("timer", hud).AddComponent<TimerScript>();
        timer.timer = 120f;
        timer.timeText = timer.gameObject.AddComponent<Text>();
        timer.beep = timer.gameObject.AddComponent<AudioSource>();

        // Children by index, as GameMAin switches them: 1 cockpit, 3 body, 5 blast, 6 and 7
        // cameras, 8 stones, 9 bucket, 10 hook, 11 water.
        string[] parts = { "rotor", "cockpit", "tail", "body", "skids", "blast", "camera inside", "camera behind", "stones", "bucket", "hook", "water" };
        g.helis = new GameObject[4];
        for (int a = 0; a <= 3; a++)
        {
            // All four helicopters are built hidden; the game shows the chosen one.
            GameObject heli = g.helis[a] = Make("helicopter " + a, null, false);
            heli.AddComponent<HelicopterController>().EngineForce = 5f;
            heli.AddComponent<Rigidbody>();
            heli.AddComponent<Animator>().enabled = false;
            heli.AddComponent<inwater>().waterintank = tank;
            heli.AddComponent<LIFTING>();
            heli.AddComponent<abovefire>().waterintank = tank;
            heli.AddComponent<stonedrop>();
            for (int c = 0; c < parts.Length; c++)
            {
                // Only rotor, tail, body and skids (indices 0, 2, 3 and 4) start shown.
                Make(parts[c], heli, c == 0 || c == 2 || c == 3 || c == 4);
            }
        }

        g.heliposition = new GameObject[6];
        for (int a = 0; a < 6; a++)
        {
            // Start points lie 100 apart along x: 0, 100, up to 500.
            g.heliposition[a] = At(Make("heliposition " + a), 100 * a, 0, 0);
        }
        g.TWOMAINCAMERA = new GameObject[3];
        for (int a = 0; a < 3; a++)
        {
            g.TWOMAINCAMERA[a] = At(Make("TWOMAINCAMERA " + a, null, false), 0, 10, -20);
            helicamera orbit = g.TWOMAINCAMERA[a].AddComponent<helicamera>();
            // Every orbit camera targets the helicopter whose index the "heli_to_play" pref holds
            // when gameplay is built, not when the cameras are used.
            orbit.Target = g.helis[PlayerPrefs.GetInt("heli_to_play")].transform;
            orbit.speed = 0.5f;
            orbit.speed1 = 2f;
        }

        // Index n holds mission n. Index 0 is made but gets no children here.
        g.level = new GameObject[11];
        for (int n = 0; n <= 10; n++)
        {
            g.level[n] = Make("level " + n, null, false);
        }
        Tagged(g.level[1], "ring", 4);
        Tagged(g.level[1], "helipad", 1);
        g.level2cameraCutScne = Make("level2cameraCutScne", g.level[2]);
        g.LEVEL2TRUCK = Make("LEVEL2TRUCK", g.level[2], true, "helipad");
        // The truck's mover starts disabled, while the container's mover further down starts
        // enabled and runs from the first frame.
        Mover(g.LEVEL2TRUCK, false);
        g.level3cameraCutScne = Make("level3cameraCutScne", g.level[3]);
        Tagged(g.level[3], "target", 3);
        Tagged(g.level[3], "helipad", 1);
        g.level4camera = Make("level4camera", g.level[4]);
        Mover(Make("container", g.level[4], true, "CONTAINER"), true);
        Tagged(g.level[4], "ring", 1);
        g.level5cameraCutScne = Make("level5cameraCutScne", g.level[5]);
        Tagged(g.level[5], "helipad", 1);
        g.level6cameraCutScne = Make("level6cameraCutScne", g.level[6]);
        g.level6tanks = new GameObject[3];
        for (int a = 0; a < 3; a++)
        {
            g.level6tanks[a] = Make("level6tanks " + a, g.level[6], true, "target");
            Mover(g.level6tanks[a], false);
        }
        g.level7cameraCutScne = Make("level7cameraCutScne", g.level[7]);
        g.level9cameracutscene = Make("level9cameracutscene", g.level[9]);
        // Missions 7 and 9 get the same fire, lake and magnet layout.
        foreach (int n in new[] { 7, 9 })
        {
            Tagged(g.level[n], "gola", 1);
            Tagged(g.level[n], "fire", 1);
            Tagged(g.level[n], "magnet", 1);
        }
        g.level8camera = Make("level8camera", g.level[8]);
        // Mission 8 has 11 rings.
        Tagged(g.level[8], "ring", 11);
        Tagged(g.level[8], "helipad", 1);
        g.level10cameracutscene = Make("level10cameracutscene", g.level[10]);
        Tagged(g.level[10], "target", 3);

        // The first message panel starts shown; every other panel starts hidden.
        g.msgpanel = Make("msgpanel");
        MakeButton("ok", g.msgpanel, g.ok_msgpanel);
        g.msgpanel1 = Make("msgpanel1", null, false);
        MakeButton("ok", g.msgpanel1, g.ok1_msgpanel);
        g.controllpanel = Make("controllpanel", null, false);
        g.ignitionbutton = MakeButton("ignition", g.controllpanel, g.ignationasad);
        g.firebutton = MakeButton("fire", g.controllpanel, () =>
        {
            foreach (GameObject heli in g.helis)
            {
                // Each helicopter's stonedrop keeps its own target, so only a helicopter that has
                // entered a target's trigger scores.
                heli.GetComponent<stonedrop>().fire();
            }
        });
        // The fire button starts hidden inside the control panel.
        g.firebutton.SetActive(false);
        MakeButton("camera", g.controllpanel, g.cameracheck);
        MakeButton("pause", g.controllpanel, g.pause);
        g.pausepanel = Make("pausepanel", null, false);
        MakeButton("resume", g.pausepanel, g.resume);
        MakeButton("restart", g.pausepanel, g.Restart);
        MakeButton("home", g.pausepanel, g.backtomain);
        g.statsPanel = Make("statsPanel", null, false);
        MakeButton("ok", g.statsPanel, g.statsok);
        g.timertext = Label("timertext", g.statsPanel);
        g.levelrewardtext = Label("levelrewardtext", g.statsPanel);
        g.totalrewardtext = Label("totalrewardtext", g.statsPanel);
        g.rateus = Make("rateus", null, false);
        MakeButton("later", g.rateus, g.later);
        MakeButton("rate", g.rateus, g.rateusss);
        g.levelcompletepanel = Make("levelcompletepanel", null, false);
        MakeButton("next", g.levelcompletepanel, g.next);
        MakeButton("restart", g.levelcompletepanel, g.Restart);
        MakeButton("home", g.levelcompletepanel, g.backtomain);
        g.levelfailpanel = Make("levelfailpanel", null, false);
        MakeButton("restart", g.levelfailpanel, g.Restart);
        MakeButton("home", g.levelfailpanel, g.backtomain);
        g.NO_Ads = Make("NO_Ads", null, false);
    }

    /// <summary>Places count objects with that tag, named for it, under a mission's root.</summary>
    static void Tagged(GameObject root, string tag, int count)
    {
        for (int a = 1; a <= count; a++)
        {
            // Object a is placed at (10a, 5, 50), so "ring 4" sits at x = 40. The mission roots
            // stay at the origin.
            At(Make(tag + " " + a, root, true, tag), 10 * a, 5, 50);
        }
    }

    /// <summary>A BezierMover over three points ahead of the object, 20 s from start to end.</summary>
    static void Mover(GameObject o, bool enabled)
    {
        BezierMover mover = o.AddComponent<BezierMover>();
        mover.enabled = enabled;
        mover.duration = 20f;
        mover.points = new Transform[3];
        for (int a = 0; a < 3; a++)
        {
            // The points hang under the mission root, not under the moving object. Moving a
            // transform moves its children, so points under the object would slide along with it.
            // The three points sit at z = 0, 40 and 80. The object must have a parent, which holds
            // for each caller here.
            mover.points[a] = At(Make(o.name + " point " + a, o.transform.parent.gameObject), 0, 0, 40 * a).transform;
        }
    }
}
