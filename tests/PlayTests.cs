/*
 * Play tests with the same offline start of the game as the online tests. The scripts' waits and
 * click points rest on the fixed seed and frame, so they find the ball where it is at that moment,
 * and the screens are split at "--- screen" or at the kick sound.
 */
using System.Text.RegularExpressions;
using Xunit;

// Issue "Playing": kicks, bonus zones, game over and pause, run from the start with typed commands, offline.
// With the fixed seed and the fixed frame, the same commands play the same game.
public class PlayTests
{
	const string startGame = "click 100 240;click 100 160;click 100 470;";
	const string firstKick = startGame + "wait 4;click 250 440;click 140 465;";
	/// <summary>
	/// Each wait ends when the ball is at the click point, so that three kicks land in a row.
	/// </summary>
	const string threeKicks = startGame + "wait 4.0667;click 160 469;wait 1.05;click 160 376;wait 1.3833;click 160 376;";

	/// <summary>
	/// Reads the ball's x from a shown screen. The pattern takes a minus sign, so x can be
	/// negative.
	/// </summary>
	static int ballX(string screen) { return int.Parse(Regex.Match(screen, @"object ball \[ball\] at (-?\d+),").Groups[1].Value); }

	[Fact]
	public void TheBallFallsBouncesAndIsKickedSideways()
	{
		string[] parts = new Game().Run(firstKick + "wait 0.2;show;wait 0.8;show").Split("sound: kick");
		// Splitting at the kick sound leaves two parts only if there was exactly one kick.
		Assert.Equal(2, parts.Length);
		Assert.Contains("sound: wall", parts[0]);
		Assert.DoesNotContain("sound: whistle", parts[0]);
		Assert.Contains("label \"1\" at 10,3", parts[1]);
		// The ball started at x 160, so an x past 190 means it was kicked sideways.
		Assert.True(ballX(parts[1]) > 190);
		Assert.Contains("sound: wall", parts[1]);
	}

	[Fact]
	public void AWallHitInALitZoneScoresTheMultiplier()
	{
		string[] parts = new Game().Run(threeKicks + "wait 0.3;show;wait 1.0667;click 146 384;wait 6;show").Split("--- screen");
		Assert.Contains("label \"BONUS | BRONZE | QUALIFICATION\"", parts[1]);
		// Bronze gives the walls the colour 75,58,38 and five lit zones.
		Assert.Contains("walls RGBA(75, 58, 38)", parts[1]);
		Assert.Equal(5, Regex.Matches(parts[1], @"\[bonusZone\]").Count);
		Assert.Contains("sound: bonus", parts[1]);
		Assert.Contains("label \"SCORE: 9\"", parts[2]);
		Assert.Contains("particlesBronze(Clone) [particles]", parts[2]);
		// After the lit wall is hit, the score is 9, bronze particles appear and zone 4 stays in
		// the scene.
		Assert.Contains("object bonusZone4 [bonusZone]", parts[2]);
	}

	[Fact]
	public void BonusZonesGoOutWhenTheirTimeRunsOut()
	{
		string[] parts = new Game().Run(threeKicks + "wait 0.3;show;wait 1.0667;click 160 384;wait 1.35;click 160 381;wait 1.35;click 160 378;wait 1.3833;click 160 385;wait 0.3;show").Split("--- screen");
		Assert.Contains("[bonusZone]", parts[1]);
		string screen = parts[2];
		Assert.Contains("label \"7\" at 10,3", screen);
		Assert.DoesNotContain("[bonusZone]", screen);
		// Once the time runs out no zone is left and the walls are back to 15,15,15, as in
		// BonusRuleTests.
		Assert.Contains("walls RGBA(15, 15, 15)", screen);
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndOffersTryAgainMainMenuAndChallenge()
	{
		Game game = new Game();
		string[] parts = game.Run(firstKick + "wait 2;show;click 100 290;click 100 380;show;wait 4;click 150 465;wait 2;click 100 470;show").Split("--- screen");
		Assert.Contains("sound: whistle", parts[0]);
		Assert.Contains("label \"GAME OVER\"", parts[1]);
		Assert.Contains("label \"SCORE: 1\"", parts[1]);
		// Without a typed name the challenge URL carries the default text, form-encoded with + for
		// spaces.
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/challenge/?n=Enter+your+name&t=0&s=1", parts[1]);
		// Try again resets the ball to 160,215 and the score to 0.
		Assert.Contains("object ball [ball] at 160,215", parts[2]);
		Assert.Contains("label \"0\" at 10,3", parts[2]);
		Assert.Contains("texture buttons/ENplay", parts[3]);
		// A new run of the same Game reads the best score from the prefs file.
		Assert.Contains("label \"Your best score: 1\"", game.Run("wait 1;click 100 300;show"));
	}

	[Fact]
	public void EscapePausesAndContinueCountsDown()
	{
		string[] parts = new Game().Run(startGame + "wait 0.3;key escape;show;wait 1;click 160 244;show;click 100 380;show;wait 1;show;wait 2.1;show;key escape;click 100 470;show").Split("--- screen");
		Assert.Contains("AdMob: showBanner", parts[0]);
		Assert.Contains("label \"GAME PAUSED\"", parts[1]);
		// While paused the ball stays at 160,244, even across the one-second wait, and it is not
		// kicked.
		Assert.Contains("object ball [ball] at 160,244", parts[1]);
		Assert.Contains("object ball [ball] at 160,244", parts[2]);
		Assert.DoesNotContain("sound: kick", parts[1]);
		// Continue counts down from 3, one step a second.
		Assert.Contains("label \"Continue in ... 3\"", parts[3]);
		Assert.Contains("label \"Continue in ... 2\"", parts[4]);
		Assert.Contains("label \"0\" at 10,3", parts[5]);
		// After the countdown the ball moves again: its y is from 250 to 299.
		Assert.Matches(@"object ball \[ball\] at 160,2[5-9]\d", parts[5]);
		Assert.Contains("texture buttons/ENplay", parts[6]);
	}
}
