/*
 * Drives the pause panel. Start rescales its GUITextures through ScaleController, and each new
 * click or tap goes to TapControl, which acts only while InGameController's gamePause object is
 * active. Close resumes play in place: it hides the panel, clears isGamePause, shows the in-game
 * buttons and restarts the bike sound. Reset and home restore normal time, refuel camer and load a
 * scene, and more games calls GameConfigs2015.
 */
using UnityEngine;

public class GamePauseController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SetGUIScale ();
		SetToiTweenEffect ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) 
		{
			TapControl (Input.mousePosition);
		}
	}

	/// controll all gui button click from here///
	void TapControl (Vector2 mPosition) 
	{
		if (InGameController.SharedInstance.gamePause.activeInHierarchy) {
				if (BTN_CLOSE.GetScreenRect ().Contains (mPosition)) {	

						// The panel is hidden first, so the later blocks in this same call see
						// gamePause inactive and skip, even if another button's rect holds the
						// same point.
						InGameController.SharedInstance.gamePause.gameObject.SetActive (false);
						InGameController.SharedInstance.isGamePause = false;
						InGameController.SharedInstance.btns.gameObject.SetActive (true);
						if (!GameManager.SharedInstance.isMusicPause) {
								SoundManager.playReplaceSound (SOUND_CLIP.LEVEL_PAUSE, SOUND_CLIP.INGAME_BG, 0.5f);
						}
						Time.timeScale = 1;
						// The bike loop starts at volume 0.4 on InGameController's transform
						// whether or not isMusicPause is set.
						SoundManager.playSound (SOUND_CLIP.BIKE_SOUND, InGameController.SharedInstance.transform, 0.4f, true);
						if (!GameManager.SharedInstance.isMusicPause) {
								SoundController.SharedInstance.playSound (2.0f);
						}
				}
		}
		if (InGameController.SharedInstance.gamePause.activeInHierarchy) 
		{
			if (BTN_RESET_DRIVER.GetScreenRect ().Contains (mPosition)) 
			{	
				// Unlike home, reset raises GameManager's loading flag, so its OnGUI covers the
				// screen while the current level, named by GameManager.levelName, reloads.
				GameManager.SharedInstance.isLoading = true;
				camer.SharedInstance.isPetrolFull = true;
				camer.startTimePetrol = Time.time;
				Application.LoadLevel (GameManager.SharedInstance.levelName);
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundManager.playReplaceSound (SOUND_CLIP.LEVEL_PAUSE, SOUND_CLIP.INGAME_BG, 0.5f);
				}
				Time.timeScale = 1;
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundController.SharedInstance.playSound(2.0f);
				}
			}
			
		}
		
		if (InGameController.SharedInstance.gamePause.activeInHierarchy) 
		{
			if (BTN_HOME_DRIVER.GetScreenRect ().Contains (mPosition)) 
			{
				camer.SharedInstance.isPetrolFull = true;
				camer.startTimePetrol = Time.time;
				// Time scale is set back to 1 before leaving, since it is a global setting that
				// stays in effect in the next scene.
				Time.timeScale = 1;
				Application.LoadLevel ("MAIN_MENU");
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundManager.playReplaceSound (SOUND_CLIP.LEVEL_PAUSE, SOUND_CLIP.MENU_BG, 1.0f);
				}
				if (!GameManager.SharedInstance.isMusicPause) {
					SoundController.SharedInstance.playSound (2.0f);
				}
			}
		}
		
		if (InGameController.SharedInstance.gamePause.activeInHierarchy) {
				if (BTN_MORE_GAMES_DRIVER.GetScreenRect ().Contains (mPosition)) {
						if (!GameManager.SharedInstance.isMusicPause) {
								SoundController.SharedInstance.playSound (2.0f);
						}
						GameConfigs2015.moreGames ();
						
				}
		}
		
	}
	
	/// Seting part for Game Pause propeties///
	public GUITexture BTN_RESET_DRIVER; 
	public GUITexture BTN_MORE_GAMES_DRIVER;
	public GUITexture BTN_HOME_DRIVER;
	public GUITexture TEX_PAUSE_WINDOW;
	public GUITexture BTN_CLOSE;
	public GUITexture TEX_VEHICLE_BG;
	
	private static GamePauseController _instance = null;
	/// <summary>
	/// Lazily found with FindObjectOfType and cached; assigning null makes the next read search the
	/// scene again.
	/// </summary>
	public static GamePauseController SharedInstance 
	{

		get
		{
			if(_instance == null)
			{
				_instance=FindObjectOfType(typeof(GamePauseController)) as GamePauseController;
				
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
		guiObject.pixelInset = ScaleController.scaledRect (0, 0, (guiObject).gameObject.guiTexture.pixelInset.width, (guiObject).gameObject.guiTexture.pixelInset.height);
	}
	
	public void SetToScaledRected(GUITexture guiObject)
	{
		ScaleController.scaledRected (guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
		// Width and height both come from Screen.width, divided by the yDivValue and yValue that
		// ScaleController holds after scaledRected runs with the 800 by 320 reference.
		guiObject.pixelInset = new Rect (0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
	}
	
	void SetGUIScale()
	{
		SetToScaleController(TEX_VEHICLE_BG);
		SetToScaleController(TEX_PAUSE_WINDOW);
		SetToScaleController(BTN_CLOSE);
		SetToScaleController(BTN_RESET_DRIVER); 
		SetToScaleController(BTN_MORE_GAMES_DRIVER); 
		SetToScaleController(BTN_HOME_DRIVER);
	}
	
	void SetToiTweenEffect()
	{
	}
	
	/// <summary>
	/// eIndex 0 fades to 0.5 alpha over 0.5 seconds; eIndex 1 fades to 0.8 over 0.1 seconds with
	/// easeOutQuint. Both scale to zero in 0.2 seconds, and other values do nothing.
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
