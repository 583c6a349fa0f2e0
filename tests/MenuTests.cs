/*
 * Drives the splash, main menu, bike selection and scene 4 menu through scripted commands, then
 * checks the output lines, object states and saved preferences they leave behind. Each test starts
 * from Game.Launch or Game.Open. It then feeds Game.Run commands such as load, wait, click and
 * key, and searches the returned lines for scene loads, ad requests, store links and quits.
 * Game.Show reports one object's active state and its text or value. PlayerPrefs and
 * AudioListener.pause are read directly, so these tests depend on the scenes writing those exact
 * keys and values.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMainMenuInTheBackgroundAndRemovesItself()
	{
		Game.Launch();
		// The main menu must not be requested during the first 2.9 seconds after scene 0 loads.
		Assert.DoesNotContain("Load scene 1 MainMenu", Game.Run("load 0", "wait 2.9"));
		Game.Run("wait 0.2");
		// NotEqual only rules out an active slider that still reads 0 at 3.1 seconds; it may have
		// moved or be hidden.
		Assert.NotEqual("loadingSlider: active 0", Game.Show("loadingSlider"));
		// The request appears during the wait that crosses 3.3 seconds. After it, the splash
		// object must be gone and the menu must be active.
		Assert.Contains("Load scene 1 MainMenu", Game.Run("wait 0.2"));
		Assert.Equal("No object named SplashScreen", Game.Show("SplashScreen"));
		Assert.Equal("MainMenu: active", Game.Show("MainMenu"));
	}

	[Fact]
	public void MainMenuFirstLaunchSavesDefaultsLocksLevelsAndAsksForABanner()
	{
		Game.Launch();
		// On a fresh launch the first-run defaults must be written within 0.1 seconds of loading
		// the menu, and the banner is requested.
		Assert.Contains("Ad: show banner", Game.Run("load 1", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("first"));
		// HasKey is checked as well because GetInt also returns 0 for a missing key. Removeads has
		// to be stored as 0, not merely absent.
		Assert.True(PlayerPrefs.HasKey("Removeads"));
		Assert.Equal(0, PlayerPrefs.GetInt("Removeads"));
		// With UnlockLevel at 1 the lock overlays stay on, from index 1 up to at least index 9.
		Assert.Equal("LockedArr[1]: active", Game.Show("LockedArr[1]"));
		Assert.Equal("LockedArr[9]: active", Game.Show("LockedArr[9]"));
		// Sound starts on: the on button is visible, the off button is hidden and the listener is
		// not paused.
		Assert.Equal("btn_sound_on: active", Game.Show("btn_sound_on"));
		Assert.Equal("btn_sound_off: inactive", Game.Show("btn_sound_off"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void MainMenuSoundOffStoredEarlierAndNoAdsMeansNoBanner()
	{
		Game.Launch();
		// This mimics a returning player who has removed ads and stored sound as 1. The menu
		// treats sound 1 as muted, so it shows the off button and pauses the listener.
		PlayerPrefs.SetInt("first", 1);
		PlayerPrefs.SetInt("Removeads", 1);
		PlayerPrefs.SetInt("sound", 1);
		Assert.DoesNotContain("Ad: show banner", Game.Run("load 1", "wait 0.1"));
		Assert.Equal("btn_sound_off: active", Game.Show("btn_sound_off"));
		Assert.True(AudioListener.pause);
		// Removeads also suppresses the start button's interstitial, which the next test shows is
		// requested otherwise.
		Assert.DoesNotContain("Ad: show interstitial", Game.Run("click MainMenu startbutton"));
	}

	[Fact]
	public void MainMenuStartOpensTheLevelPanelAndBackReturns()
	{
		Game.Open(1);
		Assert.Contains("Ad: show interstitial", Game.Run("click MainMenu startbutton"));
		Assert.Equal("LevelPanel: active", Game.Show("LevelPanel"));
		Assert.Equal("MainMenuPanel: inactive", Game.Show("MainMenuPanel"));
		// Both back buttons are tested. backMainMenu hides the level panel, and backEnvSelection,
		// clicked after the panel is reopened, brings the main menu panel back.
		Game.Run("click MainMenu backMainMenu");
		Assert.Equal("LevelPanel: inactive", Game.Show("LevelPanel"));
		Game.Run("click MainMenu startbutton", "click MainMenu backEnvSelection");
		Assert.Equal("MainMenuPanel: active", Game.Show("MainMenuPanel"));
	}

	[Fact]
	public void MainMenuLevelOneOpensBikeSelection()
	{
		Game.Open(1);
		// An unlocked level stores its number in the level preference before bike selection is
		// loaded.
		Assert.Contains("Load scene 2 CycleSelection", Game.Run("click MainMenu level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void MainMenuLockedLevelShowsNoLoadingAndUnlockedOnesLoad()
	{
		Game.Open(1);
		// With only level 1 unlocked, clicking level3 loads nothing, keeps the loading texture
		// hidden and leaves level at 0. level11 is refused the same way.
		Assert.DoesNotContain("Load scene 2 CycleSelection", Game.Run("click MainMenu level3"));
		Assert.Equal("LoadingTex: inactive", Game.Show("LoadingTex"));
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Assert.DoesNotContain("Load scene 2 CycleSelection", Game.Run("click MainMenu level11"));

		// The scene is reloaded after UnlockLevel is raised so that the overlays are laid out from
		// the new value. For example, 3 hides LockedArr[1] and [2] and leaves [3] shown, and
		// level3 then loads and stores 3.
		PlayerPrefs.SetInt("UnlockLevel", 3);
		Game.Run("load 1", "wait 0.1");
		Assert.Equal("LockedArr[1]: inactive", Game.Show("LockedArr[1]"));
		Assert.Equal("LockedArr[2]: inactive", Game.Show("LockedArr[2]"));
		Assert.Equal("LockedArr[3]: active", Game.Show("LockedArr[3]"));
		Assert.Contains("Load scene 2 CycleSelection", Game.Run("click MainMenu level3"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void MainMenuSoundButtonFlipsSoundBothWays()
	{
		Game.Open(1);
		// Each click flips sound between 0 and 1, pauses or resumes the listener to match, and
		// swaps which button is visible.
		Game.Run("click MainMenu soundOnOff");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(AudioListener.pause);
		Assert.Equal("btn_sound_off: active", Game.Show("btn_sound_off"));
		Assert.Equal("btn_sound_on: inactive", Game.Show("btn_sound_on"));
		Game.Run("click MainMenu soundOnOff");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(AudioListener.pause);
		Assert.Equal("btn_sound_on: active", Game.Show("btn_sound_on"));
	}

	[Fact]
	public void MainMenuEscapeTogglesTheQuitDialogAndYesQuits()
	{
		Game.Open(1);
		// The first Escape opens the quit dialog, hides the menu button and requests an
		// interstitial whose fallback order differs from the pause menu's.
		Assert.Contains("Ad: show interstitial (Heyzap, else Unity Ads)", Game.Run("key Escape"));
		Assert.Equal("QuitDb: active", Game.Show("QuitDb"));
		Assert.Equal("MainMenuButton: inactive", Game.Show("MainMenuButton"));
		// The closing Escape must produce no output beyond the first line, so no ad is requested
		// when the dialog closes.
		Assert.Empty(Game.Run("key Escape")[1..]);
		Assert.Equal("QuitDb: inactive", Game.Show("QuitDb"));
		// No closes the reopened dialog and restores the menu button. Yes logs Quit and sets
		// Host.Quitting.
		Game.Run("key Escape", "click MainMenu No");
		Assert.Equal("QuitDb: inactive", Game.Show("QuitDb"));
		Assert.Equal("MainMenuButton: active", Game.Show("MainMenuButton"));
		Assert.Contains("Quit", Game.Run("click MainMenu Yesbutton"));
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void MainMenuOpensStorePagesAndShares()
	{
		Game.Open(1);
		foreach (string page in new[] { "Rate", "More", "spriteRooster", "spriteExtremeCycle" })
		{
			// The store page address is expected as the second output line of each click.
			Assert.StartsWith("Open URL https://play.google.com/store/apps/", Game.Run("click MainMenu " + page)[1]);
		}
		string share = Game.Run("click MainMenu Share")[1];
		Assert.StartsWith("Share: ", share);
		// The share message must end with a space followed by the game's store page link.
		Assert.EndsWith(" https://play.google.com/store/apps/details?id=com.mtb.downhill.supercycle.race", share);
	}

	[Fact]
	public void BikeSelectionBrowsesBuysAndPlays()
	{
		Game.Launch();
		// counter is the score total. It is set before loading so the selection screen shows 1500
		// from the start.
		PlayerPrefs.SetInt("counter", 1500);
		Game.Run("load 2", "wait 0.1");
		Assert.Equal("Totalcoin: active \"Score :1500\"", Game.Show("Totalcoin"));
		Assert.Equal("LeftButton: inactive", Game.Show("LeftButton"));
		// Bike 0 shows first, with no left arrow. One step right shows bike 1, locked at 1000, and
		// play is refused while it is locked.
		Game.Run("click cycleselection RightArrow", "wait 0.1");
		Assert.Equal("Arr[0]: inactive", Game.Show("Arr[0]"));
		Assert.Equal("Arr[1]: active", Game.Show("Arr[1]"));
		Assert.Equal("LockTexture: active", Game.Show("LockTexture"));
		Assert.Equal("price: active \"1000\"", Game.Show("price"));
		Assert.Equal("BuyButton: active", Game.Show("BuyButton"));
		Assert.DoesNotContain("Load scene 3 Race", Game.Run("click cycleselection play"));
		// Buying with 1500 against a price of 1000 leaves 500 and stores car1 as 1, which unlocks
		// play.
		Game.Run("click cycleselection Buy", "wait 0.1");
		Assert.Equal(500, PlayerPrefs.GetInt("counter"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal("LockTexture: inactive", Game.Show("LockTexture"));
		Assert.Equal("playButton: active", Game.Show("playButton"));
		Assert.Contains("Load scene 3 Race", Game.Run("click cycleselection play"));
		// The test finds the Playercar line in the preference dump and expects the text from its
		// 13th character onward to name the chosen bike object.
		Assert.Equal("Arr[1]", Game.Run("prefs").Find(l => l.StartsWith("Playercar"))[12..]);
	}

	[Fact]
	public void BikeSelectionArrowsStopAtBothEnds()
	{
		Game.Open(2);
		// Four right steps from 0 stop at count 3, the last bike, and hide the right arrow. This
		// price text has a leading space and a dollar sign, unlike bike 1's plain 1000.
		Game.Run("click cycleselection RightArrow", "click cycleselection RightArrow", "click cycleselection RightArrow", "click cycleselection RightArrow", "wait 0.1");
		Assert.Equal(3, cycleselection.count);
		Assert.Equal("RightButton: inactive", Game.Show("RightButton"));
		Assert.Equal("price: active \" 4000$\"", Game.Show("price"));
		// Four left steps clamp at 0, restoring the right arrow and the first bike.
		Game.Run("click cycleselection LeftArrow", "click cycleselection LeftArrow", "click cycleselection LeftArrow", "click cycleselection LeftArrow", "wait 0.1");
		Assert.Equal(0, cycleselection.count);
		Assert.Equal("LeftButton: inactive", Game.Show("LeftButton"));
		Assert.Equal("RightButton: active", Game.Show("RightButton"));
		Assert.Equal("Arr[0]: active", Game.Show("Arr[0]"));
		Assert.Equal("Arr[3]: inactive", Game.Show("Arr[3]"));
	}

	[Fact]
	public void BikeSelectionShowsThePriceThatBuyTakesAndRefusesAShortScore()
	{
		Game.Launch();
		PlayerPrefs.SetInt("counter", 2500);
		// Bike 2 shows 3000$. With 2500 the purchase changes nothing; with exactly 3000 it
		// succeeds and leaves 0, so an equal score is enough.
		Game.Run("load 2", "wait 0.1", "click cycleselection RightArrow", "click cycleselection RightArrow", "wait 0.1");
		Assert.Equal("price: active \"3000$\"", Game.Show("price"));
		Game.Run("click cycleselection Buy");
		Assert.Equal(2500, PlayerPrefs.GetInt("counter"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
		PlayerPrefs.SetInt("counter", 3000);
		Game.Run("click cycleselection Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("counter"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
	}

	[Fact]
	public void BikeSelectionEscapeAndBackOpenTheSplash()
	{
		Game.Launch();
		// Escape and the Back button both leave bike selection for scene 0, the splash, not the
		// main menu.
		Assert.Contains("Load scene 0 SplashScreen", Game.Run("load 2", "wait 0.1", "key Escape"));
		Assert.Contains("Load scene 0 SplashScreen", Game.Run("load 2", "wait 0.1", "click cycleselection Back"));
	}

	[Fact]
	public void CanvasMenuSoundExitAndNextScene()
	{
		Game.Open(4);
		// In scene 4 the soundOff image is shown while sound is 0, and soundOn is shown after
		// muting to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("soundOff: active", Game.Show("soundOff"));
		Game.Run("click MainMenuCanvasScript Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(AudioListener.pause);
		Assert.Equal("soundOn: active", Game.Show("soundOn"));
		Game.Run("click MainMenuCanvasScript Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(AudioListener.pause);

		// Escape toggles Exit_box and ExitNo closes it. The developer store page link is the
		// second output line of More.
		Game.Run("key Escape");
		Assert.Equal("Exit_box: active", Game.Show("Exit_box"));
		Game.Run("key Escape");
		Assert.Equal("Exit_box: inactive", Game.Show("Exit_box"));
		Game.Run("key Escape", "click MainMenuCanvasScript ExitNo");
		Assert.Equal("Exit_box: inactive", Game.Show("Exit_box"));
		Assert.StartsWith("Open URL https://play.google.com/store/apps/developer", Game.Run("click MainMenuCanvasScript More")[1]);
		// ExitYes logs Quit, and the sound key is deleted by then.
		Assert.Contains("Quit", Game.Run("click MainMenuCanvasScript ExitYes"));
		Assert.False(PlayerPrefs.HasKey("sound"));

		// After a fresh launch with sound stored as 1, loading scene 4 pauses the listener.
		// GoToNextScene loads scene 5.
		Game.Launch();
		PlayerPrefs.SetInt("sound", 1);
		Game.Run("load 4", "wait 0.1");
		Assert.True(AudioListener.pause);
		Assert.Contains("Load scene 5 GameMenu", Game.Run("click MainMenuCanvasScript GoToNextScene"));

		Game.Launch();
		// Loading the main menu after scene 4, with no sound stored, leaves the listener unpaused.
		Game.Run("load 4", "wait 0.1", "load 1", "wait 0.1");
		Assert.False(AudioListener.pause);
	}
}
