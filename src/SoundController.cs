/*
 * Maps numeric sound codes to SOUND_CLIP playback through SoundManager on this object's transform.
 * SharedInstance finds the scene's instance on first use and caches it.
 */
using UnityEngine;
using System;

public class SoundController : MonoBehaviour {


	
	private static SoundController _instance = null;
	public static SoundController SharedInstance {

		get {
		
			if (_instance == null) {
				// If no SoundController exists, _instance stays null and the search repeats on
				// every access.
				_instance = FindObjectOfType(typeof(SoundController)) as SoundController;	
				
			}
			return _instance;
		}
	}


	public void playSound (float playIndex) {
		// Convert.ToInt16 rounds to the nearest even number on halves: 2.4 and 2.5 both give 2,
		// and 1.5 gives 2. Codes other than 1, 2, 5, 6 and 7 play nothing.
		int soundIndex = Convert.ToInt16 (playIndex);
		switch(soundIndex) {
		case 1:
			SoundManager.playSound(SOUND_CLIP.BIKE_SOUND,transform,0.6f,true);
			break;
		case 2:
			SoundManager.playSound(SOUND_CLIP.BUTTON_CLICK,transform,0.5f);
			break;
		case 5:
			SoundManager.playSound(SOUND_CLIP.FUEL,transform,1);
			break;
		case 6:
			SoundManager.playSound(SOUND_CLIP.COINS,transform,1);
			break;
		case 7:
			SoundManager.playSound(SOUND_CLIP.PAGE_SWIPE,transform,1);
			break;
		}



	}



}
