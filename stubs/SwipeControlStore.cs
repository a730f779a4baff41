// Stand-in for the store's swipe control from the swipe-control plug-in (not the plug-in itself):
// the same control as SwipeControl, found on its own.
using UnityEngine;

public class SwipeControlStore : SwipeControl {

	private static SwipeControlStore _instance = null;
	public static new SwipeControlStore SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SwipeControlStore)) as SwipeControlStore;
			}
			return _instance;
		}
	}
}
