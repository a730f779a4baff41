/*
 * Runs the driver-down failure panel. On start it rescales each assigned GUITexture through
 * ScaleController. Every frame, a new left-click or tap goes to TapControl, which tests the screen
 * point against each button's rectangle. Every button acts only while InGameController's
 * levelFail_DriverDown object is active in the hierarchy. Reset and home write shared state on
 * GameManager and camer before loading a scene, while more games and share hand off to
 * GameConfigs2015.
 */
using UnityEngine;

public class DriverDownController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SetGUIScale ();
		SetToiTweenEffect ();
	}
	
	// Update is called once per frame
	void Update () {
		// GetMouseButtonDown is true only on the frame the press starts, so a held touch fires a
		// button once.
		if (Input.GetMouseButtonDown (0)) 
		{
			TapControl (Input.mousePosition);
		}
	}
	/// controll all gui button click from here///
	void TapControl (Vector2 mPosition) 
	{
		// Each of the four blocks repeats this active check, so taps are ignored whenever the
		// panel is hidden. The blocks are separate ifs, not an else chain.
		if (InGameController.SharedInstance.levelFail_DriverDown.activeInHierarchy) 
		{
			if (BTN_RESET_DRIVER.GetScreenRect ().Contains (mPosition)) 
			{	
				// The loading flag makes GameManager.OnGUI cover the screen with its loading
				// texture; the home branch leaves it untouched.
				GameManager.SharedInstance.isLoading = true;
				camer.SharedInstance.isPetrolFull = true;
				camer.startTimePetrol = Time.time;
				
				if(gameConfigs.mee)
				{
				
					gameConfigs.mee.runActions(gameConfigs.INGAME_page);
				}
				
				// GameManager.Update refreshes levelName from the loaded scene name, so this
				// reloads the scene the player failed in.
				Application.LoadLevel (GameManager.SharedInstance.levelName);
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundManager.playReplaceSound (SOUND_CLIP.LEVEL_FAIL, SOUND_CLIP.INGAME_BG, 0.5f);
				}
				// Time scale is global and persists across scene loads, so it is set back to
				// normal speed here.
				Time.timeScale = 1;
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundController.SharedInstance.playSound(2.0f);
				}
			}
			
		}
		
		if (InGameController.SharedInstance.levelFail_DriverDown.activeInHierarchy) 
		{
			if (BTN_HOME_DRIVER.GetScreenRect ().Contains (mPosition)) 
			{
				camer.SharedInstance.isPetrolFull = true;
				camer.startTimePetrol = Time.time;
				Time.timeScale = 1;
				Application.LoadLevel ("MAIN_MENU");
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundManager.playReplaceSound (SOUND_CLIP.LEVEL_FAIL, SOUND_CLIP.MENU_BG, 1.0f);
				}
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundController.SharedInstance.playSound (2.0f);
				}
			}
		}

		if (InGameController.SharedInstance.levelFail_DriverDown.activeInHierarchy) {
				if (BTN_MORE_GAMES_DRIVER.GetScreenRect ().Contains (mPosition)) {
						if (!GameManager.SharedInstance.isMusicPause) {
								SoundController.SharedInstance.playSound (2.0f);
						}
						GameConfigs2015.moreGames ();

				}
		}

		if (InGameController.SharedInstance.levelFail_DriverDown.activeInHierarchy) {
				if (BTN_SHARE.GetScreenRect ().Contains (mPosition)) {
						if (!GameManager.SharedInstance.isMusicPause) {
								SoundController.SharedInstance.playSound (2.0f);
						}
						GameConfigs2015.shareNew ();
						
				}
		}
		
	}
	
	
	
	/// Seting part for Driver Down propeties///
	public GUITexture BTN_SHARE;	
	public GUITexture BTN_FB_DRIVER; 
	public GUITexture BTN_RESET_DRIVER; 
	public GUITexture BTN_HOME_DRIVER;
	public GUITexture BTN_WATSAPP_DRIVER;
	public GUITexture BTN_MORE_GAMES_DRIVER;
	public GUITexture TEX_WINDOW_DRIVER;
	public GUITexture TEX_COINS_DRIVER;
	public GUITexture TEX_DISTANCE_DRIVER;
	public GUITexture TEX_BEST_DISTANCE_DRIVER;
	public GUITexture TEX_DRIVER_DOWN;
	public GUITexture TEX_VEHICLE_BG_DRIVER;
	
	private static OutOfFuelController _instance = null;
	/// <summary>
	/// Lazily finds the first OutOfFuelController in the scene and caches it. The setter replaces
	/// the cached reference, and null makes the next get search again.
	/// </summary>
	public static OutOfFuelController SharedInstance 
	{
		get
		{
			if(_instance == null)
			{
				_instance=FindObjectOfType(typeof(OutOfFuelController)) as OutOfFuelController;
				
			}
			return _instance;
			
		}
		set
		{
			_instance= value;
		}
	}
	void Awake () 
	{
		
	}
	
	public void SetToScaleController(GUITexture guiObject)
	{
		// Passes the texture's current inset width and height with a zero origin to
		// ScaleController.scaledRect and assigns the rect it returns.
		guiObject.pixelInset = ScaleController.scaledRect (0, 0, (guiObject).gameObject.guiTexture.pixelInset.width, (guiObject).gameObject.guiTexture.pixelInset.height);
	}

	public void SetToScaledRected(GUITexture guiObject)
	{
		ScaleController.scaledRected (guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
		// Both dimensions divide Screen.width, by the yDivValue and yValue that ScaleController
		// holds after the scaledRected call with the 800 by 320 reference size.
		guiObject.pixelInset = new Rect (0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
	}

	void SetGUIScale()
	{
		SetToScaleController(BTN_FB_DRIVER);
		SetToScaleController(BTN_SHARE);
		SetToScaleController(BTN_RESET_DRIVER); 
		SetToScaleController(BTN_WATSAPP_DRIVER); 
		SetToScaleController(BTN_MORE_GAMES_DRIVER); 
		SetToScaleController(BTN_HOME_DRIVER);
		SetToScaleController(TEX_WINDOW_DRIVER);
		SetToScaleController(TEX_COINS_DRIVER);
		SetToScaleController(TEX_DISTANCE_DRIVER); 
		SetToScaleController(TEX_BEST_DISTANCE_DRIVER);
		SetToScaleController(TEX_DRIVER_DOWN); 
		SetToScaleController(TEX_VEHICLE_BG_DRIVER);
	}
	
	void SetToiTweenEffect()
	{
	}
	
	/// <summary>
	/// Index 0 fades to half alpha over 0.5 seconds; index 1 fades to 0.8 alpha over 0.1 seconds
	/// with easeOutQuint. Both shrink x and y to zero in 0.2 seconds after scaleDelay, and any
	/// other index does nothing.
	/// </summary>
	void SetToAnimationButton(GameObject gObject, float fadeDelay, float scaleDelay,int eIndex)
	{
		switch (eIndex)
		{
		case 0:
			iTween.FadeTo(gObject.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", fadeDelay));
			iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",0,"y",0, "time", 0.2, "delay", scaleDelay,"volume",1.0));
			break;
		case 1:
			iTween.FadeTo(gObject.gameObject, iTween.Hash("alpha", 0.8, "time", 0.1, "delay", fadeDelay, "easetype", "easeOutQuint"));
			iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0,"y",0, "time", 0.2, "delay", scaleDelay,"volume",2.0, "easetype", "easeOutQuint"));
			break;
		}
	}
	
	void scaleIn()
	{
	}
	void scaleOut()
	{
	}
}
