/*
 * Menu tests, each running the game from the start with a typed script and no proxy. The output is
 * split at "--- screen", so parts[0] holds what came before the first show and parts[n] follows
 * the n-th show. Tests that reuse a Game rely on its shared prefs file to see kept choices.
 */
using Xunit;

// Issue "Build …": the menus, run from the start with typed commands, offline.
public class MenuTests
{
	/// <summary>
	/// Gives the position of text in the output and fails when it is absent, so that the order of
	/// two events can be compared.
	/// </summary>
	static int at(string output, string text) { int i = output.IndexOf(text); Assert.True(i >= 0, "missing: " + text); return i; }

	[Fact]
	public void MainMenuShowsItsButtonsAndExits()
	{
		string output = new Game().Run("show;wait 1;click 100 480;click 100 420;show");
		Assert.Contains("sound: intro", output);
		Assert.Contains("texture buttons/ENplay at 72,215 175x50", output);
		Assert.Contains("AdMob: hideBanner", output);
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/moregames.php", output);
		// The last line is the quit, so nothing runs after the exit button.
		Assert.EndsWith("Application.Quit\n", output);
	}

	[Fact]
	public void NameAndTeamStartTheGameAndAreKept()
	{
		Game game = new Game();
		string first = game.Run("click 100 240;type Pedro;click 100 470;show;click 100 160;click 100 470;show");
		string[] parts = first.Split("--- screen");
		// Starting without a team gives the click sound and then the back sound, and the next
		// screen asks for a team.
		Assert.EndsWith("sound: click\nsound: back\n", parts[0]);
		Assert.Contains("texture buttons/ENmustSelectTeam", parts[1]);
		Assert.Contains("texture flags/flag0 at 13,10 30x20", parts[2]);
		Assert.Contains("label \"Pedro\" at 50,8", parts[2]);
		// Score 0 in the top corner shows that the game has started, with flag0 for the chosen
		// team.
		Assert.Contains("label \"0\" at 10,3", parts[2]);
		// The second Run shares the prefs file, so the typed name comes back in the text field.
		string second = game.Run("click 100 240;show");
		Assert.Contains("textfield \"Pedro\"", second);
		Assert.Contains("texture gui/guiButton6 at 10,135 270x40", second);
	}

	[Fact]
	public void OptionsChooseBallBackgroundSoundAndLanguageAndAreKept()
	{
		Game game = new Game();
		string first = game.Run("click 100 360;click 100 80;click 295 400;click 100 250;click 100 470;click 100 170;click 100 330;click 100 470;"
			+ "click 100 290;show;click 140 400;show;click 100 290;show;click 250 400;show");
		string[] parts = first.Split("--- screen");
		Assert.DoesNotContain("sound:", parts[1]);
		Assert.Contains("label \"Menu de opciones\"", parts[2]);
		Assert.Contains("sound: select", parts[2]);
		Assert.Contains("label \"Menu de opções\"", parts[4]);
		Assert.Contains("texture buttons/PTselectBall", parts[4]);
		// A new run with the same prefs keeps the Portuguese buttons and the chosen ball and
		// background.
		string second = game.Run("show;click 100 240;click 100 160;click 100 470;show");
		Assert.Contains("texture buttons/PTplay", second);
		Assert.Contains("[ball] at 160,215 size 50x50 ball balls/ball19", second);
		Assert.Contains("[background] at 160,265 size 320x530 background backgrounds/background1", second);
		Game spanish = new Game();
		spanish.settings["LANG"] = "es_ES.UTF-8";
		Assert.Contains("texture buttons/ESplay", spanish.Run("show"));
	}

	[Fact]
	public void BestScoresOffLine()
	{
		string output = new Game().Run("wait 1;click 100 300;show;click 100 470;show");
		string[] parts = output.Split("--- screen");
		Assert.Contains("label \"You are | off line\"", parts[1]);
		Assert.Contains("label \"Your best score: 0\"", parts[1]);
		Assert.Contains("texture buttons/ENplay", parts[2]);
	}

	[Fact]
	public void AdsShowOnTheirScreensWithTheMoreGamesBannerOffLine()
	{
		string output = new Game().Run("wait 1.1;click 100 300;show;click 100 40;click 100 470");
		int shown = at(output, "AdMob: showBanner");
		Assert.Contains("texture banner-more-games-en at 0,0 320x80", output);
		// The banner has to show before the more-games link opens and before the last hide.
		Assert.True(shown < at(output, "OpenURL: http://www.mobile-games.example/jugglecup/moregames.php"));
		Assert.True(shown < output.LastIndexOf("AdMob: hideBanner"));
	}

	[Fact]
	public void WebPlayerHasGooglePlayAlternatingBannersAndExternalEval()
	{
		Game game = new Game();
		// The web player setting swaps OpenURL for ExternalEval and the exit button for a Google
		// Play button.
		game.settings["JUGGLECUP_WEBPLAYER"] = "1";
		string output = game.Run("wait 1.1;show;click 100 420;click 100 300;show;click 100 40;click 100 470;click 100 300;show;click 100 40");
		string[] parts = output.Split("--- screen");
		Assert.Contains("texture buttons/google-play at 72,395", parts[1]);
		Assert.DoesNotContain("ENexitTheApp", parts[1]);
		Assert.Contains("ExternalEval: top.location.href = 'http://www.mobile-games.example/jugglecup/';", parts[1]);
		// The first visit shows the get-for-android banner and the second shows more games, so the
		// banners alternate.
		Assert.Contains("texture banner-get-for-android-en at 0,0 320x80", parts[2]);
		Assert.Contains("texture banner-more-games-en at 0,0 320x80", parts[3]);
		Assert.Contains("ExternalEval: top.location.href = 'http://www.mobile-games.example/jugglecup/moregames.php';", parts[3]);
		Assert.DoesNotContain("OpenURL", output);
	}
}
