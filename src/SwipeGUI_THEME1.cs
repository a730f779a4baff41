/*
 * Draws one theme card of a swipe carousel with immediate-mode GUI. The card follows its
 * transform's x position and shows that theme's picture from SwipeManager. On an unlocked card, a
 * tap on the picture opens the theme's level scene. On a locked card it shows a lock texture, the
 * unlock price and a buy button instead. Lock state comes from IslevelUnLock, which combines the
 * bought flags in ThemeSelectionController with GameManager's unlocked-theme count, and buying
 * goes through IsPaidTourUnlockFee. The card number is read from the GameObject name in Start, so
 * Start must run before OnGUI uses index.
 */
using UnityEngine;

public class SwipeGUI_THEME1 : MonoBehaviour {
  private Transform mytransform;
  public GUIStyle guiBtnBuy;
  public GUIStyle guiBestDistance;
  public int x, y;
  private float alpha;
  private Vector3 firstTouch, secTouch;
  private float diffTouch;
  private bool isDirectTouch;
  private int levelIndex, index;
  private int NumOfChapter = 1;
  public GUIStyle guiThemeUnlock;

  private void Start() {
    mytransform = transform;
    // The GameObject must be named by a plain integer such as "2", because int.Parse throws on
    // anything else.
    index = int.Parse(mytransform.name);
  }

