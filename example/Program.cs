// Starts a game (MainMenuManager by default, or Play) and reads the player's commands, one a line.
using System;
using System.Linq;
using UnityEngine;

var host = new Host(args.FirstOrDefault() ?? "MainMenuManager");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var output = host.Do(line);
    if (output != "")
        Console.WriteLine(output);
}
Application.Quit();
