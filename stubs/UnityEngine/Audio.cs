// Stand-in for Unity (not Unity itself): audio clips and sources on a sound device that plays
// nothing. A source counts as playing until Stop or, unlooped, the clip's length.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool ignoreListenerVolume;
		float startedAt = -1;
		readonly List<(AudioClip, float)> oneShots = new List<(AudioClip, float)>();

		public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Engine.realTime - startedAt < clip.length); } }
		public void Play() { startedAt = Engine.realTime; }
		public void Stop() { startedAt = -1; }
		/// <summary>Plays over the current clip without replacing it.</summary>
		public void PlayOneShot(AudioClip shot) { oneShots.Add((shot, Engine.realTime + shot.length)); }

		internal IEnumerable<string> Playing()
		{
			if (isPlaying) yield return clip.name + (loop ? " (loop)" : "");
			foreach ((AudioClip, float) shot in oneShots.Where(s => Engine.realTime < s.Item2)) yield return shot.Item1.name + " (one shot)";
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>A box, the only shape here; no physics beyond trigger contacts.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position + center - other.transform.position - other.center;
			return Mathf.Abs(d.x) * 2 < size.x + other.size.x && Mathf.Abs(d.y) * 2 < size.y + other.size.y && Mathf.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}
}
