/*
 * Drives the title menu. Start runs the menu page actions, resizes the clouds, title background,
 * title and play button through ScaleController, slides the title into place with iTween, and
 * starts a pulsing loop on the play button. Each frame, a left click inside the play button's
 * screen rect loads the bike selection scene and plays a click sound. SetGUIScale fills the
 * GUITexture fields by name, so it must run before the tween and pulse calls that use them.
 */
using UnityEngine;

public class MainUIController : MonoBehaviour {
	
	private GUITexture TEX_TITLE_BG;
	private GUITexture BTN_PLAY;
	private GUITexture TEX_TITLE;
	private GUITexture TEX_CLOUD1;
	private GUITexture TEX_CLOUD2;
	private GUITexture TEX_CLOUD3;
	private GUITexture TEX_CLOUD4;
	
	
	private static MainUIController _instance = null;
	public static MainUIController SharedInstance
	{ 
		get	{
			
			if (_instance == null)
				_instance = GameObject.FindObjectOfType(typeof(MainUIController)) as MainUIController;
			
			return _instance;
		}
		set{
			_instance = value;
		}
	}
	
	void Start(){
		
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		
		SetGUIScale ();
		SetToiTweenEffect ();
		
		scaleIn();
		
	}
	
	void Update(){
		
		if (Input.GetMouseButtonDown(0)) {
			TapControl (Input.mousePosition);
		}
	}
	
	public void SetToScaleController(GUITexture guiObject){
		
		// Passes the texture's own width and height to ScaleController.scaledRect at origin 0,0
		// and uses the result as its new inset.
		guiObject.pixelInset = ScaleController.scaledRect (0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	/// <summary>
	/// Passes the texture size plus 800 by 320 to ScaleController.scaledRected, then sizes the
	/// inset as Screen.width divided by yDivValue and by yValue, read after that call. Not called
	/// within this class.
	/// </summary>
	public void SetToScaledRected(GUITexture guiObject){
		
		ScaleController.scaledRected (guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
		
		guiObject.pixelInset = new Rect (0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
	}
	
	
	private void SetGUIScale(){
		
		TEX_CLOUD1 = GameObject.Find ("TEX_CLOUD1").guiTexture;
		SetToScaleController(TEX_CLOUD1);
		
		TEX_CLOUD2 = GameObject.Find ("TEX_CLOUD2").guiTexture;
		SetToScaleController(TEX_CLOUD2);
		
		TEX_CLOUD3 = GameObject.Find ("TEX_CLOUD3").guiTexture;
		SetToScaleController(TEX_CLOUD3);
		
		TEX_CLOUD4 = GameObject.Find ("TEX_CLOUD4").guiTexture;
		SetToScaleController(TEX_CLOUD4);
		
		TEX_TITLE_BG = GameObject.Find ("TEX_TITLE_BG").guiTexture;
		SetToScaleController(TEX_TITLE_BG);
		
		// The play button field is bound to the object named BTN_START.
		BTN_PLAY = GameObject.Find ("BTN_START").guiTexture;
		SetToScaleController(BTN_PLAY);
		
		TEX_TITLE = GameObject.Find ("TEX_TITLE").guiTexture;
		SetToScaleController(TEX_TITLE);
	}
	
	/// <summary>
	/// Input.mousePosition is in screen pixels, the same space that GetScreenRect returns.
	/// </summary>
	void TapControl(Vector2 mPosition){
		
		if (BTN_PLAY.GetScreenRect().Contains(mPosition)) {
			
			// LoadLevel completes at the end of the frame, so the click sound below still starts
			// in this scene.
			Application.LoadLevel("BikeSelection");
		
			if(GameManager.SharedInstance.isMusicPause == false)
				SoundController.SharedInstance.playSound(2);

		}

	}
	private void SetToiTweenEffect(){
		
		iTween.MoveTo (TEX_TITLE.gameObject, iTween.Hash("y" , 0.65, "time" , 0.5, "delay" , 0.5, "volume", 1.0));
		
	}

	
	/// <summary>
	/// Not called within this class. eIndex 0 gives a slower fade to alpha 0.5, and 1 gives a quick
	/// eased fade to 0.8; both then shrink the object to zero, and any other value does nothing.
	/// </summary>
	private void SetToAnimationButton(GameObject gObject, float fadeDelay, float scaleDelay, int eIndex){
		
		switch(eIndex) {
		case 0 :
			iTween.FadeTo (gObject.gameObject, iTween.Hash("alpha" , 0.5, "time" , 0.5, "delay" , fadeDelay));
			iTween.ScaleTo (gObject.gameObject, iTween.Hash("x" , 0, "y" , 0, "time" , 0.2, "delay" , scaleDelay, "volume", 1.0));
			break;
		case 1 :
			iTween.FadeTo (gObject.gameObject, iTween.Hash("alpha" , 0.8, "time" , 0.1, "delay" , fadeDelay, "easetype", "easeOutQuint"));
			iTween.ScaleTo (gObject.gameObject, iTween.Hash("x" , 0, "y" , 0, "time" , 0.2, "delay" , scaleDelay, "volume", 2.0, "easetype", "easeOutQuint"));
			break;
		}
	}
	
	/// <summary>
	/// scaleIn and scaleOut schedule each other every 0.4 seconds. Each starts a 0.8-second tween
	/// after a 1.5-second delay, toward 0.009 or toward 0, and the cycle runs for the life of the
	/// component.
	/// </summary>
	private void scaleIn()
	{
		
		Invoke( "scaleOut", 0.4f);
		iTween.ScaleTo (BTN_PLAY.gameObject, iTween.Hash("x" , 0.009f, "y" , 0.009f, "time" , 0.8f, "delay" , 1.5f));
		
	}
	
	private void scaleOut()
	{
		
		Invoke( "scaleIn", 0.4f);
		iTween.ScaleTo (BTN_PLAY.gameObject, iTween.Hash("x" , 0f, "y" , 0f, "time" , 0.8f, "delay" , 1.5f));
	}
	

}
