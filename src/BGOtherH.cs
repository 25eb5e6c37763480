/*
 * Plays clip a through an AudioSource added in Awake when the saved Sound setting is 1, and
 * deactivates the object otherwise. With bgLoop set, Update restarts playback whenever it stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour
{
	private AudioSource bg;	
	public AudioClip a;
	public bool bgLoop;
	public float vol = 1,panL=.4f;
	
	void Awake()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
		gameObject.SetActive(true);
		bg=gameObject.AddComponent<AudioSource>();
		bg.playOnAwake=true;
		bg.clip=a;
		bg.panLevel = panL;
		bg.volume = vol;
		bg.loop = bgLoop;
		bg.PlayOneShot(a,3);
		}
		else
		{
		gameObject.SetActive(false);
		}
    }
	
	void Start ()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			bg.Stop();
		}
    }
 
	
	void Update()
	{
		if(bgLoop && !bg.isPlaying)
		{
		bg.Play();
		bg.panLevel = panL;
		bg.volume = vol;
		}
	}
	
}
