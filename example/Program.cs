// Plays the game as the Unity player would: starts at scene 0, builds each scene the game loads,
// runs frames on simulated time and turns typed commands into mouse and key input. Commands come
// from standard input, or from the file named as the argument; see the README.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
            Run(input, Console.Out);
    }

    /// <summary>Plays the commands until they run out or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        Host.Start(Scenes.Build, output);
        var pointer = new Vector3();
        bool held = false;
        string line;
        while (!Host.Quit && (line = input.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            switch (w[0])
            {
                case "press":
                    pointer = At(w);
                    held = true;
                    Frame(pointer, true);
                    break;
                case "move":
                    Vector3 from = pointer, to = At(w);
                    int frames = w.Length > 3 ? int.Parse(w[3]) : 1;
                    for (int i = 1; i <= frames && !Host.Quit; i++)
                    {
                        pointer = from + (to - from) * ((float)i / frames);
                        Frame(pointer, held);
                    }
                    break;
                case "release":
                    held = false;
                    Frame(pointer, false);
                    break;
                case "tap":
                    pointer = At(w);
                    held = false;
                    Frame(pointer, true);
                    Frame(pointer, false);
                    break;
                case "key" when w.Length > 1 && w[1] == "Escape":
                    for (int i = w.Length > 2 ? int.Parse(w[2]) : 1; i > 0 && !Host.Quit; i--) Frame(pointer, held, true);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0 && !Host.Quit; i--) Frame(pointer, held);
                    break;
                case "show":
                    output.WriteLine(w[1] == "Cursor" ? "Cursor: visible " + Cursor.visible : Show(w[1]));
                    break;
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    static void Frame(Vector3 pointer, bool held, bool escape = false) =>
        Host.Frame(Camera.main.WorldToScreenPoint(pointer), held, escape);

    static Vector3 At(string[] w) => new Vector3(Number(w[1]), Number(w[2]));

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Position, scale, z rotation, sprite, sorting order, active and child count, or "not found".</summary>
    static string Show(string name)
    {
        GameObject o = Host.Objects.FirstOrDefault(candidate => candidate.name == name);
        if (o == null) return name + ": not found";
        Transform t = o.transform;
        SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
        return string.Format(CultureInfo.InvariantCulture, "{0}: position {1} scale {2} rotation {3:F1} sprite {4} order {5} active {6} children {7}",
            name, t.position, t.localScale, t.eulerAngles.z, sprite?.sprite?.name ?? "none", sprite?.sortingOrder ?? 0, o.activeInHierarchy, t.childCount);
    }
}
