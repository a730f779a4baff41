// The start: a console host that does Unity's part and no more. It builds the scenes that the
// scripts load, feeds taps from standard input, runs frames and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>A fresh engine on a 1280 x 800 screen at 30 frames a second, at MAIN_MENU.</summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset();
		Engine.SetScreen(1280, 800);
		Engine.FrameLength = 1f / 30;
		Engine.UsePrefsFile(prefsFile);
		Scenes.Register();
		Engine.LoadNow("MAIN_MENU");
		Engine.Frame();
	}

	public static void Tap(float x, float y)
	{
		Hold(x, y, 0);
	}

	/// <summary>Pressed for the frames of the given seconds, at least one.</summary>
	public static void Hold(float x, float y, float seconds)
	{
		Engine.Press(x, y);
		Engine.Frame();
		Engine.Run(seconds - Engine.FrameLength);
		Engine.Release(x, y);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Engine.Press(x1, y1);
		Engine.Frame();
		for (int step = 1; step <= 10; step++) {
			Engine.Move(x1 + (x2 - x1) * step / 10, y1 + (y2 - y1) * step / 10);
			Engine.Frame();
		}
		Engine.Release(x2, y2);
		Engine.Frame();
		Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in Engine.Objects) {
			if (!go.activeInHierarchy) continue;
			if (go.GetComponent<GUITexture>() != null) Console.WriteLine("  GUITexture " + go.name + ": " + go.GetComponent<GUITexture>().GetScreenRect());
			if (go.GetComponent<TextMesh>() != null) Console.WriteLine("  text " + go.name + ": \"" + go.GetComponent<TextMesh>().text + "\"");
		}
		foreach (Drawn drawn in Engine.Drawn) Console.WriteLine("  drawn " + drawn);
		foreach (string sound in Engine.Sounds()) Console.WriteLine("  playing " + sound);
	}

	static int Main(string[] args)
	{
		string prefs = args.Length == 2 && args[0] == "--prefs" ? args[1] : "playerprefs.txt";
		Start(prefs);
		Engine.Log.ForEach(Console.WriteLine);
		Engine.Logged += Console.WriteLine;
		Console.WriteLine("Started at " + Application.loadedLevelName + ". Commands: tap X Y, drag X1 Y1 X2 Y2, hold X Y SECONDS, wait SECONDS, look, quit");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			float[] n = new float[words.Length - 1];
			bool numbers = true;
			for (int i = 1; i < words.Length; i++) numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
			if (words[0] == "tap" && n.Length == 2 && numbers) Tap(n[0], n[1]);
			else if (words[0] == "drag" && n.Length == 4 && numbers) Drag(n[0], n[1], n[2], n[3]);
			else if (words[0] == "hold" && n.Length == 3 && numbers) Hold(n[0], n[1], n[2]);
			else if (words[0] == "wait" && n.Length == 1 && numbers) Engine.Run(n[0]);
			else if (words[0] == "look" && n.Length == 0) Look();
			else Console.WriteLine("Commands: tap X Y, drag X1 Y1 X2 Y2, hold X Y SECONDS, wait SECONDS, look, quit (positions in pixels, origin bottom-left)");
		}
		PlayerPrefs.Save();
		return 0;
	}
}
