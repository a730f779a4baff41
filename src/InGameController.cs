/*
 * Runs the in-game HUD and the end-of-ride flow for a bike run. Each frame, Update reads the
 * bike's forward position from camer and turns it into whole meters. It also raises a one-time
 * fail panel when Motorcycle_Controller reports a crash, moves the scene's level counter on once
 * the current target distance is passed, and saves coins and best distances to PlayerPrefs. OnGUI
 * draws the riding HUD, the result labels on the fail panels and the pause button. Awake hides the
 * panels and Start resets camer's fuel state, both before the first Update.
 */
using System.Collections;
using UnityEngine;

public class InGameController : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with a lookup by the clone's name, so any value set in the inspector
	/// is replaced; it is null if no such object exists.
	/// </summary>
	public GameObject PlayerBike;
	public GameObject levelFail_OutOfFuel;
	public GameObject levelFail_DriverDown;
	public GameObject gamePause;
	/// <summary>
	/// Start fills this by a name lookup, and the pause button disables it, so an object named btns
	/// must exist in the scene.
	/// </summary>
	public GameObject btns;

	public float playerBikeZPos;
	/// <summary>
	/// Floor of the bike's local z, set at the end of Update. The level and best-distance checks
	/// earlier in the same Update therefore compare against last frame's value.
	/// </summary>
	public int meters;
	/// <summary>
	/// Only displayed by this class; nothing here changes it.
	/// </summary>
	public int coinCount;
	/// <summary>
	/// Starts true so the first target is shown. OnGUI schedules TargetDistanceOff to clear it, and
	/// Update sets it again whenever a level advances.
	/// </summary>
	public bool isShowTargetDistance = true;

	public bool isDriverDown;
	public bool isOutOfFuel;
	/// <summary>
	/// Latch set on the first crashed frame, so the fail branch runs once; nothing in this class
	/// clears it.
	/// </summary>
	public bool isPopup;
	/// <summary>
	/// Set by the pause button; while true, the HUD and the pause button are not drawn. Nothing
	/// here clears it.
	/// </summary>
	public bool isGamePause;
	public GUIStyle guiCoins;
	public GUIStyle guiCoinsTry;
	public GUIStyle guiDistance;
	public GUIStyle guiDistanceTry;
	public GUIStyle guiPause;
	public GUIStyle guiTargetDistance;