  private void OnGUI() {
    ScaleController.setGUIScale();
    GUI.depth = 1;

    // Cards whose local x lies outside -1150 (exclusive) to 1150 (inclusive) draw nothing.
    // Returning here, before any BeginGroup, keeps the group calls balanced.
    if (mytransform.localPosition.x <= -1150 || mytransform.localPosition.x > 1150) {
      return;
    }

    if (Input.GetMouseButtonDown(0)) {
      firstTouch = Input.mousePosition;
    }

    if (Input.GetMouseButtonUp(0)) {
      secTouch = Input.mousePosition;
      diffTouch = Vector3.Distance(secTouch, firstTouch);
      if (diffTouch < 11) {
        isDirectTouch = true;
      } else {
        isDirectTouch = false;
      }
    }

    // The outer group shifts everything down 100 GUI units. The inner one shifts it sideways by
    // the transform's world x, so every fixed rectangle below moves with the card as it is swiped.
    GUI.BeginGroup(new Rect(0, 100, 1280, 800));

    GUI.BeginGroup(new Rect(mytransform.position.x, 0, 1280, 800));
    
    if (IslevelUnLock()) {
      // This button is drawn before GUI.enabled is changed, so it stays clickable on a locked card
      // while the picture button below is disabled.
      if (GUI.Button(new Rect(448, 512, 115, 48), string.Empty, guiBtnBuy)) {
        IsPaidTourUnlockFee(index);
        if (!GameManager.SharedInstance.isMusicPause) {
          SoundController.SharedInstance.playSound(2f);
        }
      }
    }

    // Disables the picture button on locked cards. GUI.enabled is set back to true at the end so
    // later GUI code is unaffected.
    GUI.enabled = IslevelUnLock() ? false : true; 

    Rect r = new Rect(150, 9, 759, 479);
    GUI.DrawTexture(new Rect(r), SwipeManager.SharedInstance.levels[index]);   

    // An invisible button covers the picture. A tap swaps menu music for in-game music and loads
    // the scene named from index, e.g. index 2 gives "MR3DLevel-2".
    if (GUI.Button(new Rect(r), string.Empty, GUIStyle.none)) {
      if (gameConfigs.mee) {
        gameConfigs.mee.runActions(gameConfigs.INGAME_page);
      }
      GameManager.SharedInstance.isLoading = true;
      if (!GameManager.SharedInstance.isMusicPause) {
        SoundManager.playReplaceSound(SOUND_CLIP.MENU_BG, SOUND_CLIP.INGAME_BG, 0.5f);
      }
      Application.LoadLevel("MR3DLevel-" + index.ToString());
      if (!GameManager.SharedInstance.isMusicPause) {
        SoundController.SharedInstance.playSound(2f);
      }
    }

    if (!IslevelUnLock()) {
      // Themes 0 to 4 each have their own best-distance field, and the line appears only once that
      // value is nonzero.
      if (GameManager.SharedInstance.BestDistance1 != 0 && index == 0) {
        GUI.Label(new Rect(383, 400, 100, 100), "Best Distance : " + GameManager.SharedInstance.BestDistance1 + "m", guiBestDistance);
      }
      if (GameManager.SharedInstance.BestDistance2 != 0 && index == 1) {
        GUI.Label(new Rect(383, 400, 100, 100), "Best Distance : " + GameManager.SharedInstance.BestDistance2 + "m", guiBestDistance);
      }
      if (GameManager.SharedInstance.BestDistance3 != 0 && index == 2) {
        GUI.Label(new Rect(383, 400, 100, 100), "Best Distance : " + GameManager.SharedInstance.BestDistance3 + "m", guiBestDistance);
      }
      if (GameManager.SharedInstance.BestDistance4 != 0 && index == 3) {
        GUI.Label(new Rect(383, 400, 100, 100), "Best Distance : " + GameManager.SharedInstance.BestDistance4 + "m", guiBestDistance);
      }
      if (GameManager.SharedInstance.BestDistance5 != 0 && index == 4) {
        GUI.Label(new Rect(383, 400, 100, 100), "Best Distance : " + GameManager.SharedInstance.BestDistance5 + "m", guiBestDistance);
      }
      // The goal line indexes ThemeDistance by the theme's current level number. For example,
      // levelNumberTheme1 = 3 shows "Level 3 : Reach " followed by ThemeDistance[3] and "m".
      if (index == 0) {
        GUI.Label(new Rect(383, 339, 100, 100), "Level " + GameManager.SharedInstance.levelNumberTheme1 + " : Reach " 
                  + GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme1] + "m", guiBestDistance);
      }
      if (index == 1) {
        GUI.Label(new Rect(383, 339, 100, 100), "Level " + GameManager.SharedInstance.levelNumberTheme2 + " : Reach "
                  + GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme2] + "m", guiBestDistance);
      }
      if (index == 2) {
        GUI.Label(new Rect(383, 339, 100, 100), "Level " + GameManager.SharedInstance.levelNumberTheme3 + " : Reach "
                  + GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme3] + "m", guiBestDistance);
      }
      if (index == 3) {
        GUI.Label(new Rect(383, 339, 100, 100), "Level " + GameManager.SharedInstance.levelNumberTheme4 + " : Reach "
                  + GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme4] + "m", guiBestDistance);
      }
      if (index == 4) {
        GUI.Label(new Rect(383, 339, 100, 100), "Level " + GameManager.SharedInstance.levelNumberTheme5 + " : Reach "
                  + GameManager.SharedInstance.ThemeDistance[GameManager.SharedInstance.levelNumberTheme5] + "m", guiBestDistance);
      }
    }

    if (IslevelUnLock()) {
      GUI.DrawTexture(new Rect(r), SwipeManager.SharedInstance.TEX_LOCK);
      // Draws this card's price from ThemeUnlockAmount on top of the lock texture.
      GUI.Label(new Rect(440, 412, 500, 100), "" + GameManager.SharedInstance.ThemeUnlockAmount[index], guiThemeUnlock);
    }

    GUI.EndGroup();
    GUI.EndGroup();
    GUI.enabled = true;
  }

  /// <summary>
  /// Returns true while the theme counts as locked. It returns false at once if the theme's
  /// tourListMatch entry is "1". Otherwise it returns true when totalThemesUnlocked is below index
  /// + 1, since NumOfChapter is 1. Example: with 2 themes unlocked, index 1 needs 2 and is open,
  /// while index 2 needs 3 and stays locked.
  /// </summary>
  private bool IslevelUnLock() {
    if (ThemeSelectionController.SharedInstance.tourListMatch[index] == "1") {
      return false;
    }
    if (GameManager.SharedInstance.totalThemesUnlocked < (NumOfChapter * index) + 1) {
      return true;
    }
    return false;
  }
  
  /// <summary>
  /// A price equal to the balance is still paid. Paying 300 out of 500 coins saves 200 under
  /// "TotalCoins" and marks the theme bought. Otherwise the current scene name is stored in
  /// previousLevelName and the Store scene is loaded.
  /// </summary>
  private void IsPaidTourUnlockFee(int sIndex) {
    if (GameManager.SharedInstance.TotalCoins >= GameManager.SharedInstance.ThemeUnlockAmount[sIndex]) {
      GameManager.SharedInstance.TotalCoins = GameManager.SharedInstance.TotalCoins - GameManager.SharedInstance.ThemeUnlockAmount[sIndex];
      PlayerPrefs.SetInt("TotalCoins", GameManager.SharedInstance.TotalCoins);
      ThemeSelectionController.SharedInstance.SetCurrentTourListToDB(sIndex);
    } else {
      GameManager.SharedInstance.previousLevelName = Application.loadedLevelName;
      Application.LoadLevel("Store");
    }
  }
}
