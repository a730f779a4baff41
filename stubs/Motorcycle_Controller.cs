// Stand-in for the motorcycle physics asset on the bike prefab (not the asset): while the player
// holds "Acceleration" the bike's first child rides forward along its local z up to a top speed;
// "back" slows it, then reverses; "tiltleft" and "tiltright" lean it, and leaning past the limit
// is a crash. There are no jumps, so onGround stays true.
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	public static bool onGround = true;
	public static bool crash;
	public static bool crashed;
	public float topSpeed = 20;
	public float acceleration = 4;
	public float braking = 8;
	public float leanSpeed = 60;
	public float leanLimit = 45;
	private float speed, lean;

	void Start () {
		crash = false;
		crashed = false;
	}

	void Update () {
		if (crash) {
			crashed = true;
		}
		if (crashed) {
			return;
		}
		float dt = Time.deltaTime;
		if (Held ("Acceleration")) {
			speed = Mathf.Min (speed + acceleration * dt, topSpeed);
		} else if (Held ("back")) {
			speed = Mathf.Max (speed - braking * dt, -topSpeed / 4);
		} else {
			speed = Mathf.MoveTowards (speed, 0, dt);
		}
		float leaning = Held ("tiltleft") ? leanSpeed * dt : Held ("tiltright") ? -leanSpeed * dt : Mathf.MoveTowards (lean, 0, leanSpeed * dt / 2) - lean;
		lean += leaning;
		Transform body = transform.GetChild (0);
		body.Rotate (0, 0, leaning);
		body.Translate (0, 0, speed * dt);
		if (Mathf.Abs (lean) > leanLimit) {
			crash = true;
		}
	}

	/// <summary>The mouse is held on that control's GUITexture, while the controls show.</summary>
	static bool Held (string control) {
		GameObject button = GameObject.Find (control);
		return Input.GetMouseButton (0) && button != null && button.guiTexture.HitTest (Input.mousePosition);
	}
}
