using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads scene 0, runs frames, and turns typed commands into clicks and presses.
/// Commands, one a line: click NAME, press NAME, quit.
/// </summary>
public static class Program
{
    // Frames after each command: enough for a rocket to cross the board and for the dice's cooldown.
    public const int FramesPerCommand = 150;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(FramesPerCommand);
        PrintScreen();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 2);
            if (words[0] == "quit") break;
            bool reached = words.Length == 2 && (words[0] == "click" ? Engine.Click(words[1]) : words[0] == "press" && Engine.Press(words[1]));
            Console.WriteLine("> " + line.Trim());
            if (!reached) Console.WriteLine("(did not reach the game: hidden, not interactable, no such name, or not a command)");
            Engine.RunFrames(FramesPerCommand);
            if (!Engine.quit) PrintScreen();
        }
    }

    // Each active text with its object's name, each shown button, each rocket's field and each die's face.
    static void PrintScreen()
    {
        foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            if (obj.GetComponent<Text>() is Text text && text.text != "") Console.WriteLine($"{obj.name}: {text.text.Replace("\r", "").Replace("\n", " | ")}");
            if (obj.GetComponent<Button>() is Button button) Console.WriteLine($"[{obj.name}]{(button.interactable ? "" : " (off)")}");
            if (obj.GetComponent<FollowThePath>() is FollowThePath path)
            {
                int field = Field(path);
                Console.WriteLine($"{obj.name}: {(field < 0 ? "moving" : path.waypoints[field].name)}");
            }
            if (obj.GetComponent<Dice>() != null) Console.WriteLine($"{obj.name}: {obj.GetComponent<SpriteRenderer>().sprite?.name}");
        }
        Console.WriteLine();
    }

    // The field a rocket stands on, or -1 while it moves.
    public static int Field(FollowThePath path)
    {
        return Array.FindIndex(path.waypoints, w => Vector2.Distance(w.transform.position, path.transform.position) < 0.05f);
    }
}
