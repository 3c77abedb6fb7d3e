using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

// Runs the built game as a user would: a child process reading a command script, with its own prefs file and seed.
public class Game
{
	/// <summary>
	/// A new temp file for each Game, so separate Games start from empty prefs.
	/// </summary>
	public string prefs = Path.Combine(Path.GetTempPath(), "jugglecup-test-" + Guid.NewGuid() + ".prefs");
	public string proxy;
	public Dictionary<string, string> settings = new Dictionary<string, string>();

	public string Run(string script)
	{
		using Process game = Start();
		// Each semicolon becomes a command line. Closing input ends the script, so the game runs
		// out of commands and exits.
		game.StandardInput.Write(script.Replace(";", "\n") + "\n");
		game.StandardInput.Close();
		// Output is read to its end before waiting for exit, so a full output pipe cannot hold up
		// the child.
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}

	public Process Start()
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "JuggleCup.dll"))
		{ RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		// Proxy and locale variables from the calling environment are removed. This keeps a game
		// offline unless proxy is set, and LANG C.UTF-8 gives English unless settings say
		// otherwise.
		foreach (string name in new[] { "http_proxy", "HTTP_PROXY", "all_proxy", "ALL_PROXY", "no_proxy", "NO_PROXY", "LC_ALL", "LC_MESSAGES" }) start.Environment.Remove(name);
		start.Environment["LANG"] = "C.UTF-8";
		start.Environment["JUGGLECUP_PREFS"] = prefs;
		start.Environment["JUGGLECUP_SEED"] = "1";
		if (proxy != null) start.Environment["http_proxy"] = proxy;
		// Settings are applied last, so they override the values above; for example, LANG
		// es_ES.UTF-8 gives Spanish.
		foreach (KeyValuePair<string, string> s in settings) start.Environment[s.Key] = s.Value;
		return Process.Start(start);
	}
}

// The server stand-in on a free port of 127.0.0.1, for as long as a test needs it.
public class Server : IDisposable
{
	Process process;
	public string proxy;

	public Server()
	{
		TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		proxy = "http://127.0.0.1:" + port;
		process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "JuggleCupServer.dll") + " " + port) { UseShellExecute = false });
		using HttpClient client = new HttpClient();
		// Asks for today's number up to 100 times, 100 ms apart, which is about ten seconds,
		// before giving up.
		for (int i = 0; i < 100; i++)
		{
			try { client.GetStringAsync(proxy + "/jugglecup/hoy.php").Wait(); return; }
			catch (AggregateException) { Thread.Sleep(100); }
		}
		throw new Exception("the server stand-in did not start");
	}

	public void Dispose() { process.Kill(); process.WaitForExit(); }
}
