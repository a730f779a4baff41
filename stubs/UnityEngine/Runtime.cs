// Stand-in for Unity (not Unity itself): time, screen, input, level loading, logging, PlayerPrefs,
// Resources and coroutine waits, with only the members that the game's scripts call.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled game time: it stands still while timeScale is 0.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedTime { get { return time; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 800;
	}

	/// <summary>Mouse button 0 only; positions in screen pixels, origin bottom-left.</summary>
	public static class Input
	{
		internal static Vector3 position;
		internal static bool held, down, up, pendingDown, pendingUp;

		internal static void Set(float x, float y, bool pressed) { position = new Vector3(x, y, 0); held = pressed; }
		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor { get { return false; } }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write("" + message); }
	}

	/// <summary>Kept in memory; loaded from and saved to the file that the host names.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Use(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split('\t');
				if (parts.Length == 3) values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	/// <summary>Returns what the host registered under a path.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Engine.assets.TryGetValue(path, out Object asset) ? asset : null; }
		/// <summary>Nothing to free here; the next Load finds the asset again.</summary>
		public static void UnloadAsset(Object assetToUnload) { }
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction { }

	/// <summary>Waits on scaled time.</summary>
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
