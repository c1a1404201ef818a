/*
 * Drives the game from a console: Main takes the save path from the arguments, Start prepares the
 * engine and loads the title scene, and each line read from standard input goes to Run. Run hands
 * touches and keys to Hands, runs frames through Engine, and answers inspection commands through
 * Find, Tree and Describe. A command that throws is reported with "?" and the loop goes on. The
 * saved keys are written out when input ends or on "quit".
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the title scene as a phone would, runs frames, and reads the player's
/// commands, one a line, printing what the game reports.
/// </summary>
public static class Program
{
    public const string Usage = @"commands (screen points in pixels, 1920x1080, origin bottom left):
  tap X Y                 a finger down and up
  hold X Y FRAMES         a finger held still
  swipe X1 Y1 X2 Y2 [N]   a finger drawn over N frames (6)
  pinch X Y D1 D2 [N]     two fingers from distance D1 to D2 around X Y
  hold2 X1 Y1 X2 Y2 N     two fingers held still
  key NAME [FRAMES]       a key held (left, right, up, down, space, q)
  press PATH              a UI button pressed (its onClick handlers run; not hidden ones)
  event PATH METHOD [ARG] an animation event on that object
  wait N | seconds S      run N frames | S seconds of game time
  print [PATH]            the active objects (or one, with its components)
  prefs                   the saved keys
  scene                   the scene loaded
  quit";

    public static int Main(string[] args)
    {
        // The default save is game.save.txt in the working folder; the index check means a
        // trailing "--save" with no file after it leaves that default in place.
        string save = Path.Combine(Environment.CurrentDirectory, "game.save.txt");
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
            else if (args[i] == "--help") { Console.WriteLine("dotnet run --project host [-- --save FILE]\n" + Usage); return 0; }
        }
        // Start has to run before the first command, since every command acts on the loaded scene.
        Start(save);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + "  (type help for the commands)");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // "exit" ends the session as well as "quit".
            if (line == "quit" || line == "exit") break;
            // Blank lines and lines starting with "#" are skipped without an echo, so a file of
            // commands piped in can hold notes.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // A bad number, a missing word or an unknown object throws here and is printed, so one
            // bad line does not end a session.
            try
            {
                Console.WriteLine("> " + line);
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + e.Message);
            }
        }
        // PlayerPrefs are written to the save file only here, when the session ends normally.
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>Keeps the save in a file, provides the scenes and prefabs, and loads the title.</summary>
    public static void Start(string save)
    {
        Engine.Reset();
        // The save path is set before the title loads, so anything the scene reads through
        // PlayerPrefs comes from that file.
        PlayerPrefs.FilePath = save;
        // For example "saves/a.txt" gives the absolute path of the "saves" folder, so files the
        // game keeps go beside the save.
        Application.persistentDataPath = Path.GetDirectoryName(Path.GetFullPath(save));
        Scenes.Provide();
        SceneManager.Load(Scenes.Title);
        // One frame is stepped so the title scene is running before the first command.
        Engine.Step();
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same way whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Reads two words in a row as x and y: for "swipe 100 200 300 400 8", P(a, 1) is (100, 200),
    /// P(a, 3) is (300, 400), and a[5] is 8 frames.
    /// </summary>
    static Vector2 P(string[] a, int i) { return new Vector2(F(a[i]), F(a[i + 1])); }

    /// <summary>Carries out one command line.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so several spaces between words do no harm.
        string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (a[0])
        {
            case "help": Console.WriteLine(Usage); break;
            case "tap": Hands.Tap(P(a, 1)); break;
            case "hold": Hands.Hold(P(a, 1), int.Parse(a[3])); break;
            case "swipe": Hands.Swipe(P(a, 1), P(a, 3), a.Length > 5 ? int.Parse(a[5]) : 6); break;
            // With no N given, a pinch takes 10 frames.
            case "pinch": Hands.Pinch(P(a, 1), F(a[3]), F(a[4]), a.Length > 5 ? int.Parse(a[5]) : 10); break;
            case "hold2": Hands.HoldTwo(P(a, 1), P(a, 3), int.Parse(a[5])); break;
            case "key": Hands.Key(a[1], a.Length > 2 ? int.Parse(a[2]) : 1); break;
            case "press": Press(a[1]); break;
            case "event": Event(a); break;
            case "wait": Engine.Run(int.Parse(a[1])); break;
            case "seconds": Engine.RunSeconds(F(a[1])); break;
            // The path is taken from the rest of the line, not from a[1], so a name with spaces
            // such as "Main Camera" stays whole.
            case "print": Console.Write(a.Length > 1 ? Describe(Find(Rest(line, 1))) : Tree()); break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All()) Console.WriteLine("  " + pair.Key + " = " + pair.Value);
                break;
            case "scene": Console.WriteLine("scene: " + SceneManager.GetActiveScene().name); break;
            default: Console.WriteLine("? unknown command; type help"); break;
        }
    }

    static string Rest(string line, int words)
    {
        // At most words + 1 parts are made, so the last part keeps its inner spaces; too few words
        // give "".
        string[] parts = line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries);
        return parts.Length > words ? parts[words] : "";
    }

    /// <summary>An object of the scene by name or path, inactive ones included.</summary>
    public static GameObject Find(string path)
    {
        // GameObject.Find sees only active objects, so inactive ones are looked up by walking the
        // roots below.
        GameObject go = GameObject.Find(path);
        if (go != null) return go;
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name == path) return root;
            // Tries the root's exact name, then a path under that root, then any descendant with
            // that exact name; the first match in root order wins.
            Transform t = path.StartsWith(root.name + "/") ? root.transform.Find(path.Substring(root.name.Length + 1)) : null;
            if (t != null) return t.gameObject;
            foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
                if (child.name == path) return child.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>Presses a UI button, as a finger on it would.</summary>
    public static void Press(string path)
    {
        Button b = Find(path).GetComponent<Button>();
        if (b == null) throw new ArgumentException(path + " is not a button");
        // Press returns false for a hidden or disabled button; a frame is then stepped so the
        // handlers' effects take place before the next command.
        Console.WriteLine(b.Press() ? "pressed " + path : path + " does not answer (hidden or disabled)");
        Engine.Step();
    }

    static void Event(string[] a)
    {
        GameObject go = Find(a[1]);
        // An inactive object is refused, because its animation would never fire this event.
        if (!go.activeInHierarchy) throw new ArgumentException(a[1] + " is not active: its clip does not play");
        // Fired within a frame, where a clip fires its events.
        Engine.Step(() => { if (a.Length > 3) go.SendMessage(a[2], a[3]); else go.SendMessage(a[2]); });
    }

    static string Tree()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots()) Tree(sb, root.transform, "  ");
        return sb.ToString();
    }

    static void Tree(StringBuilder sb, Transform t, string indent)
    {
        // An inactive object is left out together with its whole subtree, so "print" with no path
        // lists only what is active.
        if (!t.gameObject.activeSelf) return;
        Vector3 p = t.position;
        sb.Append(indent).Append(t.name).Append(" (").Append(p.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(", ").Append(p.y.ToString("0.##", CultureInfo.InvariantCulture)).Append(")");
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled) sb.Append(" \"").Append(text.text).Append("\"");
        sb.Append('\n');
        foreach (Transform child in t) Tree(sb, child, indent + "  ");
    }

    /// <summary>One object: where it is, on the screen too, and the state its components hold.</summary>
    public static string Describe(GameObject go)
    {
        var sb = new StringBuilder();
        Vector3 p = go.transform.position;
        sb.Append(go.name).Append(go.activeInHierarchy ? "" : " (inactive)").Append(" at ").Append(p);
        // The screen position is added only when a main camera exists.
        if (Camera.main != null) sb.Append(", on screen ").Append((Vector2)Camera.main.WorldToScreenPoint(p));
        if (go.transform.eulerAngles.z != 0f) sb.Append(", turned ").Append(go.transform.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture));
        if (go.transform.localScale != Vector3.one) sb.Append(", scale ").Append(go.transform.localScale);
        sb.Append(", tag ").Append(go.tag).Append(", layer ").Append(go.layer).Append('\n');
        foreach (Component c in go.GetComponents<Component>())
        {
            sb.Append("  ").Append(c.GetType().Name);
            if (c is Behaviour b && !b.enabled) sb.Append(" (disabled)");
            if (c is Renderer r && !r.enabled) sb.Append(" (hidden)");
            if (c is SpriteRenderer sr && sr.color != Color.white) sb.Append(" color ").Append(sr.color);
            if (c is ParticleSystem ps) sb.Append(ps.playing ? " playing" : " stopped");
            if (c is AudioSource au) sb.Append(" volume ").Append(au.volume.ToString("0.##", CultureInfo.InvariantCulture));
            if (c is Text t) sb.Append(" \"").Append(t.text).Append("\"");
            if (c is Image i) sb.Append(" color ").Append(i.color).Append(" fill ").Append(i.fillAmount);
            if (c is Rigidbody2D rb) sb.Append(" velocity ").Append(rb.velocity);
            if (c is Camera cam) sb.Append(" size ").Append(cam.orthographicSize);
            if (c is Animation an && an.lastPlayed != null) sb.Append(" last ").Append(an.lastPlayed);
            sb.Append('\n');
        }
        return sb.ToString();
    }
}
