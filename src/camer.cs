/*
 * Drives the in-game camera and fuel gauge for a spawned motorcycle. Awake sizes the four control
 * textures, loads the bike prefab chosen by GameManager's bike index and places it at the start
 * point or a save point, then caches the "body" transform that the camera follows. Each LateUpdate
 * eases the camera offset toward a ground or air preset and moves and turns the camera toward the
 * player at the shared smooth rate. Update drains barDisplay over time, and OnGUI draws it as a
 * clipped bar. SharedInstance and mee give other scripts such as helpPop access to the component.
 */
using UnityEngine;

public class camer : MonoBehaviour
{
	
	/// <summary>
	/// Cache for SharedInstance, filled lazily from the scene on first access unless a setter call
	/// fills it first.
	/// </summary>
	private static camer _instance;
	
	public Transform player;		 //To hold player's transform component

	public Vector3 relCameraPos;    //The relative cameras pos from the player
	
	private Vector3 newPos;			//The new position of the camera

	private bool camview;
	/* to set diff pos relecam when bike on or off ground so that the cam angle changes  */
	public Vector3 camview1;//on ground  
	/// <summary>
	/// Air offset target; set in Awake and only read in LateUpdate.
	/// </summary>
	private Vector3 camview2;

	public Vector3 camview3;
	private bool circlepoint;

	private string bikeToLoad;
	private GameObject playerPoint;
	private int helpCount;

    public static bool isnotReset = true;
	void Awake()
	{

		isPetrolFull = true;
		relCameraPos = new Vector3 (5f, 0f , -20f);
		mee = this; 
        ResetTimer();//reset the timer
		
		front=GameObject.Find ("Acceleration").guiTexture;
		back=GameObject.Find ("back").guiTexture;
		left=GameObject.Find ("tiltleft").guiTexture;
		right=GameObject.Find ("tiltright").guiTexture;
		
		// Each control becomes a square one-eighth-and-a-bit of screen width, e.g. 850 px wide
		// gives 100 x 100 px insets.
		front.pixelInset =new Rect(0,0,Screen.width/8.5f,Screen.width/8.5f);
		back. pixelInset=new Rect(0,0,Screen.width/8.5f,Screen.width/8.5f);
		left. pixelInset=new Rect(0,0,Screen.width/8.5f,Screen.width/8.5f);
		right.pixelInset=new Rect(0,0,Screen.width/8.5f,Screen.width/8.5f);
		
		camview1= new Vector3(5f, 0f, -20f);   //on ground
		camview2= new Vector3(0f, 0f, -20f);   //in air
		camview3= new Vector3(-20f, -5f, -50f);
		

		
if(!noSavePoints)
{
        savePointObj1 = GameObject.Find("SavePoint1");
        savePointObj2 = GameObject.Find("SavePoint2");
}
        bikeToLoad = null;
        if (bikeToLoad == null)
        {
            // Builds the Resources path from the selected bike index, e.g. index 2 loads
            // "Playerbike2".
            bikeToLoad = "Playerbike" + GameManager.SharedInstance.index_bike;
        }

        playerPoint = GameObject.Find("playerPoint");

        bike = Instantiate(Resources.Load(bikeToLoad)) as GameObject;
		// The start point is used only when neither save flag is set; the save points below then
		// override it.
		if(!savePoint1 && !savePoint2)
		bike.transform.position = playerPoint.transform.position;
if(!noSavePoints)
{
       
        if (savePoint1 == true && savePoint2 == false)   //point 2 is checkpoint in each level,so remain same
        {
            bike.transform.position = savePointObj1.transform.position + new Vector3(0, 2, 0);
        }

        // Checked after save point 1, so save point 2 wins whenever both flags are set; both
        // spawns sit 2 units above the marker.
        if (savePoint2 == true)
        {
           bike.transform.position = savePointObj2.transform.position + new Vector3(0, 2, 0);
        }
}
		// Must run after the bike is instantiated, since "body" is looked up in the scene.
		player = GameObject.Find("body").transform;

        gameConfigs.mee.runActions(gameConfigs.INGAME_page);
		if (!mute.mute1) {
			AudioListener.volume=1.0f;
			}
		
	}
	void LateUpdate()
	{
		camview = Motorcycle_Controller.onGround;
		circlepoint = camTrigger.iscirclepoint;
		// Onground picks the offset preset; with a rate of deltaTime the offset closes about 1/60
		// of the remaining gap per frame at 60 fps.
		if(camview)
		{
			//for shifting cam pos 
			relCameraPos = Vector3.Lerp(relCameraPos,camview1,Time.deltaTime *1.0f);

		}
		else
		{
			relCameraPos = Vector3.Lerp(relCameraPos, camview2, Time.deltaTime * 1.0f);

		}
		if(circlepoint)
		{
			relCameraPos = Vector3.Lerp(relCameraPos,relCameraPos,Time.deltaTime*5.0f);
			smooth = 1.5f;
		}
		if(!circlepoint)
		{
			relCameraPos = Vector3.Lerp(relCameraPos,relCameraPos,Time.deltaTime*1.0f);
			// Off circle points the follow rate is 1 for the first 6 seconds of fixed time, then
			// 3; circle points use 1.5.
			if(Time.fixedTime< 6)
			{
				smooth = 1f;
			}
			else
			{
				smooth = 3f;
			}
		}
		Vector3 relCameraPosNorm = player.position + relCameraPos;
		
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = relCameraPosNorm;
		
		for (int i = 0; i < checkPoints.Length; i++)
		{
			if (ViewingPosCheck (checkPoints[i])) {
				break;
			}
		}
	
		// Eases toward newPos, which ViewingPosCheck sets to the player position plus the current
		// offset.
		transform.position = Vector3.Lerp (transform.position, newPos, smooth * Time.deltaTime);
        
		SmoothLookAt();

	}

