/*
 * Reads --prefs and --scene, each taking the next argument, and collects every other argument as a
 * command word; the scene defaults to "_loby". It refuses prefs that set ADREMOVE, then routes
 * engine logs to the console, starts the game, runs the commands and prints the final state.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace NinjaShot.Example
{
    /// <summary>dotnet run --project example/NinjaShot.Example -- [--prefs KEY=VALUE,...] [--scene NAME] COMMANDS...</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefs = null, scene = "_loby";
            var words = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if ((args[i] == "--prefs" || args[i] == "--scene") && i == args.Length - 1)
                {
                    Console.WriteLine("== Stopped: " + args[i] + " needs a value");
                    return 1;
                }
                if (args[i] == "--prefs") prefs = args[++i];
                else if (args[i] == "--scene") scene = args[++i];
                else words.Add(args[i]);
            }
            // A pair's key is the text before its first '=', so "GOLD=5,ADREMOVE=1" is stopped.
            if (prefs != null && Array.Exists(prefs.Split(','), pair => pair.Split('=')[0] == "ADREMOVE"))
            {
                Console.WriteLine("== Stopped: ADREMOVE comes only from the ad-removal purchase, not from --prefs");
                return 1;
            }
            Engine.LogSink = Console.WriteLine;
            Game.Start(prefs, scene);
            try { Game.Run(words, Console.Out); }
            catch (ArgumentException e) { Console.WriteLine("== Stopped: " + e.Message); }
            if (Engine.QuitRequested) Console.WriteLine("== The game quit.");
            Game.Print(Console.Out);
            // An ArgumentException ends the run early, yet the exit code stays 0.
            return 0;
        }
    }
}
