 /*
  * Lists nine game sound clips, valued 0 to 8 in declared order.
  */
 using UnityEngine;

 namespace UnityEngine
 {
 	public enum SOUND_CLIP { BUTTON_CLICK, MENU_BG, INGAME_BG, FUEL,COINS,PAGE_SWIPE,LEVEL_FAIL,LEVEL_PAUSE,BIKE_SOUND };
 }
