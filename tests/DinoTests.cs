/*
 * Drives the dinosaur build's scenes end to end. Each test makes a fresh Game with the dino flag
 * and feeds it lines such as pref, set, load, wait, click, touch and send. It then reads
 * positions, playing animations and sounds, static script fields, saved prefs, GUI labels and the
 * captured log. Game.Shown asks GameObject.Find, so it is true only for an object active in the
 * hierarchy. Settle runs a further tenth of a second so that a scene change a click asked for has
 * opened before Game.Scene is read.
 */
using UnityEngine;
using Xunit;

public class DinoTests
{
	/// <summary>
	/// GameObject.Find gives null for an absent or inactive object, so this throws
	/// NullReferenceException rather than returning a position.
	/// </summary>
	static Vector3 Place(string name) { return GameObject.Find(name).transform.position; }
	static float Volume(string name) { return Game.Script<AudioSource>(name).volume; }

	[Fact]
	public void MenuIntroGlidesShakesWalksRoarsThenSlidesTheButtonsIn()
	{
		// Waits add up along the intro. At 1.9 s the footsteps are still silent, and by 2.1 s they
		// sound. By 6.1 s the dino walks, and by 7.6 s its roar plays. By 8.1 s the footsteps
		// stop, and by 10.1 s it is roaring. By 15.1 s the title and buttons have slid in, and at
		// 16.1 s the idle sound plays.
		Game game = new Game(true).Run("pref totmoney 900", "pref GunNumber2 true", "load Menu", "wait 1.9");
		Assert.Equal(900, Menu.Money);
		Assert.True(SelectGun.UnlockGuns[1] && !SelectGun.UnlockGuns[0]);
		Assert.Equal(0, Volume("Footstepssound"));
		Assert.InRange(Place("Main Camera").z, -9, -8);
		game.Run("wait 0.2");
		Assert.Equal(1, Volume("Footstepssound"));
		game.Run("wait 4");
		Assert.Equal("Walk", Game.Script<Animation>("Dino").playing);
		Assert.InRange(Place("Dino").z, 4, 19);
		Assert.False(Game.Script<AudioSource>("Dinosound").isPlaying);
		game.Run("wait 1.5");
		Assert.True(Game.Script<AudioSource>("Dinosound").isPlaying);
		game.Run("wait 0.5");
		Assert.Equal(0, Volume("Footstepssound"));
		Assert.False(Game.Shown("play"));
		game.Run("wait 2");
		Assert.Equal("Roaring", Game.Script<Animation>("Dino").playing);
		game.Run("wait 5");
		Assert.Equal(5.09f, Place("Title").y, 0.01f);
		Assert.Equal(0.34f, Place("play").x, 0.01f);
		Assert.Equal(0.84f, Place("Lb").y, 0.01f);
		Assert.Equal("sneep", Game.Script<Animation>("Dino").playing);
		// Compared as strings, so each coordinate need only agree after rounding to one decimal by
		// the "0.0" format.
		Assert.Equal(new Vector3(4, 3, -4).ToString(), Place("Main Camera").ToString());
		game.Run("wait 1");
		Assert.Equal("idleDino", Game.Script<AudioSource>("Dinosound").clip.name);
		Assert.True(Game.Script<AudioSource>("Dinosound").isPlaying);
	}

	[Fact]
	public void MenuButtonsOpenScenesAndSlideTheSettingsPanel()
	{
		// The 15 seconds let the intro end and the buttons settle before the settings button is
		// clicked.
		Game game = new Game(true).Run("load Menu", "wait 15", "click setting", "wait 2.5");
		Assert.Equal(-2.09f, Place("play").y, 0.01f);
		Assert.Equal(0.1f, Place("SettingsBG").y, 0.01f);
		game.Run("click Setting_Close", "wait 3");
		Assert.Equal(-0.05f, Place("play").y, 0.01f);
		Assert.Equal(3.5f, Place("SettingsBG").y, 0.01f);
		game.Run("click store").Settle();
		Assert.Equal("Store", Game.Scene);
		game.Run("load Menu", "wait 15", "click play").Settle();
		Assert.Equal("SelectGun", Game.Scene);
	}

