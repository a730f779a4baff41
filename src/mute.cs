using UnityEngine;

/// <summary>
/// Sits on the level's audio button, which switches mute1; camer turns the listener volume up only
/// while mute1 is false.
/// </summary>
public class mute : MonoBehaviour {

	public static bool mute1;
}