	void Update()
	{
		if (isPetrolFull==true)
		{
			// Reads countPetrol from the previous frame; e.g. 10 s after startTimePetrol the bar
			// is 0.7, and it reaches 0 near 33.3 s.
			barDisplay = (1 - countPetrol * 0.03f );
			
		}
		countPetrol =  Time.time - startTimePetrol;		
		

		// isOnlyOnce latches so the empty-tank crash is raised a single time; clearing
		// isPetrolFull also freezes barDisplay.
		if (barDisplay <= 0f && !isOnlyOnce) {
			isOnlyOnce=true;
			isPetrolFull = false ;
			Motorcycle_Controller.crash = false ;
			Motorcycle_Controller.crashed = true;
		}
		
	}
	bool ViewingPosCheck (Vector3 checkPos)
	{
		
		
		newPos = checkPos;
		
		
		
		return true;
	}
	
	void SmoothLookAt ()
	{
		// Aims from a point 4 units left of the camera, so the player sits off-centre in view
		// rather than dead centre.
		Vector3 relPlayerPosition = player.position - (transform.position + new Vector3(-4f,0,0));
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);       //*these are only for displaying player bike in left side around 3to 4 fraction.

        transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth * Time.deltaTime);
	}
	float size;
	public Vector2 sizeFuelBar = new Vector2 (200,40);
	void  OnGUI() {
		ScaleController.setGUIScale ();

        if( !InGameController.SharedInstance.isOutOfFuel && !InGameController.SharedInstance.isDriverDown && !InGameController.SharedInstance.isGamePause)
        {
		GUI.DrawTexture(new Rect(46,12, 277, 50), TEX_DUMMY_FUEL);
        // The group width clips the full texture, e.g. barDisplay 0.5 shows 100 of 200 px.
        GUI.BeginGroup(new Rect(100,30,sizeFuelBar.x * barDisplay,sizeFuelBar.y));
			GUI.DrawTexture(new Rect(0,0,sizeFuelBar.x,sizeFuelBar.y), fullTex);
			GUI.EndGroup();
        }
		size = Screen.width / 35;
		GUIStyle scaledLable = new GUIStyle();
		scaledLable.font = myFont;
		
		scaledLable.normal.textColor = Color.black;
		scaledLable.fontSize = int.Parse (size.ToString());
		
		GUIStyle scaledLable1 = new GUIStyle();
		scaledLable1.font = myFont;
		
		scaledLable1.normal.textColor = Color.black;
		scaledLable1.fontSize = 25;
		
	}
	public static void ResetTimer()
	{
		startTime = Time.time; 
		
	}
	
	/// <summary>
	/// Keeps the current inset size but passes it through ScaleController.scaledRect, anchored at
	/// the origin.
	/// </summary>
	public  void SetToScaleController (GUITexture guiObject) {
		guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, 
		                                                  guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}
	public  void SetToScaledRected (GUITexture guiObject) {
		ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width,guiObject.guiTexture.pixelInset.height,800,320);
		// Width and height come from ScaleController values that the scaledRected call above sets
		// from the inset and 800 x 320.
		guiObject.pixelInset =new Rect(0,0,Screen.width/ScaleController.yDivValue,Screen.width/ScaleController.yValue);
	}		
    public static camer SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(camer)) as camer;
            }

            return _instance;
        }
        set
        {
            _instance = value;
        }

    }

public int X;
public int Y;
public Texture2D TEX_DUMMY_FUEL;

public Font myFont;

public bool isPetrolFull;

public static bool savePoint1;
public static bool savePoint2;

GameObject savePointObj1;
GameObject savePointObj2;

public bool noSavePoints;

public static int currentlevel;

public static camer mee;

public static bool startingAudio;
	
public float barDisplay; //fuel percentage 

public float countPetrol;
public static float startTimePetrol; 

public Texture2D emptyTex;
public Texture2D fullTex;
private float smooth = 3f;
public GameObject bike; 
/// <summary>
/// Guards the fuel-out crash in Update.
/// </summary>
bool isOnlyOnce = false ; 
public static float startTime;
int displaySeconds;
int displayMinutes;
int countDownSeconds;

public GUIStyle pauseStyle;

GUITexture front;
GUITexture back;
GUITexture left;
GUITexture right;
}
