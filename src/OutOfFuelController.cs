/*
 * Drives the BTN_ and TEX_ textures of the levelFail_OutOfFuel panel. At start each of its twelve
 * textures is rescaled through ScaleController, and every left-click press goes to TapControl.
 * TapControl acts only while InGameController's levelFail_OutOfFuel object is active in the
 * hierarchy. BTN_RESET reloads GameManager's level and BTN_HOME loads MAIN_MENU; both refill the
 * fuel state on camer, set Time.timeScale to 1 and swap the level-fail clip for background music
 * unless music is paused. BTN_MORE_GAMES and BTN_SHARE hand off to GameConfigs2015, while BTN_FB
 * and BTN_WATSAPP are scaled but never tested for taps.
 */
using System;
using UnityEngine;

public class OutOfFuelController : MonoBehaviour
{
    private static OutOfFuelController _instance = null;
    public GUITexture BTN_SHARE;
    public GUITexture BTN_FB;
    public GUITexture BTN_RESET;
    public GUITexture BTN_WATSAPP;
    public GUITexture BTN_MORE_GAMES;
    public GUITexture BTN_HOME;
    public GUITexture TEX_WINDOW;
    public GUITexture TEX_COINS;
    public GUITexture TEX_DISTANCE;
    public GUITexture TEX_BEST_DISTANCE;
    public GUITexture TEX_OUT_OF_FUEL;
    public GUITexture TEX_VEHICLE_BG;

