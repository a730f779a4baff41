// Stand-in for the ad and promotion SDK's scene object (not the SDK): no ads and no network; it
// only says which page asked for ads.
using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";

	/// <summary>The first copy is kept across scenes; a later one destroys itself.</summary>
	void Awake () {
		if (mee != null && mee != this) {
			Destroy (gameObject);
			return;
		}
		mee = this;
		DontDestroyOnLoad (gameObject);
	}

	public void runActions (string page) {
		Debug.Log ("gameConfigs: ads asked for on the " + page + " page");
	}
}
