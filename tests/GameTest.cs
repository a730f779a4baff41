using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at MAIN_MENU through play's scenes, with empty PlayerPrefs in a
/// file of its own, and fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	// Screen positions (pixels, origin bottom-left) of the buttons that play's scenes place.
	protected static readonly Vector2 PlayButton = new Vector2(640, 160), Card = new Vector2(530, 450), Buy = new Vector2(505, 164),
		Back = new Vector2(70, 735), SettingsButton = new Vector2(1080, 50), MoreGames = new Vector2(1210, 50),
		Sound = new Vector2(640, 430), SettingsMoreGames = new Vector2(480, 250), Share = new Vector2(800, 250),
		Throttle = new Vector2(1175, 95), LeanLeft = new Vector2(95, 95), PauseButton = new Vector2(1210, 748),
		Close = new Vector2(900, 500), PauseRestart = new Vector2(460, 395), PauseHome = new Vector2(620, 395), PauseMoreGames = new Vector2(780, 395),
		FailRestart = new Vector2(440, 275), FailHome = new Vector2(580, 275), FailMoreGames = new Vector2(720, 275), FailShare = new Vector2(860, 275),
		OverlayReset = new Vector2(350, 600), OverlayAudio = new Vector2(470, 600), OverlayHome = new Vector2(590, 600),
		OverlayMoreGames = new Vector2(710, 600), OverlayClose = new Vector2(830, 600);

	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Launch();
	}

	/// <summary>Quits, keeping PlayerPrefs, and starts the game again.</summary>
	protected void Relaunch()
	{
		PlayerPrefs.Save();
		Launch();
	}

	void Launch()
	{
		camer.savePoint1 = camer.savePoint2 = mute.mute1 = false;
		Host.Start(prefs);
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Exception"));
	}

	protected static void Tap(Vector2 at) { Host.Tap(at.x, at.y); }
	protected static void Hold(Vector2 at, float seconds) { Host.Hold(at.x, at.y, seconds); }
	protected static void Swipe(float fromX, float toX) { Host.Drag(fromX, 400, toX, 400); Engine.Run(1); }

	/// <summary>PLAY, then the first theme card.</summary>
	protected static void Ride()
	{
		Tap(PlayButton);
		Tap(Card);
	}

	protected static string[] Drawn(string kind) { return Engine.Drawn.Where(d => d.Kind == kind).Select(d => d.Text).ToArray(); }
	protected static Rect DrawnRect(string text) { return Engine.Drawn.Last(d => d.Text == text).Rect; }
	protected static int Logged(string text) { return Engine.Log.Count(line => line.Contains(text)); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Music { get { return GameManager.SharedInstance.BGSoundTransform.audio.clip.name; } }
	protected static InGameController InGame { get { return InGameController.SharedInstance; } }
	protected static Transform Body { get { return camer.SharedInstance.bike.transform.GetChild(0); } }
}
