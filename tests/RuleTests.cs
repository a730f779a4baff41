/*
 * Drives the game through the shared test helpers (taps, swipes, relaunches and timed engine runs)
 * and checks the results in saved PlayerPrefs, the GameManager singleton and what the GUI draws.
 * PlayerPrefs survive Relaunch, so a test can seed values, relaunch and see how startup loads or
 * overwrites them. Steps inside a test run in order and depend on the state the earlier steps left
 * behind.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void FirstRunDefaultsAreWrittenOnceAndSavedProgressLoads()
	{
		// These seeded values survive the relaunch because the first-run marker is left alone.
		PlayerPrefs.SetInt("levelNumberTheme1", 4);
		PlayerPrefs.SetInt("BestDistance1", 900);
		PlayerPrefs.SetInt("TotalCoins", 5000);
		Relaunch();
		Assert.Equal(4, GameManager.SharedInstance.levelNumberTheme1);
		Assert.Equal(900, GameManager.SharedInstance.BestDistance1);
		Assert.Equal(5000, GameManager.SharedInstance.TotalCoins);

		// A marker of 0 makes the next launch write the defaults over the seeded values; the
		// marker then reads -1, so later launches keep saved progress.
		PlayerPrefs.SetInt("PlayerPref", 0);
		Relaunch();
		Assert.Equal(1, GameManager.SharedInstance.levelNumberTheme1);
		Assert.Equal(0, GameManager.SharedInstance.TotalCoins);
		Assert.Equal(-1, PlayerPrefs.GetInt("PlayerPref"));
	}

	[Fact]
	public void TheSavedThemeListLoadsInsteadOfTheSeed()
	{
		Tap(PlayButton);
		// The saved list is split on '#' into five entries; the third is "1", so the third theme
		// draws without the lock texture.
		PlayerPrefs.SetString("tournamentMatch2", "1#0#1#0#0");
		Relaunch();
		Tap(PlayButton);
		Assert.Equal(new[] { "1", "0", "1", "0", "0" }, ThemeSelectionController.SharedInstance.tourListMatch);
		Swipe(900, 260);
		Assert.Equal(new[] { "THEME3" }, Drawn("texture"));
	}

	[Fact]
	public void ThemesOpenByCountOrPurchaseAndBuyTakesThePrice()
	{
		Tap(PlayButton);
		Swipe(900, 580);
		// The unlocked count alone opens this theme: 2 clears the lock and 0 brings it back, with
		// no change to the saved list.
		GameManager.SharedInstance.totalThemesUnlocked = 2;
		Engine.Frame();
		Assert.DoesNotContain("TEX_LOCK", Drawn("texture"));
		GameManager.SharedInstance.totalThemesUnlocked = 0;
		Engine.Frame();
		Assert.Contains("TEX_LOCK", Drawn("texture"));

		// 30500 coins minus the 30000 price leaves the 500 checked below; the purchase also sets
		// the second entry of the saved list to "1".
		GameManager.SharedInstance.TotalCoins = 30500;
		Tap(Buy);

		Assert.Equal("BikeSelection", Application.loadedLevelName);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("1#1#0#0#0", PlayerPrefs.GetString("tournamentMatch2"));
		Assert.DoesNotContain("TEX_LOCK", Drawn("texture"));
		Assert.Contains("Level 1 : Reach 200m", Drawn("label"));
	}

	[Fact]
	public void TargetsRiseAlongThemeDistancePerThemeAndTheBestDistanceIsKept()
	{
		Ride();
		// Reaching 450 moves theme 1 from level 1 to level 3, with 2 kept as the previous level.
		Body.localPosition = new Vector3(0, 0, 450);
		Engine.Run(0.2f);
		Assert.Equal(3, PlayerPrefs.GetInt("levelNumberTheme1"));
		Assert.Equal(2, PlayerPrefs.GetInt("previousLevelNumberTheme1"));
		Assert.Equal(450, PlayerPrefs.GetInt("BestDistance1"));

		Tap(PauseButton);
		Tap(PauseRestart);
		// 100 is below the saved 450, so the best distance stays.
		Body.localPosition = new Vector3(0, 0, 100);
		Engine.Run(0.2f);
		Assert.Equal(450, PlayerPrefs.GetInt("BestDistance1"));

		// Theme 2 keeps its own level and best distance: 250 raises only its counter, and the
		// label shows the next target.
		Application.LoadLevel("MR3DLevel-1");
		Engine.Frame();
		Body.localPosition = new Vector3(0, 0, 250);
		Engine.Run(0.2f);
		Assert.Equal(2, PlayerPrefs.GetInt("levelNumberTheme2"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelNumberTheme1"));
		Assert.Equal(250, PlayerPrefs.GetInt("BestDistance2"));
		Assert.Contains("Level 2 : Reach 400m", Drawn("label"));
	}

	[Fact]
	public void PauseHoldsTheFuelAndTheTimersUntilClose()
	{
		Ride();
		Engine.Run(1);
		Tap(PauseButton);
		Engine.Run(10);
		Assert.True(InGame.isShowTargetDistance);

		Tap(Close);
		// Paused time does not count. The display is still up after 1 s before the pause plus 2 s
		// after closing, and gone after a further 2.5 s.
		Engine.Run(2);
		Assert.True(InGame.isShowTargetDistance);
		Engine.Run(2.5f);
		Assert.False(InGame.isShowTargetDistance);
		Engine.Run(5);
		// The bounds give 3% of the 200-pixel fuel bar per riding second, with between 10.5 and
		// 10.8 s used. At 10.5 s the width is 200 × (1 − 0.315) = 137.
		Assert.InRange(DrawnRect("fullTex").width, 200 * (1 - 0.03f * 10.8f), 200 * (1 - 0.03f * 10.5f));
	}

	[Fact]
	public void ARideEndsOnceOnThePanelOfItsFirstCauseAndLeavesPausedMusicAlone()
	{
		GameManager.SharedInstance.isMusicPause = true;
		Ride();
		// The driver goes down early, while 35 s at 3% per second would also empty the fuel. The
		// checks prove the ride ends only once, on the driver-down panel.
		Hold(LeanLeft, 1.5f);
		Engine.Run(35);

		Assert.True(InGame.levelFail_DriverDown.activeSelf);
		Assert.False(InGame.levelFail_OutOfFuel.activeSelf);
		Assert.False(InGame.isOutOfFuel);
		Assert.Equal(1, Logged("LEVELFAIL page"));
		Assert.Equal("MENU_BG", Music);
	}

	[Fact]
	public void EachRoadSectionDiffersFromTheLastAndStartsAtItsHead()
	{
		Ride();
		PatternManager road = PatternManager.SharedInstance;
		// Across 200 switches, the next section is never the current one, has an id from 1 to 7,
		// is active and is placed at the previous section's head.
		for (int i = 0; i < 200; i++) {
			int previous = road.currentPatternId;
			road.setNextPattern();
			Assert.NotEqual(previous, road.currentPatternId);
			Assert.InRange(road.currentPatternId, 1, 7);
			Assert.Equal(road.Patterns[previous].head.position, road.Patterns[road.currentPatternId].transform.position);
			Assert.True(road.Patterns[road.currentPatternId].gameObject.activeSelf);
		}
	}

	[Fact]
	public void SoundIsSkippedWhileOffOrPausedAndModesAreSavedInverted()
	{
		Transform speaker = new GameObject("speaker").transform;
		// The mode is saved inverted, so off is stored as 1, and the listener is muted.
		SoundManager.SharedInstance.setSoundMode(false);
		Assert.Equal(1, PlayerPrefs.GetInt("soundON"));
		Assert.Equal(0, AudioListener.volume);
		SoundManager.playSound(SOUND_CLIP.FUEL, speaker, 1);
		SoundManager.playMusicSound(SOUND_CLIP.MENU_BG, speaker, 1);
		// While sound is off, neither call adds an AudioSource to the speaker.
		Assert.Null(speaker.audio);
		SoundManager.SharedInstance.setMusicMode(false);
		Assert.Equal(1, PlayerPrefs.GetInt("musicON"));
		Relaunch();
		Assert.False(SoundManager.SharedInstance.soundON);
		Assert.False(SoundManager.SharedInstance.musicON);

		SoundManager.SharedInstance.setSoundMode(true);
		Assert.Equal(0, PlayerPrefs.GetInt("soundON"));
		Assert.Equal(1, AudioListener.volume);
		// The sound pause skips playSound, but playMusicSound with its last flag set still plays.
		GameManager.SharedInstance.isSoundPause = true;
		speaker = new GameObject("speaker").transform;
		SoundManager.playSound(SOUND_CLIP.FUEL, speaker, 1);
		Assert.Null(speaker.audio);
		SoundManager.playMusicSound(SOUND_CLIP.MENU_BG, speaker, 1, true);
		Assert.Equal("MENU_BG", speaker.audio.clip.name);

		GameManager.SharedInstance.isSoundPause = false;
		// With the flag set, playSound leaves the current clip in place; without it, the clip is
		// replaced.
		SoundManager.playSound(SOUND_CLIP.FUEL, speaker, 1, true);
		Assert.Equal("MENU_BG", speaker.audio.clip.name);
		SoundManager.playSound(SOUND_CLIP.FUEL, speaker, 1);
		Assert.Equal("FUEL", speaker.audio.clip.name);
	}

	[Fact]
	public void SoundControllerCodesPickTheirClips()
	{
		SoundController controller = SoundController.SharedInstance;
		// Codes 1.6 and 3 both pick BUTTON_CLICK.
		var codes = new[] { (1f, "BIKE_SOUND"), (5f, "FUEL"), (6f, "COINS"), (7f, "PAGE_SWIPE"), (1.6f, "BUTTON_CLICK"), (3f, "BUTTON_CLICK") };
		foreach ((float code, string clip) in codes) {
			controller.playSound(code);
			Assert.Equal(clip, controller.audio.clip.name);
		}
		controller.playSound(1);
		Assert.True(controller.audio.loop);
	}

	[Fact]
	public void GuiAndGuiTexturesScaleToAnotherScreen()
	{
		// On a 640×400 screen, GUITexture and OnGUI rectangles come out scaled to the new size.
		Engine.SetScreen(640, 400);
		Application.LoadLevel("BikeSelection");
		Engine.Run(0.1f);
		Assert.Equal(new Rect(10, 345, 50, 45), GameObject.Find("BTN_BACK").guiTexture.GetScreenRect());
		Assert.Equal(new Rect(555, 339, 85, 50), DrawnRect("0"));

		Host.Tap(265, 225);

		Assert.Equal("MR3DLevel-0", Application.loadedLevelName);
		GUITexture helpClose = GameObject.Find("helpClose").guiTexture;
		Assert.Equal(new Rect(0, 0, 50, 40), helpClose.pixelInset);
		// The 50×40 inset is halved to 25×20 for this screen.
		camer.SharedInstance.SetToScaledRected(helpClose);
		Assert.Equal(new Rect(0, 0, 25, 20), helpClose.pixelInset);
	}
}
