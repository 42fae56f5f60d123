// Does the engine's part for a run by hand: starts in level 0 and runs frames on the commands typed (see README.md).
using System;
using UnityEngine;

// This is the same 800 by 480 screen the tests use, so the same click coordinates land on the same
// places.
Screen.width = 800;
Screen.height = 480;
Levels.Load(0);
// One frame up front runs Start and the first OnGUI, so a "look" typed before any other command
// already lists the menu.
Levels.Frame();
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so a line of spaces counts as empty and runs one frame.
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (word.Length == 0 ? "" : word[0])
        {
            case "":
                Levels.Frame();
                break;
            case "click":
                // Input is used up at the end of the frame, so a click lasts exactly one frame.
                Input.click = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
                Levels.Frame();
                break;
            case "key":
                Input.key = Enum.Parse<KeyCode>(word[1]);
                Levels.Frame();
                break;
            case "wait":
                // Seconds become frames of Time.deltaTime, so "wait 1" runs 50 frames at 0.02.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Time.deltaTime); frames > 0 && !Application.quit; frames--)
                    Levels.Frame();
                break;
            case "move":
                // Moving runs no frame; triggers are checked on the next one.
                Levels.Move(float.Parse(word[1]), float.Parse(word[2]));
                break;
            case "pref":
                PlayerPrefs.SetInt(word[1], int.Parse(word[2]));
                break;
            case "look":
                GUI.drawn.ForEach(Console.WriteLine);
                if (GameObject.Find("Player") != null)
                    Console.WriteLine("HealthBar.curHealth " + HealthBar.curHealth);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }
    catch (Exception e)
    {
        // A missing argument or an unparsable number is reported here, and the loop goes on.
        Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
    }
}
