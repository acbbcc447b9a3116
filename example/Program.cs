// The start: plays the Unity engine's part for the game's scripts, one typed command a line.
using System;
using UnityEngine;

Application.quitting += () => Environment.Exit(0);
Console.Write(Host.Start(args.Length > 0 ? args[0] : Host.ShippedStages));
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Host.Do(line));
    if (line.Trim() == "exit")
    {
        break;
    }
}