    /// <summary>
    /// Finds the controller in the scene on first read and caches it; if none exists it returns
    /// null and searches again on the next read. The setter replaces the cached reference.
    /// </summary>
    public static OutOfFuelController SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = UnityEngine.Object.FindObjectOfType(typeof(OutOfFuelController)) as OutOfFuelController;
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        // All twelve textures are rescaled once here, before Update can test any click against
        // their screen rects.
        this.SetGUIScale();
        this.SetToiTweenEffect();
    }

    // Update is called once per frame
    private void Update()
    {
        // True only in the frame the primary button goes down, so a held press fires a single tap.
        if (Input.GetMouseButtonDown(0))
        {
            this.TapControl(Input.mousePosition);
        }
    }

    public void SetToScaleController(GUITexture guiObject)
    {
        // Keeps the texture's current inset width and height, moves the offset to 0,0 and uses the
        // rect that ScaleController.scaledRect returns.
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }

    public void SetToScaledRected(GUITexture guiObject)
    {
        // Width and height both come from Screen.width, divided by ScaleController.yDivValue and
        // yValue, which are read after scaledRected has run with the texture size and 800 by 320;
        // for example Screen.width 1280 with yDivValue 4 gives a width of 320.
        ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 800, 320);
        guiObject.pixelInset = new Rect(0, 0, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);
    }

    private void SetGUIScale()
    {
        this.SetToScaleController(this.BTN_FB);
        this.SetToScaleController(this.BTN_SHARE);
        this.SetToScaleController(this.BTN_RESET);
        this.SetToScaleController(this.BTN_WATSAPP);

        this.SetToScaleController(this.BTN_MORE_GAMES);
        this.SetToScaleController(this.BTN_HOME);

        this.SetToScaleController(this.TEX_WINDOW);
        this.SetToScaleController(this.TEX_COINS);
        this.SetToScaleController(this.TEX_DISTANCE);
        this.SetToScaleController(this.TEX_BEST_DISTANCE);
        this.SetToScaleController(this.TEX_OUT_OF_FUEL);
        this.SetToScaleController(this.TEX_VEHICLE_BG);
    }

    /// <summary>
    /// Each of the four blocks re-checks that the panel is active and tests the click against one
    /// button's screen rect; a click outside all four rects does nothing.
    /// </summary>
    private void TapControl(Vector2 mPosition)
    {
        if (InGameController.SharedInstance.levelFail_OutOfFuel.activeInHierarchy)
        {
            GUIElement tmp_btn1 = this.BTN_RESET as GUIElement;
            if (tmp_btn1.GetScreenRect().Contains(mPosition))
            {
                if (!GameManager.SharedInstance.isMusicPause)
                {
                    SoundController.SharedInstance.playSound(2f);
                }

                // Marks GameManager as loading and refills fuel, stamping the fuel timer with the
                // current time, before the level is reloaded by name.
                GameManager.SharedInstance.isLoading = true;
                camer.SharedInstance.isPetrolFull = true;
                camer.startTimePetrol = Time.time;
                Application.LoadLevel(GameManager.SharedInstance.levelName);

                if (!GameManager.SharedInstance.isMusicPause)
                {
                    // Replaces the level-fail clip with in-game music at 0.5, whereas the menu
                    // music below uses 1.
                    SoundManager.playReplaceSound(SOUND_CLIP.LEVEL_FAIL, SOUND_CLIP.INGAME_BG, 0.5f);
                }
                // Restores normal speed so the reloaded scene does not keep a changed time scale.
                Time.timeScale = 1;
            }
        }

        if (InGameController.SharedInstance.levelFail_OutOfFuel.activeInHierarchy)
        {
            GUIElement tmp_btn21 = this.BTN_HOME as GUIElement;
            if (tmp_btn21.GetScreenRect().Contains(mPosition))
            {
                if (!GameManager.SharedInstance.isMusicPause)
                {
                    SoundController.SharedInstance.playSound(2f);
                }
                // The INGAME_page actions run only when mee is set, and they run before fuel and
                // time scale are reset and MAIN_MENU loads.
                if (gameConfigs.mee)
                {
                    gameConfigs.mee.runActions(gameConfigs.INGAME_page);
                }
                camer.SharedInstance.isPetrolFull = true;
                camer.startTimePetrol = Time.time;
                Time.timeScale = 1;
                Application.LoadLevel("MAIN_MENU");

                if (!GameManager.SharedInstance.isMusicPause)
                {
                    SoundManager.playReplaceSound(SOUND_CLIP.LEVEL_FAIL, SOUND_CLIP.MENU_BG, 1f);
                }
            }
        }

        if (InGameController.SharedInstance.levelFail_OutOfFuel.activeInHierarchy)
        {
            GUIElement tmp_btn31 = this.BTN_MORE_GAMES as GUIElement;
            if (tmp_btn31.GetScreenRect().Contains(mPosition))
            {
                if (!GameManager.SharedInstance.isMusicPause)
                {
                    SoundController.SharedInstance.playSound(2f);
                }
                // Only plays the click sound and delegates, so the panel stays open and the time
                // scale is left as it is.
                GameConfigs2015.moreGames();
            }
        }

        if (InGameController.SharedInstance.levelFail_OutOfFuel.activeInHierarchy)
        {
            GUIElement tmp_btn41 = this.BTN_SHARE as GUIElement;
            if (tmp_btn41.GetScreenRect().Contains(mPosition))
            {
                if (!GameManager.SharedInstance.isMusicPause)
                {
                    SoundController.SharedInstance.playSound(2f);
                }
                GameConfigs2015.shareNew();
            }
        }
    }

    private void SetToiTweenEffect()
    {
    }

    /// <summary>
    /// Tweens a button out with iTween. Index 0 fades to alpha 0.5 over 0.5 s and shrinks to zero
    /// over 0.2 s. Index 1 fades to 0.8 over 0.1 s and shrinks the same way, both with
    /// easeOutQuint. Any other index does nothing, and the fade and the scale each wait for their
    /// own delay.
    /// </summary>
    private void SetToAnimationButton(GameObject gObject, float fadeDelay, float scaleDelay, int eIndex)
    {
        switch (eIndex)
        {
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

    private void scaleIn()
    {
    }

    private void scaleOut()
    {
    }
}
