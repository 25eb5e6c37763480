using UnityEngine;

/// <summary>
/// On the object "healthBar": takes each shot's damage from the player's health and fails the
/// level when it runs out.
/// </summary>
public class HealthBar : MonoBehaviour
{
	void CheckForHelath(int damage)
	{
		levelScript.playerHealth -= damage;
		if (levelScript.playerHealth <= 0)
		{
			levelScript.mee.LevelFailedBeforePopup();
		}
	}
}
