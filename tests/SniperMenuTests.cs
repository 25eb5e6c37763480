/*
 * Runs the menu, level and Loading scenes through the Game command runner. Each test sets prefs or
 * static fields, loads scenes, clicks buttons, sends messages and advances time, then checks what
 * is shown, camAnimScript.currentScene, the music clip and the log. gameConfigs.NoAdsDone is set
 * directly rather than by a command, so the test that changes it restores it itself.
 */
using UnityEngine;
using Xunit;

public class SniperMenuTests
{
	[Fact]
	public void FirstStartReloadsOnceThenShowsTheStartingPanel()
	{
		// With no FirstLoad pref, the menu sets it to 1 and logs "First Load" exactly once in the
		// first second. The starting panel appears only within the next five seconds.
		Game game = new Game().Run("load menu", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("FirstLoad"));
		Assert.Single(game.Log.Split('\n'), line => line.Trim() == "First Load");
		Assert.False(Game.Shown("StartingUI"));
		game.Run("wait 5");
		Assert.True(Game.Shown("StartingUI"));
		Assert.Equal("starting", camAnimScript.currentScene);
	}

	[Fact]
	public void ButtonsMoveBetweenTheMenuScreens()
	{
		// A FirstLoad of 1 skips the first-start path, so tapToContinue works at once and the menu
		// scene is reached after 4.1 seconds.
		Game game = new Game().Run("pref FirstLoad 1", "load menu", "click tapToContinue");
		Assert.True(Game.Shown("cam1"));
		game.Run("wait 4.1");
		Assert.Equal("menu", camAnimScript.currentScene);
		game.Run("click settingsBtn");
		Assert.Equal("settings", camAnimScript.currentScene);
		Assert.True(Game.Shown("cam2"));
		game.Run("click settingBackBtn", "click storeBtn");
		Assert.True(Game.Shown("cam5") && Game.Shown("storePurchase"));
		game.Run("click closeBtn", "click moreGame", "click playBtn");
		Assert.False(Game.Shown("storePurchase"));
		Assert.Contains("OpenURL market://", game.Log);
		Assert.True(Game.Shown("cam3"));
		game.Run("click lvlContinue", "wait 3.3");
		// Gun selection enables the SelectGun script and dims the light below 1.44, the level it
		// returns to when going back to level selection.
		Assert.True(Game.Shown("cam4") && Game.Shown("gunSelUI"));
		Assert.True(Game.Script<SelectGun>("script").enabled);
		Assert.True(Game.Script<Light>("Directional light").intensity < 1.44f);
		game.Run("click gunSelBack");
		Assert.Equal("levelSelection", camAnimScript.currentScene);
		Assert.False(Game.Shown("gunSelUI") || Game.Script<SelectGun>("script").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("BGsound"));
		game.Run("click lvlBack");
		Assert.True(Game.Shown("cam6"));
		Assert.Equal("menu", camAnimScript.currentScene);
	}

	[Fact]
	public void VideoAdShowsOnlyAfterTwoMinutesWithoutTheNoAdsPurchase()
	{
		// The ad is decided when playBtn is pressed. A TestTimer.time1 of 100 shows no ad, 130
		// shows one, and the timer then restarts below 1.
		Game game = new Game().Run("pref FirstLoad 1", "load menu", "click tapToContinue", "wait 4.1", "set TestTimer.time1 100", "click playBtn", "wait 4.3");
		Assert.DoesNotContain("ShowVideoAd", game.Log);
		game = new Game().Run("pref FirstLoad 1", "load menu", "click tapToContinue", "wait 4.1", "set TestTimer.time1 130", "click playBtn", "wait 4.3");
		Assert.Contains("ShowVideoAd", game.Log);
		Assert.True(TestTimer.time1 < 1);
		// NoAdsDone is a string flag that a new Game does not reset. It is set back to "false"
		// before the assertion, so a failure here cannot leave it set for later tests.
		gameConfigs.NoAdsDone = "true";
		game = new Game().Run("pref FirstLoad 1", "load menu", "click tapToContinue", "wait 4.1", "set TestTimer.time1 130", "click playBtn", "wait 4.3");
		gameConfigs.NoAdsDone = "false";
		Assert.DoesNotContain("ShowVideoAd", game.Log);
	}

