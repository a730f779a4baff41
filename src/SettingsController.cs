/*
 * Runs the settings screen. Start finds the scene's GUITextures by name, rescales each through
 * ScaleController, and hides the sound-off texture so the sound-on one shows. Each left mouse
 * press sends its position to TapControl, which tests every button rectangle on its own. Each hit
 * plays the click sound unless GameManager's isMusicPause is set. The sound button flips that
 * shared flag, swaps which sound texture is active, and starts or stops the menu music on
 * GameManager's BGSoundTransform.
 */
using UnityEngine;
using System;
using System.Linq;

public class SettingsController : MonoBehaviour {

	private GUITexture TEX_BG;
	private GUITexture BTN_BACK;
	private GUITexture TEX_WINDOW;
	private GUITexture TEX_SETTINGS;
	private GUITexture BTN_MORE_GAMES;
	private GUITexture BTN_SHARE;

	public GUITexture BTN_SOUND_ON;
	public GUITexture BTN_SOUND_OFF;

	public GUIStyle BTN_MUSIC;
	public GUIStyle BTN_MUSIC_REPLACE;

	void Awake() {
	}

	void Start() {
		SetGUIScale ();
		SetToiTweenEffect ();
		// Both sound textures are present at start; from here on TapControl keeps exactly one of
		// them active.
		BTN_SOUND_OFF.gameObject.SetActive (false);
	}

	void Update() {
		if (Input.GetMouseButtonDown(0))  {
			TapControl(Input.mousePosition);
		}
	}
	
	//	2'lik Boyutlandırma_Hack
	public void SetToScaleController(GUITexture guiObject) {
		// The new size comes from the texture's current inset, so a second call would rescale an
		// already scaled size; the origin is forced to 0,0.
		guiObject.pixelInset = ScaleController.scaledRect(0,0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}

	//	4lük Ölçeklendirme_Hack
	public void SetToScaledRected(GUITexture guiObject) {
		ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
		// Both sides are Screen.width divided by ScaleController's static yDivValue and yValue, so
		// the height follows the screen width too, not the screen height.
		guiObject.pixelInset = new Rect (0, 0, Screen.width/ScaleController.yDivValue, Screen.width/ScaleController.yValue);
	}

	private void SetGUIScale() {

		// The two sound textures are assigned in the inspector. The rest are found by exact object
		// name, and a missing name makes Find return null, so the .guiTexture access fails.
		SetToScaleController (BTN_SOUND_ON);
		SetToScaleController (BTN_SOUND_OFF);

		BTN_SHARE = GameObject.Find ("BTN_SHARE").guiTexture;
		SetToScaleController (BTN_SHARE);

		BTN_BACK = GameObject.Find ("BTN_BACK").guiTexture;
		SetToScaleController (BTN_BACK);

		TEX_BG = GameObject.Find ("TEX_BG").guiTexture;
		SetToScaleController (TEX_BG);

		TEX_SETTINGS = GameObject.Find ("TEX_SETTINGS").guiTexture;
		SetToScaleController (TEX_SETTINGS);

		BTN_MORE_GAMES = GameObject.Find ("BTN_MORE_GAMES").guiTexture;
		SetToScaleController (BTN_MORE_GAMES);

		TEX_WINDOW = GameObject.Find ("TEX_WINDOW").guiTexture;
		SetToScaleController (TEX_WINDOW);



	}

	private void TapControl(Vector2 mPosition) {

		// These are separate ifs rather than else-if, so a point inside overlapping rectangles
		// triggers every matching button in this order.
		if (BTN_BACK.GetScreenRect().Contains(mPosition)) {
			Application.LoadLevel(GameManager.SharedInstance.previousLevelName);
			if(!GameManager.SharedInstance.isMusicPause) {
				SoundController.SharedInstance.playSound(2);
			}
		}

		if (BTN_MORE_GAMES.GetScreenRect ().Contains (mPosition)) {
			if(!GameManager.SharedInstance.isMusicPause) {
				SoundController.SharedInstance.playSound(2);
			}
			GameConfigs2015.moreGames();
		}
		if (BTN_SHARE.GetScreenRect ().Contains (mPosition)) {
			if(!GameManager.SharedInstance.isMusicPause) {
				SoundController.SharedInstance.playSound(2);
			}
			GameConfigs2015.shareNew ();
		}
		if (BTN_SOUND_ON.GetScreenRect ().Contains (mPosition)) {

			// The click is tested before the flag flips, so turning music off plays the click and
			// turning it back on plays none.
			if(!GameManager.SharedInstance.isMusicPause) {
				SoundController.SharedInstance.playSound(2);
			}

			if(GameManager.SharedInstance.isMusicPause) {
				GameManager.SharedInstance.isMusicPause = false;
				BTN_SOUND_ON.gameObject.SetActive (true);
				BTN_SOUND_OFF.gameObject.SetActive (false);
				// The music restarts at volume 1 and loops until the next tap stops it.
				SoundManager.playMusicSound(SOUND_CLIP.MENU_BG, GameManager.SharedInstance.BGSoundTransform, 1, true);
			} else {
				GameManager.SharedInstance.isMusicPause = true;
				BTN_SOUND_ON.gameObject.SetActive (false);
				BTN_SOUND_OFF.gameObject.SetActive (true);
				SoundManager.stopSound (SOUND_CLIP.MENU_BG, GameManager.SharedInstance.BGSoundTransform);
			}
		}





	}

	private void SetToiTweenEffect() {
	}

	/// <summary>
	/// With eIndex 0 the object fades to alpha 0.5 over 0.5 s and scales to zero over 0.2 s. With 1
	/// it fades to 0.8 over 0.1 s with easeOutQuint. Any other value starts no tween.
	/// </summary>
	private void SetToAnimationButton(GameObject gObject,float fadeDelay, float scaleDelay, int eIndex) {

		switch (eIndex) {
		case 0:
		iTween.FadeTo(gObject.gameObject,iTween.Hash("alpha",0.5,"time",0.5,"delay",fadeDelay));
		iTween.ScaleTo(gObject.gameObject,iTween.Hash ("x", 0, "y", 0, "time", 0.2, "delay", scaleDelay,"volume",1.0));	
			break;
		case 1:
		iTween.FadeTo(gObject.gameObject,iTween.Hash("alpha",0.8,"time",0.1,"delay",fadeDelay, "easetype","easeOutQuint"));
		iTween.ScaleTo(gObject.gameObject,iTween.Hash ("x", 0, "y", 0, "time", 0.2, "delay", scaleDelay,"volume",2.0, "easetype", "easeOutQuint"));	
			break;
		}
	}

	private void scaleIn() {

	}

	private void scaleOut() {

	}


}
