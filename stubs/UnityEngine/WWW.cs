// Stand-in for UnityEngine's WWW and WWWForm: posts the form for real with HttpClient. The game names its server
// as a fixed address; the setting NINJASHOT_SERVER (default http://127.0.0.1:8089) replaces scheme and host of
// every url, so nothing leaves this machine. Frames wait for pending requests, so answers come in game time.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient _Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        internal static readonly List<WWW> Pending = new List<WWW>();
        readonly Task _Task;
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public string text { get; private set; } = "";

        public static string ServerUrl(string url)
        {
            string server = Environment.GetEnvironmentVariable("NINJASHOT_SERVER");
            if (string.IsNullOrEmpty(server)) server = "http://127.0.0.1:8089";
            var u = new Uri(url);
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = ServerUrl(url);
            _Task = Send(form);
            Pending.Add(this);
        }

        async Task Send(WWWForm form)
        {
            try
            {
                HttpResponseMessage r = form == null ? await _Client.GetAsync(url)
                    : await _Client.PostAsync(url, new FormUrlEncodedContent(form.Fields));
                text = await r.Content.ReadAsStringAsync();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
            isDone = true;
        }

        internal static void WaitPending()
        {
            foreach (WWW w in Pending.ToArray()) w._Task.Wait(TimeSpan.FromSeconds(6));
            Pending.Clear();
        }
    }
}
