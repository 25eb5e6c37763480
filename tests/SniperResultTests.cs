using UnityEngine;
using Xunit;

public class SniperResultTests
{
	[Fact]
	public void LevelCompleteScoresTheLevelAndAddsItToTheTotals()
	{
		Game game = new Game().Run("pref TotalMoney 100", "set LevelSelection.clickedLevel 1", "set levelScript.currentTarget 3", "load levelComplete");
		Assert.Equal("LEVEL SCORE:1600", Game.Text("levelScoreTxt"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1600, PlayerPrefs.GetInt("TotalScore"));
	}
}
