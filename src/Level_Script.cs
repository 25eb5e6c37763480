using UnityEngine;

/// <summary>
/// The level's soldier spawn slots; a soldier frees its slot when it dies.
/// </summary>
public class Level_Script : MonoBehaviour
{
	public static Level_Script instance;
	public static int myRandomPos;
	public bool[] filledPos;

	void Awake()
	{
		instance = this;
	}
}
