// Stand-in for the iTween tweening plug-in (not the plug-in itself): MoveTo, ScaleTo, FadeTo and
// FadeFrom animate their GameObject over "time" seconds after "delay", on scaled time; "easetype"
// easeOutQuint eases, anything else is linear; other keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Hashtable args;
	string kind;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	/// <summary>Moves transform.position to the given "x", "y", "z".</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Add (target, args, "move"); }

	/// <summary>Scales transform.localScale to the given "x", "y", "z".</summary>
	public static void ScaleTo (GameObject target, Hashtable args) { Add (target, args, "scale"); }

	/// <summary>Fades the GUITexture's alpha to "alpha".</summary>
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, args, "fade"); }

	/// <summary>Sets the GUITexture's alpha to "a" at once, then fades back to the alpha it had.</summary>
	public static void FadeFrom (GameObject target, Hashtable args) {
		iTween tween = Add (target, args, "fade");
		tween.Begin ();
		tween.to = tween.from;
		tween.from = new Vector3 (tween.Number ("a", 0), 0, 0);
		tween.Apply (0);
	}

	static iTween Add (GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.kind = kind;
		return tween;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 Current () {
		if (kind == "move") return transform.position;
		if (kind == "scale") return transform.localScale;
		return new Vector3 (guiTexture != null ? guiTexture.color.a : 0, 0, 0);
	}

	void Begin () {
		begun = true;
		from = Current ();
		to = kind == "fade" ? new Vector3 (Number ("alpha", from.x), 0, 0)
			: new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
	}

	void Apply (float t) {
		if (args ["easetype"] as string == "easeOutQuint") t = 1 - Mathf.Pow (1 - t, 5);
		Vector3 value = from + (to - from) * t;
		if (kind == "move") transform.position = value;
		else if (kind == "scale") transform.localScale = value;
		else if (guiTexture != null) {
			Color c = guiTexture.color;
			c.a = value.x;
			guiTexture.color = c;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0);
		if (elapsed < delay) return;
		if (!begun) Begin ();
		float time = Number ("time", 1);
		float t = time > 0 ? Mathf.Clamp01 ((elapsed - delay) / time) : 1;
		Apply (t);
		if (t >= 1) Destroy (this);
	}
}
