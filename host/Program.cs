// The start: plays the engine's part. It creates GameRoot through the engine stand-in, then passes each command read from
// standard input (frames N, wait S, click NAME, hold NAME S, tap X Y, drag X1 Y1 X2 Y2 S, pinch X Y D1 D2 S, pause on/off, network on/off, scene, quit) to the player driver.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        new GameObject("GameRoot", typeof(GameRoot));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Player.Run(line));
        Player.Quit();
        return 0;
    }
}
