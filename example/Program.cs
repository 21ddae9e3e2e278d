using System;
using System.Globalization;

// Does the Unity player's part: loads the scene, runs the frame loop and delivers the clicks that
// are typed, one a line: a button's name, "wait S" to run S seconds, or "quit".
Scene scene = new Scene();
Console.WriteLine(scene.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        scene.Wait(seconds);
    }
    else if (words.Length != 1 || !scene.Click(words[0]))
    {
        Console.WriteLine("can't do '" + line + "': type a shown button's name, wait S or quit");
    }
    Console.WriteLine("----\n" + scene.Screen());
}
