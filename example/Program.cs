using System;
using UnityEngine;

// Starts at the main menu with the data folder of the first argument, then plays one typed command a
// line until the input ends or the game quits
Game game = new Game(args.Length > 0 ? args[0] : "save");
string line;
while (!Host.hasQuit && (line = Console.ReadLine()) != null)
{
    game.Do(line);
}
