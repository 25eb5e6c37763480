/*
 * Drives the sniper build, a Game made without the dino flag. Time holds at zero until acceptBtn
 * is clicked. The tests cover the kill target set per level, soldiers taking cover, shooting,
 * hurting and dying, player health, and the minutes-and-seconds timer. PlayLevel sets the clicked
 * level, loads the matching LEVEL scene and accepts the intro, so the level is already running.
 */
using UnityEngine;
using Xunit;

public class SniperLevelTests
{
	static Game PlayLevel(int level)
	{
		return new Game().Run("set LevelSelection.clickedLevel " + level, "load LEVEL" + level, "click acceptBtn");
	}

	[Fact]
	public void TimeStandsStillUntilTheIntroIsAccepted()
	{
		Game game = new Game().Run("load LEVEL1", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Shown("healthBar") || Game.Shown("MobileControlls"));
		Assert.Equal(30f, GameObject.Find("soldier1").transform.position.z, 0.5f);
		game.Run("click acceptBtn", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Shown("healthBar") && Game.Shown("MobileControlls") && Game.Shown("GunView"));
		Assert.False(Game.Shown("introPanel"));
	}

	[Fact]
	public void EachLevelSetsItsKillTarget()
	{
		// Kill targets for levels 1 to 10. A clickedLevel of 11 loaded into LEVEL1 must fall back
		// to level 1's target of 3, with no exception, and still start time on accept.
		int[] targets = { 3, 5, 7, 10, 12, 15, 17, 20, 25, 30 };
		for (int level = 1; level <= 10; level++)
		{
			new Game().Run("set LevelSelection.clickedLevel " + level, "load LEVEL" + level);
			Assert.Equal("Kill " + targets[level - 1] + " Enemies.", Game.Text("targetTxt"));
		}
		Game game = new Game().Run("set LevelSelection.clickedLevel 11", "load LEVEL1", "click acceptBtn");
		Assert.Equal("Kill 3 Enemies.", Game.Text("targetTxt"));
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("Exception", game.Log);
	}

	[Fact]
	public void ReachingTheTargetShowsTheLevelsNoteThenTheResultScreen()
	{
		// Level 2's target is 5, so one kill from 4 meets it. note2 comes on between 1.9 and 2.2 s
		// while note3 stays off, and levelComplete has opened by 5.2 s. Level 10 opens gamewin
		// instead.
		Game game = PlayLevel(2).Run("set levelScript.currentTarget 4", "send soldier1 die");
		Assert.Equal(5, levelScript.currentTarget);
		game.Run("wait 1.9");
		Assert.False(Game.Script<GUITexture>("note2").enabled);
		game.Run("wait 0.3");
		Assert.True(Game.Script<GUITexture>("note2").enabled);
		Assert.False(Game.Script<GUITexture>("note3").enabled);
		game.Run("wait 3");
		Assert.Equal("levelComplete", Game.Scene);
		PlayLevel(10).Run("set levelScript.currentTarget 29", "send soldier1 die", "wait 6");
		Assert.Equal("gamewin", Game.Scene);
	}

	[Fact]
	public void SoldierRunsToCoverHidesAndShoots()
	{
		Game game = PlayLevel(1).Run("wait 2");
		Vector3 position = GameObject.Find("soldier2").transform.position;
		Assert.InRange(position.z, 24, 26);
		game.Run("touch soldier2 eneTrigger", "wait 1");
		Assert.Equal("hide", Game.Script<Animation>("soldier2").playing);
		Assert.Equal(position.z, GameObject.Find("soldier2").transform.position.z, 0.5f);
		// Polls in 4-second steps, up to 40 s, until the hidden soldier's first shot lands for 5
		// health.
		for (int i = 0; i < 10 && levelScript.playerHealth == 100; i++) game.Run("wait 4");
		Assert.Equal(95, levelScript.playerHealth);
	}

	[Fact]
	public void ShotsHurtMoreAfterLevelThree()
	{
		// The same shoot message costs 5 health at level 3 and 10 at level 4.
		PlayLevel(3).Run("send soldier1 shoot");
		Assert.Equal(95, levelScript.playerHealth);
		PlayLevel(4).Run("send soldier1 shoot");
		Assert.Equal(90, levelScript.playerHealth);
	}

	[Fact]
	public void HurtShowsTheSoldiersCameraForTwoSeconds()
	{
		Game game = PlayLevel(1).Run("send soldier1 hurt");
		Assert.True(Game.Shown("soldierCam1"));
		game.Run("wait 2.1");
		Assert.False(Game.Shown("soldierCam1"));
	}

	[Fact]
	public void DyingFreesTheSlotCountsTheKillFliesTheCameraAndRemovesTheSoldier()
	{
		Game game = PlayLevel(1).Run("send soldier2 die");
		// soldier2's slot is index 1 and is freed, while soldier1's slot 0 stays filled.
		Assert.False(Level_Script.instance.filledPos[1]);
		Assert.True(Level_Script.instance.filledPos[0]);
		Assert.Equal(1, levelScript.currentTarget);
		Assert.Equal(0.5f, Time.timeScale);
		// soldierCam2 is shown at 3.9 s and gone by 4.2 s, when time returns to 1. The enemy2 body
		// lasts until the next 3 s pass.
		game.Run("wait 3.9");
		Assert.True(Game.Shown("soldierCam2"));
		Assert.Equal(20f, GameObject.Find("soldierCam2").transform.position.z, 0.5f);
		Assert.Equal(10f, GameObject.Find("soldierCam2").transform.eulerAngles.x, 0.5f);
		game.Run("wait 0.3");
		Assert.False(Game.Shown("soldierCam2"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Shown("enemy2"));
		game.Run("wait 3");
		Assert.False(Game.Shown("enemy2"));
	}

	[Fact]
	public void HealthRunningOutFailsTheLevel()
	{
		// From 20, each CheckForHelath 10 takes 10. At 10 play goes on. At 0 youFailed shows, the
		// health bar goes, and levelFailed opens within 2.1 s.
		Game game = PlayLevel(5).Run("set levelScript.playerHealth 20", "send healthBar CheckForHelath 10");
		Assert.Equal(10, levelScript.playerHealth);
		Assert.False(Game.Script<GUITexture>("youFailed").enabled);
		game.Run("send healthBar CheckForHelath 10");
		Assert.True(Game.Script<GUITexture>("youFailed").enabled);
		Assert.False(Game.Shown("healthBar"));
		game.Run("wait 2.1");
		Assert.Equal("levelFailed", Game.Scene);
	}

	[Fact]
	public void TimerCountsDownOnlyWhilePlayingAndStopsAtZero()
	{
		// Before accept the clock stays at 1 minute 60 seconds. One second of play makes it 59,
		// and 60 more make it 0 minutes 59. After 70 more both stop at 0 instead of going below.
		Game game = new Game().Run("load LEVEL1", "wait 3");
		Assert.Equal(1, timerClass.minuteRemaining);
		Assert.Equal(60f, timerClass.timeRemaining, 0.1f);
		game.Run("click acceptBtn", "wait 1");
		Assert.Equal(59f, timerClass.timeRemaining, 0.1f);
		game.Run("wait 60");
		Assert.Equal(0, timerClass.minuteRemaining);
		Assert.Equal(59f, timerClass.timeRemaining, 0.1f);
		game.Run("wait 70");
		Assert.Equal(0, timerClass.minuteRemaining);
		Assert.Equal(0, timerClass.timeRemaining);
	}
}
