using UnityEngine;

/// <summary>
/// Counts the level's time down from minutes and seconds, on scaled time, so it waits while the
/// intro holds the time scale at 0. It stops at 0:00.
/// </summary>
public class timerClass : MonoBehaviour
{
	public int minutes = 2;
	public float seconds;
	public static int minuteRemaining;
	// Seconds left within the current minute.
	public static float timeRemaining;

	void Start()
	{
		minuteRemaining = minutes;
		timeRemaining = seconds;
	}

	void Update()
	{
		timeRemaining -= Time.deltaTime;
		if (timeRemaining < 0)
		{
			if (minuteRemaining > 0)
			{
				minuteRemaining--;
				timeRemaining += 60;
			}
			else
			{
				timeRemaining = 0;
			}
		}
	}
}