	[Fact]
	public void MessagesSwitchBetweenGunAndLevelSelectionWithMusicAndLight()
	{
		// Opened after a level win, so the starting panel does not come back in the meantime.
		Game game = new Game().Run("pref FirstLoad 1", "set levelComplete.fromLevelComplete true", "load menu", "send camAnim lvlToGun", "wait 4");
		// lvlToGun moves to gun selection, swaps BGsound to gunMusic and turns the light fully
		// off; GunTolvl reverses all three.
		Assert.Equal("gunSelection", camAnimScript.currentScene);
		Assert.Equal("gunMusic", GameObject.Find("BGsound").GetComponent<AudioSource>().clip.name);
		Assert.True(Game.Script<Light>("Directional light").intensity <= 0);
		game.Run("send camAnim GunTolvl", "wait 3");
		Assert.Equal("levelSelection", camAnimScript.currentScene);
		Assert.Equal("menuMusic", GameObject.Find("BGsound").GetComponent<AudioSource>().clip.name);
		Assert.True(Game.Script<Light>("Directional light").intensity >= 1.44f);
	}

	[Fact]
	public void AfterALevelWinTheMenuOpensAndStaysAtGunSelection()
	{
		Game game = new Game().Run("pref FirstLoad 1", "set levelComplete.fromLevelComplete true", "load menu", "wait 10");
		// With fromLevelComplete set, the menu stays at gun selection for ten seconds, past the
		// point where the starting panel would otherwise appear.
		Assert.Equal("gunSelection", camAnimScript.currentScene);
		Assert.True(Game.Shown("cam4") && Game.Shown("gunSelUI"));
		Assert.False(Game.Shown("StartingUI"));
	}

	[Fact]
	public void OneMusicObjectLastsAcrossMenusUntilALevelOrTruckSelection()
	{
		// A second menu load must still leave exactly one AudioSource object, so the music object
		// carries over rather than being duplicated.
		Game game = new Game().Run("pref FirstLoad 1", "load menu", "load menu");
		Assert.Single(Engine.Objects, go => go.GetComponent<AudioSource>() != null);
		game.Run("pref BGsound 1", "send BGsound SwitchSound");
		Assert.Equal("gunMusic", GameObject.Find("BGsound").GetComponent<AudioSource>().clip.name);
		// TruckSelection, a DBg pref of 1 on the menu, and loading LEVEL1 each hide the music
		// object.
		game.Run("load TruckSelection", "wait 0.1");
		Assert.False(Game.Shown("BGsound"));
		Assert.False(camAnimScript.bgPlaying);
		game.Run("load menu", "pref DBg 1", "wait 0.1");
		Assert.False(Game.Shown("BGsound"));
		game.Run("pref DBg 0", "load menu", "load LEVEL1");
		Assert.False(Game.Shown("BGsound"));
	}

	[Fact]
	public void LevelMusicPicksItsClipAndTheAmbienceNeedsSoundOn()
	{
		// PlaybgSound picks the levelMusicB clip. The ambience stays hidden until the Sound pref
		// is 1, and then it keeps playing past the first second.
		Game game = new Game().Run("pref PlaybgSound 1", "load LEVEL1");
		Assert.Equal("levelMusicB", Game.Script<AudioSource>("levelMusic").clip.name);
		Assert.False(Game.Shown("ambience"));
		game.Run("pref Sound 1", "load LEVEL1");
		Assert.True(Game.Script<AudioSource>("ambience").isPlaying);
		game.Run("wait 1");
		Assert.True(Game.Script<AudioSource>("ambience").isPlaying);
	}

	[Fact]
	public void LoadingOpensItsLevelASecondLaterAndStaysOnAnUnknownName()
	{
		// Loading opens Loading.levelName between 0.9 and 1.2 seconds after it starts. An unknown
		// name leaves it on Loading.
		Game game = new Game().Run("set Loading.levelName LEVEL2", "load Loading", "wait 0.9");
		Assert.Equal("Loading", Game.Scene);
		game.Run("wait 0.3");
		Assert.Equal("LEVEL2", Game.Scene);
		game.Run("set Loading.levelName nowhere", "load Loading", "wait 3");
		Assert.Equal("Loading", Game.Scene);
	}
}
