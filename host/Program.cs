// The player: registers the scenes, loads scene 0 and plays the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Takes "--game N" as the stage to start in debug mode. The ++i consumes the value so it
        // is not read again as a flag. A trailing "--game" with no value is skipped, and a value
        // that is not an integer makes int.Parse throw out of Main.
        for (int i = 0; i < args.Length; i++)
            if (args[i] == "--game" && i + 1 < args.Length) Scenes.DebugGame = int.Parse(args[++i]);
        Scenes.Register();
        // The check runs before any scene is loaded. An index that no registered stage has exits
        // with code 1 and lists the known gameIndex values in ascending order, for example "the
        // host has 13, 16, 17, 20".
        if (Scenes.DebugGame.HasValue && !Scenes.Stages.Any(d => d.gameIndex == Scenes.DebugGame.Value))
        {
            Console.Error.WriteLine("--game " + Scenes.DebugGame + ": no stage has that gameIndex; the host has "
                + string.Join(", ", Scenes.Stages.Select(d => d.gameIndex).OrderBy(n => n)));
            return 1;
        }
        Engine.LoadFirstScene();
        string line;
        // Reads until end of input or until the engine asks to quit. A command that throws is
        // printed as an "error" line and the loop goes on; only a false result from Command, that
        // is "quit", breaks out.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { if (!Command(line.Trim())) break; }
            catch (Exception e) { Engine.Print("error", e.Message); }
        }
        return 0;
    }

    static bool Command(string line)
    {
        // RemoveEmptyEntries keeps runs of spaces from making empty words. A blank line, or one
        // whose first word starts with "#", is skipped as a comment.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        switch (w[0])
        {
            // Each press and release gets 0.1 s of run time so the game sees them in separate
            // frames. A missing target word throws IndexOutOfRangeException, which Main reports as
            // an error.
            case "tap": Input.Press(Target(w[1])); Engine.Run(0.1f); Input.Release(); Engine.Run(0.1f); break;
            case "press": Input.Press(Target(w[1])); Engine.Run(0.1f); break;
            case "move": Glide(Input.mousePosition, Target(w[1])); break;
            case "release": Input.Release(); Engine.Run(0.1f); break;
            // Presses on the first target, glides through every further target in order, then
            // releases on the last; "drag a b c" presses on a, moves to b, then c, and releases
            // over c.
            case "drag":
                Input.Press(Target(w[1])); Engine.Run(0.1f);
                for (int i = 2; i < w.Length; i++) Glide(Input.mousePosition, Target(w[i]));
                Input.Release(); Engine.Run(0.1f);
                break;
            // The key name is matched case-insensitively, so "escape" and "Escape" both give
            // KeyCode.Escape.
            case "key": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Run(0.1f); break;
            // Invariant culture makes "0.5" parse the same whatever the machine's locale is.
            case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "show": Show(w.Length > 1 ? w[1] : null); break;
            case "quit": return false;
            default: Engine.Print("error", "unknown command: " + w[0]); break;
        }
        return true;
    }

    // Moves the pointer in small steps, one frame each, so that the game sees a real move.
    static void Glide(Vector3 from, Vector2 to)
    {
        // i runs from 1 to steps, so the first move is already 1/12 of the way and the last lands
        // exactly on the target; a glide from (0,0) to (120,0) moves 10 px a frame.
        const int steps = 12;
        for (int i = 1; i <= steps; i++)
        {
            Input.Move(Vector3.Lerp(from, to, i / (float)steps));
            Engine.Step();
        }
    }

    /// <summary>An object name or path as GameObject.Find takes it, or world coordinates x,y; gives screen coordinates.</summary>
    static Vector2 Target(string t)
    {
        Camera cam = Camera.main;
        string[] xy = t.Split(',');
        // Only text of exactly two numeric parts counts as world coordinates: "1.5,-2" becomes
        // world (1.5,-2,0). Anything else, such as "3,abc", is passed to GameObject.Find as a name
        // or path.
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            return cam.WorldToScreenPoint(new Vector3(x, y, 0));
        // GameObject.Find sees only active objects, hence the wording of the error.
        GameObject go = GameObject.Find(t);
        if (go == null) throw new ArgumentException("no active object " + t);
        return cam.WorldToScreenPoint(go.transform.position);
    }

    static void Show(string name)
    {
        // With no name, every live object that is active in the hierarchy is listed. With a name,
        // the object and its active descendants are listed, since GetComponentsInChildren skips
        // inactive ones by default.
        var all = Engine.LiveObjects().Where(g => g.activeInHierarchy);
        if (name != null)
        {
            GameObject root = GameObject.Find(name);
            if (root == null) { Engine.Print("show", name + " not active"); return; }
            all = root.GetComponentsInChildren<Transform>().Select(t => t.gameObject);
        }
        foreach (GameObject g in all)
        {
            Vector3 p = g.transform.position;
            // Transform is left out, and so is any Behaviour that is disabled; components that are
            // not Behaviours are always listed.
            string comps = string.Join(",", g.GetComponents<Component>()
                .Where(c => !(c is Transform) && (!(c is Behaviour b) || b.enabled)).Select(c => c.GetType().Name));
            // Prints the world position to two decimals, e.g. "game/tooth0 (-6.00,2.00)
            // SpriteRenderer,BoxCollider2D".
            Engine.Print("show", Path(g.transform) + " (" + p.x.ToString("0.00", CultureInfo.InvariantCulture) + ","
                + p.y.ToString("0.00", CultureInfo.InvariantCulture) + ") " + comps);
        }
    }
    /// <summary>
    /// Builds the path recursively from the root down, e.g. "GUI_main/HomeButton". Names are joined
    /// with "/" as they are, without escaping.
    /// </summary>
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
