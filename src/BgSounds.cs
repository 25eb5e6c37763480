/*
 * Starts one persistent looping background track. The static camAnimScript.bgPlaying flag makes an
 * instance created while it is set add no source. Update destroys the object and clears the flag
 * once DBg is 1 or the TruckSelection scene is loaded, and otherwise restarts the source whenever
 * it stops.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour
{
	private AudioSource bg;	
	public AudioClip a,b;
	public float vol;
	bool checks;
	void Awake()
	{
		if(!camAnimScript.bgPlaying)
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
		// panLevel 0 makes the source fully 2D, replacing the random value set above.
		bg.panLevel=0;
		DontDestroyOnLoad(gameObject);
		}
    }
	
	void Start ()
	{
		StartCoroutine(checkSound());
    }
 
	void SwitchSound()
	{
		switch (PlayerPrefs.GetInt("BGsound")) 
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
	
	void Update()
	{
		if(camAnimScript.bgPlaying)
		{
			if(PlayerPrefs.GetInt("DBg")==1 || Application.loadedLevelName=="TruckSelection")
			{
				camAnimScript.bgPlaying=false;
				Destroy(gameObject);
			}
		}
		if(bg != null)
		{
		if(!bg.isPlaying)
			{
			bg.Play();
			bg.loop=true;
			bg.volume=vol;
			}
		}
		
		
}
	IEnumerator checkSound()
	{
		yield return new WaitForSeconds(.6f);
		checks=true;
	}
	
}
