// The scenes and Resources that the scripts load, as Unity's editor would have saved them: the
// objects, their scripts and inspector fields, and blank placeholder textures, fonts and clips.
// Data only: what the game does, its scripts do. Layout positions are pixels of the 1280 x 800
// screen, origin bottom-left.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		foreach (SOUND_CLIP clip in Enum.GetValues(typeof(SOUND_CLIP)))
			Engine.RegisterAsset("SOUNDS/" + clip, new AudioClip(clip.ToString(), clip.ToString().EndsWith("_BG") ? 60 : 1));
		Engine.RegisterPrefab("Playerbike0", Bike);
		Engine.RegisterScene("MAIN_MENU", MainMenu);
		Engine.RegisterScene("BikeSelection", ThemeSelection);
		Engine.RegisterScene("Settings", Settings);
		Engine.RegisterScene("Store", Store);
		for (int i = 0; i < 5; i++) Engine.RegisterScene("MR3DLevel-" + i, Level);
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, 0, 0);
		return go;
	}

	static Texture2D Blank(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	static GUITexture Tex(string name, float x, float y, float width, float height, Transform parent = null)
	{
		GUITexture texture = Obj(name, parent).AddComponent<GUITexture>();
		texture.transform.position = new Vector3(x / 1280, y / 800, 0);
		texture.transform.localScale = Vector3.zero;
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = Blank(name);
		return texture;
	}

	/// <summary>A panel with its script; each GUITexture is a child, set on the script's field of that name if it has one.</summary>
	static T Panel<T>(string name, params (string, float, float, float, float)[] textures) where T : MonoBehaviour
	{
		T script = Obj(name).AddComponent<T>();
		foreach ((string texture, float x, float y, float width, float height) in textures) {
			GUITexture made = Tex(texture, x, y, width, height, script.transform);
			System.Reflection.FieldInfo field = typeof(T).GetField(texture);
			if (field != null) field.SetValue(script, made);
		}
		return script;
	}

	static void MainMenu()
	{
		GameObject manager = Obj("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.loading = Blank("loading");
		manager.AddComponent<SoundManager>();
		manager.AddComponent<SoundController>();
		AudioSource music = Obj("BGSound", manager.transform).AddComponent<AudioSource>();
		music.clip = Resources.Load("SOUNDS/" + SOUND_CLIP.MENU_BG) as AudioClip;
		music.loop = true;
		music.Play();
		game.BGSoundTransform = music.transform;
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Obj("MainUIController").AddComponent<MainUIController>();
		Tex("TEX_TITLE_BG", 0, 0, 1280, 800);
		Tex("TEX_CLOUD1", 40, 640, 220, 110);
		Tex("TEX_CLOUD2", 360, 680, 220, 110);
		Tex("TEX_CLOUD3", 700, 650, 220, 110);
		Tex("TEX_CLOUD4", 1020, 690, 220, 110);
		Tex("TEX_TITLE", 340, 300, 600, 200);
		Tex("BTN_START", 540, 120, 200, 90);
	}

	static void ThemeSelection()
	{
		Obj("ThemeSelectionController").AddComponent<ThemeSelectionController>();
		Tex("TEX_BG", 0, 0, 1280, 800);
		Tex("TEX_THEME_SELECTION", 390, 700, 500, 90);
		Tex("BTN_BACK", 20, 690, 100, 90);
		Tex("BTN_SETTINGS", 1030, 10, 100, 80);
		Tex("BTN_MORE_GAMES", 1160, 10, 100, 80);
		Tex("TEX_COIN", 1040, 718, 60, 60);
		SwipeManager swipe = Obj("SwipeManager").AddComponent<SwipeManager>();
		swipe.LevelMaxValue = 1;
		swipe.maxXPos = 4 * 1280;
		swipe.TEX_LOCK = Blank("TEX_LOCK");
		swipe.levels = new Texture2D[5];
		swipe.obj = new Transform[5];
		for (int i = 0; i < 5; i++) {
			swipe.levels[i] = Blank("THEME" + (i + 1));
			swipe.obj[i] = Obj(i.ToString()).AddComponent<SwipeGUI_THEME1>().transform;
		}
		Obj("SwipeControl").AddComponent<SwipeControl>();
	}

	static void Settings()
	{
		SettingsController settings = Obj("SettingsController").AddComponent<SettingsController>();
		Tex("TEX_BG", 0, 0, 1280, 800);
		Tex("TEX_WINDOW", 240, 100, 800, 560);
		Tex("TEX_SETTINGS", 440, 680, 400, 90);
		Tex("BTN_BACK", 20, 690, 100, 90);
		settings.BTN_SOUND_ON = Tex("BTN_SOUND_ON", 560, 380, 160, 100);
		settings.BTN_SOUND_OFF = Tex("BTN_SOUND_OFF", 560, 380, 160, 100);
		Tex("BTN_MORE_GAMES", 400, 200, 160, 100);
		Tex("BTN_SHARE", 720, 200, 160, 100);
	}

	static void Store()
	{
		Obj("StoreController").AddComponent<StoreController>();
		Tex("TEX_BG", 0, 0, 1280, 800);
		Tex("TEX_WINDOW", 240, 100, 800, 560);
		Tex("TEX_STORE", 440, 680, 400, 90);
		Tex("BTN_BACK", 20, 690, 100, 90);
		Tex("BTN_MORE_GAMES", 1160, 10, 100, 80);
		SwipeManagerStore store = Obj("SwipeManagerStore").AddComponent<SwipeManagerStore>();
		store.maxXPos = 2 * 1280;
		store.obj = new Transform[3];
		for (int i = 0; i < 3; i++) store.obj[i] = Obj("item" + i).transform;
		Obj("SwipeControlStore").AddComponent<SwipeControlStore>();
	}

	static void Trigger(string name, float x)
	{
		Collider trigger = Obj(name, null, x).AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(2, 20, 20);
	}

	/// <summary>The road runs along world x; the bike prefab is turned so that its local z points there.</summary>
	static void Level()
	{
		camer follow = Obj("Main Camera").AddComponent<camer>();
		follow.TEX_DUMMY_FUEL = Blank("TEX_DUMMY_FUEL");
		follow.fullTex = Blank("fullTex");
		follow.emptyTex = Blank("emptyTex");
		follow.myFont = new Font();
		Transform btns = Obj("btns").transform;
		Tex("Acceleration", 1100, 20, 150, 150, btns).gameObject.AddComponent<accelarate>();
		Tex("back", 930, 20, 150, 150, btns);
		Tex("tiltleft", 20, 20, 150, 150, btns);
		Tex("tiltright", 190, 20, 150, 150, btns);
		Trigger("playerPoint", 0);
		Trigger("circle", 150);
		Trigger("SavePoint1", 300);
		Trigger("SavePoint2", 700);

		InGameController game = Obj("InGameController").AddComponent<InGameController>();
		game.TEX_DISTANCE_HUD = Blank("TEX_DISTANCE_HUD");
		game.TEX_COIN_HUD = Blank("TEX_COIN_HUD");
		game.levelFail_OutOfFuel = Panel<OutOfFuelController>("levelFail_OutOfFuel", ("TEX_VEHICLE_BG", 0, 0, 1280, 800),
			("TEX_WINDOW", 240, 100, 800, 600), ("TEX_OUT_OF_FUEL", 440, 620, 400, 90), ("TEX_DISTANCE", 560, 520, 200, 60),
			("TEX_COINS", 560, 420, 200, 60), ("TEX_BEST_DISTANCE", 560, 360, 200, 60), ("BTN_RESET", 380, 230, 120, 90),
			("BTN_HOME", 520, 230, 120, 90), ("BTN_MORE_GAMES", 660, 230, 120, 90), ("BTN_SHARE", 800, 230, 120, 90),
			("BTN_FB", 380, 120, 120, 90), ("BTN_WATSAPP", 520, 120, 120, 90)).gameObject;
		game.levelFail_DriverDown = Panel<DriverDownController>("levelFail_DriverDown", ("TEX_VEHICLE_BG_DRIVER", 0, 0, 1280, 800),
			("TEX_WINDOW_DRIVER", 240, 100, 800, 600), ("TEX_DRIVER_DOWN", 440, 620, 400, 90), ("TEX_DISTANCE_DRIVER", 560, 520, 200, 60),
			("TEX_COINS_DRIVER", 560, 420, 200, 60), ("TEX_BEST_DISTANCE_DRIVER", 560, 360, 200, 60), ("BTN_RESET_DRIVER", 380, 230, 120, 90),
			("BTN_HOME_DRIVER", 520, 230, 120, 90), ("BTN_MORE_GAMES_DRIVER", 660, 230, 120, 90), ("BTN_SHARE", 800, 230, 120, 90),
			("BTN_FB_DRIVER", 380, 120, 120, 90), ("BTN_WATSAPP_DRIVER", 520, 120, 120, 90)).gameObject;
		game.gamePause = Panel<GamePauseController>("gamePause", ("TEX_VEHICLE_BG", 0, 0, 1280, 800),
			("TEX_PAUSE_WINDOW", 340, 250, 600, 400), ("BTN_RESET_DRIVER", 400, 350, 120, 90), ("BTN_HOME_DRIVER", 560, 350, 120, 90),
			("BTN_MORE_GAMES_DRIVER", 720, 350, 120, 90), ("BTN_CLOSE", 860, 460, 80, 80)).gameObject;

		PatternManager patterns = Obj("PatternManager").AddComponent<PatternManager>();
		patterns.Patterns = new PatternScript[8];
		for (int i = 0; i < 8; i++) {
			PatternScript section = patterns.Patterns[i] = Obj("Pattern" + i).AddComponent<PatternScript>();
			section.tail = Obj("tail", section.transform).transform;
			section.head = Obj("head", section.transform, 100).transform;
			section.gameObject.AddComponent<PatternController>();
			Collider trigger = section.gameObject.AddComponent<Collider>();
			trigger.isTrigger = true;
			trigger.center = new Vector3(50, 0, 0);
			trigger.size = new Vector3(2, 40, 40);
			section.gameObject.SetActive(i == 0);
		}

		GameObject ground = Obj("Ground");
		ground.AddComponent<Renderer>().materials = new[] { new Material() };
		ground.AddComponent<TextureMover>();
		SkyObjectMover cloud = Obj("Cloud", null, -50).AddComponent<SkyObjectMover>();
		cloud.speed = 2;
		cloud.startPostion = -50;
		cloud.endPostion = 50;
		Obj("WindMillWheel").AddComponent<WindMillWheelRotate>();

		pauseScreen overlay = Panel<pauseScreen>("pauseScreen", ("reset", 300, 560, 100, 80), ("mute", 420, 560, 100, 80),
			("home", 540, 560, 100, 80), ("Tgame", 660, 560, 100, 80), ("closebutton", 780, 560, 100, 80), ("helpClose", 900, 560, 100, 80));
		GameObject.Find("mute").AddComponent<mute>();
		overlay.gameObject.AddComponent<forpause>().menu = overlay.gameObject;
		overlay.gameObject.AddComponent<helpPop>();

		loadRotater sign = Obj("Loading").AddComponent<loadRotater>();
		sign.bg = Tex("loadingBg", 560, 660, 160, 120).gameObject;
		sign.loadingTxt = Obj("loadingText").AddComponent<TextMesh>();
		Obj("bullet").AddComponent<DestroyBullet>();
	}

	/// <summary>Prefab Playerbike0: the root rides with Motorcycle_Controller; child 0 is the body that the camera follows.</summary>
	static void Bike(GameObject root)
	{
		root.transform.rotation = Quaternion.Euler(0, 90, 0);
		root.AddComponent<Motorcycle_Controller>();
		GameObject body = Obj("body", root.transform);
		body.tag = "Player";
		body.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		body.AddComponent<camTrigger>();
	}
}
