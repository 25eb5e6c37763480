using UnityEngine;

/// <summary>
/// Counts the seconds since the last video ad.
/// </summary>
public class TestTimer : MonoBehaviour
{
	public static TestTimer instance;
	public static float time1;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		time1 += Time.deltaTime;
	}

	public void ResetTimer()
	{
		time1 = 0;
	}
}
