using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// The console player: does the host's part of Unity for the game's scene, one typed command a line.
public static class Program
{
    public static void Main()
    {
        Scene.Load();
        // Awake and Start run here, so the first print already shows the texts the scripts write
        // on start.
        Engine.Frame(0);
        Print();
        Stopwatch clock = Stopwatch.StartNew();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Real time since the last command is replayed in frames of at most 1/30 s, so 0.1 s
            // gives three frames.
            double elapsed = clock.Elapsed.TotalSeconds;
            clock.Restart();
            while (elapsed > 0)
            {
                float frame = (float)Math.Min(elapsed, 1.0 / 30);
                Engine.Frame(frame);
                elapsed -= frame;
            }
            // Runs of spaces collapse, so "upgrade   1" matches "upgrade 1".
            string command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (Press(command))
            {
                Print();
            }
            else
            {
                Console.WriteLine("Unknown command: " + command);
            }
        }
        // Progress reaches the file only here, on quit or at the end of input.
        PlayerPrefs.Save();
    }

    // Presses the command's button (none for an empty command) as a click would, then runs two frames:
    // the scripts write some texts before they recompute them, so the second frame shows the result.
    public static bool Press(string command)
    {
        if (command != "")
        {
            if (!Scene.buttons.TryGetValue(command, out Button boton))
            {
                return false;
            }
            boton.Press();
        }
        Engine.Frame(0);
        Engine.Frame(0);
        return true;
    }

    static void Print()
    {
        Console.WriteLine();
        foreach (GameObject o in Engine.objects.Where(o => o.activeSelf))
        {
            foreach (Text t in o.components.OfType<Text>())
            {
                Console.WriteLine(o.name + ": " + Regex.Replace(t.text, "<[^>]*>", "").Trim().Replace("\n", "\n    "));
            }
        }
        Console.WriteLine("Buttons: " + string.Join(", ", Scene.buttons.Select(b => b.Key + (b.Value.pressable ? "" : " (cannot be pressed)"))));
    }
}
