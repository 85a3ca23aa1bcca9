// The start: plays the engine's part. Loads the scene named on the command line, then runs one typed command a line.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.RegisterAll();
        Application.LoadLevel(args.Length > 0 ? args[0] : "Cover");
        Engine.Step();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Commands.Run(line))
                {
                    break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        return 0;
    }
}
