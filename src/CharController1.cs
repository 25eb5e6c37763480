/*
 * Drives one enemy: it runs toward the "dumyDest" object until it enters the "eneTrigger"
 * collider, then a one-second timer makes it hide or reload at random. Reloading leads into a shot
 * that sends damage to the health bar object. Coroutines chain animations by waiting on the length
 * of the default clip. The flags canRun, isShooting, hiding and running are shared by Update, the
 * coroutines and the animation methods to decide the next step.
 */
using UnityEngine;
using System.Collections;

public class CharController1 : MonoBehaviour {
	public Camera cam;
	/// <summary>
	/// Static, so every instance shares one speed and changing it at runtime affects all
	/// characters.
	/// </summary>
	public static float movementSpeed = 2.5f;
	public static float rotationSpeed = 45.0f;
	private GameObject levelScriptComponent,Level_ScriptComponent,healthComponent;
    public Transform tweenPos;
    int eneTimer = 0;
    public GameObject dest;
	float randomChange;

	public bool isAlive;
	public bool canRun;
	public bool isShooting;
	public bool hiding;
	public bool running;
    IEnumerator CamReset()
    {
        // WaitForSeconds counts scaled time, so after die sets timeScale to 0.5 this wait lasts
        // about four real seconds.
        yield return new WaitForSeconds(2f);
        Time.timeScale = 1f;
        cam.gameObject.SetActive(false);
        cam.depth = -1;
    }
	
	GameObject scriptComponent;
	

	

	public int myindex;
	public AudioClip shootAi;
	private int getIndex;
	// Use this for initialization
	void Start () {
        healthComponent = GameObject.Find("healthBar");
		levelScriptComponent = GameObject.Find("LevelScript");
        cam.gameObject.SetActive(false);
		scriptComponent = GameObject.Find("LevelScript");
        Level_ScriptComponent = GameObject.Find("Script");
		isShooting = false;
		isAlive = true;
		
		dest = GameObject.Find("dumyDest");
		canRun = true;
		running = true;

	}

    void timer()
    {
        // Counts 1 to 19 and then wraps to 0 at 20, so the check below fires on every fourth call:
        // at 4, 8, 12, 16 and 20 (as 0). With InvokeRepeating once a second, that is a possible
        // animation change every four seconds.
        eneTimer++;
        if (eneTimer == 20)
        {
            eneTimer = 0;
        }
        if (eneTimer == 4 || eneTimer == 8 || eneTimer == 12 || eneTimer == 16 || eneTimer == 0)
        {
            if (isAlive)
            {
                CheckForAnmationChange();
            }
        }
    }
	// Update is called once per frame
	void Update () {
		
	    // Frame-rate independent: at movementSpeed 2.5 the character covers 2.5 units per second
	    // along its facing.
	    if(canRun && !isShooting)
		{
			running = true;
			transform.LookAt(dest.transform);
			
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(dest.transform.position - transform.position), rotationSpeed * Time.deltaTime);
		}
		
	}

	void walk()
	{
		animation.CrossFade("walk");
	}
	void hide(){
        
		animation.Play("hide");
        running = false;
        hiding = true;
	}

	

	void shoot(){

        if (isAlive)
        {
            isShooting = true;
            // The clip plays at the main camera's position rather than at this character.
            AudioSource.PlayClipAtPoint(shootAi, Camera.main.transform.position);
            
            // Damage scales with the chosen level: 5 for levels 1 to 3 and 10 above that.
            if (LevelSelection.clickedLevel <= 3)
            {
                healthComponent.SendMessage("CheckForHelath", 5);
            } else {
                healthComponent.SendMessage("CheckForHelath", 10);
            }
        }
	}

	void reload(){
        animation.CrossFade("reload");
        // waitForShoot fires the shot once its wait ends, provided the character is still alive.
        StartCoroutine("waitForShoot");
	}

	void hurt()
	{
        cam.gameObject.SetActive(true);	
		animation.CrossFade("hurt");
        cam.depth = 1;
        canRun = false;
        StartCoroutine("CamReset");
        StartCoroutine("waitForAnimationChange");
	}

    IEnumerator waitForShoot()
    {
        // animation.clip is the component's default clip, not necessarily the one just
        // cross-faded.
        yield return new WaitForSeconds(animation.clip.length);
        if (isAlive)
        {
            animation.Play("shoot");
            shoot();
        }
    }

	IEnumerator waitForAnimationChange()
	{
		yield return new WaitForSeconds(animation.clip.length);
		if(isAlive)
		{
            // Clearing hiding first lets hide run again. hide then sets hiding back to true and
            // running to false, so the running branch below is skipped.
            if (hiding)
            {
                hiding = false;
                hide();
            }
            if (running)
            {
                canRun = true;
                animation.CrossFade("run");
            }

		}
	}

	

	

	public  void die ()
	{
        // The parent's AS_BulletHiter records which slot in Level_Script.instance.filledPos this
        // character holds, and clearing it frees that slot.
        int myRandomPos = gameObject.transform.parent.gameObject.GetComponent<AS_BulletHiter>().filledpos;
        print("ready to destroy::"+myRandomPos);
        Level_Script.instance.filledPos[myRandomPos] = false;
        Debug.Log("char random pos after die"+Level_Script.myRandomPos);
        cam.gameObject.SetActive(true);
        // Moves this character's camera to tweenPos over two seconds while time runs at half
        // speed. CamReset later restores timeScale and hides the camera.
        iTween.MoveTo(cam.gameObject, iTween.Hash("x", tweenPos.transform.position.x, "y", tweenPos.transform.position.y, "z", tweenPos.transform.position.z, "time", 2, "delay", 0));
        iTween.RotateTo(cam.gameObject, iTween.Hash("x", tweenPos.transform.eulerAngles.x, "z", tweenPos.transform.eulerAngles.z, "time", 2, "delay", 0));
        cam.depth = 1;
        Time.timeScale = .5f;
        levelScript.currentTarget = levelScript.currentTarget + 1;
        canRun = false;
        isAlive = false;
        animation.CrossFade("die");
        levelScriptComponent.SendMessage("WaitForLevelComplete");
        StartCoroutine("CamReset");
        // The parent is destroyed five scaled seconds later, which gives the die animation and the
        // camera move time to play.
        Destroy(gameObject.transform.parent.gameObject, 5);
	}

	

	private void CheckForAnmationChange()
	{
		// With integer arguments Random.Range excludes the maximum, so this yields 1, 2 or 3,
		// stored as a float. A 1 or a 3 hides only if the character is not already hiding, and a 2
		// reloads.
		randomChange = Random.Range(1, 4);
		
		if(randomChange == 1 && hiding == false)
		{
			hide();
            
		}
		if(randomChange == 2)
		{
			reload();
		}
        if (randomChange == 3 && hiding ==false)
		{
            hide();
		}
		if(randomChange == 4)
		{
			reload();
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "eneTrigger" && isAlive)
		{
			canRun = false;
			hide();
            canRun = false;
            // Starts the timer after one second and repeats it every second.
            InvokeRepeating("timer", 1.0f, 1f);
		}
	
	}

}
