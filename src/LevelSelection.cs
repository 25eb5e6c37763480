using UnityEngine;

/// <summary>
/// The sniper game's level choice and scores, shared by the menu, the level and the result screens.
/// </summary>
public class LevelSelection : MonoBehaviour
{
	public static int clickedLevel = 1;
	// The furthest level reached, as saved by the result screens.
	public static int unlockLevels = PlayerPrefs.GetInt("unlockLevels", 1);
	public static int levelScore;
	public static int totalScore;
}
