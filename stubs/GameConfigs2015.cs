// Stand-in for the ad and promotion SDK's static calls (not the SDK): no store, no network; it
// only says what it was asked.
using UnityEngine;

public class GameConfigs2015 {

	public static void moreGames () {
		Debug.Log ("GameConfigs2015: more games asked for");
	}

	public static void shareNew () {
		Debug.Log ("GameConfigs2015: share asked for");
	}
}
