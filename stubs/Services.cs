// Stand-ins for outside services the scripts call, which cannot be had here: the sign-in and
// leaderboard service (PlayGameServices, GSConfig), the ads and sharing managers (gameConfigs,
// GameConfigs2015) and the more-games web view (WebViewTest). Each logs its calls and does nothing
// more; the no-ads purchase flag answers unpaid.
using UnityEngine;

public static class PlayGameServices
{
	public static void submitScore(string leaderboardId, long score)
	{
		Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
	}
}

public static class GSConfig
{
	public static string LB_1 = "leaderboard_1";

	public static void checkAchievments(int level)
	{
		Debug.Log("GSConfig.checkAchievments " + level);
	}
}

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public const string MENU_page = "MENU_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	/// <summary>The no-ads purchase: unpaid here; only a test may set it.</summary>
	public static string NoAdsDone = "false";

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page)
	{
		Debug.Log("gameConfigs.runActions " + page);
	}

	public void hideGplusBar()
	{
		Debug.Log("gameConfigs.hideGplusBar");
	}
}

public class GameConfigs2015 : MonoBehaviour
{
	public static GameConfigs2015 mee;

	void Awake()
	{
		mee = this;
	}

	public static void ShowVideoAd()
	{
		Debug.Log("GameConfigs2015.ShowVideoAd");
	}

	public static void shareNew()
	{
		Debug.Log("GameConfigs2015.shareNew");
	}

	public void Share()
	{
		Debug.Log("GameConfigs2015.Share");
	}
}

public class WebViewTest : MonoBehaviour
{
	public static bool ismoreGamesShowing;
}
