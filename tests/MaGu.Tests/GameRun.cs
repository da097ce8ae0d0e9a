/*
 * Starts the Player program as a child dotnet process over a fresh temporary folder, which holds
 * copies of the game's Resources and StreamingAssets, a server data folder filled from the
 * request-name-to-JSON map, and a config.json whose port is rewritten to a free loopback port.
 * Tests drive the process through Do, which writes verb lines to its standard input and reads
 * standard output up to an "end" line. Scene and Label then pick values out of those lines.
 * Standard error lines are collected in the background and read as a copy through Errors. Dispose
 * asks the process to quit and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

// 게임을 Player 처럼 띄워 (Player 프로그램, 자기 서버 데이터 폴더와 빈 포트) 같은 동사로 몬다
public sealed class GameRun : IDisposable
{
    /// <summary>
    /// CallerFilePath supplies this source file's compile-time path, so going up two levels from
    /// tests/MaGu.Tests gives the repository root.
    /// </summary>
    static string Root([CallerFilePath] string source = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
    }

    /// <summary>
    /// Each instance gets its own folder because the "N" format of a new Guid is 32 hex digits with
    /// no hyphens.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "MaGuRun" + Guid.NewGuid().ToString("N"));
    public readonly string ServerData;
    readonly Process _player;
    readonly List<string> _errors = new List<string>();

    static void Copy(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // Only asset files are copied; File.Copy would throw on an existing target, which
            // cannot occur because the folder is new.
            if (file.EndsWith(".cs"))
                continue;
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }

    // serverFiles: 요청 이름 -> 응답 JSON; configEdit: config.json 을 바꿀 때; options: Player 의 다른 옵션 (--ringer MODE)
    public GameRun(Dictionary<string, string> serverFiles = null, Func<string, string> configEdit = null, params string[] options)
    {
        string assets = Path.Combine(Dir, "Assets");
        Copy(Path.Combine(Root(), "src", "Assets", "Resources"), Path.Combine(assets, "Resources"));
        Copy(Path.Combine(Root(), "src", "Assets", "StreamingAssets"), Path.Combine(assets, "StreamingAssets"));
        ServerData = Path.Combine(Dir, "server");
        Directory.CreateDirectory(ServerData);
        foreach (KeyValuePair<string, string> file in serverFiles ?? new Dictionary<string, string>())
            File.WriteAllText(Path.Combine(ServerData, file.Key + ".json"), file.Value);

        // Binding port 0 makes the OS pick an unused loopback port; the listener is stopped right
        // away so that the number is free to be written into config.json.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string configPath = Path.Combine(assets, "StreamingAssets", "TW", "config.json");
        // Every "port": number pair is replaced, whatever the spacing around the colon; configEdit
        // runs afterwards, so it already sees the new port.
        string config = Regex.Replace(File.ReadAllText(configPath), "\"port\"\\s*:\\s*\\d+", "\"port\": " + port);
        File.WriteAllText(configPath, configEdit == null ? config : configEdit(config));

        // For a base directory such as .../bin/Debug/net10.0/, trimming the trailing separator and
        // taking Parent gives "Debug", so Player.dll is loaded from the same build configuration.
        string configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        // ArgumentList quotes each argument on its own, so paths containing spaces reach Player
        // intact.
        foreach (string arg in new[] { Path.Combine(Root(), "stubs", "Player", "bin", configuration, "net10.0", "Player.dll"),
            "--assets", assets, "--data", ServerData, "--persistent", Path.Combine(Dir, "persistent") })
            start.ArgumentList.Add(arg);
        foreach (string arg in options)
            start.ArgumentList.Add(arg);
        _player = Process.Start(start);
        // The handler is attached before BeginErrorReadLine so no early line is lost; it runs on
        // another thread, hence the lock, and a null Data marks the end of the stream.
        _player.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_errors) _errors.Add(e.Data); };
        _player.BeginErrorReadLine();
    }

    // 동사들을 보내고 끝에 show 한 결과: "label PATH = TEXT" 줄들
    public List<string> Do(params string[] verbs)
    {
        foreach (string verb in verbs)
            _player.StandardInput.WriteLine(verb);
        // "show" makes the Player print its state and then an "end" line, which ends the read loop
        // below.
        _player.StandardInput.WriteLine("show");
        _player.StandardInput.Flush();
        List<string> lines = new List<string>();
        string line;
        while ((line = _player.StandardOutput.ReadLine()) != null && line != "end")
            lines.Add(line);
        // A null line means standard output closed because the process ended, so the collected
        // standard error goes into the exception.
        if (line == null)
            throw new InvalidOperationException("the player stopped:\n" + string.Join("\n", Errors));
        return lines;
    }

    /// <summary>
    /// A copy is returned so that callers can search it while the handler keeps adding lines.
    /// </summary>
    public List<string> Errors { get { lock (_errors) return new List<string>(_errors); } }

    public static string Scene(List<string> shown)
    {
        // This throws if no line starts with "scene ", and Substring(6) strips that prefix.
        return shown.Find(l => l.StartsWith("scene ")).Substring(6);
    }

    // 경로가 PATH 로 끝나는 라벨의 글
    public static string Label(List<string> shown, string path)
    {
        // Only the path before the first " = " is compared, and it must end with "/" + path:
        // "label Root/Default/homerunCount_ = 1" with path "Default/homerunCount_" gives "1".
        string line = shown.Find(l => l.StartsWith("label ") && l.Substring(0, l.IndexOf(" = ")).EndsWith("/" + path));
        return line == null ? null : line.Substring(line.IndexOf(" = ") + 3);
    }

    public void Dispose()
    {
        try
        {
            // Failures here, such as a closed pipe, are swallowed so that deleting the folder
            // still runs; Kill(true) also ends child processes.
            _player.StandardInput.WriteLine("quit");
            _player.StandardInput.Flush();
            if (!_player.WaitForExit(10000))
                _player.Kill(true);
        }
        catch (Exception)
        {
        }
        try { Directory.Delete(Dir, true); } catch (Exception) { }
    }
}
