/*
 * Holds the player's persistent progress and settings across scenes. Awake keeps the first
 * instance alive with DontDestroyOnLoad and destroys later copies. Start seeds PlayerPrefs on the
 * first run, loads saved distances, coins and per-theme level numbers into public fields, then
 * fills the unlock-cost and distance tables. Update mirrors the loaded scene name into levelName,
 * which the menu controllers read when reloading a level. Other scripts set isLoading, and OnGUI
 * draws the loading texture full-screen while it is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	/// game manager code for referncing saving and loading value from PLayerprefs handled here///
	public static GameManager current;
	public bool isResetDataBase;
	public Transform myTransform;
	public Transform BGSoundTransform;
	public bool isMusicPause;
	public bool isSoundPause;
	public int levelNumberTheme1;
	public int levelNumberTheme2 = 2;
	public int levelNumberTheme3 = 3;
	public int levelNumberTheme4 = 4;
	public int levelNumberTheme5 = 5;
	public int previousLevelNumberTheme1 = 0;
	public int previousLevelNumberTheme2 = 0;
	public int previousLevelNumberTheme3 = 0;
	public int previousLevelNumberTheme4 = 0;
	public int previousLevelNumberTheme5 = 0;

	public int index_bike =0 ;
	public string levelName;
	public string previousLevelName = string.Empty;
	public int totalBikesUnlocked = 0;
	public int totalThemesUnlocked = 0;
	public int storeUncloked = 0;
	public List<int> BikeUnlockAmount = new List<int>();
	public List<int> ThemeUnlockAmount = new List<int>();
	public List<int> ThemeDistance = new List<int>();
	public int BestDistance1 = 0;
	public int BestDistance2 = 0;
	public int BestDistance3 = 0;
	public int BestDistance4 = 0;
	public int BestDistance5 = 0;
	
	public int TotalCoins = 0;
	public bool isLoading = false;
	public Texture2D loading;

	private static GameManager _instance = null;
	/// <summary>
	/// Lazily looked up with FindObjectOfType and cached, separately from the current field that
	/// Awake sets.
	/// </summary>
	public static GameManager SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;

			}
			return _instance;

		}
		set {
			_instance = value;
		}
	}
	
	
	
	void Awake()
	{
		// A copy arriving with a later scene finds current already set and destroys its own
		// GameObject, leaving the surviving instance's state intact.
		if(current != null && current != this)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			current = this;
			myTransform = transform;
		}
		
	}
	// Use this for initialization
	void Start()
	{
		// The wipe runs only inside the editor and only when isResetDataBase is ticked, so builds
		// never clear saved data here.
		if(Application.isEditor)
		{
			if(isResetDataBase)
			{
			PlayerPrefs.DeleteAll();
			}
		}
		SetToDefaltPlayerPrefs();
		GetFromPlayerPrefs();
		BikeUnlock();
		ThemeUnlock();
		Levels();
	}
	/// <summary>
	/// After the first two gaps of 200, each gap is 100 larger than the one before, reaching 1100
	/// between 5600 and 6700.
	/// </summary>
	void Levels()
	{
		// Add appends after any entries already in the list, such as ones set in the Inspector,
		// which would shift these indices. With only these twelve entries, index 3 reads 700.
		ThemeDistance.Add(0);
		ThemeDistance.Add(200);
		ThemeDistance.Add(400);
		ThemeDistance.Add(700);
		ThemeDistance.Add(1100);
		ThemeDistance.Add(1600);
		ThemeDistance.Add(2200);
		ThemeDistance.Add(2900);
		ThemeDistance.Add(3700);
		ThemeDistance.Add(4600);
		ThemeDistance.Add(5600);
		ThemeDistance.Add(6700);
	}
	void BikeUnlock()
	{
		BikeUnlockAmount.Add(0);
		BikeUnlockAmount.Add(60000);
		BikeUnlockAmount.Add(90000);
		BikeUnlockAmount.Add(150000);
		BikeUnlockAmount.Add(300000);
	}
	void ThemeUnlock()
	{
		ThemeUnlockAmount.Add(0);
		ThemeUnlockAmount.Add(30000);
		ThemeUnlockAmount.Add(60000);
		ThemeUnlockAmount.Add(120000);
		ThemeUnlockAmount.Add(300000);
	}
	void Update()
	{
		levelName = Application.loadedLevelName;
	}

	void SetToDefaltPlayerPrefs()
	{
		// GetInt returns 0 for a missing key, so seeding runs on the first launch; writing -1 to
		// PlayerPref marks it done for later launches.
		if (PlayerPrefs.GetInt ("PlayerPref") == 0)

		{
			PlayerPrefs.SetInt ("BestDistance1", 0);
			PlayerPrefs.SetInt ("BestDistance2", 0);
			PlayerPrefs.SetInt ("BestDistance3", 0);
			PlayerPrefs.SetInt ("BestDistance4", 0);
			PlayerPrefs.SetInt ("BestDistance5", 0);
			PlayerPrefs.SetInt ("TotalCoins", 0);
			PlayerPrefs.SetInt ("PlayerPref", -1);
			PlayerPrefs.SetInt("BestDistance1",0);
			// Theme level numbers start at 1 and the previous numbers at 0. GetFromPlayerPrefs
			// runs next and overwrites the field initializers 2 to 5.
			PlayerPrefs.SetInt("levelNumberTheme1",1);
			PlayerPrefs.SetInt("previousLevelNumberTheme1",0);
			PlayerPrefs.SetInt("levelNumberTheme2",1);
			PlayerPrefs.SetInt("previousLevelNumberTheme2",0);
			PlayerPrefs.SetInt("levelNumberTheme3",1);
			PlayerPrefs.SetInt("previousLevelNumberTheme3",0);		
			PlayerPrefs.SetInt("levelNumberTheme4",1);
			PlayerPrefs.SetInt("previousLevelNumberTheme4",0);
			PlayerPrefs.SetInt("levelNumberTheme5",1);
			PlayerPrefs.SetInt("previousLevelNumberTheme5",0);
		}
	}
	
	void GetFromPlayerPrefs()
	{
		BestDistance1 = PlayerPrefs.GetInt ("BestDistance1");
		BestDistance2 = PlayerPrefs.GetInt ("BestDistance2");
		BestDistance3 = PlayerPrefs.GetInt ("BestDistance3");
		BestDistance4 = PlayerPrefs.GetInt ("BestDistance4");
		BestDistance5 = PlayerPrefs.GetInt ("BestDistance5");
		TotalCoins = PlayerPrefs.GetInt ("TotalCoins");
		levelNumberTheme1 = PlayerPrefs.GetInt("levelNumberTheme1");
		previousLevelNumberTheme1 = PlayerPrefs.GetInt("previousLevelNumberTheme1");	
		levelNumberTheme2 = PlayerPrefs.GetInt("levelNumberTheme2");
		previousLevelNumberTheme2 = PlayerPrefs.GetInt("previousLevelNumberTheme2");
		levelNumberTheme3 = PlayerPrefs.GetInt("levelNumberTheme3");
		previousLevelNumberTheme3 = PlayerPrefs.GetInt("previousLevelNumberTheme3");
		levelNumberTheme4 = PlayerPrefs.GetInt("levelNumberTheme4");
		previousLevelNumberTheme4 = PlayerPrefs.GetInt("previousLevelNumberTheme4");
		levelNumberTheme5 = PlayerPrefs.GetInt("levelNumberTheme5");
		previousLevelNumberTheme5 = PlayerPrefs.GetInt("previousLevelNumberTheme5");
	}
	
	void OnGUI()
	{
		if (isLoading) 
		{

			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), loading);
		}
	}
}
