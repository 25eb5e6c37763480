using UnityEngine;
using static Scene;

/// <summary>
/// The sniper game's build: menu, Loading, LEVEL1..LEVEL10, the result screens and two empty scenes.
/// </summary>
public static class SniperScenes
{
	/// <summary>
	/// Eleven names, so the row of boxes below runs from x -5 to 5.
	/// </summary>
	static readonly string[] menuButtons = { "tapToContinue", "playBtn", "settingsBtn", "moreGame", "leaderboard", "achivement",
		"storeBtn", "settingBackBtn", "lvlContinue", "lvlBack", "gunSelBack" };

	public static void Register()
	{
		Engine.AddScene("menu", Menu);
		Engine.AddScene("Loading", Scene.Loading);
		for (int level = 1; level <= 10; level++) Engine.AddScene("LEVEL" + level, Level);
		// Each lambda passes its own scene name, which Results uses to pick the button and the
		// script.
		Engine.AddScene("levelComplete", () => Results("levelComplete"));
		Engine.AddScene("gamewin", () => Results("gamewin"));
		Engine.AddScene("GameWin_", () => Results("GameWin_"));
		Engine.AddScene("levelFailed", () => Results("levelFailed"));
		Engine.AddScene("SelectGun", () => { });
		Engine.AddScene("TruckSelection", () => { });
	}

	static void Menu()
	{
		// All eight are tagged MainCamera and stand at the default 0, 0, -10; camAnimScript
		// receives them in index order.
		GameObject[] cams = new GameObject[8];
		for (int i = 0; i < cams.Length; i++) cams[i] = Cam("cam" + i, true).gameObject;
		// The buttons of the 3D menu stand in a row, one unit apart, each under its own pixels.
		for (int i = 0; i < menuButtons.Length; i++) Solid(menuButtons[i], i - 5, 0).GetComponent<Collider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		GameObject store = Obj("storePurchase");
		// The three buy buttons sit at x 0.1, 0.4 and 0.7 under storePurchase.
		GUITexture[] buy = { Tex("buyBtn1", 0.1f, 0.2f, parent: store), Tex("buyBtn2", 0.4f, 0.2f, parent: store), Tex("buyBtn3", 0.7f, 0.2f, parent: store) };
		Obj("script").AddComponent<SelectGun>();
		foreach (string panel in new[] { "MenuUI", "SettingsUI", "StartingUI", "LevelSelUI", "gunSelUI" }) Obj(panel);
		Obj("Directional light").AddComponent<Light>().intensity = 1.44f;
		BgSounds music = Obj("BGsound").AddComponent<BgSounds>();
		music.a = Clip("menuMusic");
		music.b = Clip("gunMusic");
		music.vol = 1;
		Obj("TestTimer").AddComponent<TestTimer>();
		Obj("gameConfigs").AddComponent<gameConfigs>();
		camAnimScript menu = Obj("camAnim").AddComponent<camAnimScript>();
		menu.cams = cams;
		menu.storePurchase = store;
		menu.storeBg = Tex("storeBg", 0.02f, 0.05f, parent: store);
		menu.blackBg = Tex("blackBg", 0, 0, parent: store);
		menu.closeBtn = Tex("closeBtn", 0.9f, 0.85f, parent: store);
		menu.buyStoreBtns = buy;
	}

