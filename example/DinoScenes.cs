using UnityEngine;
using static Scene;

/// <summary>
/// The dinosaur game's build: Menu, LevelTarget, Loading, Level1..Level10, LevelComplete and two
/// empty scenes. GUITextures that the scripts fit with GUIUtils have insets laid out for 800 x 480.
/// </summary>
public static class DinoScenes
{
	/// <summary>
	/// Build indices follow this order: Menu is 0, LevelTarget 1, Loading 2, Level1 to Level10 are
	/// 3 to 12, and LevelComplete is 13. All ten levels run the same Level method, so their objects
	/// are identical.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("LevelTarget", LevelTarget);
		// Qualified, because a bare Loading would name the script class Loading rather than the
		// Scene method.
		Engine.AddScene("Loading", Scene.Loading);
		for (int level = 1; level <= 10; level++) Engine.AddScene("Level" + level, Level);
		Engine.AddScene("LevelComplete", LevelComplete);
		// Loading an empty scene only clears the objects that are not marked kept.
		Engine.AddScene("SelectGun", () => { });
		Engine.AddScene("Store", () => { });
	}

	static void Menu()
	{
		// The buttons wait below and beside the screen until the intro slides them in.
		Tex("play", 0.3f, -2.09f, 160, 60).pixelInset = new Rect(0, 60, 160, 60);
		Tex("store", 0.15f, -0.4f).pixelInset = new Rect(0, 60, 100, 60);
		Tex("moregames", 0.76f, -1.37f).pixelInset = new Rect(0, 60, 100, 60);
		Tex("setting", 0, -0.98f).pixelInset = new Rect(10, 60, 80, 60);
		Tex("Ach", 0.05f, 2, 50, 50);
		Tex("Lb", 0.15f, 2, 50, 50);
		Tex("SettingsBG", 0.07f, 3.5f, 600, 300);
		Tex("SettingTitle", 2, 0.825f, 200, 50);
		Tex("Setting_Close", 1.5f, 0.68f, 50, 50);
		Tex("Sound_icon", -2, 0, 60, 60).pixelInset = new Rect(300, 200, 60, 60);
		Obj("Settingpage");
		Obj("Title", 130, 20, 114);
		Obj("Cube1", 0, 4, -15);
		Obj("Cube2", 0, 3, -8);
		Obj("Cube3", 2, 3, -6);
		Obj("Cube4", 4, 3, -4);
		Obj("Cube5", 0, 0, 2);
		Obj("dinocube", 0, 0, 4);
		GameObject dino = Obj("Dino", 0, 0, 20);
		dino.AddComponent<Animation>();
		Obj("Footstepssound").AddComponent<AudioSource>().Play();
		Obj("Dinosound").AddComponent<AudioSource>().clip = Clip("roar");
		Camera cam = Cam("Main Camera", true, 0, 5, -20);
		Menu menu = cam.gameObject.AddComponent<Menu>();
		menu.Myself = dino.transform;
		// Engine.Asset takes DustEffect out of the world, so Show no longer lists it and Menu
		// holds it only as a template.
		menu.DustEffect = Engine.Asset(Obj("DustEffect"));
		menu.shake = 0.5f;
		menu.Idledinosound = Clip("idleDino");
		menu.loadingCube = Obj("loadingCube");
	}

	static void LevelTarget()
	{
		Text("TargetText");
		// All ten briefing pictures share one place and size.
		for (int level = 1; level <= 10; level++) Tex("target" + level, 0.3f, 0.4f, 300, 150);
		LevelTarget briefing = Obj("LevelTarget").AddComponent<LevelTarget>();
		briefing.next = Tex("next", 0.8f, 0.05f, 192, 72);
		briefing.Dino = Obj("Dino").transform;
	}

	static void Level()
	{
		Cam("Main Camera", true);
		Obj("MobileControlls");
		Obj("GunView");
		Obj("Target").AddComponent<AudioSource>();
		GameObject panel = Obj("LevelFail");
		Tex("LevelFailBg", 0.18f, -1, 500, 300, panel);
		Tex("home", 0.21f, -1, 120, 50, panel);
		Tex("tryagain", 0.43f, -1, 120, 50, panel);
		Tex("moregames", 0.67f, -1, 120, 50, panel);
		Text("LevelFailText", panel).text = "LEVEL FAILED";
		// A trigger, so Host's touch command sends the GameManager OnTriggerEnter rather than
		// OnCollisionEnter.
		GameObject manager = Solid("GameManager", 0, 0, -5, true);
		manager.tag = "GameManager";
		manager.GetComponent<Collider>().size = new Vector3(20, 5, 2);
		manager.AddComponent<LevelFail>().levelfailsound = Clip("levelFail");
		GameObject blast = Obj("blastEffect");
		blast.AddComponent<ParticleSystem>();
		blast.SetActive(false);
		// Registered under its name, so Resources.Load("Explosion_05") returns it even though it
		// is out of the world.
		Engine.Asset(Obj("Explosion_05"), "Explosion_05");
		GameObject mine = Solid("landmine", 0, 0, 20);
		mine.AddComponent<Renderer>();
		Obj("mineCase", 0, 0.2f, 20, mine).AddComponent<Renderer>();
		Landmite landmine = mine.AddComponent<Landmite>();
		landmine.blastEffect = blast.transform;
		landmine.blastClip = Clip("blast");
		Solid("truck", 0, 0, 0);
		// Three Enemy-tagged dinos stand at x 4, 8 and 12, at z 40.
		for (int i = 1; i <= 3; i++) Solid("dino" + i, i * 4, 0, 40).tag = "Enemy";
		OnCrash relay = Solid("crashRelay", 0, 0, 10, true).AddComponent<OnCrash>();
		relay.messageTo = "GameManager";
		relay.MessageWhat = "addComming";
	}

	static void LevelComplete()
	{
		// Off the screen until the screen's tweens bring them in.
		Tex("Home", 0, -0.5f, 100, 40).pixelInset = new Rect(10, 0, 100, 40);
		Tex("More_BT", 0.88f, -0.5f, 80, 40);
		Tex("Nextbtn", 1.2f, 0.4f, 150, 50);
		Tex("Title", 0.31f, 1.2f, 300, 60);
		Tex("Ach", 0.35f, -0.5f, 60, 40);
		Tex("Lb", 0.5f, -0.5f, 60, 40);
		Tex("Fb", 0.65f, -0.5f, 60, 40);
		Tex("Coinsimg", 0.8f, 0.9f, 40, 40);
		Tex("TotCoinsimg", 0.9f, 0.9f, 40, 40);
		LevelComplete screen = Obj("LevelComplete").AddComponent<LevelComplete>();
		screen.guiStyle = new GUIStyle();
		screen.Money = Text("Money");
	}
}
