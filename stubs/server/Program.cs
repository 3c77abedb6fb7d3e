// Stand-in for the game's web server (connection test, today's number, the daily ranking, score
// submission) and the house-banner server (the banner list and blank placeholder images). The game
// reaches it through http_proxy; it answers by path, whatever host the URL names.
// Usage: dotnet JuggleCupServer.dll [PORT]   (listens on 127.0.0.1, port 8085 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public class juggleCupServer
{
	class scoreEntry { public string day; public string name; public int score; public int flag; }

	static List<scoreEntry> entries = new List<scoreEntry>();

	static string today() { return DateTime.Now.ToString("yyyyMMdd"); }

	// day,names,scores,flags,minScore: today's best ten, flags always ten entries ("x" for an empty row).
	static string ranking()
	{
		List<scoreEntry> best;
		lock (entries) best = entries.Where(e => e.day == today()).OrderByDescending(e => e.score).Take(10).ToList();
		IEnumerable<string> flags = best.Select(e => e.flag.ToString()).Concat(Enumerable.Repeat("x", 10 - best.Count));
		return today() + "," + string.Join(";", best.Select(e => e.name)) + "," + string.Join(";", best.Select(e => e.score))
			+ "," + string.Join(";", flags) + "," + (best.Count == 10 ? best[9].score : 0);
	}

	static readonly byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

	public static void Main(string[] args)
	{
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8085"));
		string data = Path.Combine(AppContext.BaseDirectory, "MyAddServer_data.txt");

		app.MapGet("/jugglecup/testConnection.txt", () => "ok");
		app.MapGet("/jugglecup/hoy.php", () => today());
		app.MapGet("/jugglecup/ranking.txt", () => ranking());
		app.MapPost("/jugglecup/submitScore.php", (HttpRequest request) =>
		{
			IFormCollection form = request.ReadFormAsync().Result;
			scoreEntry e = new scoreEntry { day = today(), name = form["name"].ToString().Replace(",", " ").Replace(";", " "), score = int.Parse(form["score"]), flag = int.Parse(form["flag"]) };
			lock (entries) entries.Add(e);
			return "ok";
		});
		app.MapGet("/jugglecup/MyAddServer_data.txt", () => File.ReadAllText(data));
		app.MapGet("/jugglecup/banners/{image}.png", (string image) => Results.Bytes(blankPng, "image/png"));
		app.Run();
	}
}
