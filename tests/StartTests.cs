/*
 * Walks one first launch end to end: splash to main menu within 4 s, start to the level panel,
 * level 1 to bike selection, then the level 1 race with the HUD on.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchReachesTheRace()
	{
		Game.Launch();
		Game.Run("load 0", "wait 4");
		Assert.Equal("MainMenu: active", Game.Show("MainMenu"));
		Assert.Contains("Ad: show interstitial", Game.Run("click MainMenu startbutton"));
		Assert.Equal("LevelPanel: active", Game.Show("LevelPanel"));
		Assert.Contains("Load scene 2 CycleSelection", Game.Run("click MainMenu level1"));
		Game.Run("load 3", "wait 5");
		Assert.Equal("hud: active", Game.Show("hud"));
		Assert.Equal("Level_No: active \"Level: 1\"", Game.Show("Level_No"));
	}
}
