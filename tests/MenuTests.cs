using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsItsButtonsAndExits()
	{
		string output = new Game().Run("show;wait 1;click 100 480;click 100 420;show");
		Assert.Contains("sound: intro", output);
		Assert.Contains("texture buttons/ENplay at 72,215 175x50", output);
		Assert.Contains("AdMob: hideBanner", output);
		Assert.Contains("OpenURL: http://www.mobile-games.example/jugglecup/moregames.php", output);
		Assert.EndsWith("Application.Quit\n", output);
	}
}