// gui texture
	public Texture2D TEX_DISTANCE_HUD;
	public Texture2D TEX_COIN_HUD;

	public int X, Y;
	private static InGameController _instance = null;
	/// <summary>
	/// On the first read, finds the scene's InGameController and caches it. The setter replaces the
	/// cached reference; setting it to null makes the next read search the scene again.
	/// </summary>
	public static InGameController SharedInstance
	{ 
		get	{
			
			if (_instance == null)
				_instance = GameObject.FindObjectOfType(typeof(InGameController)) as InGameController;
			
			return _instance;
		}
		set{
			_instance = value;
		}
	}
	
	/// <summary>
	/// Hides all three panels before Start and the first frame, whatever their saved state in the
	/// scene.
	/// </summary>
	void Awake () {
		
		levelFail_OutOfFuel.SetActive(false);
		levelFail_DriverDown.SetActive(false);
		gamePause.SetActive(false);

	}
	// Use this for initialization
	void Start () {
		// Starts the engine sound on this object's transform; the pause button later stops it with
		// the same clip and transform.
		SoundManager.playSound (SOUND_CLIP.BIKE_SOUND, transform, 0.4f, true);
		// GetInt returns 0 when no key has been saved yet. This load has to happen before Update
		// writes TotalCoins back every frame.
		GameManager.SharedInstance.TotalCoins = PlayerPrefs.GetInt ("TotalCoins");
		// Resets camer for the new ride: the tank is full and the fuel timer counts from now.
		// Update reads isPetrolFull to choose which fail panel to show.
		camer.SharedInstance.isPetrolFull = true;
		camer.startTimePetrol = Time.time;
		GameManager.SharedInstance.isLoading = false;
		// The bike must already be spawned under this clone name when Start runs.
		PlayerBike = GameObject.Find("Playerbike1(Clone)");
		btns = GameObject.Find("btns");
	}

	// Update is called once per frame
	void Update () {

		// A ride ends once: on the out-of-fuel panel when camer emptied the tank, else on the
		// driver-down panel.
		if(Motorcycle_Controller.crashed && !isPopup)
		{
			isPopup = true;
			// Example: if the tank ran dry before the crash, isPetrolFull is false, so isOutOfFuel
			// is true and isDriverDown is false.
			isOutOfFuel = !camer.SharedInstance.isPetrolFull;
			isDriverDown = !isOutOfFuel;
			levelFail_OutOfFuel.SetActive(isOutOfFuel);
			levelFail_DriverDown.SetActive(isDriverDown);

			// The fail track replaces the in-game music only while GameManager.isMusicPause is
			// false.
			if(GameManager.SharedInstance.isMusicPause == false)
				SoundManager.playReplaceSound(SOUND_CLIP.INGAME_BG, SOUND_CLIP.LEVEL_FAIL, 0.5f);

			// Runs the level-fail page actions 0.2 seconds later, through the coroutine below.
			RequestToLoadAds();
		}

		// Advances the level for scene MR3DLevel-0 once meters passes that level's ThemeDistance
		// entry; the block is skipped while the level and previous counters are equal. Example: at
		// level 2 with ThemeDistance[2] = 500, reaching 501 m sets previous to 2 and the level to
		// 3, saves both, and the next check uses ThemeDistance[3].
		if(Application.loadedLevelName == "MR3DLevel-0"
			&& GameManager.SharedInstance.levelNumberTheme1 != GameManager.SharedInstance.previousLevelNumberTheme1
			&& meters > GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme1])
		{

			GameManager.SharedInstance.previousLevelNumberTheme1 = GameManager.SharedInstance.levelNumberTheme1;

			GameManager.SharedInstance.levelNumberTheme1 ++;

			// Shows the new target label again; OnGUI then schedules it to hide.
			isShowTargetDistance = true;

			PlayerPrefs.SetInt("levelNumberTheme1", GameManager.SharedInstance.levelNumberTheme1);

			PlayerPrefs.SetInt("previousLevelNumberTheme1", GameManager.SharedInstance.previousLevelNumberTheme1);
		}

		// The next four blocks repeat the same rule for scenes MR3DLevel-1 to MR3DLevel-4. Each
		// uses its own counter pair and PlayerPrefs keys, but all of them index the one
		// ThemeDistance table.
		if(Application.loadedLevelName == "MR3DLevel-1"
			&& GameManager.SharedInstance.levelNumberTheme2 != GameManager.SharedInstance.previousLevelNumberTheme2
			&& meters > GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme2])
		{
			
			GameManager.SharedInstance.previousLevelNumberTheme2 = GameManager.SharedInstance.levelNumberTheme2;
			
			GameManager.SharedInstance.levelNumberTheme2 ++;

			isShowTargetDistance = true;

			PlayerPrefs.SetInt("levelNumberTheme2", GameManager.SharedInstance.levelNumberTheme2);


			PlayerPrefs.SetInt("previousLevelNumberTheme2", GameManager.SharedInstance.previousLevelNumberTheme2);
		}

		if(Application.loadedLevelName == "MR3DLevel-2"
			&& GameManager.SharedInstance.levelNumberTheme3 != GameManager.SharedInstance.previousLevelNumberTheme3
			&& meters > GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme3])
		{
			
			GameManager.SharedInstance.previousLevelNumberTheme3 = GameManager.SharedInstance.levelNumberTheme3;
			
			GameManager.SharedInstance.levelNumberTheme3 ++;
			
			isShowTargetDistance = true;
			
			PlayerPrefs.SetInt("levelNumberTheme3", GameManager.SharedInstance.levelNumberTheme3);
			
			
			PlayerPrefs.SetInt("previousLevelNumberTheme3", GameManager.SharedInstance.previousLevelNumberTheme3);
		}

		if(Application.loadedLevelName == "MR3DLevel-3"
			&& GameManager.SharedInstance.levelNumberTheme4 != GameManager.SharedInstance.previousLevelNumberTheme4
			&& meters > GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme4])
		{
			
			GameManager.SharedInstance.previousLevelNumberTheme4 = GameManager.SharedInstance.levelNumberTheme4;
			
			GameManager.SharedInstance.levelNumberTheme4 ++;
			
			isShowTargetDistance = true;
			
			PlayerPrefs.SetInt("levelNumberTheme4", GameManager.SharedInstance.levelNumberTheme4);
			
			
			PlayerPrefs.SetInt("previousLevelNumberTheme4", GameManager.SharedInstance.previousLevelNumberTheme4);
		}

		if(Application.loadedLevelName == "MR3DLevel-4"
			&& GameManager.SharedInstance.levelNumberTheme5 != GameManager.SharedInstance.previousLevelNumberTheme5
			&& meters > GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme5])
		{
			
			GameManager.SharedInstance.previousLevelNumberTheme5 = GameManager.SharedInstance.levelNumberTheme5;
			
			GameManager.SharedInstance.levelNumberTheme5 ++;
			
			isShowTargetDistance = true;
			
			PlayerPrefs.SetInt("levelNumberTheme5", GameManager.SharedInstance.levelNumberTheme5);
			
			
			PlayerPrefs.SetInt("previousLevelNumberTheme5", GameManager.SharedInstance.previousLevelNumberTheme5);
		}

		// Writes the coin total to PlayerPrefs every frame, whatever changed it.
		PlayerPrefs.SetInt ("TotalCoins", GameManager.SharedInstance.TotalCoins);

		// Best distances are chosen by GameManager.levelName, not by the loaded scene name. The >=
		// test rewrites the stored value even when meters only equals it; for example, a best of
		// 300 and 300 m writes 300 again.
		if(GameManager.SharedInstance.levelName == "MR3DLevel-0" && meters >= GameManager.SharedInstance.BestDistance1)
		{
			GameManager.SharedInstance.BestDistance1 = meters;
			PlayerPrefs.SetInt("BestDistance1", GameManager.SharedInstance.BestDistance1);
		}

		if(GameManager.SharedInstance.levelName == "MR3DLevel-1" && meters >= GameManager.SharedInstance.BestDistance2)
		{
			GameManager.SharedInstance.BestDistance2 = meters;
			PlayerPrefs.SetInt("BestDistance2", GameManager.SharedInstance.BestDistance2);
		}

		if(GameManager.SharedInstance.levelName == "MR3DLevel-2" && meters >= GameManager.SharedInstance.BestDistance3)
		{
			GameManager.SharedInstance.BestDistance3 = meters;
			PlayerPrefs.SetInt("BestDistance3", GameManager.SharedInstance.BestDistance3);
		}

		if(GameManager.SharedInstance.levelName == "MR3DLevel-3" && meters >= GameManager.SharedInstance.BestDistance4)
		{
			GameManager.SharedInstance.BestDistance4 = meters;
			PlayerPrefs.SetInt("BestDistance4", GameManager.SharedInstance.BestDistance4);
		}

		if(GameManager.SharedInstance.levelName == "MR3DLevel-4" && meters >= GameManager.SharedInstance.BestDistance5)
		{
			GameManager.SharedInstance.BestDistance5 = meters;
			PlayerPrefs.SetInt("BestDistance5", GameManager.SharedInstance.BestDistance5);
		}

		// Distance is the local z of the first child of camer's bike, not of this object's
		// PlayerBike field.
		playerBikeZPos = camer.SharedInstance.bike.transform.GetChild (0).localPosition.z;
		// FloorToInt rounds down: 12.9 gives 12 and -0.5 gives -1.
		meters = Mathf.FloorToInt (playerBikeZPos);// current levelfailscore
	}
	
	/// <summary>
	/// Can run several times per frame, once for each GUI event. ScaleController.setGUIScale is
	/// called first, so the fixed rects below are drawn through whatever scaling it sets.
	/// </summary>
	void OnGUI () {

		ScaleController.setGUIScale ();

		// Riding HUD: drawn only while no fail panel and no pause is active.
		if (!isOutOfFuel && !isDriverDown && !isGamePause) {
		
			GUI.DrawTexture(new Rect(500,23,63,34), TEX_DISTANCE_HUD);
			
			GUI.Label (new Rect(600, 10, 100, 20), ""+ meters + "m", guiDistance);

			if(isShowTargetDistance == true)
			{
				// This Invoke is scheduled on every GUI pass while the flag is true, so several
				// calls can queue up; the first to fire clears the flag about 4 seconds after the
				// label first appeared.
				Invoke("TargetDistanceOff", 4);

				// The label shows the current level and its ThemeDistance entry; for example,
				// level 3 with a target of 800 reads "Level 3 : Reach 800m".
				if(Application.loadedLevelName == "MR3DLevel-0")
					GUI.Label (new Rect(383, 200, 100, 100), "Level "+ GameManager.SharedInstance.levelNumberTheme1 +" : Reach "+ GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme1] +"m", guiTargetDistance);
				
				if(Application.loadedLevelName == "MR3DLevel-1")
					GUI.Label (new Rect(383, 200, 100, 100), "Level "+ GameManager.SharedInstance.levelNumberTheme2 +" : Reach "+ GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme2] +"m", guiTargetDistance);
				
				if(Application.loadedLevelName == "MR3DLevel-2")
					GUI.Label (new Rect(383, 200, 100, 100), "Level "+ GameManager.SharedInstance.levelNumberTheme3 +" : Reach "+ GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme3] +"m", guiTargetDistance);
				
				if(Application.loadedLevelName == "MR3DLevel-3")
					GUI.Label (new Rect(383, 200, 100, 100), "Level "+ GameManager.SharedInstance.levelNumberTheme4 +" : Reach "+ GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme4] +"m" , guiTargetDistance);
				
				if(Application.loadedLevelName == "MR3DLevel-4")
					GUI.Label (new Rect(383, 200, 100, 100), "Level "+ GameManager.SharedInstance.levelNumberTheme5 +" : Reach "+ GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme5] +"m", guiTargetDistance);
			}
		}
		
		if (!isOutOfFuel && !isDriverDown && !isGamePause) {
			
			GUI.DrawTexture(new Rect(870,14,227,56), TEX_COIN_HUD);
			GUI.Label (new Rect(950, 10, 100, 50), ""+ coinCount, guiCoins);
		}

		// Fail panel results: distance, coins, and the stored best for the scene named in
		// GameManager.levelName. The driver-down and out-of-fuel branches differ only in the y of
		// the coin label (335 against 333).
		if (isDriverDown && isPopup) {
			
			GUI.Label (new Rect(780, 247, 100, 20), ""+ meters + "m", guiDistanceTry);
			GUI.Label (new Rect(780, 335, 100, 50), ""+ coinCount, guiCoinsTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-0")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance1 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-1")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance2 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-2")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance3 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-3")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance4 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-4")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance5 + "m", guiDistanceTry);
		}
		
		if (isOutOfFuel && isPopup) {
			
			GUI.Label (new Rect(780, 247, 100, 20), ""+ meters + "m", guiDistanceTry);
			GUI.Label (new Rect(780, 333, 100, 50), ""+ coinCount, guiCoinsTry);
			
			if(GameManager.SharedInstance.levelName == "MR3DLevel-0")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance1 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-1")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance2 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-2")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance3 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-3")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance4 + "m", guiDistanceTry);
			if(GameManager.SharedInstance.levelName == "MR3DLevel-4")
				GUI.Label (new Rect(780, 400, 100, 20), ""+ GameManager.SharedInstance.BestDistance5 + "m", guiDistanceTry);
		}

		// The pause button is drawn only while riding and not paused.
		if (!isDriverDown && !isOutOfFuel && !isGamePause) {
		
			if(GUI.Button(new Rect(1170,20,80,63), "", guiPause)) 
			{
				// Setting this first keeps the HUD and this button from being drawn on later GUI
				// passes.
				isGamePause = true;
				btns.gameObject.SetActive(false);

				if(gameConfigs.mee)
					gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
				
					// Hands ShowGamePause to the Invoke scheduler rather than calling it inside
					// this GUI event.
					Invoke( "ShowGamePause", 0);

				if(GameManager.SharedInstance.isMusicPause == false)
					SoundManager.playReplaceSound(SOUND_CLIP.INGAME_BG, SOUND_CLIP.LEVEL_PAUSE, 0.05f);

				// The bike loop is stopped here; the pause panel's close plays it again.
				SoundManager.stopSound (SOUND_CLIP.BIKE_SOUND, transform);

				if(GameManager.SharedInstance.isMusicPause == false)
					SoundController.SharedInstance.playSound(2);
			}
		}
	}

	void TargetDistanceOff()
	{
		isShowTargetDistance = false;
	}

	/// <summary>
	/// Opens the pause panel and stops scaled time. Invoke and WaitForSeconds run on scaled time,
	/// so the target-label hide and the ad coroutine's wait stay on hold until timeScale is raised
	/// again.
	/// </summary>
	void ShowGamePause()
	{
		gamePause.gameObject.SetActive (true);
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Waits in scaled time before running the level-fail page actions, when gameConfigs.mee is
	/// set.
	/// </summary>
	IEnumerator RequestToLoadAds(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}

	/// <summary>
	/// Starts the coroutine on this component, so it ends early if the object is disabled or
	/// destroyed first.
	/// </summary>
	public void RequestToLoadAds()
	{	
		StartCoroutine( RequestToLoadAds(0.2f));
	} 

	}
