using UnityEngine;

/// <summary>
/// The dinosaur game's chosen level, read by the briefing, the levels and the result screens.
/// </summary>
public class SelectLevel : MonoBehaviour
{
	public static int LevelNum = 1;
}