	static void Level()
	{
		// The soldiers come first, so that they find the health bar before the level hides it.
		Obj("dumyDest", 0, 0, 5);
		Solid("eneTrigger", 0, 0, 10, true).GetComponent<Collider>().size = new Vector3(10, 4, 1);
		for (int i = 1; i <= 3; i++)
		{
			GameObject enemy = Obj("enemy" + i, (i - 2) * 3, 0, 30);
			// filledpos 0, 1 and 2 are indices into Level_Script.filledPos, whose three slots
			// start filled below.
			enemy.AddComponent<AS_BulletHiter>().filledpos = i - 1;
			GameObject body = Solid("soldier" + i, (i - 2) * 3, 0, 30, false, enemy);
			body.AddComponent<Animation>();
			CharController1 soldier = body.AddComponent<CharController1>();
			// Each soldier's own camera is not main; it is the body's child, at the soldier's x, y
			// 2 and z 28.
			soldier.cam = Cam("soldierCam" + i, false, (i - 2) * 3, 2, 28, body);
			soldier.tweenPos = Obj("tweenPos" + i, (i - 2) * 3, 1, 20, enemy).transform;
			// The tween target lies 10 units nearer along z than the soldier and is tilted 10
			// degrees about x.
			soldier.tweenPos.eulerAngles = new Vector3(10, 0, 0);
			soldier.shootAi = Clip("enemyShot");
		}
		Obj("Script").AddComponent<Level_Script>().filledPos = new bool[] { true, true, true };
		Obj("healthBar").AddComponent<HealthBar>();
		Cam("Main Camera", true);
		Cam("cameraLc", false);
		Obj("PlayerN");
		Obj("MobileControlls");
		Obj("GunView");
		Text("HeadShotTxt");
		Tex("l1", 0.2f, 0.8f);
		Tex("helpPopup", 0.2f, 0.5f);
		GameObject intro = Obj("introPanel");
		GUITexture[] notes = new GUITexture[10];
		// note1 to note10 share one place, and levelScript receives them in that order.
		for (int i = 0; i < notes.Length; i++) notes[i] = Tex("note" + (i + 1), 0.3f, 0.5f);
		levelScript level = Obj("LevelScript").AddComponent<levelScript>();
		level.gameObject.AddComponent<timerClass>();
		level.introPanel = intro;
		// acceptBtn is built inside the intro panel but left out of introHelp.
		level.introHelp = new[] { Tex("introHelp", 0.2f, 0.4f, parent: intro) };
		Tex("acceptBtn", 0.47f, 0.2f, parent: intro);
		level.notes = notes;
		level.targetTxt = Text("targetTxt");
		level.youFailed = Tex("youFailed", 0.2f, 0.6f);
		level.shootingBtn = Obj("shootingBtn");
		playBgSound music = Obj("levelMusic").AddComponent<playBgSound>();
		music.a = Clip("levelMusicA");
		music.b = Clip("levelMusicB");
		music.vol = 1;
		BGOtherH ambience = Obj("ambience").AddComponent<BGOtherH>();
		ambience.a = Clip("wind");
		ambience.bgLoop = true;
	}

	/// <summary>The result screens share their pictures, texts and buttons; each uses those it looks up.</summary>
	static void Results(string screen)
	{
		Tex("blackbg", 0, 0);
		Tex("bg", 0.2f, 0.1f);
		Tex("title", 0.3f, 0.85f);
		Tex("achvmnt", 0.05f, 0.8f);
		Tex("leader", 0.2f, 0.8f);
		Tex("fbShare", 0.35f, 0.25f);
		foreach (string text in new[] { "timeBonusScoreTxt", "currentTargetTxt", "headShotTxt", "levelBonusTxt", "levelScoreTxt", "moneyTxt", "totalMoney" })
			Text(text);
		// Only levelFailed gets a retry button; the other three get next.
		Tex(screen == "levelFailed" ? "retry" : "next", 0.6f, 0.1f);
		Tex("home", 0.1f, 0.1f);
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Obj("GameConfigs2015").AddComponent<GameConfigs2015>();
		GameObject script = Obj(screen);
		// The four scene names differ, so exactly one script is added.
		if (screen == "levelComplete") script.AddComponent<levelComplete>();
		if (screen == "gamewin") script.AddComponent<gamewin>();
		if (screen == "GameWin_") script.AddComponent<GameWin_>();
		if (screen == "levelFailed") script.AddComponent<levelFailed>();
	}
}