	[Fact]
	public void BriefingShowsTheLevelsTargetAndItsTime()
	{
		// Target times for levels 1 to 10 in order. Exactly one of target1 to target10 must be
		// active, the one matching LevelNum.
		int[] times = { 30, 60, 80, 80, 120, 80, 80, 90, 80, 80 };
		for (int level = 1; level <= 10; level++)
		{
			new Game(true).Run("set SelectLevel.LevelNum " + level, "load LevelTarget");
			Assert.Equal(times[level - 1], LevelTarget.TargetTime);
			for (int other = 1; other <= 10; other++) Assert.Equal(other == level, Game.Shown("target" + other));
		}
		// No LevelNum is set here, so the Game constructor's reset to 1 applies.
		new Game(true).Run("load LevelTarget", "click next").Settle();
		Assert.Equal("Loading", Game.Scene);
	}

	[Fact]
	public void LevelCompleteScoresTheLevelJustPlayedAndSavesTheMoney()
	{
		// Level 3 with 3 unlocked scores 500 and adds TimeScore. For a TimeScore of 250, the total
		// label reads 750, totmoney is saved as 750, and LevelsUnlocked rises to 4.
		Game game = new Game(true).Run("pref LevelsUnlocked 3", "set SelectLevel.LevelNum 3", "load LevelComplete");
		Assert.Equal("Level Score :  500", Engine.Labels[0]);
		Assert.InRange(Menu.TimeScore, 100, 499);
		Assert.Equal("Total Score  :  " + (500 + Menu.TimeScore), Engine.Labels[3]);
		Assert.Equal(500 + Menu.TimeScore, PlayerPrefs.GetInt("totmoney"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(3, SelectLevel.LevelNum);
		// These clicks at bare screen points are expected to change neither the level nor the
		// scene.
		game.Run("wait 2", "click 640 600", "click 640 200");
		Assert.Equal(3, SelectLevel.LevelNum);
		Assert.Equal("LevelComplete", Game.Scene);
		game.Run("click Fb", "click Nextbtn").Settle();
		Assert.Contains("GameConfigs2015.shareNew", game.Log);
		Assert.Equal(4, SelectLevel.LevelNum);
		Assert.Equal("Level4", Loading.levelName);
		Assert.Equal("SelectGun", Game.Scene);
		game.Run("load LevelComplete", "wait 2", "click Home").Settle();
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void OnlyTheFurthestLevelUnlocksTheNextLevelTenIncluded()
	{
		// Level 10, the furthest unlocked, scores 1500 and raises LevelsUnlocked to 11. Replaying
		// level 2 with 6 unlocked scores 750 and leaves 6.
		new Game(true).Run("pref LevelsUnlocked 10", "set SelectLevel.LevelNum 10", "load LevelComplete");
		Assert.Equal("Level Score :  1500", Engine.Labels[0]);
		Assert.Equal(11, PlayerPrefs.GetInt("LevelsUnlocked"));
		new Game(true).Run("pref LevelsUnlocked 6", "set SelectLevel.LevelNum 2", "load LevelComplete");
		Assert.Equal("Level Score :  750", Engine.Labels[0]);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void DinosaursReachingTheZoneFailTheLevelAtItsLimit()
	{
		// Level 1 fails when one dinosaur reaches the zone, and level 2 when two do. Level 3 still
		// goes on after three.
		Game game = new Game(true).Run("set SelectLevel.LevelNum 1", "load Level1");
		Assert.False(Game.Shown("LevelFail"));
		game.Run("touch GameManager dino1");
		Assert.False(Game.Shown("dino1"));
		Assert.True(Game.Shown("LevelFail"));
		game = new Game(true).Run("set SelectLevel.LevelNum 2", "load Level2", "touch GameManager dino1");
		Assert.False(Game.Shown("LevelFail"));
		game.Run("touch GameManager dino2");
		Assert.True(Game.Shown("LevelFail"));
		game = new Game(true).Run("set SelectLevel.LevelNum 3", "load Level3", "touch GameManager dino1", "touch GameManager dino2", "touch GameManager dino3");
		Assert.False(Game.Shown("LevelFail"));
	}

	[Fact]
	public void LevelFailShowsThePanelThenTheButtonsAndRetries()
	{
		// Times count from the Level_Fail message. At 2.1 s the game is paused, by 3.6 s tryagain
		// has slid to (0.43, 0.2), and by 4.1 s the ad hook has logged.
		Game game = new Game(true).Run("load Level4", "send GameManager Level_Fail");
		Assert.True(Game.Shown("LevelFail"));
		Assert.False(Game.Shown("GunView") || Game.Shown("MobileControlls"));
		Assert.Equal("levelFail", Game.Script<AudioSource>("Target").clip.name);
		Assert.True(Game.Script<AudioSource>("Target").isPlaying);
		Assert.False(FPSInputController.Gamepause);
		game.Run("wait 2.1");
		Assert.True(FPSInputController.Gamepause);
		Assert.Equal("", Game.Text("LevelFailText"));
		game.Run("wait 1.5");
		Assert.Equal(0.43f, Place("tryagain").x, 0.01f);
		Assert.Equal(0.2f, Place("tryagain").y, 0.01f);
		game.Run("wait 0.5");
		// The first comes from the level's relay at its start, the second from the ad hook.
		Assert.Equal(2, CountOf(game.Log, "jalteria add in level fail and complete"));
		game.Run("click tryagain").Settle();
		Assert.Equal("SelectGun", Game.Scene);
		// Four seconds let the buttons arrive before home is clicked.
		new Game(true).Run("load Level4", "send GameManager Level_Fail", "wait 4", "click home").Settle();
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void LandMineBlowsUpTheTruckAndFailsTheLevel()
	{
		// The truck sets the mine off at once, and the fail panel comes between 1.4 and 1.6 s. A
		// dinosaur on the mine leaves it visible and the blast unshown, yet still fails the level
		// by 1.6 s.
		Game game = new Game(true).Run("load Level5", "touch landmine truck");
		Assert.True(Game.Shown("Explosion_05(Clone)"));
		Assert.False(Game.Script<Renderer>("landmine").enabled || Game.Script<Renderer>("mineCase").enabled);
		Assert.True(Game.Script<ParticleSystem>("blastEffect").isPlaying);
		Assert.Equal(Place("landmine").ToString(), Place("blastEffect").ToString());
		game.Run("wait 1.4");
		Assert.False(Game.Shown("LevelFail"));
		game.Run("wait 0.2");
		Assert.True(Game.Shown("LevelFail"));
		// The fail message must reach a script; otherwise SendMessage logs that it has no
		// receiver.
		Assert.DoesNotContain("has no receiver", game.Log);
		new Game(true).Run("load Level5", "touch landmine dino1", "wait 1.6");
		Assert.True(Game.Script<Renderer>("landmine").enabled);
		Assert.False(Game.Shown("blastEffect"));
		Assert.True(Game.Shown("LevelFail"));
	}

	[Fact]
	public void RelaySendsOnStartAndOnEachTriggerContact()
	{
		// One "jalteria" line comes from the relay's start, and one more from each trigger
		// contact.
		Game game = new Game(true).Run("load Level6");
		Assert.Equal(1, CountOf(game.Log, "jalteria"));
		game.Run("touch crashRelay truck");
		Assert.Equal(2, CountOf(game.Log, "jalteria"));
	}

	/// <summary>
	/// Counts non-overlapping occurrences by how much shorter the text gets without them. A log
	/// holding "jalteria" (8 characters) twice shrinks by 16, and 16 / 8 = 2. An empty part divides
	/// by zero and throws.
	/// </summary>
	static int CountOf(string text, string part) { return (text.Length - text.Replace(part, "").Length) / part.Length; }
}
