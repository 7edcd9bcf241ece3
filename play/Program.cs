// The start: does the host's part (Unity's) for the game in a console, reading commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// One host frame is 1/40 s (0.025 s); every wait and every command's settling step is counted
    /// in these frames.
    /// </summary>
    const float Frame = 1f / 40;

    static void Main()
    {
        // Set first, before any scene code can touch PlayerPrefs.
        EngineHost.PrefsFile = "PlayerPrefs.txt";
        GameScenes.RegisterAll();
        // Loads the preloader and runs one frame so its components start before the first listing
        // is printed.
        EngineHost.LoadScene(GameScenes.First);
        Wait(Frame);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits at the first space only: the first word is the command and the rest, which
            // may hold spaces as a label text can, is its argument.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                // Blank lines are echoed but skip the listing.
                case "": continue;
                // Saves prefs and exits without printing the listing.
                case "quit": PlayerPrefs.Save(); return;
                case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "scene": EngineHost.LoadScene(arg); Wait(Frame); break;
                case "tap":
                    GameObject target = Find(arg);
                    if (target == null) Console.WriteLine("nothing to tap: " + arg);
                    else { UICamera.Tap(target); Wait(Frame); }
                    break;
                case "drag":
                    // The last space separates the object from DX, so the name or text may contain
                    // spaces; cut > 0 also rejects an empty name. "Slider 12.5" gives
                    // Find("Slider") and a shift of 12.5.
                    int cut = arg.LastIndexOf(' ');
                    GameObject dragged = cut > 0 ? Find(arg.Substring(0, cut)) : null;
                    if (dragged == null) Console.WriteLine("nothing to drag: " + arg);
                    else { UICamera.Drag(dragged, float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture)); Wait(Frame); }
                    break;
                case "drop":
                    // Splits at the first " on "; the + 4 skips its four characters, so "Ball on
                    // Box" finds Ball and Box.
                    int on = arg.IndexOf(" on ");
                    GameObject item = on > 0 ? Find(arg.Substring(0, on)) : null, onto = on > 0 ? Find(arg.Substring(on + 4)) : null;
                    if (item == null || onto == null) Console.WriteLine("nothing to drop: " + arg);
                    else { UICamera.Drop(item, onto); Wait(Frame); }
                    break;
                default:
                    Console.WriteLine("commands: tap NAME-OR-TEXT, drag NAME DX, drop NAME on NAME, wait SECONDS, scene NAME, quit");
                    // Unknown commands print the help and skip the listing.
                    continue;
            }
            // Every command that ran is followed by a fresh listing.
            Show();
        }
        PlayerPrefs.Save();   // as Unity saves the prefs on quit
    }

    static void Wait(float seconds)
    {
        // Rounds to whole frames with at least one step: 0.1 s gives 4 steps, and 0.01 s rounds to
        // 0 but still steps once.
        for (int i = Mathf.Max(1, Mathf.RoundToInt(seconds / Frame)); i > 0; i--)
            EngineHost.Step(Frame);
    }

    // A label's text for an object: its own or its first active child's.
    static string Text(GameObject go)
    {
        UILabel label = go.GetComponentInChildren<UILabel>();
        return label != null && label.gameObject.activeInHierarchy ? label.text : null;
    }

    static GameObject Find(string nameOrText)
    {
        // Three passes in order: exact name, exact label text, then either of them ignoring case;
        // the first match in the earliest pass wins, and null means no match.
        List<GameObject> all = UICamera.Tappables().ToList();
        return all.FirstOrDefault(g => g.name == nameOrText)
            ?? all.FirstOrDefault(g => Text(g) == nameOrText)
            ?? all.FirstOrDefault(g => string.Equals(g.name, nameOrText, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Text(g), nameOrText, StringComparison.OrdinalIgnoreCase));
    }

    // A label's colour when it is not plain white: green, red or faded.
    static string Tint(Color c)
    {
        // Exact float compares: only pure white counts as plain, and a white with alpha below 1 is
        // reported as faded.
        if (c.r == 1 && c.g == 1 && c.b == 1) return c.a < 1 ? " (faded)" : "";
        // Otherwise the larger of green and red decides; equal ones, such as yellow (1, 1, 0),
        // give tinted.
        return c.g > c.r ? " (green)" : c.r > c.g ? " (red)" : " (tinted)";
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        // Every enabled non-empty label on active objects, newlines flattened and tint appended;
        // the tappables follow, each with its quoted text when that differs from its name.
        IEnumerable<string> labels = EngineHost.ActiveObjects.SelectMany(g => g.GetComponents<UILabel>())
            .Where(l => l.enabled && !string.IsNullOrEmpty(l.text)).Select(l => l.text.Replace("\n", " ") + Tint(l.color));
        Console.WriteLine("labels: " + string.Join(" | ", labels));
        IEnumerable<string> taps = UICamera.Tappables().Select(g => Text(g) is string t && t != "" && t != g.name ? g.name + " \"" + t + "\"" : g.name);
        Console.WriteLine("tap: " + string.Join(", ", taps));
    }
}
