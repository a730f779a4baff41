/*
 * Lays out a row of transforms as a horizontal carousel driven by SwipeControl. Start configures
 * SwipeControl's touch area and number of stops, and Update repositions every item each frame from
 * SwipeControl's smoothValue.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour {
  public float minXPos = 0, xDist;
  public float maxXPos = 115;
  public Transform[] obj = new Transform[]{ };
  public Texture2D[] levels;
  public Texture2D TEX_LOCK;
  public Texture2D TEX_GLOW;
  public int selectedIndex;
  public int LevelMaxValue;

  private static SwipeManager _instance = null;
  private float swipeSmoothFactor = 1;

  public static SwipeManager SharedInstance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType(typeof(SwipeManager)) as SwipeManager;
      }
      return _instance;
    }
  }

  void Start() {
    xDist = maxXPos - minXPos;

    SwipeControl.SharedInstance.skipAutoSetup = true;
    SwipeControl.SharedInstance.clickEdgeToSwitch = false;
    SwipeControl.SharedInstance.SetMouseRect(ScaleController.scaledRect(0, 95, 1280, 500));
    SwipeControl.SharedInstance.NumberOfLevel = obj.Length;
    // maxValue is the last stop: the item count minus LevelMaxValue. It must be positive, because
    // swipeSmoothFactor = 1 / maxValue becomes infinite at zero. Example: 5 items with
    // LevelMaxValue 1 give maxValue 4 and a factor of 0.25.
    SwipeControl.SharedInstance.maxValue = SwipeControl.SharedInstance.NumberOfLevel - LevelMaxValue;
    SwipeControl.SharedInstance.partWidth = 1280 / SwipeControl.SharedInstance.maxValue;
    SwipeControl.SharedInstance.Setup();
    swipeSmoothFactor = 1f / SwipeControl.SharedInstance.maxValue;
  }

  void Update() {
    for (int i = 0; i < SwipeControl.SharedInstance.NumberOfLevel; i++) {
      // x = minXPos + (i - smoothValue) * xDist * factor. With xDist 115 and a factor of 0.25,
      // items sit 28.75 apart, and at smoothValue 2 item 2 lands on minXPos. The next assignment
      // sets y to 1 for the item at smoothValue, falling linearly to 0 at one stop away.
      obj[i].position = new Vector3(minXPos + i * (xDist * swipeSmoothFactor) - SwipeControl.SharedInstance.smoothValue * swipeSmoothFactor * xDist,
                                    obj[i].position.y,
                                    obj[i].position.z);
      obj[i].position = new Vector3(obj[i].position.x, 1f * (1 - Mathf.Clamp(Mathf.Abs(i - SwipeControl.SharedInstance.smoothValue), 0, 1)), obj[i].position.z);
    }
  }
}
