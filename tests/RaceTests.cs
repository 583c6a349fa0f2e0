/*
 * Runs scene 3, the race, under scripted commands and checks bike placement, countdown, damage,
 * respawn, win and loss. Race resets the game and stores the level and the static bike index
 * cycleselection.count before loading, so each test picks what the scene reads on start. A touch
 * command fires a named collision or trigger callback between two objects, and each wait advances
 * the clock, which several assertions bracket to within tenths of a second. Saved chance, counter,
 * level and UnlockLevel values are read back after the steps, along with Time.timeScale and
 * AudioListener.pause.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// The level and bike must be set before load 3 because the race reads them on loading. bike
	/// defaults to 0, the red cycle.
	/// </summary>
	static void Race(int level, int bike = 0)
	{
		Game.Launch();
		PlayerPrefs.SetInt("level", level);
		cycleselection.count = bike;
		Game.Run("load 3");
	}

	[Fact]
	public void PlacementMovesThePickedBikeAndTurnsOnTheLevelsFinish()
	{
		Race(2);
		// Level 2 places the bike at its own spawn and turns on FinishPoint[1], so finish points
		// are indexed by level minus one.
		Assert.Equal("redCycle: active at (70.0, -23.0, 727.0) turned (0.0, 180.0, 0.0)", Game.Show("redCycle"));
		Assert.Equal("yellowCycle: inactive", Game.Show("yellowCycle"));
		Assert.Equal("FinishPoint[1]: active", Game.Show("FinishPoint[1]"));
		Assert.Equal("FinishPoint[0]: inactive", Game.Show("FinishPoint[0]"));
		Assert.Equal("Level_No: active \"Level: 2\"", Game.Show("Level_No"));
		Assert.Equal("Objective: active", Game.Show("Objective"));
		Assert.StartsWith("Obj_text: active \"Press Accelerate", Game.Show("Obj_text"));

		// Bike index 1 selects the yellow cycle at level 3's spawn and is saved as cycle 1.
		Race(3, 1);
		Assert.Equal("yellowCycle: active at (30.0, 0.0, 922.0) turned (0.0, 90.0, 0.0)", Game.Show("yellowCycle"));
		Assert.Equal("redCycle: inactive", Game.Show("redCycle"));
		Assert.Equal(1, PlayerPrefs.GetInt("cycle"));
	}

	[Fact]
	public void LevelTenTurnsOnItsFinishAndCanBeWonWithoutPassingTen()
	{
		// Level 10 uses FinishPoint[9]. Unlike level 1, next keeps level at 10 while it still
		// reloads scene 3.
		Race(10);
		Assert.Equal("FinishPoint[9]: active", Game.Show("FinishPoint[9]"));
		Game.Run("touch redCycle OnTriggerEnter FinishPoint[9]", "wait 0.3");
		Assert.Equal("WinDialogbox: active", Game.Show("WinDialogbox"));
		Assert.Contains("Load scene 3 Race", Game.Run("click game_gui nextbutton"));
		Assert.Equal(10, PlayerPrefs.GetInt("level"));
		Assert.Equal("Level_No: active \"Level: 10\"", Game.Show("Level_No"));
	}

	[Fact]
	public void CountdownEndsWithTheHudOnAndTheClockRunning()
	{
		Race(1);
		// Cumulative timings: 3 at 0.3 s, 2 at 1.1 s, 1 at 1.7 s, and GO at 2.2 s with the HUD
		// switched on. By 3.2 s the text and gotext are hidden.
		Assert.Equal("hud: inactive", Game.Show("hud"));
		Game.Run("wait 0.3");
		Assert.Equal("text2: active \"3\"", Game.Show("text2"));
		Game.Run("wait 0.8");
		Assert.Equal("text2: active \"2\"", Game.Show("text2"));
		Game.Run("wait 0.6");
		Assert.Equal("text2: active \"1\"", Game.Show("text2"));
		Game.Run("wait 0.5");
		Assert.Equal("text2: active \"GO\"", Game.Show("text2"));
		Assert.Equal("hud: active", Game.Show("hud"));
		Game.Run("wait 1");
		Assert.Equal("text2: inactive \"GO\"", Game.Show("text2"));
		Assert.Equal("gotext: inactive", Game.Show("gotext"));
		// After 61 more seconds the clock text starts with 01:0, a minute and a few seconds in
		// mm:ss form.
		Game.Run("wait 61");
		Assert.StartsWith("TimeText: active \"01:0", Game.Show("TimeText"));
	}

	[Fact]
	public void HittingAnObstacleVibratesDrainsHealthForASecondAndWarns()
	{
		Race(1);
		// A hit in the first second gives no vibration. After that one hit vibrates and an
		// immediate repeat does not. A CrashZone reached through OnCollisionStay never vibrates,
		// because crashes come through OnTriggerStay.
		Assert.DoesNotContain("Vibrate", Game.Run("touch redCycle OnCollisionStay Obstacle"));
		Game.Run("wait 1");
		Assert.Contains("Vibrate", Game.Run("touch redCycle OnCollisionStay Obstacle"));
		Assert.DoesNotContain("Vibrate", Game.Run("touch redCycle OnCollisionStay Obstacle"));
		Assert.DoesNotContain("Vibrate", Game.Run("touch redCycle OnCollisionStay CrashZone"));
		// Health drains after the hit. At 1.5 s chance is near 0.9, the text shows it as a whole
		// percent (0.9 gives 90) and the slider shows the raw value.
		Game.Run("wait 1.5");
		float chance = PlayerPrefs.GetFloat("chance");
		Assert.InRange(chance, 0.89f, 0.91f);
		Assert.Equal("chanceTxt: active \"" + (int)(chance * 100) + "\"", Game.Show("chanceTxt"));
		Assert.Equal("chanceSlider: active " + chance.ToString(CultureInfo.InvariantCulture), Game.Show("chanceSlider"));
		Assert.Equal("Obj_text: active \"Drive Safely...\"", Game.Show("Obj_text"));
		// One more second leaves chance unchanged, so the drain has stopped.
		Game.Run("wait 1");
		Assert.Equal(chance, PlayerPrefs.GetFloat("chance"));
		// A hit just before the finish still allows the win.
		Game.Run("touch redCycle OnCollisionStay Obstacle", "wait 0.9", "touch redCycle OnTriggerEnter FinishPoint[0]", "wait 0.3");
		Assert.Equal("WinDialogbox: active", Game.Show("WinDialogbox"));
	}

	[Fact]
	public void CrashOpensRespawnWhichReturnsTheBikeToTheLastCheckpointThenOnlyTheVideo()
	{
		Race(1);
		// The bike is moved and turned, then checkpoint1 is entered, so its pose is copied to
		// PlayerLastestPosition and the position is echoed in the output.
		Transform bike = Host.Lookup("redCycle").transform;
		Game.Run("wait 1");
		bike.position = new Vector3(50, 2, 10);
		bike.Rotate(0, 45, 0);
		Assert.Contains("(50.0, 2.0, 10.0)", Game.Run("touch checkpoint1 OnTriggerEnter redCycle"));
		Assert.Equal("PlayerLastestPosition: active at (50.0, 2.0, 10.0) turned (0.0, 45.0, 0.0)", Game.Show("PlayerLastestPosition"));
		// The bike is moved away before the crash so that the respawn return can be measured.
		bike.position = new Vector3(80, 0, 0);
		// A crash zone vibrates and sets chance to 0 at once. The respawn dialog appears between
		// 2.8 and 3.2 s later, with the HUD hidden and only the respawn button offered.
		Assert.Contains("Vibrate", Game.Run("touch redCycle OnTriggerStay CrashZone"));
		Assert.Equal(0, PlayerPrefs.GetFloat("chance"));
		Game.Run("wait 2.8");
		Assert.Equal("RespawnDialogue: inactive", Game.Show("RespawnDialogue"));
		Game.Run("wait 0.4");
		Assert.Equal("RespawnDialogue: active", Game.Show("RespawnDialogue"));
		Assert.Equal("RespawnButton: active", Game.Show("RespawnButton"));
		Assert.Equal("hud: inactive", Game.Show("hud"));
		Assert.Equal("watchvideobutton: inactive", Game.Show("watchvideobutton"));

		// Respawn sets restartBike, returns the bike to the checkpoint and restores chance to 1
		// and the HUD.
		Game.Run("click game_gui RespawnButtonfun", "wait 0.1");
		Assert.True(Host.Lookup("redCycle").GetComponent<controlHub>().restartBike);
		Assert.Equal("RespawnDialogue: inactive", Game.Show("RespawnDialogue"));
		Assert.Equal("(50.0, 2.0, 10.0)", bike.position.ToString());
		Assert.Equal(1, PlayerPrefs.GetFloat("chance"));
		Assert.Equal("chanceTxt: active \"100\"", Game.Show("chanceTxt"));
		Assert.Equal("hud: active", Game.Show("hud"));

		// A second crash offers only the video button, so the respawn button is given once.
		Game.Run("wait 1", "touch redCycle OnTriggerStay CrashZone", "wait 3.2");
		Assert.Equal("RespawnButton: inactive", Game.Show("RespawnButton"));
		Assert.Equal("watchvideobutton: active", Game.Show("watchvideobutton"));
	}

	[Fact]
	public void WatchVideoFindsNoVideoAndClearsItsText()
	{
		Race(1);
		// With no rewarded video, loading_text shows Loading, gains dots by 0.2 s, reads Video Not
		// Found! by 1.2 s and is emptied by 1.7 s. chance stays at 1.
		Assert.Contains("Ad: no rewarded video to show", Game.Run("click game_gui WatchVideoButtonfun"));
		Assert.Equal("loading_text: active \"Loading\"", Game.Show("loading_text"));
		Game.Run("wait 0.2");
		Assert.StartsWith("loading_text: active \"Loading.", Game.Show("loading_text"));
		Game.Run("wait 1");
		Assert.Equal("loading_text: active \"Video Not Found!\"", Game.Show("loading_text"));
		Game.Run("wait 0.5");
		Assert.Equal("loading_text: active \"\"", Game.Show("loading_text"));
		Assert.Equal(1, PlayerPrefs.GetFloat("chance"));
	}

	[Fact]
	public void GameOverClosesRespawnAndOpensItsDialogWithAnAd()
	{
		Race(1);
		// After a crash, game over hides respawn, GameOver is logged within 0.1 s and the over
		// dialog replaces the HUD. Quitbutton closes the dialog.
		Game.Run("wait 1", "touch redCycle OnTriggerStay CrashZone", "wait 3.2");
		Game.Run("click game_gui OnGameOverDailog");
		Assert.Equal("RespawnDialogue: inactive", Game.Show("RespawnDialogue"));
		Assert.Contains("GameOver", Game.Run("wait 0.1"));
		Assert.Equal("OverDialogbox: active", Game.Show("OverDialogbox"));
		Assert.Equal("hud: inactive", Game.Show("hud"));
		Game.Run("click game_gui Quitbutton");
		Assert.Equal("OverDialogbox: inactive", Game.Show("OverDialogbox"));
	}

	[Fact]
	public void PauseOpensThePanelSlowsTimeAndAsksForAnAd()
	{
		Race(1);
		// After the countdown, both pause and Escape open the panel, request an interstitial and
		// slow time to 0.001 rather than 0. Resume and a second Escape restore 1 and unpause
		// audio.
		Game.Run("wait 3.5");
		Assert.Contains("Ad: show interstitial (Unity Ads, else Heyzap)", Game.Run("click game_gui onPause"));
		Assert.Equal("PausePanel: active", Game.Show("PausePanel"));
		Assert.Equal(0.001f, Time.timeScale);
		Game.Run("click game_gui onResume");
		Assert.Equal("PausePanel: inactive", Game.Show("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Contains("Ad: show interstitial (Unity Ads, else Heyzap)", Game.Run("key Escape"));
		Assert.Equal("PausePanel: active", Game.Show("PausePanel"));
		Assert.Equal(0.001f, Time.timeScale);
		Game.Run("key Escape");
		Assert.Equal("PausePanel: inactive", Game.Show("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void FinishOpensTheWinPanelPaysAndMovesOn()
	{
		Race(1);
		// Only the current level's finish point takes contact; for level 1 that is FinishPoint[0].
		Assert.Contains("No contact: FinishPoint[1] is inactive", Game.Run("touch redCycle OnTriggerEnter FinishPoint[1]"));
		// Two entries pay only once, moving counter from 0 to 100 rather than 200.
		Game.Run("touch redCycle OnTriggerEnter FinishPoint[0]", "touch redCycle OnTriggerEnter FinishPoint[0]");
		Assert.Contains("Ad: show interstitial (Unity Ads, else AdMob, else Heyzap)", Game.Run("wait 0.3"));
		Assert.Equal("WinDialogbox: active", Game.Show("WinDialogbox"));
		Assert.Equal(100, PlayerPrefs.GetInt("counter"));
		// next raises level and UnlockLevel from 1 to 2. The level-complete menu button raises
		// both again, to 3, before loading the main menu.
		Game.Run("click game_gui nextbutton");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevel"));
		Assert.Equal("Level_No: active \"Level: 2\"", Game.Show("Level_No"));
		Assert.Equal("WinDialogbox: inactive", Game.Show("WinDialogbox"));
		Assert.Contains("Load scene 1 MainMenu", Game.Run("click game_gui menubutton_levelcomplete"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel"));
	}

	[Fact]
	public void RaceButtonsReloadOrLeave()
	{
		Race(1);
		// Restart and No reload the race, Pausebutton goes to bike selection, and menubutton goes
		// to the main menu.
		Assert.Contains("Load scene 3 Race", Game.Run("click game_gui Restartbutton"));
		Assert.Contains("Load scene 3 Race", Game.Run("click game_gui Nobutton"));
		Assert.Contains("Load scene 2 CycleSelection", Game.Run("click game_gui Pausebutton"));
		Assert.Contains("Load scene 1 MainMenu", Game.Run("load 3", "click game_gui menubutton"));
	}

	[Fact]
	public void ScoreBoxPaysFiveOnce()
	{
		Race(1);
		// The score box pays 5 on the first of two entries and shows the message.
		Game.Run("touch Boxx OnTriggerEnter redCycle", "touch Boxx OnTriggerEnter redCycle", "wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("counter"));
		Assert.Equal("Obj_text: active \"Got 5 Score ...\"", Game.Show("Obj_text"));
	}

	[Fact]
	public void OpponentsReachingTheEndOpenTheirFailPanelsOnce()
	{
		Race(1);
		// Each opponent logs its name only on its first finish. The fail panel opens between 0.9
		// and 1.1 s later, pausing audio and slowing time to 0.001.
		Assert.Contains("opponent1", Game.Run("touch OpponentsScript OnTriggerEnter FinishPoint[0]"));
		Assert.DoesNotContain("opponent1", Game.Run("touch OpponentsScript OnTriggerEnter FinishPoint[0]"));
		Game.Run("wait 0.9");
		Assert.Equal("failed: inactive", Game.Show("failed"));
		Game.Run("wait 0.2");
		Assert.Equal("failed: active", Game.Show("failed"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0.001f, Time.timeScale);

		Race(1);
		Assert.Contains("opponent2", Game.Run("touch Opponent2 OnTriggerEnter FinishPoint[0]"));
		Assert.DoesNotContain("opponent2", Game.Run("touch Opponent2 OnTriggerEnter FinishPoint[0]", "wait 1.1"));
		Assert.Equal("failed2: active", Game.Show("failed2"));
		Assert.True(AudioListener.pause);

		Race(1);
		// GameLose1 appears between 1.4 and 1.6 s after the obstacle and finish touches.
		Game.Run("touch Opponent OnTriggerEnter Obstacle", "touch Opponent OnTriggerEnter FinishPoint[0]", "wait 1.4");
		Assert.Equal("GameLose1: inactive", Game.Show("GameLose1"));
		Game.Run("wait 0.2");
		Assert.Equal("GameLose1: active", Game.Show("GameLose1"));
		Assert.Equal(0.001f, Time.timeScale);
	}

	[Fact]
	public void RotorTurnsEachFrameAndStopPlaysItsAnimationAfterThreeSeconds()
	{
		Race(1);
		Game.Run("wait 1");
		// After 1 s of play the rotor has turned 60 degrees about Y.
		Assert.Equal("RotorsRotate: active at (0.0, 0.0, 0.0) turned (0.0, 60.0, 0.0)", Game.Show("RotorsRotate"));
		// timeScale is set to 0.5 first. The animation still plays within 4 s, and timeScale is
		// back at 1 afterwards.
		Time.timeScale = 0.5f;
		Assert.Contains("Animation Race_Animation_03 plays", Game.Run("wait 4"));
		Assert.Equal(1, Time.timeScale);

		Race(1);
		// After a fail panel, bike selection and play again, the animation plays within 3.1 s.
		Game.Run("touch OpponentsScript OnTriggerEnter FinishPoint[0]", "wait 1.1", "click game_gui Pausebutton", "click cycleselection play");
		Assert.Contains("Animation Race_Animation_03 plays", Game.Run("wait 3.1"));
	}
}
