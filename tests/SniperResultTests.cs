/*
 * Checks the result screens (levelComplete, gamewin, GameWin_ and levelFailed) after a level. They
 * score the level from LevelSelection.clickedLevel, levelScript.currentTarget and, for GameWin_,
 * the timerClass time left. They then add to the TotalMoney and TotalScore prefs, unlock levels,
 * and route next, home and retry through the Loading scene. Settle and a 1.2 second wait let the
 * Loading hop finish before the final scene is checked.
 */
using UnityEngine;
using Xunit;

public class SniperResultTests
{
	[Fact]
	public void LevelCompleteScoresTheLevelAndAddsItToTheTotals()
	{
		// Level 1 gives a bonus of 50 × 1 × 3 = 150. The score is 150 + 3 targets × 150 + 1000 =
		// 1600. The total money goes from 100 to 1700.
		Game game = new Game().Run("pref TotalMoney 100", "set LevelSelection.clickedLevel 1", "set levelScript.currentTarget 3", "load levelComplete");
		Assert.Equal("LEVEL SCORE:1600", Game.Text("levelScoreTxt"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1600, PlayerPrefs.GetInt("TotalScore"));
		Assert.Contains("PlayGameServices.submitScore leaderboard_1 1600", game.Log);
	}

	[Fact]
	public void EachLevelTierHasItsTimeBonusMultiplier()
	{
		int[] multipliers = { 3, 4, 5, 6, 6 };
		for (int level = 1; level <= 5; level++)
		{
			new Game().Run("set LevelSelection.clickedLevel " + level, "set levelScript.currentTarget 2", "load levelComplete");
			// The bonus is 50 × level × tier multiplier, and with two targets the score is bonus +
			// 2 × bonus + 1000 × level. For level 2 that is 400 + 800 + 2000 = 3200.
			int bonus = 50 * level * multipliers[level - 1];
			Assert.Equal("LEVEL SCORE:" + (bonus + 2 * bonus + 1000 * level), Game.Text("levelScoreTxt"));
		}
	}

	[Fact]
	public void OnlyTheFurthestLevelUnlocksTheNext()
	{
		new Game().Run("set LevelSelection.clickedLevel 1", "load levelComplete");
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		// Replaying level 2 while level 4 is already unlocked leaves both unlockLevels and
		// currentLevel unchanged.
		new Game().Run("pref unlockLevels 4", "pref currentLevel 3", "set LevelSelection.unlockLevels 4", "set LevelSelection.clickedLevel 2", "load levelComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
	}

	[Fact]
	public void LevelCompleteButtonsGoOnHomeOrShare()
	{
		Game game = new Game().Run("set LevelSelection.clickedLevel 3", "load levelComplete", "click fbShare");
		Assert.Contains("GameConfigs2015.Share", game.Log);
		// next advances clickedLevel from 3 to 4 but passes through Loading to the menu. home
		// keeps clickedLevel and sets Loading.levelName to "menu".
		game.Run("click next").Settle();
		Assert.Equal(4, LevelSelection.clickedLevel);
		Assert.Equal("Loading", Game.Scene);
		game.Run("wait 1.2");
		Assert.Equal("menu", Game.Scene);
		game.Run("load levelComplete", "click home").Settle();
		Assert.Equal(4, LevelSelection.clickedLevel);
		Assert.Equal("menu", Loading.levelName);
		Assert.Equal("Loading", Game.Scene);
	}

	[Fact]
	public void GameWinScoresLevelTenAndUnlocks()
	{
		Game game = new Game().Run("set LevelSelection.clickedLevel 10", "set LevelSelection.unlockLevels 10", "set levelScript.currentTarget 30", "load gamewin");
		// 103000 = 3000 + 30 × 3000 + 10000, with the bonus 50 × 10 × 6, so level 10 uses the same
		// multiplier of 6 as level 5.
		Assert.Equal("LEVEL SCORE:103000", Game.Text("levelScoreTxt"));
		Assert.Equal(103000, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(11, PlayerPrefs.GetInt("unlockLevels"));
		game.Run("click next").Settle();
		Assert.Equal(11, LevelSelection.clickedLevel);
		Assert.Equal("Loading", Game.Scene);
		game.Run("load gamewin", "click home").Settle();
		Assert.Equal(11, LevelSelection.clickedLevel);
		Assert.Equal("menu", Loading.levelName);
	}

	[Fact]
	public void StoryWinTakesItsMultiplierFromTheTimeLeft()
	{
		new Game().Run("set LevelSelection.clickedLevel 2", "set levelScript.currentTarget 5", "set timerClass.minuteRemaining 1", "set timerClass.timeRemaining 20", "load GameWin_");
		// 3800 fits bonus + 5 × bonus + 2000 with a bonus of 300, against the 100 that the same 20
		// seconds give without the extra minute.
		Assert.Equal("LEVEL SCORE:3800", Game.Text("levelScoreTxt"));
		new Game().Run("set LevelSelection.clickedLevel 2", "set levelScript.currentTarget 5", "set timerClass.timeRemaining 40", "load GameWin_");
		Assert.Equal("200", Game.Text("timeBonusScoreTxt"));
		new Game().Run("set LevelSelection.clickedLevel 2", "set levelScript.currentTarget 5", "set timerClass.timeRemaining 20", "load GameWin_");
		Assert.Equal("100", Game.Text("timeBonusScoreTxt"));
		// Unlike the other win screens, GameWin_ leaves unlockLevels at its default of 0.
		Assert.Equal(0, PlayerPrefs.GetInt("unlockLevels"));
		// Level 1 time bonuses by seconds left: 40 gives 150, 30 gives 100 and 10 gives 50. Level
		// 2 gives 200 for 40 and 100 for 20.
		string[] secondsAndBonus = { "40 150", "30 100", "10 50" };
		foreach (string pair in secondsAndBonus)
		{
			new Game().Run("set LevelSelection.clickedLevel 1", "set timerClass.timeRemaining " + pair.Split(' ')[0], "load GameWin_");
			Assert.Equal(pair.Split(' ')[1], Game.Text("timeBonusScoreTxt"));
		}
	}

	[Fact]
	public void StoryWinNextGoesToGunSelectionAndHomeToTheMenu()
	{
		Game game = new Game().Run("set LevelSelection.clickedLevel 2", "load GameWin_", "click next").Settle().Run("wait 1.2");
		Assert.Equal(3, LevelSelection.clickedLevel);
		Assert.Equal("SelectGun", Game.Scene);
		game.Run("load GameWin_", "click home").Settle().Run("wait 1.2");
		Assert.Equal("menu", Game.Scene);
	}

	[Fact]
	public void EveryWayBackToTheMenuAfterALevelBringsBackItsMusic()
	{
		string[] screens = { "levelComplete home", "levelFailed home", "gamewin next", "gamewin home", "GameWin_ home" };
		foreach (string screen in screens)
		{
			string[] button = screen.Split(' ');
			// LEVEL1 and acceptBtn come first so the menu music has been stopped by a level, and
			// each exit must start it again with menuMusic.
			Game game = new Game().Run("load LEVEL1", "click acceptBtn", "load " + button[0], "wait 0.5", "click " + button[1], "wait 2");
			Assert.Equal("menu", Game.Scene);
			// The screen string is the assertion message, so a failure names which exit lost the
			// music.
			Assert.True(Game.Script<AudioSource>("BGsound").isPlaying, screen);
			Assert.Equal("menuMusic", Game.Script<AudioSource>("BGsound").clip.name);
			game.Run("send camAnim lvlToGun");
			Assert.Equal("gunMusic", Game.Script<AudioSource>("BGsound").clip.name);
			Assert.DoesNotContain("Exception", game.Log);
		}
	}

	[Fact]
	public void LevelFailedShowsTheMoneyAndRetriesTheSameLevel()
	{
		// levelFailed shows TotalMoney without changing it, and retry reloads the same
		// clickedLevel as LEVEL6.
		Game game = new Game().Run("pref TotalMoney 2500", "set LevelSelection.clickedLevel 6", "load levelFailed");
		Assert.Equal("2500", Game.Text("totalMoney"));
		Assert.Equal(2500, PlayerPrefs.GetInt("TotalMoney"));
		game.Run("click home").Settle().Run("wait 1.2");
		Assert.Equal("menu", Game.Scene);
		game.Run("load levelFailed", "click retry").Settle().Run("wait 1.2");
		Assert.Equal("LEVEL6", Game.Scene);
	}
}
