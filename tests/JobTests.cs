/*
 * Drives the game as a player would, through GameTest's tap, hold and swipe helpers, and checks
 * one scenario per test by reading PlayerPrefs, drawn labels and textures, the log, scene names
 * and object state. Every test begins at MAIN_MENU with fresh PlayerPrefs because GameTest's
 * constructor launches the game. Engine.Run and Engine.Frame move game time forward, so timed
 * effects are checked between steps. The tests run one at a time because they share static engine,
 * time-scale and audio state.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each job that the game sets out to do, driven as a player would.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuSetsUpTheFirstRunPlaysMusicAnimatesAndPlayOpensTheThemes()
	{
		// The expected value is -1 rather than GetInt's default of 0 for a missing key, so this
		// shows that the first-run setup stored the key.
		Assert.Equal(-1, PlayerPrefs.GetInt("PlayerPref"));
		Assert.Equal(1, GameManager.SharedInstance.levelNumberTheme1);
		Assert.Equal("MENU_BG", Music);
		Assert.True(GameManager.SharedInstance.BGSoundTransform.audio.isPlaying);
		// Two seconds of game time let the title and start button move and scale in before they
		// are read; the height check compares to three decimals.
		Engine.Run(2);
		Assert.Equal(0.65f, GameObject.Find("TEX_TITLE").transform.position.y, 3);
		Assert.True(GameObject.Find("BTN_START").transform.localScale.x > 0);

		Tap(PlayButton);

		Assert.Equal("BikeSelection", Application.loadedLevelName);
		Assert.Equal("BUTTON_CLICK", GameManager.SharedInstance.audio.clip.name);
	}

	[Fact]
	public void ThemeScreenShowsTheCoinsSeedsTheThemesAndItsButtonsWork()
	{
		// The coins are set before PLAY so that the theme screen already draws 750 when it opens.
		GameManager.SharedInstance.TotalCoins = 750;
		Tap(PlayButton);
		Assert.Contains("750", Drawn("label"));
		Assert.Equal("1#0#0#0#0", PlayerPrefs.GetString("tournamentMatch2"));

		Tap(MoreGames);
		Assert.Equal(1, Logged("more games asked for"));
		Tap(Back);
		// The second load of BikeSelection comes from Back, so Back after More Games reloads the
		// theme screen instead of leaving it.
		Assert.Equal(2, Logged("Loaded level BikeSelection"));
		Tap(SettingsButton);
		Assert.Equal("Settings", Application.loadedLevelName);
		Assert.Equal("BikeSelection", GameManager.SharedInstance.previousLevelName);
	}

	[Fact]
	public void CardsSwipeShowTheirTargetsAndAnOpenCardStartsItsRide()
	{
		Tap(PlayButton);
		Assert.Contains("Level 1 : Reach 200m", Drawn("label"));
		// A 320-pixel drag to the left moves to the second card, which is drawn locked and shows
		// 30000 among its labels; the drag back to the right returns to the first card.
		Swipe(900, 580);
		Assert.Equal(new[] { "THEME2", "TEX_LOCK" }, Drawn("texture"));
		Assert.Contains("30000", Drawn("label"));
		Swipe(580, 900);
		// The best distance changes without a scene load, and one frame is expected to be enough
		// for the card's label to show it.
		GameManager.SharedInstance.BestDistance1 = 321;
		Engine.Frame();
		Assert.Contains("Best Distance : 321m", Drawn("label"));

		// The press and the release each get their own frame at the same point, so the card gets a
		// down and an up with no drag between them.
		Engine.Press(Card.x, Card.y);
		Engine.Frame();
		Engine.Release(Card.x, Card.y);
		Engine.Frame();

		Assert.Contains("loading", Drawn("texture"));
		Assert.Equal("INGAME_BG", Music);
		Assert.Equal("MR3DLevel-0", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSwitchesMusicOffAndOnAndReturnsToTheRememberedScene()
	{
		Tap(PlayButton);
		Tap(SettingsButton);
		Tap(SettingsMoreGames);
		Tap(Share);
		Assert.Equal(1, Logged("more games asked for"));
		Assert.Equal(1, Logged("share asked for"));

		// Sound is a single toggle point: the first tap pauses the music and swaps the on button
		// for the off button, and the second tap restores both and resumes MENU_BG.
		Tap(Sound);
		Assert.True(GameManager.SharedInstance.isMusicPause);
		Assert.True(Shown("BTN_SOUND_OFF") && !Shown("BTN_SOUND_ON"));
		Assert.False(GameManager.SharedInstance.BGSoundTransform.audio.isPlaying);
		Tap(Sound);
		Assert.False(GameManager.SharedInstance.isMusicPause);
		Assert.True(Shown("BTN_SOUND_ON") && !Shown("BTN_SOUND_OFF"));
		Assert.Equal("MENU_BG", Music);
		Assert.True(GameManager.SharedInstance.BGSoundTransform.audio.isPlaying);

		Tap(Back);
		Assert.Equal("BikeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void StoreItemsSwipeAndBackReturnsToTheRememberedScene()
	{
		Tap(PlayButton);
		Swipe(900, 580);
		Tap(Buy);
		Assert.Equal("Store", Application.loadedLevelName);

		// A 640-pixel drag to the left moves one item: item1 lands at x 0 and item0 one screen
		// width (1280) to its left, with smoothValue 1 as the new index.
		Swipe(900, 260);

		Assert.Equal(1, SwipeControlStore.SharedInstance.smoothValue);
		Assert.Equal(0, GameObject.Find("item1").transform.position.x);
		Assert.Equal(-1280, GameObject.Find("item0").transform.position.x);
		Tap(Back);
		Assert.Equal("BikeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RideFollowsTheBikeDrainsFuelRaisesTheTargetAndLaysTheRoad()
	{
		Ride();
		// At the start the bike stands on the playerPoint marker.
		Assert.Equal(GameObject.Find("playerPoint").transform.position, camer.SharedInstance.bike.transform.position);

		// Fourteen seconds of throttle carry the ride past 200m but not to 400m, so exactly the
		// first target is met: the level becomes 2 and the 400m target is shown.
		Hold(Throttle, 14);

		int meters = InGame.meters;
		Assert.InRange(meters, 201, 399);
		Assert.Contains(meters + "m", Drawn("label"));
		Assert.Contains("Level 2 : Reach 400m", Drawn("label"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelNumberTheme1"));
		// The stored best distance may trail the shown meters by one.
		Assert.InRange(PlayerPrefs.GetInt("BestDistance1"), meters - 1, meters);
		// fullTex is 200 wide at the start, as the restart tests check, and is expected to have
		// shrunk to 112–118 after this ride's fuel use.
		Assert.InRange(DrawnRect("fullTex").width, 112, 118);
		Assert.InRange(camer.SharedInstance.transform.position.x - Body.position.x, -20, 20);
		PatternManager road = PatternManager.SharedInstance;
		// The current road pattern lies at x 200 or beyond and starts exactly at the previous
		// pattern's head, so the patterns join end to start.
		Assert.True(road.Patterns[road.currentPatternId].transform.position.x >= 200);
		Assert.Equal(road.Patterns[road.previousPatternId].head.position, road.Patterns[road.currentPatternId].transform.position);
		Assert.True(GameObject.Find("Ground").GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x > 3);
		Assert.NotEqual(-50, GameObject.Find("Cloud").transform.position.x);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("WindMillWheel").transform.rotation);

		// Five more seconds reach the first save point, so a restart puts the bike at (300, 2, 0)
		// instead of at playerPoint.
		Hold(Throttle, 5);
		Assert.True(camer.savePoint1);
		Tap(PauseButton);
		Tap(PauseRestart);
		Assert.Equal(new Vector3(300, 2, 0), camer.SharedInstance.bike.transform.position);
	}

	[Fact]
	public void PauseFreezesTheRideUntilCloseAndItsButtonsWork()
	{
		Ride();
		Tap(PauseButton);
		Assert.False(Shown("btns"));
		Assert.True(InGame.gamePause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("LEVEL_PAUSE", Music);
		Tap(PauseMoreGames);
		Assert.Equal(1, Logged("more games asked for"));

		// Close undoes each pause effect: the bike sound plays, the buttons come back, the time
		// scale returns to 1 and the in-game music is back.
		Tap(Close);
		Assert.True(InGame.audio.isPlaying);
		Assert.Equal("BIKE_SOUND", InGame.audio.clip.name);
		Assert.True(Shown("btns"));
		Assert.False(InGame.gamePause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("INGAME_BG", Music);

		Hold(Throttle, 3);
		Tap(PauseButton);
		// Restart reloads MR3DLevel-0, the second such load in the log, and resets meters to 0 and
		// fullTex to its full width of 200.
		Tap(PauseRestart);
		Assert.Equal(2, Logged("Loaded level MR3DLevel-0"));
		Assert.Equal(0, InGame.meters);
		Assert.Equal(200, DrawnRect("fullTex").width, 0);

		Tap(PauseButton);
		Tap(PauseHome);
		Assert.Equal("MAIN_MENU", Application.loadedLevelName);
		Assert.Equal("MENU_BG", Music);
	}

	[Fact]
	public void AnEmptyTankEndsTheRideOnTheOutOfFuelPanel()
	{
		Ride();
		Hold(Throttle, 5);
		// Five seconds of throttle and then 29 idle seconds are expected to empty the tank; the
		// panel's three labels are the meters, 0 and the meters again.
		Engine.Run(29);

		Assert.True(InGame.levelFail_OutOfFuel.activeSelf);
		Assert.Equal(new[] { InGame.meters + "m", "0", InGame.meters + "m" }, Drawn("label"));
		Assert.Equal("LEVEL_FAIL", Music);
		// gameConfigs.runActions logs this once when the fail page asks for ads.
		Assert.Equal(1, Logged("LEVELFAIL page"));
		Tap(FailMoreGames);
		Tap(FailShare);
		Assert.Equal(1, Logged("more games asked for"));
		Assert.Equal(1, Logged("share asked for"));

		Tap(FailRestart);
		Assert.False(InGame.levelFail_OutOfFuel.activeSelf);
		Assert.Equal(200, DrawnRect("fullTex").width, 0);
		Assert.Equal("INGAME_BG", Music);
		// After the restart, 34 idle seconds are expected to bring the fail panel back so that
		// FailHome has a button to hit.
		Engine.Run(34);
		Tap(FailHome);
		Assert.Equal("MAIN_MENU", Application.loadedLevelName);
		Assert.Equal("MENU_BG", Music);
	}

	[Fact]
	public void ACrashEndsTheRideOnTheDriverDownPanel()
	{
		Ride();
		Hold(Throttle, 3);
		// Leaning left for 1.5 seconds while moving is expected to crash the driver, and only the
		// driver-down panel shows.
		Hold(LeanLeft, 1.5f);

		Assert.True(InGame.levelFail_DriverDown.activeSelf);
		Assert.False(InGame.levelFail_OutOfFuel.activeSelf);
		Assert.Equal(new[] { InGame.meters + "m", "0", InGame.meters + "m" }, Drawn("label"));
		Assert.Equal("LEVEL_FAIL", Music);
		Tap(FailMoreGames);
		Tap(FailShare);
		Assert.Equal(1, Logged("more games asked for"));
		Assert.Equal(1, Logged("share asked for"));

		Tap(FailRestart);
		Assert.False(InGame.levelFail_DriverDown.activeSelf);
		Assert.Equal("INGAME_BG", Music);
		// Leaning again after the restart brings the driver-down panel back so that FailHome can
		// be tapped.
		Hold(LeanLeft, 1.5f);
		Tap(FailHome);
		Assert.Equal("MAIN_MENU", Application.loadedLevelName);
		Assert.Equal("MENU_BG", Music);
	}

	[Fact]
	public void TheOverlayPanelsButtonsHideItAndSetTimeRunning()
	{
		Ride();
		// The time scale is forced to 0 before each overlay tap so that the test can see the
		// button set it back to 1.
		Time.timeScale = 0;
		Tap(OverlayReset);
		Assert.Equal(1, Time.timeScale);
		Tap(OverlayMoreGames);
		Assert.Equal(1, Logged("more games asked for"));
		// OverlayHome leaves the ride's scene loaded, unlike the pause and fail home buttons,
		// which go to MAIN_MENU.
		Tap(OverlayHome);
		Assert.Equal("MR3DLevel-0", Application.loadedLevelName);
		Time.timeScale = 0;
		Tap(OverlayClose);
		Assert.False(Shown("pauseScreen"));
		Assert.Equal(1, Time.timeScale);

		Tap(PauseButton);
		// Each audio tap follows a restart: the first tap mutes (volume 0), and the second, after
		// another restart, unmutes (volume 1).
		Tap(PauseRestart);
		Time.timeScale = 0;
		Tap(OverlayAudio);
		Assert.False(Shown("pauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Tap(PauseButton);
		Tap(PauseRestart);
		Tap(OverlayAudio);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void TheLoadingSignCountsDotsTurnsAndFadesIn()
	{
		Ride();
		TextMesh text = GameObject.Find("loadingText").GetComponent<TextMesh>();
		GUITexture background = GameObject.Find("loadingBg").guiTexture;
		// The sign has one dot at first, two after 1s, three after 1.5s and one again after 2s; by
		// 3.1s the background has faded in to alpha 0.5.
		Assert.Equal("Loading.", text.text);
		Assert.Equal(0, background.color.a);

		Engine.Run(1);
		Assert.Equal("Loading..", text.text);
		Engine.Run(0.5f);
		Assert.Equal("Loading...", text.text);
		Engine.Run(0.5f);
		Assert.Equal("Loading.", text.text);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("Loading").transform.rotation);
		Engine.Run(1.1f);
		Assert.Equal(0.5f, background.color.a);
	}

	[Fact]
	public void SoundsLoadPlayStopAndWait()
	{
		// A bare GameObject is enough, because playSound is expected to give it a clip and play it
		// at the volume passed.
		Transform speaker = new GameObject("speaker").transform;
		SoundManager.playSound(SOUND_CLIP.COINS, speaker, 0.7f);
		Assert.Equal("COINS", speaker.audio.clip.name);
		Assert.True(speaker.audio.isPlaying);
		Assert.Equal(0.7f, speaker.audio.volume);
		SoundManager.stopSound(SOUND_CLIP.COINS, speaker);
		Assert.False(speaker.audio.isPlaying);
		// The sound stops at once, but the clip is only cleared after a frame.
		Engine.Frame();
		Assert.Null(speaker.audio.clip);

		// The FUEL clip appears only after one second (absent at 0.9s, present at 1.1s), and
		// stopSoundAfter 1.5 clears it between 1.4s and 1.6s.
		SoundManager.PlaySoundAfter(SOUND_CLIP.FUEL, speaker, 1, 1, false);
		Engine.Run(0.9f);
		Assert.Null(speaker.audio.clip);
		Engine.Run(0.2f);
		Assert.Equal("FUEL", speaker.audio.clip.name);
		SoundManager.stopSoundAfter(SOUND_CLIP.FUEL, speaker, 1.5f);
		Engine.Run(1.4f);
		Assert.NotNull(speaker.audio.clip);
		Engine.Run(0.2f);
		Assert.Null(speaker.audio.clip);

		// The volume starts at 0 and reaches 0.8 within 1.1 seconds.
		SoundManager.SharedInstance.setAudioSourceVolume(speaker, 0.8f, 1);
		Assert.Equal(0, speaker.audio.volume);
		Engine.Run(1.1f);
		Assert.Equal(0.8f, speaker.audio.volume);
		SoundManager.SharedInstance.PauseSound();
		Assert.True(AudioListener.pause);
		Assert.Equal(0, AudioListener.volume);
		SoundManager.SharedInstance.ResumeSound();
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		// With sound mode off, resuming leaves the listener volume at 0.
		SoundManager.SharedInstance.setSoundMode(false);
		SoundManager.SharedInstance.PauseSound();
		SoundManager.SharedInstance.ResumeSound();
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ABulletIsRemovedAfterOneAndAHalfSeconds()
	{
		// A bullet is shown 1.3 seconds into the ride and is gone by 1.6 seconds.
		Ride();
		Engine.Run(1.3f);
		Assert.True(Shown("bullet"));
		Engine.Run(0.3f);
		Assert.False(Shown("bullet"));
	}
}
