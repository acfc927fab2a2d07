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
                if (args[i] == "--prefs") prefs = args[++i];
                else if (args[i] == "--scene") scene = args[++i];
                else words.Add(args[i]);
            }
            Engine.LogSink = Console.WriteLine;
            // a player comes to every scene from the lobby, which leaves what it keeps across scenes
            Game.Start(prefs);
            if (scene != "_loby")
            {
                Engine.LoadScene(scene);
                Engine.Step(0.02f);
            }
            Game.Run(words, Console.Out);
            if (Engine.QuitRequested) Console.WriteLine("== The game quit.");
            Game.Print(Console.Out);
            return 0;
        }
    }
}
