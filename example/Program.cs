/*
 * Runs the game as a text console: Main starts it with a seed from the tick count, then reads one
 * command per line until input ends or a quit is requested. Each line goes to Game, and after
 * every line the engine's event log is printed and cleared. A line that does not parse prints the
 * command list; a blank line prints nothing.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Game.Start(Environment.TickCount);
        Print();
        string line;
        // QuitRequested is checked before the next read, so a quit caused by one command ends the
        // loop without waiting for more input.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            if (command == "click" && words.Length == 2)
            {
                if (!Game.Click(words[1]))
                {
                    Console.WriteLine(words[1] + " is not clickable now");
                }
            }
            else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            {
                Game.Key(key);
            }
            else if (command == "slide" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            {
                if (!Game.Slide(words[1], value))
                {
                    Console.WriteLine(words[1] + " is not a slider here");
                }
            }
            else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Game.Wait(seconds);
            }
            else if (command == "show")
            {
                Console.WriteLine(Game.Show());
            }
            else if (command != "")
            {
                Console.WriteLine("commands: click NAME, key KEY, slide NAME VALUE, wait SECONDS, show");
            }
            Print();
        }
    }

    private static void Print()
    {
        foreach (string happened in Engine.Events)
        {
            Console.WriteLine(happened);
        }
        Engine.Events.Clear();
    }
}
