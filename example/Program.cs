// Stands in for the engine's player: plays the scenes from the keys typed on standard input, a line
// "[N] [KEY ...]" at a time (N frames with those keys held), and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;

Scenes.Play();
string line;
while (!Engine.quitCalled && (line = Console.ReadLine()) != null)
{
    if (line.StartsWith("#"))
    {
        continue;
    }
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
    KeyCode[] keys = words.SkipWhile(w => char.IsDigit(w[0])).Select(Enum.Parse<KeyCode>).ToArray();
    // What the player saw is the scene that ran the last frame, even when that frame loads another.
    Func<string> shown = Scenes.status;
    for (int i = 0; i < frames && !Engine.quitCalled; i++)
    {
        shown = Scenes.status;
        Engine.Frame(keys);
    }
    Console.WriteLine(shown());
}
if (Engine.quitCalled)
{
    Console.WriteLine("quit");
}
