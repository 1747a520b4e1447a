// The start: does the engine's part. It loads the menu, then reads the player's actions from
// standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of one simulated frame, a sixtieth of a second; both wait and touch step frames of
    /// this size.
    /// </summary>
    const float frame = 1 / 60f;
    /// <summary>
    /// Keys that show prints, in this order, skipping any that PlayerPrefs does not have.
    /// </summary>
    static readonly string[] pref_keys = { "first_time", "language_selected", "total_coins", "air_strike_count", "medic_pack_count",
        "levels_unlocked", "tut", "Music", "Sound", "yes_no_rate_us", "rate_us_pressed" };

    public static void Main()
    {
        // The menu is built and loaded before the first action, so press and show can find its
        // objects from the start.
        Scenes.menu();
        string line;
        while ((line = Console.ReadLine()) != null)
            run(line);
    }

    /// <summary>One action: menu, level, press OBJECT METHOD [ARG], drag DX DY, slide V, wait SECONDS, show.</summary>
    public static void run(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the words. A blank line
        // yields no words, FirstOrDefault then gives null, and the null case ignores it.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "menu": Scenes.menu(); break;
            case "level": Scenes.level(); break;
            case "press": press(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            // A single moved touch at the fixed screen point (400, 400), carrying the given delta
            // and held for one frame.
            case "drag": touch(new Vector2(400, 400), number(w[1]), number(w[2])); break;
            case "slide":
                // The finger on the slider's texture while it moves the slider.
                GameObject slider = Scenes.find("zoom_slider");
                // The value is set directly. Then a touch with a delta of (0, 1) is placed at the
                // centre of the slider's inset; with the level's inset (1180, 100, 80, 600), that
                // centre is (1220, 400).
                slider.GetComponent<Slider>().value = number(w[1]);
                Rect inset = slider.GetComponent<GUITexture>().pixelInset;
                touch(new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2), 0, 1);
                break;
            case "wait":
                // Steps whole frames: wait 0.5 runs round(0.5 × 60) = 30 frames. Math.Round rounds
                // halves to even, so a wait below half a frame runs none.
                for (int i = 0; i < Math.Round(number(w[1]) / frame); i++)
                    Engine.Frame(frame);
                break;
            case "show": show(); break;
            case null: break;
            default: Console.WriteLine("unknown action: " + line); break;
        }
    }

    /// <summary>
    /// Maps an angle in 0 to 360 onto -180 to 180, so 350 becomes -10 and 180 stays 180.
    /// </summary>
    static float signed(float degrees) => degrees > 180 ? degrees - 360 : degrees;

    /// <summary>
    /// Invariant culture, so a dot is the decimal separator whatever the machine's locale.
    /// </summary>
    static float number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void touch(Vector2 position, float dx, float dy)
    {
        // The touch lives for this frame only, since each frame clears the touches it ran with.
        Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = position, deltaPosition = new Vector2(dx, dy) });
        Engine.Frame(frame);
    }

    /// <summary>A button's click. ARG is an int, the name of an object, or a string.</summary>
    static void press(string name, string method, string arg)
    {
        GameObject target = Scenes.find(name);
        if (target == null)
            Console.WriteLine("no object " + name);
        else if (arg == null)
            target.SendMessage(method);
        else
            target.SendMessage(method, int.TryParse(arg, out int i) ? i : (object)Scenes.find(arg) ?? arg);
    }

    static void show()
    {
        // Lists the recorded panels that are active in the hierarchy, in the order Scenes made
        // them; a panel under a hidden parent is left out.
        Console.WriteLine("panels: " + string.Join(", ", Scenes.panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            Vector3 angles = player.transform.rotation.eulerAngles;
            string looking = player.GetComponent<MouseLook>().enabled ? "on" : "frozen";
            // Read only while a player exists, which in these scenes means the level, where the
            // fade object is built.
            float fade = Scenes.find("fade").GetComponent<Image>().color.a;
            // Pitch is negated so that looking up prints positive: an x angle of 350 is signed to
            // -10 and printed as 10.0.
            Console.WriteLine(FormattableString.Invariant(
                $"player: yaw {signed(angles.y):0.0}, pitch {0 - signed(angles.x):0.0}, field of view {Camera.main.fieldOfView:0.0}, looking {looking}, fade {fade:0.00}"));
        }
        // Names every Image on an active object whose colour equals opaque black exactly.
        string[] black = UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.color.Equals(Color.black)).Select(i => i.gameObject.name).ToArray();
        if (black.Length > 0)
            Console.WriteLine("black buttons: " + string.Join(", ", black));
        GameObject levels = Scenes.find("level_selection_panel");
        if (levels != null && levels.activeInHierarchy)
        {
            // Numbers 1 to 30, skipping the unused index 0 of the level arrays that Scenes builds.
            int[] buttons = Enumerable.Range(1, mission_sel_locking.levels_in_mission).ToArray();
            // A level counts as open when its level_ object is itself active, even if the panel
            // above it is not. Its marker counts as on when its rotate component is enabled.
            Console.WriteLine("open levels: " + string.Join(" ", buttons.Where(i => Scenes.find("level_" + i).activeSelf))
                + "; marker on: " + string.Join(" ", buttons.Where(i => Scenes.find("marker_" + i).GetComponent<rotate>().enabled)));
        }
        // Every recorded enemy is printed, gone ones too, because the list keeps objects that are
        // inactive or destroyed.
        foreach (GameObject enemy in Scenes.enemies)
            Console.WriteLine("enemy " + enemy.name + ": " + enemy.tag + ", " + (enemy.activeInHierarchy ? "there" : "gone"));
        GameObject gui = GameObject.FindGameObjectWithTag("ingamegui");
        if (gui != null)
            Console.WriteLine("game: " + (gui.GetComponent<GameManager>().is_game_ended() ? "ended" : "playing") + ", mode " + gui.GetComponent<InGameGUI>().Mode
                + ", time scale " + Time.timeScale + ", agent arrived " + InGameGUI.agent_arrive_or_not);
        Console.WriteLine("prefs: " + string.Join(", ", pref_keys.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetString(k))));
    }
}
