using System.Diagnostics;
using System.Net.Http;
using System.Collections.Generic;
using Xunit;

// Issue "Online": today's best, submitting a score and the house banner, with the server stand-in.
public class OnlineTests
{
	/// <summary>
	/// Starts a game, waits, kicks once and waits until the game is over with a score of 1.
	/// </summary>
	const string oneKickGame = "click 100 240;click 100 160;click 100 470;wait 4;click 140 465;wait 3;";

	static Game online(Server server) { return new Game { proxy = server.proxy }; }

	static void submit(Server server, string name, int score, int flag)
	{
		using HttpClient client = new HttpClient();
		FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { { "name", name }, { "score", "" + score }, { "flag", "" + flag } });
		// The post goes to the server directly, bypassing the game, so the ranking is known before
		// the game reads it.
		client.PostAsync(server.proxy + "/jugglecup/submitScore.php", form).Result.EnsureSuccessStatusCode();
	}

	[Fact]
	public void BestScoresOnLineListsTodaysBest()
	{
		using Server server = new Server();
		submit(server, "Ana", 5, 3);
		submit(server, "Luis", 8, 20);
		string[] parts = online(server).Run("click 100 300;show;wait 1;show;click 100 380;click 100 470;show").Split("--- screen");
		Assert.Contains("label \"Checking internet connection\"", parts[1]);
		Assert.Contains("w.text: ok", parts[1]);
		Assert.Contains("label \"Today's best\"", parts[2]);
		// Today's list is ordered by score, so Luis with 8 comes above Ana with 5. Each flag row
		// is 25 pixels below the one before.
		Assert.Contains("label \"Luis ...  | Ana\"", parts[2]);
		Assert.Contains("label \"8 | 5\"", parts[2]);
		Assert.Contains("texture flags/flag20 at 249,151", parts[2]);
		Assert.Contains("texture flags/flag3 at 249,176", parts[2]);
		Assert.Contains("label \"Your best score: 0\"", parts[2]);
		Assert.DoesNotContain("banner-more-games", parts[2]);
		Assert.Contains("AdMob: showBanner", parts[1]);
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/fame.php", parts[2]);
		Assert.Contains("texture buttons/ENplay", parts[3]);
	}

	[Fact]
	public void AQualifyingScoreIsSubmittedAndListed()
	{
		using Server server = new Server();
		// An empty ranking gives a minimum score of 0, so the score of 1 qualifies.
		string[] parts = online(server).Run(oneKickGame + "show;click 150 280;show;type Zoe;click 150 280;show;click 150 280;click 150 360;click 150 420;wait 1;show;click 100 470;show").Split("--- screen");
		Assert.Contains("label \"You are among today's best!\"", parts[1]);
		Assert.Contains("textfield \"Enter your name\" at 38,215", parts[1]);
		Assert.Contains("texture flags/flag0 at 237,216", parts[1]);
		Assert.EndsWith("sound: back\n", parts[1]);
		Assert.Contains("label \"GAME OVER\"", parts[2]);
		Assert.Contains("label \"CONGRATULATIONS\"", parts[3]);
		// The URLs carry the name typed, team 0 and score 1.
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/champion/?n=Zoe&t=0&s=1", parts[3]);
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/challenge/?n=Zoe&t=0&s=1", parts[3]);
		// The list read back after the submit includes the new name.
		Assert.Contains("label \"Zoe\" at 10,150", parts[4]);
		Assert.Contains("label \"Your best score: 1\"", parts[4]);
		Assert.Contains("texture buttons/ENplay", parts[5]);
	}

	[Fact]
	public void AScoreBelowTodaysTenthDoesNotQualify()
	{
		using Server server = new Server();
		// Ten scores from 10 to 19 fill the list, so the tenth is 10 and a score of 1 is below it.
		for (int i = 0; i < 10; i++) submit(server, "P" + i, 10 + i, i);
		string output = online(server).Run(oneKickGame + "show");
		Assert.Contains("label \"That score don't qualify for | today's best ... try again!\"", output);
		Assert.DoesNotContain("textfield", output);
	}

	[Fact]
	public void ASubmitWhenTheServerHasGoneAwayStillShowsTheChampionScreen()
	{
		// This server is not disposed by using, because it is stopped by hand in the middle of the
		// run.
		Server server = new Server();
		using Process game = online(server).Start();
		game.StandardInput.Write((oneKickGame + "show;").Replace(";", "\n"));
		game.StandardInput.Flush();
		// Reads line by line until the qualifying prompt appears, so the server is still up when
		// the game checks the ranking and is gone only for the submit.
		while (!game.StandardOutput.ReadLine().Contains("You are among today's best!")) { }
		server.Dispose();
		game.StandardInput.Write("type Zoe\nclick 150 280\nwait 1\nshow\n");
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		// The failed submit's error text is printed, and the champion screen is shown anyway.
		Assert.Contains("Connection refused", output);
		Assert.Contains("label \"CONGRATULATIONS\"", output);
	}

	[Fact]
	public void TheHouseBannerShowsOnExitAndTheNextOneAtTheNextStart()
	{
		using Server server = new Server();
		Game game = online(server);
		string first = game.Run("wait 1;click 100 420;show;click 160 200");
		Assert.Contains("texture http://banners.example/jugglecup/banners/banner2.png at 20,60 280x400", first);
		Assert.Contains("texture MAS_closeButton3 at 100,460 120x40", first);
		Assert.EndsWith("OpenURL: http://www.mobile-games.example/jugglecup/game2/\nApplication.Quit\n", first);
		// The same Game again: this start gets the other banner, a smaller close button and no
		// link opened.
		string second = game.Run("wait 1;click 100 420;show;click 290 120");
		Assert.Contains("texture http://banners.example/jugglecup/banners/banner1.png at 10,140 300x250", second);
		Assert.Contains("texture MAS_closeButton2 at 270,100 40x40", second);
		Assert.EndsWith("Application.Quit\napp exits\n", second);
	}
}
