using System;
using System.Net;
using System.Net.Sockets;
using NinjaShot.Example;
using UnityEngine;

namespace NinjaShot.Tests
{
    /// <summary>The story mode as a freshly started player reaches it: the stage chosen in the lobby.</summary>
    static class Story
    {
        /// <summary>The game's statics as a freshly started player has them.</summary>
        public static void FreshStatics()
        {
            // Statics outlive a test in the same process, so each start resets them.
            CCheckList._IsList = CCheckList._IsChallenge = CCheckList._IsEnd = CCheckList._IsChallengePopUp = CCheckList._IsSoundoff = false;
            CAdmobCountCheck.AdsClearCount = CAdmobCountCheck.AdsClickCount = 0;
            CAdmobCountCheck._IsRemove = CNetWorkManager._IsGoogleLogin = false;
        }

        /// <summary>The stage chosen in the lobby (it and the next stage loaded), its round not started.</summary>
        public static void Select(int stage, string prefs = "", int seed = 1)
        {
            FreshStatics();
            // Seeded before the start, so the stage's random choices repeat run to run.
            UnityEngine.Random.InitState(seed);
            Game.Start("STAGE=" + stage + prefs);
            Game.Click("Stage" + stage, "ClickToStageBtn");
            Game.Wait(1);
        }

        /// <summary>The stage chosen and its round started: the wind clip made the first dagger.</summary>
        public static void Play(int stage, string prefs = "", int seed = 1)
        {
            Select(stage, prefs, seed);
            Game.Click("StageStart", "ShowWindInfo");
            // The wind clip needs these 3 s to make the first dagger.
            Game.Wait(3);
        }

        public static CScoreController Score { get { return GameObject.Find("GameManager").GetComponent<CScoreController>(); } }
        public static bool Active(string obj) { return GameObject.Find(obj) != null; }
        public static int Daggers() { return GameObject.FindGameObjectsWithTag("Player").Length; }
    }

    /// <summary>The game-server stand-in on a free loopback port, NINJASHOT_SERVER set to it until disposed.</summary>
    sealed class ServerStandIn : IDisposable
    {
        /// <summary>
        /// Read at construction and put back on Dispose. Setting null removes the variable when it
        /// was unset before.
        /// </summary>
        readonly string _Saved = Environment.GetEnvironmentVariable("NINJASHOT_SERVER");
        readonly HttpListener _Listener;

        public ServerStandIn()
        {
            // Port 0 lets the OS pick a free port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The probe is stopped so the server can bind the port.
            probe.Stop();
            _Listener = GameServer.Start(port);
            Environment.SetEnvironmentVariable("NINJASHOT_SERVER", "http://127.0.0.1:" + port);
        }

        /// <summary>The server goes down: nothing listens on its port any more.</summary>
        public void Stop()
        {
            // Stop may run twice, once directly and again from Dispose, so only an open listener
            // is closed.
            if (_Listener.IsListening) _Listener.Close();
        }

        public void Dispose()
        {
            Stop();
            Environment.SetEnvironmentVariable("NINJASHOT_SERVER", _Saved);
        }
    }
}
