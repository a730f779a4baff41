/*
 * Runs the theme-selection screen: it scales its fixed GUITextures, handles taps on the back,
 * settings and more-games buttons, and draws the coin total. It also holds the per-theme bought
 * flags that SwipeGUI_THEME1 reads. The flags are strings "1" or "0" in tourListMatch, saved to
 * PlayerPrefs as one '#'-joined string under "tournamentMatch2". Start either seeds them on a
 * first run or reloads them. SetCurrentTourListToDB is the write path used when a theme is bought.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThemeSelectionController : MonoBehaviour {
  private GUITexture TEX_BG;
  private GUITexture TEX_THEME_SELECTION;
  private GUITexture BTN_BACK, BTN_MORE_GAMES, BTN_SETTINGS;
  private GUITexture TEX_COIN;
  
  public int x, y;
  public GUIStyle guiTotalCoins;
    
  /// <summary>
  /// Holds one entry per theme, indexed by theme number, where "1" means bought. Readers index it
  /// directly, so it must hold an entry for every card.
  /// </summary>
  public List<string> tourListMatch = new List<string>();
  private string tourMatch = string.Empty;
  private string[] CurrentTournament;
  private static ThemeSelectionController _instance = null;

  public static ThemeSelectionController SharedInstance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType(typeof(ThemeSelectionController)) as ThemeSelectionController;
      }
      return _instance;
    }
    set {
      _instance = value;
    }
  }
  
  private void Start() {
    SetGUIScale();
    // PlayerPrefs.GetInt returns 0 when the key is absent, so a fresh install takes the seeding
    // branch and later starts read the saved string.
    GetTournamentList(PlayerPrefs.GetInt("SetToTourListToPlayerPref2"));
  }

  private void Update() {
    if (Input.GetMouseButtonDown(0)) {
      TapControl(Input.mousePosition);
    }
  }

  public void SetToScaleController(GUITexture guiObject) {
    guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
  }

  public void SetToScaledRected(GUITexture guiObject) {
    ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800.0f, 320.0f);
    guiObject.pixelInset = new Rect(0f, 0f, (Screen.width / ScaleController.yDivValue), (Screen.width / ScaleController.yValue));
  }
  
  /// <summary>
  /// Each object is found by its exact name and must carry a GUITexture. The references are kept
  /// for hit-testing in TapControl.
  /// </summary>
  private void SetGUIScale() {
    BTN_BACK = GameObject.Find("BTN_BACK").guiTexture;
    SetToScaleController(BTN_BACK);

    TEX_BG = GameObject.Find("TEX_BG").guiTexture;
    SetToScaleController(TEX_BG);

    TEX_THEME_SELECTION = GameObject.Find("TEX_THEME_SELECTION").guiTexture;
    SetToScaleController(TEX_THEME_SELECTION);

    BTN_MORE_GAMES = GameObject.Find("BTN_MORE_GAMES").guiTexture;
    SetToScaleController(BTN_MORE_GAMES);

    BTN_SETTINGS = GameObject.Find("BTN_SETTINGS").guiTexture;
    SetToScaleController(BTN_SETTINGS);

    TEX_COIN = GameObject.Find("TEX_COIN").guiTexture;
    SetToScaleController(TEX_COIN);
  }

  /// <summary>
  /// The three tests are separate ifs, so a tap inside overlapping rectangles would run each
  /// matching action in turn.
  /// </summary>
  private void TapControl(Vector2 mPosition) {
    if (BTN_BACK.GetScreenRect().Contains(mPosition)) {
      Application.LoadLevel("BikeSelection");
      if (!GameManager.SharedInstance.isMusicPause) {
        SoundController.SharedInstance.playSound(2f);
      }
    }
    if (BTN_SETTINGS.GetScreenRect().Contains(mPosition)) {
      GameManager.SharedInstance.previousLevelName = Application.loadedLevelName;
      Application.LoadLevel("Settings");
      if (!GameManager.SharedInstance.isMusicPause) {
        SoundController.SharedInstance.playSound(2f);
      }
    }
    if (BTN_MORE_GAMES.GetScreenRect().Contains(mPosition)) {
      if (!GameManager.SharedInstance.isMusicPause) {
        SoundController.SharedInstance.playSound(2f);
      }
      GameConfigs2015.moreGames();
    }
  }

  private void GetTournamentList(int tCurrentValue) {
    // Any value other than 0 or 1 leaves tourListMatch untouched.
    switch (tCurrentValue) {
      case 0:
        SetToTourListToPlayerPref();
        break;
      
      case 1:
        GetCurrentTourListFromDB();
        break;
    }
  }
  
  /// <summary>
  /// Seeds five themes with only the first bought and saves them as "1#0#0#0#0". It then sets the
  /// flag to 1 so later starts load instead of seeding again. The loop adds '#' after every entry,
  /// and TrimEnd removes the trailing one.
  /// </summary>
  private void SetToTourListToPlayerPref() {
    tourListMatch.Add("1");
    tourListMatch.Add("0");
    tourListMatch.Add("0");
    tourListMatch.Add("0");
    tourListMatch.Add("0");

    var tString = string.Empty;

    foreach (string strngValue in tourListMatch) {
      tString = tString + strngValue + "#";  
    }
    
    tourMatch = tString;
    tourMatch = tourMatch.TrimEnd(new char[] { '#' });
    PlayerPrefs.SetString("tournamentMatch2", tourMatch);
    PlayerPrefs.SetInt("SetToTourListToPlayerPref2", 1);
  }

  /// <summary>
  /// Clears the list first, so if "tournamentMatch2" is missing the list stays empty. Otherwise
  /// Split restores one entry per saved flag, e.g. "1#0#1" gives "1", "0" and "1".
  /// </summary>
  private void GetCurrentTourListFromDB() {
    tourListMatch.Clear();
    if (PlayerPrefs.HasKey("tournamentMatch2")) {
      tourMatch = PlayerPrefs.GetString("tournamentMatch2");
      CurrentTournament = tourMatch.Split(new char[] { '#' });
      foreach (string strngValue in CurrentTournament) {
        tourListMatch.Add(strngValue);
      }
    }
  }

  /// <summary>
  /// Marks theme tIndex as bought and rewrites the whole saved string, e.g. index 2 turns
  /// "1#0#0#0#0" into "1#0#1#0#0". The list never grows here, so tIndex must name an existing
  /// entry.
  /// </summary>
  public void SetCurrentTourListToDB(int tIndex) {
    tourListMatch[tIndex] = "1"; 
    var tString = string.Empty;
    
    foreach (string strngValue in tourListMatch) {
      tString = tString + strngValue + "#";  
    }
    
    tourMatch = tString;
    tourMatch = tourMatch.TrimEnd(new char[] { '#' });
    PlayerPrefs.SetString("tournamentMatch2", tourMatch);    
 }
  
  private void SetToAnimationButton(GameObject gObject, float fadeDelay, float scaleDelay, int eIndex) {
    switch (eIndex) {
      case 0:
        iTween.FadeTo(gObject.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", fadeDelay));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", scaleDelay, "volume", 1.0));
        break;

      case 1:
        iTween.FadeTo(gObject.gameObject, iTween.Hash("alpha", 0.8, "time", 0.1, "delay", fadeDelay, "easetype", "easeOutQuint"));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", scaleDelay, "volume", 2.0, "easetype", "easeOutQuint"));
        break;
    }
  }

  private void scaleIn() { }

  private void scaleOut() { }

  private void OnGUI() {
    ScaleController.setGUIScale();
    GUI.Label(new Rect(1110, 22, 200, 100), string.Empty + GameManager.SharedInstance.TotalCoins, guiTotalCoins);
  }
}
