// Stand-in for the MaGu game server: answers each POST /Name.aspx on 127.0.0.1 with data/Name.json, keeping no game rules.
//
// Rules, all of them:
// - POST /Name.aspx answers the text of Name.json in the data folder (application/json, UTF-8);
//   with no such file it answers {"nResultCode":0}. Any other method or path answers 404.
// - A file holding a JSON array is a script: request k to that name answers element k, and the last
//   element once they run out (an empty array answers like a missing file). Files are read per request.
// - Each request writes one line to stderr: its name and body length in bytes.
// Library: using (var s = new GameServer(folder, 0)) { s.Start(); ... s.Port ... }
// Program: dotnet run --project stubs/GameServer -- [--port N] [--data DIR]   (runs until killed)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;

public sealed class GameServer : IDisposable
{
    public const int DefaultPort = 40005; // the port of the code's own UrlData.BaseURL
    const string NoContent = "{\"nResultCode\":0}";

    readonly string dataFolder;
    readonly Dictionary<string, int> requestCounts = new Dictionary<string, int>();
    HttpListener listener;
    Thread thread;

    public GameServer(string dataFolder, int port)
    {
        this.dataFolder = dataFolder;
        Port = port;
    }

    // The port asked for until Start; the port actually bound after it (0 picks a free one).
    public int Port { get; private set; }

    // stubs/GameServer/data in the source tree, whatever the working directory.
    public static string DefaultDataFolder
    {
        get { return typeof(GameServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "DataFolder").Value; }
    }

    public void Start()
    {
        if (listener != null)
            throw new InvalidOperationException("GameServer already started");
        if (!Directory.Exists(dataFolder))
            throw new DirectoryNotFoundException("GameServer data folder not found: " + dataFolder);
        for (int attempt = 0; ; attempt++)
        {
            int port = Port != 0 ? Port : FreePort();
            var candidate = new HttpListener();
            candidate.Prefixes.Add("http://127.0.0.1:" + port + "/");
            try
            {
                candidate.Start();
                listener = candidate;
                Port = port;
                break;
            }
            catch (HttpListenerException)
            {
                candidate.Close();
                if (Port != 0 || attempt == 4)
                    throw;
            }
        }
        thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
        thread.Start();
    }

    public void Stop()
    {
        if (listener == null)
            return;
        listener.Close(); // unblocks GetContext and drops open connections
        thread.Join(1000);
    }

    public void Dispose()
    {
        Stop();
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            try
            {
                Answer(listener.GetContext());
            }
            catch (Exception)
            {
                // Stop closed the listener, or a client went away mid-request.
            }
        }
    }

    void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        var body = new MemoryStream();
        request.InputStream.CopyTo(body);
        string path = request.Url.AbsolutePath;
        bool known = request.HttpMethod == "POST" && path.EndsWith(".aspx") && path.Length > 6 && path.LastIndexOf('/') == 0;
        string name = known ? path.Substring(1, path.Length - 6) : request.HttpMethod + " " + path;
        Console.Error.WriteLine("GameServer: " + name + " " + body.Length);
        if (!known)
        {
            response.StatusCode = 404;
            response.Close();
            return;
        }
        byte[] bytes;
        try
        {
            bytes = Encoding.UTF8.GetBytes(Reply(name));
            response.ContentType = "application/json; charset=utf-8";
        }
        catch (Exception e)
        {
            // A data file that does not parse: say so to whoever reads the answer.
            bytes = Encoding.UTF8.GetBytes("GameServer: " + name + ".json: " + e.Message);
            response.StatusCode = 500;
            response.ContentType = "text/plain; charset=utf-8";
        }
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
        response.Close();
    }

    string Reply(string name)
    {
        int count;
        requestCounts.TryGetValue(name, out count);
        requestCounts[name] = count + 1;
        string file = Path.Combine(dataFolder, name + ".json");
        if (!File.Exists(file))
            return NoContent;
        string text = File.ReadAllText(file);
        if (!text.TrimStart().StartsWith("["))
            return text;
        using (var script = JsonDocument.Parse(text))
        {
            int length = script.RootElement.GetArrayLength();
            return length == 0 ? NoContent : script.RootElement[Math.Min(count, length - 1)].GetRawText();
        }
    }

    public static int Main(string[] args)
    {
        int port = DefaultPort;
        string data = DefaultDataFolder;
        for (int i = 0; i < args.Length; i += 2)
        {
            if (i + 1 < args.Length && args[i] == "--port" && int.TryParse(args[i + 1], out port))
                continue;
            if (i + 1 < args.Length && args[i] == "--data")
            {
                data = args[i + 1];
                continue;
            }
            Console.Error.WriteLine("usage: GameServer [--port N] [--data DIR]");
            return 2;
        }
        using (var server = new GameServer(data, port))
        {
            server.Start();
            Thread.Sleep(Timeout.Infinite);
        }
        return 0;
    }
}
