/*
 * These tests drive the menu and race scenes through the same commands the console runs. Each test
 * starts from a fresh launch via Game.Open or Game.Launch, which clears prefs, objects and the
 * scripts' statics. A "click" sends its message inside one frame, and any load it requests happens
 * at that frame's end, so the click's own output already holds the "Load scene" line. A "wait"
 * runs 30 frames a second. Checks compare the lines that "show" prints, along with prefs,
 * Time.timeScale and static fields.
 */
using UnityEngine;
using Xunit;

public class GameMenuTests
{
	[Fact]
	public void MenuButtonsMoveBetweenScreensAndTheCamera()
	{
		// Opening the scene runs 0.1 s, which is 3 frames, so Awake and Start have already run on
		// every script.
		Game.Open(5);
		// Over the 60 frames of "wait 2", the follow script closes 1/6 of the gap each frame
		// (0.0333·5). That leaves 6·(5/6)^60, about 0.0001, of the x distance, which prints as
		// 6.0.
		Game.Run("click GameMenu Buttons play", "wait 2");
		Assert.Equal("CycleSelection: active", Game.Show("CycleSelection"));
		Assert.Equal("MenuPenal: inactive", Game.Show("MenuPenal"));
		Assert.Equal("cam1: active at (6.0, 2.0, -5.0) turned (0.0, 0.0, 0.0)", Game.Show("cam1"));
		Game.Run("click GameMenu Buttons CycleBlue", "wait 2");
		Assert.Equal("LevelSelection: active", Game.Show("LevelSelection"));
		Assert.Equal("CycleSelection: inactive", Game.Show("CycleSelection"));
		Assert.Equal("cam1: active at (-6.0, 2.0, -5.0) turned (0.0, 0.0, 0.0)", Game.Show("cam1"));
		// According to these checks, CycleBlue stores 2 and CycleRed stores 1.
		Assert.Equal(2, GameMenu.Cycle);
		Game.Run("click GameMenu Buttons CycleRed");
		Assert.Equal(1, GameMenu.Cycle);
		Game.Run("click GameMenu Buttons cycleSelect", "wait 2");
		Assert.Equal("cam1: active at (6.0, 2.0, -5.0) turned (0.0, 0.0, 0.0)", Game.Show("cam1"));
		Game.Run("click GameMenu Buttons exit");
		Assert.Equal("ExitPenal: active", Game.Show("ExitPenal"));
		Game.Run("click GameMenu Buttons no");
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));
		// Home reloads scene 5 itself, and the load happens within the click's frame.
		Assert.Contains("Load scene 5 GameMenu", Game.Run("click GameMenu Buttons Home"));
		Assert.StartsWith("Open URL https://play.google.com/store/apps/developer", Game.Run("click GameMenu More")[1]);
		// Quit prints "Quit" and sets Host.Quitting, which also stops the console loop.
		Assert.Contains("Quit", Game.Run("click GameMenu Buttons yes"));
	}

	[Fact]
	public void BackAndEscapeStepBackOneScreen()
	{
		Game.Open(5);
		Game.Run("click GameMenu Buttons CycleRed", "click GameMenu Buttons back", "wait 2");
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));
		Assert.Equal("LevelSelection: inactive", Game.Show("LevelSelection"));
		// Back returns the camera to CamPos1 at (0, 2, -10).
		Assert.Contains("0.0, 2.0, -10.0) turned", Game.Show("cam1"));
		Game.Run("click GameMenu Buttons back");
		Assert.Equal("ExitPenal: active", Game.Show("ExitPenal"));
		Game.Run("click GameMenu Buttons back");
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));
		// Back pressed straight after play still lands on the main menu panel.
		Game.Run("click GameMenu Buttons play", "click GameMenu Buttons back");
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));

		// Each "key" spends two frames, so the press is seen before the next command runs.
		Game.Run("click GameMenu Buttons CycleRed", "key Escape");
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));
		Game.Run("key Escape");
		Assert.Equal("ExitPenal: active", Game.Show("ExitPenal"));
		Game.Run("key Escape");
		// A third Escape closes the exit panel and shows the menu again.
		Assert.Equal("ExitPenal: inactive", Game.Show("ExitPenal"));
		Assert.Equal("MenuPenal: active", Game.Show("MenuPenal"));
	}

	[Fact]
	public void MusicButtonFlipsMusicAndTheMenuReadsItBack()
	{
		Game.Open(5);
		Game.Run("click GameMenu Buttons music");
		// A music value of 1 means off and pauses the AudioListener.
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(AudioListener.pause);
		Assert.Equal("musicOff: active", Game.Show("musicOff"));
		// Loading a scene does not clear PlayerPrefs (only Host.Reset does), so the reloaded menu
		// reads the stored setting back.
		Game.Run("load 5", "wait 0.1");
		Assert.Equal("musicOff: active", Game.Show("musicOff"));
		Assert.Equal("musicOn: inactive", Game.Show("musicOn"));
		Game.Run("click GameMenu Buttons music");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(AudioListener.pause);
		Assert.Equal("musicOn: active", Game.Show("musicOn"));
	}

	[Fact]
	public void ChoosingALevelOpensTheRaceAtThatLevelsStart()
	{
		Game.Open(5);
		// Argument 3 selects marker index 2, built at x = 200 and turned 20°. The player takes the
		// start marker's place, and PSystem takes the end marker's place.
		Assert.Contains("Load scene 6 GamePlay", Game.Run("click GameMenu Levelselection 3"));
		Assert.Equal("LevelStart[2]: active at (200.0, 0.0, 0.0) turned (0.0, 20.0, 0.0)", Game.Show("LevelStart[2]"));
		Assert.Equal("LevelEnd[2]: active at (200.0, 0.0, 500.0) turned (0.0, 20.0, 0.0)", Game.Show("LevelEnd[2]"));
		Assert.Equal("LevelStart[0]: inactive", Game.Show("LevelStart[0]"));
		Assert.Equal("Player: active at (200.0, 0.0, 0.0) turned (0.0, 20.0, 0.0)", Game.Show("Player"));
		Assert.Equal("PSystem: active at (200.0, 0.0, 500.0) turned (0.0, 20.0, 0.0)", Game.Show("PSystem"));

		// From inside the race, level 4 moves everything to marker [3], at x = 300 and turned 30°.
		Game.Run("wait 0.1", "click GamePlay LevelSelection 4");
		Assert.Equal("LevelStart[3]: active at (300.0, 0.0, 0.0) turned (0.0, 30.0, 0.0)", Game.Show("LevelStart[3]"));
		Assert.Equal("Player: active at (300.0, 0.0, 0.0) turned (0.0, 30.0, 0.0)", Game.Show("Player"));

		// After a fresh launch sets GameMenu.Level to 0, opening the race directly leaves it at 1
		// and shows the first markers.
		Game.Open(6);
		Assert.Equal(1, GameMenu.Level);
		Assert.Equal("LevelStart[0]: active", Game.Show("LevelStart[0]"));
	}

	[Fact]
	public void RaceStartsAfterTheCountdownAndTimeUpStopsIt()
	{
		Game.Open(6);
		Assert.Equal("CycleRed: active", Game.Show("CycleRed"));
		Assert.Equal("CycleBlue: inactive", Game.Show("CycleBlue"));
		Assert.Equal("HUD: inactive", Game.Show("HUD"));
		Assert.False(Host.Lookup("OpponentsScript").GetComponent<hoMove>().enabled);
		// The countdown is shortened to 2 s so that 3 s of frames covers it. After that, the
		// opponents' walkers, the gate animation and the HUD are all on.
		Host.Lookup("GamePlay").GetComponent<GamePlay>().timer = 2;
		Game.Run("wait 3");
		Assert.True(Host.Lookup("OpponentsScript").GetComponent<hoMove>().enabled);
		Assert.True(Host.Lookup("Opponent2").GetComponent<hoMove>().enabled);
		Assert.True(Host.Lookup("StartGate").GetComponent<Animator>().enabled);
		Assert.Equal("HUD: active", Game.Show("HUD"));
		Assert.NotEqual("text: active \"\"", Game.Show("text"));
		Assert.Equal("TimeupFail: inactive", Game.Show("TimeupFail"));
		// The 75 frames of 2.5 s are not enough, but 15 more are, so time-up falls between 2.5 and
		// 3 s after the countdown wait. It sets the time scale to 0.
		Game.Run("wait 2.5");
		Assert.Equal("TimeupFail: inactive", Game.Show("TimeupFail"));
		Game.Run("wait 0.5");
		Assert.Equal("TimeupFail: active", Game.Show("TimeupFail"));
		Assert.Equal(0, Time.timeScale);

		// The static cycle choice outlives the load, so the reload picks the blue bike.
		GameMenu.Cycle = 2;
		Game.Run("load 6", "wait 0.1");
		Assert.Equal("CycleBlue: active", Game.Show("CycleBlue"));
		Assert.Equal("CycleRed: inactive", Game.Show("CycleRed"));
	}

	[Fact]
	public void RacePauseResumeAndPanels()
	{
		Game.Open(6);
		Game.Run("key Escape");
		Assert.Equal("GamePause: active", Game.Show("GamePause"));
		Assert.Equal("controller: inactive", Game.Show("controller"));
		// Pausing stops time but not frames: Update still runs, so a second Escape can resume.
		Assert.Equal(0, Time.timeScale);
		Game.Run("key Escape");
		Assert.Equal("GamePause: inactive", Game.Show("GamePause"));
		Assert.Equal(1, Time.timeScale);
		Game.Run("click GamePlay pausenew");
		Assert.Equal("GamePause: active", Game.Show("GamePause"));
		// Setting music to 1 before Resume makes Resume keep the audio paused.
		PlayerPrefs.SetInt("music", 1);
		Game.Run("click GamePlay Resume");
		Assert.True(AudioListener.pause);
		// Each pair is a method to click and the panel that it should show.
		foreach (string panel in new[] { "GameCompletePanel:GameComplete", "GameFailPanel:GameFailed", "GameFailPanel1:GameFailed1", "GamePausePanel:GamePause" })
		{
			Game.Run("click GamePlay " + panel.Split(':')[0]);
			Assert.Equal(panel.Split(':')[1] + ": active", Game.Show(panel.Split(':')[1]));
		}
		Assert.Contains("Load scene 6 GamePlay", Game.Run("click GamePlay Restart"));
		// Home from the race goes to the splash scene, index 0, rather than to the menu.
		Assert.Contains("Load scene 0 SplashScreen", Game.Run("click GamePlay Home"));
	}

	[Fact]
	public void PausingWithoutAdsKeepsTheGameRunning()
	{
		Game.Open(6);
		// With Removeads set, pausing shows the panel but leaves the time scale at 1.
		PlayerPrefs.SetInt("Removeads", 1);
		Game.Run("click GamePlay Pause");
		Assert.Equal("GamePause: active", Game.Show("GamePause"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextReopensTheMenuOnLevelSelection()
	{
		Game.Open(6);
		Assert.Contains("Load scene 5 GameMenu", Game.Run("click GamePlay Next"));
		Game.Run("wait 2");
		Assert.Equal("LevelSelection: active", Game.Show("LevelSelection"));
		Assert.Equal("MenuPenal: inactive", Game.Show("MenuPenal"));
		Assert.Equal("cam1: active at (-6.0, 2.0, -5.0) turned (0.0, 0.0, 0.0)", Game.Show("cam1"));
		// A plain reload opens the main menu again, so Next's choice holds only for the load that
		// follows it.
		Game.Run("load 5", "wait 0.1");
		Assert.Equal("LevelSelection: inactive", Game.Show("LevelSelection"));
	}

	[Fact]
	public void PlayerAtTheEndWinsAndOpponentsThereFail()
	{
		Game.Open(6);
		// The player gets OnTriggerEnter with EndPoint's Collider. The win panel is still hidden
		// after 27 frames (0.9 s) but shown after 33 more frames, and the time scale is then
		// 0.001.
		Game.Run("touch Player OnTriggerEnter EndPoint", "wait 0.9");
		Assert.Equal("GameComplete: inactive", Game.Show("GameComplete"));
		Game.Run("wait 0.2");
		Assert.Equal("GameComplete: active", Game.Show("GameComplete"));
		Assert.Equal(0.001f, Time.timeScale);

		Game.Open(6);
		// Each opponent reaching the end shows the fail panel linked to it in Scenes.GamePlay.
		Game.Run("touch OpponentsScript OnTriggerEnter EndPoint", "wait 1.1");
		Assert.Equal("GameFailed: active", Game.Show("GameFailed"));
		Game.Open(6);
		Game.Run("touch Opponent2 OnTriggerEnter EndPoint", "wait 1.1");
		Assert.Equal("GameFailed1: active", Game.Show("GameFailed1"));
	}

	[Fact]
	public void LevelButtonsFollowStoredLevelsAndPanelsWrap()
	{
		Game.Launch();
		// With 2 stored before the load, button [2] becomes interactable and button [3] stays
		// locked as the scene built it.
		PlayerPrefs.SetInt("levels", 2);
		Game.Run("load 5", "click GameMenu Buttons CycleRed", "wait 0.1");
		Assert.Equal("LevelsToUnlock[2]: active interactable", Game.Show("LevelsToUnlock[2]"));
		Assert.Equal("LevelsToUnlock[3]: active not interactable", Game.Show("LevelsToUnlock[3]"));
		Assert.Equal("Panels[0]: active", Game.Show("Panels[0]"));
		// Stepping back from panel 0 wraps to panel 2, and stepping forward from panel 2 wraps to
		// panel 0.
		Game.Run("click LevelSelector PrevPanel");
		Assert.Equal("Panels[2]: active", Game.Show("Panels[2]"));
		Assert.Equal("Panels[0]: inactive", Game.Show("Panels[0]"));
		Game.Run("click LevelSelector NextPanel");
		Assert.Equal("Panels[0]: active", Game.Show("Panels[0]"));
		Assert.Equal("Panels[2]: inactive", Game.Show("Panels[2]"));
		Game.Run("click LevelSelector NextPanel");
		Assert.Equal("Panels[1]: active", Game.Show("Panels[1]"));
	}

	[Fact]
	public void ButtonClickPlaysItsSound()
	{
		Game.Open(5);
		// The click plays the clip that Wire named after the ButtonClick field, through the
		// AudioSource added in Scenes.Sounds.
		Assert.Contains("Sound ButtonClick", Game.Run("click GUISounds ButtonClicked"));
		Assert.Same(Host.Lookup("GUISounds").GetComponent<GUISounds>().ButtonClick, Host.Lookup("GUISounds").GetComponent<AudioSource>().clip);
	}
}
