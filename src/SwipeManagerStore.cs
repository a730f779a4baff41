/*
 * Lays out the store's row of transforms as a swipeable carousel. Start configures
 * SwipeControlStore with one stop per item, and Update places and raises each item every frame
 * from SwipeControlStore's smoothValue.
 */
using UnityEngine;

public class SwipeManagerStore : MonoBehaviour {
  public float minXPos = 0, xDist;
  public float maxXPos = 115;
  public Transform[] obj = new Transform[]{ };
  public Texture2D[] levels;
  public Texture2D TEX_LOCK;
  public Texture2D TEX_GLOW;
  public int selectedIndex;
  public int XPOS, YPOS, WDTH, HGTH;
  
  private static SwipeManagerStore _instance = null;
  private float swipeSmoothFactor = 1;

  public static SwipeManagerStore SharedInstance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType(typeof(SwipeManagerStore)) as SwipeManagerStore;
      }
      return _instance;
    }
  }

  void Start() {
    xDist = maxXPos - minXPos;

    SwipeControlStore.SharedInstance.skipAutoSetup = true;
    SwipeControlStore.SharedInstance.clickEdgeToSwitch = false;
    SwipeControlStore.SharedInstance.SetMouseRect(ScaleController.scaledRect(0, 95, 1280, 500));
    SwipeControlStore.SharedInstance.NumberOfLevel = obj.Length;
    // Using count - 1 stops lets the last item reach minXPos. A single item makes maxValue 0 and
    // swipeSmoothFactor infinite. Example: 3 items give maxValue 2 and a factor of 0.5.
    SwipeControlStore.SharedInstance.maxValue = SwipeControlStore.SharedInstance.NumberOfLevel - 1;
    SwipeControlStore.SharedInstance.partWidth = 1280 / SwipeControlStore.SharedInstance.maxValue;
    SwipeControlStore.SharedInstance.Setup();
    swipeSmoothFactor = 1f / SwipeControlStore.SharedInstance.maxValue;
  }

  void Update() {
    for (int i = 0; i < SwipeControlStore.SharedInstance.NumberOfLevel; i++) {
      // Each item goes to minXPos + (i - smoothValue) * xDist / maxValue. With minXPos 0, xDist
      // 115, 3 items and smoothValue 1, the items land at -57.5, 0 and 57.5.
      obj[i].position = new Vector3(minXPos + i * (xDist * swipeSmoothFactor)
                                    - SwipeControlStore.SharedInstance.smoothValue * swipeSmoothFactor * xDist,
                                    obj[i].position.y,
                                    obj[i].position.z);
      // y = 1 - clamp(|i - smoothValue|, 0, 1) raises the item nearest smoothValue. At smoothValue
      // 0.5, items 0 and 1 both sit at 0.5.
      obj[i].position = new Vector3(obj[i].position.x, 1f * (1 - Mathf.Clamp(Mathf.Abs(i - SwipeControlStore.SharedInstance.smoothValue), 0, 1)), obj[i].position.z);
    }
  }
}
