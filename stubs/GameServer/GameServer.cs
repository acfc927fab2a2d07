// Stand-in for the game's HTTP server (NINJATRANING/*.php): HttpListener on 127.0.0.1, kept in memory.
//   _servertest.php  -> OK
//   _updatescore.php -> stores MEDAL (form field) for ID
//   _rank.php        -> {"COUNT": rank}, rank = 1 + number of IDs with more medals than ID
//   _iapcheck.php    -> records ADREMOVE for the device ID
//   _iapcheck2.php   -> {"MSG":"CHECK_SUCESS"} for a device so recorded, else {"MSG":"CHECK_FAIL"}
// Form fields come urlencoded, multipart/form-data or in the query string.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public static class GameServer
{
    private class State
    {
        public readonly Dictionary<string, int> Medals = new Dictionary<string, int>();
        public readonly HashSet<string> AdRemoved = new HashSet<string>();
    }

    // Starts a server with fresh state on http://127.0.0.1:port/; Stop() or Close() the listener to end it.
    public static HttpListener Start(int port)
    {
        string prefix = "http://127.0.0.1:" + port + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("GameServer listening on " + prefix);
        State state = new State();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { break; } // stopped
                try { Handle(ctx, state); }
                catch (Exception e) { Console.WriteLine("GameServer error: " + e.Message); }
            }
        });
        return listener;
    }

    private static void Handle(HttpListenerContext ctx, State state)
    {
        HttpListenerRequest req = ctx.Request;
        NameValueCollection form = ReadForm(req);
        string path = req.Url.AbsolutePath;
        string id = form["ID"] ?? "";
        int status = 200;
        string body;

        lock (state)
        {
            if (path.EndsWith("_servertest.php"))
            {
                body = "OK";
            }
            else if (path.EndsWith("_updatescore.php"))
            {
                int medal;
                if (int.TryParse(form["MEDAL"], out medal))
                {
                    state.Medals[id] = medal;
                    body = "OK";
                }
                else
                {
                    status = 400;
                    body = "BAD MEDAL";
                }
            }
            else if (path.EndsWith("_rank.php"))
            {
                int mine;
                state.Medals.TryGetValue(id, out mine);
                int rank = 1;
                foreach (int m in state.Medals.Values)
                    if (m > mine) rank++;
                body = "{\"COUNT\": " + rank + "}";
            }
            else if (path.EndsWith("_iapcheck2.php"))
            {
                body = state.AdRemoved.Contains(id) ? "{\"MSG\":\"CHECK_SUCESS\"}" : "{\"MSG\":\"CHECK_FAIL\"}";
            }
            else if (path.EndsWith("_iapcheck.php"))
            {
                string ad = form["ADREMOVE"];
                if (!string.IsNullOrEmpty(ad) && ad != "0") state.AdRemoved.Add(id);
                body = "{\"MSG\":\"UPDATE_SUCESS\"}";
            }
            else
            {
                status = 404;
                body = "NOT FOUND";
            }
        }

        Console.WriteLine(req.HttpMethod + " " + path + " " + FormText(form) + " -> " + status + " " + body);
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = body.StartsWith("{") ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    private static NameValueCollection ReadForm(HttpListenerRequest req)
    {
        NameValueCollection form = HttpUtility.ParseQueryString(req.Url.Query);
        if (!req.HasEntityBody) return form;
        string text;
        using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
            text = reader.ReadToEnd();
        string type = req.ContentType ?? "";
        if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            ReadMultipart(text, type, form);
        else
            form.Add(HttpUtility.ParseQueryString(text));
        return form;
    }

    // Plain multipart/form-data reading: text fields only (name="...", blank line, value).
    private static void ReadMultipart(string text, string contentType, NameValueCollection form)
    {
        int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (b < 0) return;
        string boundary = "--" + contentType.Substring(b + 9).Trim().Trim('"');
        foreach (string part in text.Split(boundary))
        {
            int split = part.IndexOf("\r\n\r\n");
            if (split < 0) continue;
            string headers = part.Substring(0, split);
            int n = headers.IndexOf("name=\"");
            if (n < 0) continue;
            n += 6;
            string name = headers.Substring(n, headers.IndexOf('"', n) - n);
            string value = part.Substring(split + 4);
            if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
            form.Add(name, value);
        }
    }

    private static string FormText(NameValueCollection form)
    {
        List<string> pairs = new List<string>();
        foreach (string key in form.AllKeys)
            pairs.Add(key + "=" + form[key]);
        return "[" + string.Join("&", pairs) + "]";
    }
}

public static class GameServerProgram
{
    public static void Main(string[] args)
    {
        int port = 8089;
        for (int i = 0; i < args.Length - 1; i++)
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
        HttpListener listener = GameServer.Start(port);
        Console.CancelKeyPress += (s, e) => listener.Close();
        while (listener.IsListening)
            System.Threading.Thread.Sleep(200);
    }
}
