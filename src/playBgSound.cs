/*
 * Adds a looping source that starts clip a in Awake and sets camAnimScript.bgPlaying. Start then
 * plays a or b according to PlaybgSound; any other value leaves a playing.
 */
using UnityEngine;

public class playBgSound : MonoBehaviour
{
	private AudioSource bg;	
	public AudioClip a,b;
	public float vol;
	
	void Awake()
	{
		bg=gameObject.AddComponent<AudioSource>();
		bg.playOnAwake=true;
		bg.clip=a;
		bg.loop=true;
		bg.volume=vol;
		bg.panLevel = Random.Range(0.5f, 0.95f);
		camAnimScript.bgPlaying=true;
		bg.loop=true;
		bg.Play();
		bg.panLevel=0;
    }

	void Start ()
	{
		SwitchSound();
    }
 
	void SwitchSound()
	{
		switch (PlayerPrefs.GetInt("PlaybgSound")) 
		{
		case 0:
			bg.clip=a;
			bg.loop=true;
			bg.Play();
			break;
		case 1:
			bg.clip=b;
			bg.loop=true;
			bg.Play();
			break;
		}
	}
}
