/*
 * Runs the store screen. Start finds five GUITextures by exact name and rescales each through
 * ScaleController. Each left mouse press goes to TapControl, where only the back button reacts. It
 * loads GameManager's previousLevelName and plays the click sound unless isMusicPause is set.
 */
using UnityEngine;
using System;
using System.Linq;

public class StoreController : MonoBehaviour {

	private GUITexture TEX_BG;
	private GUITexture TEX_STORE;
	private GUITexture BTN_BACK;
	private GUITexture TEX_WINDOW;
	private GUITexture BTN_MORE_GAMES;


	void Awake() {

	}

	void Start() {
		SetGUIScale ();
		SetToiTweenEffect ();
	}

	void Update() {
		if (Input.GetMouseButtonDown(0))  {
			TapControl(Input.mousePosition);
		}
	}
	
	//	2'lik Boyutlandırma_Hack
	public void SetToScaleController(GUITexture guiObject) {
		// Scales from the current inset size with the origin reset to 0,0; calling it twice
		// compounds the scaling.
		guiObject.pixelInset = ScaleController.scaledRect(0,0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}

	//	4lük Ölçeklendirme_Hack
	public void SetToScaledRected(GUITexture guiObject) {
		ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
		// Width and height both divide Screen.width, by yDivValue and yValue, so the height tracks
		// the screen width.
		guiObject.pixelInset = new Rect (0, 0, Screen.width/ScaleController.yDivValue, Screen.width/ScaleController.yValue);
	}

	private void SetGUIScale() {

		// Each name must exist in the scene, or Find returns null and the .guiTexture access
		// fails.
		BTN_BACK = GameObject.Find ("BTN_BACK").guiTexture;
		SetToScaleController (BTN_BACK);

		TEX_BG = GameObject.Find ("TEX_BG").guiTexture;
		SetToScaleController (TEX_BG);

		TEX_STORE = GameObject.Find ("TEX_STORE").guiTexture;
		SetToScaleController (TEX_STORE);

		TEX_WINDOW = GameObject.Find ("TEX_WINDOW").guiTexture;
		SetToScaleController (TEX_WINDOW);

		BTN_MORE_GAMES = GameObject.Find ("BTN_MORE_GAMES").guiTexture;
		SetToScaleController (BTN_MORE_GAMES);
	}

	private void TapControl(Vector2 mPosition) {

		// The level change is requested before the click sound, unlike the buttons that play the
		// click first.
		if (BTN_BACK.GetScreenRect().Contains(mPosition)) {
			Application.LoadLevel(GameManager.SharedInstance.previousLevelName);
			if(!GameManager.SharedInstance.isMusicPause) {
				SoundController.SharedInstance.playSound(2);
			}
		}



	}

	private void SetToiTweenEffect() {
	}

	/// <summary>
	/// Mode 0 fades to alpha 0.5 over 0.5 s and mode 1 fades to 0.8 over 0.1 s with easeOutQuint.
	/// Both modes scale to zero over 0.2 s, and other values do nothing.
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
