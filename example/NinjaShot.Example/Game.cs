using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace NinjaShot.Example
{
    /// <summary>The host's part: registers the scenes, loads _loby, and turns a user's commands into the calls Unity would make,
    /// each after the pending Start calls (a key is read in the next frame's Update, after its Start pass).</summary>
    public static class Game
    {
        static readonly string[] _Commands = { "click", "drag", "key", "wait", "type" };

        /// <summary>A fresh player with the given PlayerPrefs ("KEY=VALUE,..."), on the lobby or, from it, on another scene.</summary>
        public static void Start(string prefs = null, string scene = "_loby")
        {
            Engine.Reset();
            Scenes.Register();
            if (!string.IsNullOrEmpty(prefs))
                foreach (string pair in prefs.Split(','))
                {
                    string[] kv = pair.Split('=');
                    int i;
                    if (int.TryParse(kv[1], out i)) PlayerPrefs.SetInt(kv[0], i);
                    else PlayerPrefs.SetString(kv[0], kv[1]);
                }
            // a player comes to every scene from the lobby, which leaves what it keeps across scenes
            Engine.LoadScene("_loby");
            Frame();
            if (scene == "_loby") return;
            Engine.LoadScene(scene);
            Frame();
        }

        /// <summary>One frame; when a scene loaded in it, the frames that start it, as a user only acts on a shown scene.</summary>
        static void Frame()
        {
            for (int i = 0; i < 3; i++)
            {
                string scene = Application.loadedLevelName;
                Engine.Step(0.02f);
                if (Application.loadedLevelName == scene) return;
            }
        }

        /// <summary>A button or an animation event: SendMessage on that active object.</summary>
        public static void Click(string obj, string method, string arg = null)
        {
            Engine.StartScripts();
            GameObject go = Find(obj);
            if (arg == null) go.SendMessage(method);
            else
            {
                int i;
                go.SendMessage(method, int.TryParse(arg, out i) ? (object)i : arg);
            }
            Frame();
        }

        /// <summary>Pointer down at (x1,y1), moved to (x2,y2), up, on the active DragPanel, in screen pixels.</summary>
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            PointerTrigger panel = Find("DragPanel").GetComponent<PointerTrigger>();
            Input.mousePosition = new Vector3(x1, y1, 0);
            Engine.StartScripts();
            if (panel.DownTarget != null) panel.DownTarget.SendMessage(panel.DownMethod);
            Engine.Step(0.02f);
            Input.mousePosition = new Vector3(x2, y2, 0);
            Engine.Step(0.02f);
            Engine.StartScripts();
            if (panel.UpTarget != null) panel.UpTarget.SendMessage(panel.UpMethod);
            Frame();
        }

        public static void Key(KeyCode key)
        {
            Input.PressKey(key);
            Frame();
        }

        public static void Wait(float seconds) { Engine.Run(seconds); }

        /// <summary>Typing into an InputField.</summary>
        public static void Type(string obj, string text)
        {
            Engine.StartScripts();
            Find(obj).GetComponent<InputField>().text = text;
            Frame();
        }

        static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("no active object named " + name);
            return go;
        }

        /// <summary>Runs a command line: click OBJ METHOD [ARG], drag X1,Y1 X2,Y2, key KEYCODE, wait SECONDS, type OBJ TEXT.</summary>
        public static void Run(IList<string> words, TextWriter log = null)
        {
            for (int i = 0; i < words.Count && !Engine.QuitRequested;)
            {
                string cmd = words[i++];
                var args = new List<string>();
                while (i < words.Count && !_Commands.Contains(words[i])) args.Add(words[i++]);
                if (log != null) log.WriteLine("> " + cmd + " " + string.Join(" ", args));
                switch (cmd)
                {
                    case "click": Click(args[0], args[1], args.Count > 2 ? args[2] : null); break;
                    case "drag":
                        float[] a = args[0].Split(',').Concat(args[1].Split(',')).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                        Drag(a[0], a[1], a[2], a[3]);
                        break;
                    case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), args[0])); break;
                    case "wait": Wait(float.Parse(args[0], CultureInfo.InvariantCulture)); break;
                    case "type": Type(args[0], string.Join(" ", args.Skip(1))); break;
                    default: throw new ArgumentException("unknown command " + cmd);
                }
            }
        }

        /// <summary>Active objects whose name says they are a panel.</summary>
        public static List<string> ActivePanels()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy && o.name.Contains("Panel")).Select(o => o.name).ToList();
        }

        /// <summary>The texts shown, by object name (the stage list's numbers left out).</summary>
        public static List<string> Texts()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy && o.name != "StageNumText" && o.GetComponent<Text>() != null
                && o.GetComponent<Text>().text != "").Select(o => o.name + ": " + o.GetComponent<Text>().text).ToList();
        }

        public static string Text(string obj) { return Find(obj).GetComponent<Text>().text; }

        public static void Print(TextWriter w)
        {
            w.WriteLine("== Scene: " + Application.loadedLevelName + (Time.timeScale == 0 ? " (time stopped)" : ""));
            w.WriteLine("== Active panels: " + string.Join(", ", ActivePanels()));
            int open = Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<CStageInfo>() != null && o.GetComponent<CStageInfo>()._IsOpen);
            if (open > 0) w.WriteLine("== Stages open: " + open + " (list at " + ((RectTransform)GameObject.Find("Contents").transform).anchoredPosition.y + ")");
            w.WriteLine("== Texts:");
            foreach (string t in Texts()) w.WriteLine("  " + t);
            if (Social.Reports.Count > 0) w.WriteLine("== Google Play: " + string.Join(", ", Social.Reports));
            w.WriteLine("== PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            if (Engine.Exceptions.Count > 0) w.WriteLine("== Exceptions: " + Engine.Exceptions.Count);
        }
    }
}
