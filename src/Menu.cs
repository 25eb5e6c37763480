/*
 * Runs a timed intro on the main menu, then hit-tests its buttons. The integer clickCount picks
 * which of the waypoints Cube1 to Cube5 this object eases toward, and it is advanced by delayed
 * coroutines rather than by clicks. Reaching cube2 starts a camera shake, and the end of the shake
 * sets the dinosaur walking. The walk moves the stage to 3, which brings in the title and then the
 * buttons. Clicks load scenes or swap the settings panel with the menu.
 */
using UnityEngine;
using System.Collections;

public class Menu: MonoBehaviour {

	GUITexture play;
	GUITexture store;
	GUITexture moregames;
	GUITexture setting;
	GUITexture SettingsBG;
	GUITexture SettingTitle;
	GUITexture Setting_Close;
	GUITexture Sound_icon;
	private GameObject cube1;
	private GameObject cube2;
	private GameObject cube3;
	private GameObject cube4;
	private GameObject cube5;
	private GameObject Settingpage;
	private GameObject dinocube;	
	private GameObject Dino;	
	/// <summary>
	/// Intro stage, not a click count. incrementnum moves it from 1 to 2 and from 3 to 4, and
	/// StopDino sets 3 when the walk starts; Update eases toward the waypoint for each value.
	/// </summary>
	private int clickCount=1;
	/// <summary>
	/// Caps at two the times waittime refills shake.
	/// </summary>
	private int countshake;
	public GameObject DustEffect;
	public Transform camTransform; 
	/// <summary>
	/// Remaining shake time. Update lowers it by deltaTime * decreaseFactor, so .02 with the
	/// default factor .2 lasts .02 / .2 = 0.1 seconds.
	/// </summary>
	public  float            shake;
	public  float            shakeAmount = 0.04f;
	public  float            decreaseFactor = 0.2f;
	/// <summary>
	/// Rest position the shake jitters around and restores; first read in OnEnable, then replaced
	/// in shaketrue.
	/// </summary>
	private Vector3          originalPos;
	private bool             shakeeffect;
	/// <summary>
	/// While set, stops the end-of-shake branch in Update from starting another waittime.
	/// </summary>
	private bool             waiting;
	private bool             dinowalk;
	public Transform        	Myself;
	private GameObject Title;

	/// <summary>
	/// Targets for iTween.MoveTo. The button and settings targets move GUITexture objects, whose x
	/// and y are viewport fractions from 0 to 1, so values such as y -2.09 or x 2 place an element
	/// off-screen.
	/// </summary>
	private Vector3 titlepos = new Vector3(130,5.090849f,114f);
	private Vector3 playpos = new Vector3(.34f,-0.05f,5f);
	private Vector3 storepos = new Vector3(.15f,-0.05f,0);
	private Vector3 	mgpos = new Vector3(.76f,-0.08f,0);
	private Vector3 settingpos = new Vector3(0f,-0.05f,5.138766f);
	private Vector3 settingbgpos = new Vector3(.07f,.1f,5);
	private Vector3 SettingTitlepos = new Vector3(.4f,.84f,6);
	private Vector3 SettingClosepos = new Vector3(.77f,.68f,6);
	private Vector3 Sound_iconpos = new Vector3(0,0,20);
	private Vector3 backplaypos = new Vector3(.3f,-2.09f,5f);
	private Vector3 backstorepos = new Vector3(.15f,-0.4f,0);
	private Vector3 backmgpos = new Vector3(.76f,-1.37f,5);
	private Vector3 backsettingpos = new Vector3(0f,-0.98f,5f);
	private Vector3 backsettingbgpos = new Vector3(.07f,3.5f,5);
	private Vector3 backSettingTitlepos = new Vector3(2,.825f,6);
	private Vector3 backSettingClosepos = new Vector3(1.5f,.68f,6);
	private Vector3 backSound_iconpos = new Vector3(-2,0,1);
	
	private Vector3 Achpos = new Vector3(.05f,.84f,2);
	private Vector3 Lbpos = new Vector3(.15f,.84f,2);
	
	/// <summary>
	/// Static, so the values outlive scene loads; Awake sets frommenu, counts menu visits and loads
	/// Money.
	/// </summary>
	public static int LevelScore=0, TimeScore=0, HeadScore=0, TotalScore=0;
	public static int showedtimes = 0; 
	public static bool frommenu; 
	public static int Money;
	public AudioClip Idledinosound;
	GUITexture Ach;
	GUITexture Lb;
	private bool walkkdino;
	public GameObject loadingCube;
	
	/// <summary>
	/// Unity calls OnEnable after Awake on the same component, so the camTransform fallback from
	/// Awake is already in place here.
	/// </summary>
	void OnEnable() {
            originalPos = camTransform.localPosition;
        }
	
	void Awake() {
			frommenu = true;
			showedtimes ++; 
		// The four main buttons and Title start hidden; incrementnum shows Title and waittime
		// shows the buttons.
		play = GUIUtils.FindAndFit("play");
		Ach = GUIUtils.FindAndFit("Ach");
		Lb = GUIUtils.FindAndFit("Lb");
		store = GUIUtils.FindAndFit("store");
		moregames = GUIUtils.FindAndFit("moregames");
		setting = GUIUtils.FindAndFit("setting");
		SettingsBG = GUIUtils.FindAndFit("SettingsBG");
		Setting_Close = GUIUtils.FindAndFit("Setting_Close");
		SettingTitle = GUIUtils.FindAndFit("SettingTitle");
		Sound_icon = GUIUtils.FindAndFit("Sound_icon");
	    Settingpage = GameObject.Find("Settingpage");	
		play.gameObject.SetActive(false);
		store.gameObject.SetActive(false);
		moregames.gameObject.SetActive(false);
		setting.gameObject.SetActive(false);
	Title = GameObject.Find("Title"); 
	Title.gameObject.SetActive(false);

		// The camera follows the position and rotation of these waypoints stage by stage; Dino
		// walks toward dinocube.
		cube1 = GameObject.Find("Cube1");
		cube2 = GameObject.Find("Cube2");
		cube3 = GameObject.Find("Cube3");
		cube4 = GameObject.Find("Cube4");
		cube5 = GameObject.Find("Cube5");
		dinocube = GameObject.Find("dinocube");
        Dino = GameObject.Find("Dino");
		if (camTransform == null) { 
                camTransform = GetComponent(typeof(Transform)) as Transform; 
        }	
	// Only a saved "true" unlocks a gun here; any other value leaves that UnlockGuns entry as it
	// was.
	if (PlayerPrefs.GetString(gameEnum.GunNumber1) == "true") {
			SelectGun.UnlockGuns[0] = true; }
	if (PlayerPrefs.GetString(gameEnum.GunNumber2) == "true") {
			SelectGun.UnlockGuns[1] = true; }
	if (PlayerPrefs.GetString(gameEnum.GunNumber3) == "true") {
			SelectGun.UnlockGuns[2] = true; }
	if (PlayerPrefs.GetString(gameEnum.GunNumber4) == "true") {
			SelectGun.UnlockGuns[3] = true; }
	if (PlayerPrefs.GetString(gameEnum.GunNumber5) == "true") {
			SelectGun.UnlockGuns[4] = true; }

	Money = PlayerPrefs.GetInt(gameEnum.totmoney);
	// Writes 10 on every menu load, whatever was saved before.
	PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
	StartCoroutine(footsound());

	print(".................11");
	print(".................22");
	}
	
	
	/// <summary>
	/// Starts the dinosaur sound schedule, then keeps the footsteps audible only from 2 to 8
	/// seconds. The source is looked up by name at each step.
	/// </summary>
	IEnumerator footsound()
	{
		StartCoroutine(dinosound());
		GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 0;
		yield return new WaitForSeconds(2f);
		GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 1;
		yield return new WaitForSeconds(6f);
		GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 0;
	}
	/// <summary>
	/// The roar starts at 7.5 seconds. At 16 seconds the source is given the idle clip, set to loop
	/// and played.
	/// </summary>
	IEnumerator dinosound()
	{
		// Held silent until the roar's Play call below raises it again.
		GameObject.Find("Dinosound").GetComponent<AudioSource>().volume = 0;
		yield return new WaitForSeconds(7.5f);
		GameObject.Find("Dinosound").GetComponent<AudioSource>().Play();
		GameObject.Find("Dinosound").GetComponent<AudioSource>().volume = 1;
		yield return new WaitForSeconds(8.5f);
		GameObject.Find("Dinosound").GetComponent<AudioSource>().clip =Idledinosound;
		GameObject.Find("Dinosound").GetComponent<AudioSource>().loop =true;
		GameObject.Find("Dinosound").GetComponent<AudioSource>().Play();
	}

	
	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			MovingControls(Input.mousePosition);
		}

		if(dinowalk){
			dionwalkfun();
			// walkkdino lets StopDino start only on the first walking frame.
			if(!walkkdino)StartCoroutine(StopDino(4f));
			walkkdino=true;
		}
		
       // Position eases while rotation snaps. A Lerp by Time.deltaTime * k covers a fraction of
       // the remaining distance each frame: at 60 fps with k = 1 that is about 1.7 percent, so the
       // camera closes in without ever landing exactly.
       switch (clickCount) {
        case 1:
                transform.position = Vector3.Lerp(transform.position, cube1.transform.position, Time.deltaTime * 1f);
                transform.localEulerAngles = new Vector3(cube1.transform.localEulerAngles.x, cube1.transform.localEulerAngles.y, cube1.transform.localEulerAngles.z);
				// Started on every frame of stage 1. The first to finish after 0.5 s raises the
				// stage to 2; the rest find 2 and change nothing.
				StartCoroutine(incrementnum(.5f));
            break;
            
            case 2:
                transform.position = Vector3.Lerp(transform.position, cube2.transform.position, Time.deltaTime * 2f);
                transform.localEulerAngles = new Vector3(cube2.transform.localEulerAngles.x, cube2.transform.localEulerAngles.y, cube2.transform.localEulerAngles.z);
				// Started on every frame of stage 2, so shakeeffect is set true again 2.5 s after
				// each of those frames, even after the shake branch has cleared it.
				StartCoroutine(shaketrue(2.5f));
            break;
            
            case 3:
                transform.position = Vector3.Lerp(transform.position, cube3.transform.position, Time.deltaTime * 2f);
                transform.localEulerAngles = new Vector3(cube3.transform.localEulerAngles.x, cube3.transform.localEulerAngles.y, cube3.transform.localEulerAngles.z);
				// Started on every frame of stage 3. The first to finish after 4 s moves the stage
				// to 4 and brings in the title; the later ones see 4 and do nothing.
				StartCoroutine(incrementnum(4f));
            break;
            
            case 4:
                 transform.localEulerAngles = new Vector3(cube4.transform.localEulerAngles.x, cube4.transform.localEulerAngles.y, cube4.transform.localEulerAngles.z);
                 transform.position = Vector3.Lerp(transform.position, cube4.transform.position, Time.deltaTime * 1f);
            break;
            case 5:
                 transform.localEulerAngles = new Vector3(cube5.transform.localEulerAngles.x, cube5.transform.localEulerAngles.y, cube5.transform.localEulerAngles.z);
                 transform.position = Vector3.Lerp(transform.position, cube5.transform.position, Time.deltaTime * 1f);
            break;
        }
		// While shake is positive, the camera sits at originalPos plus a random point of radius
		// shakeAmount. When shake runs out, the first frame that is not waiting starts the walk
		// and a one-second waittime, and the camera returns to rest.
		if (shakeeffect)
		{
                   if (shake > 0) {
                     camTransform.localPosition = originalPos + Random.onUnitSphere * shakeAmount;
                    shake -= Time.deltaTime * decreaseFactor;
                  		} 
						else 
						{
						if(!waiting)
						{
						waiting=true;
						dinowalk=true;
						shakeeffect=false;
						StartCoroutine(waittime(1f));
						}
						shake = 0;
                        camTransform.localPosition = originalPos;
                  		}
		}
				
    }
	/// <summary>
	/// Sets stage 3 before waiting, so the camera heads for cube3 during the walk. After sec
	/// seconds the walk stops and Roaring plays at 0.3 speed.
	/// </summary>
	IEnumerator StopDino(float sec)
	{
		clickCount=3;
		yield return new WaitForSeconds(sec);
		dinowalk=false;
		Myself.animation.CrossFade("Roaring",0.3f);
		Myself.animation["Roaring"].speed=0.3f;
	}
	
	/// <summary>
	/// Below 2 it steps the stage up by one. At exactly 3 it jumps to 4 and starts the title. At 2
	/// or 4 it does nothing.
	/// </summary>
	IEnumerator incrementnum(float sec)
	{
		yield return new WaitForSeconds(sec);
		if(clickCount<2)clickCount++;
		if(clickCount==3)
		{
		clickCount=4;
		Title.gameObject.SetActive(true);
		titletween();
		}
	}
	
	/// <summary>
	/// Clears waiting and, for at most two rounds, refills shake to .02. When it runs from
	/// titletween the stage is already 4, so one second later it spawns DustEffect at cube5 and
	/// shows and slides in the buttons.
	/// </summary>
	IEnumerator waittime(float sec)
	{
		yield return new WaitForSeconds(sec);
		waiting=false;
		if(countshake<2)
		{
		countshake++;
		shake=.02f;
		}
		
		if(clickCount==4)
		{
			Instantiate(DustEffect,cube5.gameObject.transform.position,cube5.gameObject.transform.rotation);
			play.gameObject.SetActive(true);
			store.gameObject.SetActive(true);
			moregames.gameObject.SetActive(true);
			setting.gameObject.SetActive(true);
			MenuButtonAnim();
		}
	}
	
	/// <summary>
	/// Slides the buttons on screen with staggered delays. The store and setting moves end last, at
	/// 1.6 + 1 = 2.6 s, and setting's then calls loadadd on this object. Setting_Close reuses this
	/// to bring the menu back.
	/// </summary>
	void MenuButtonAnim()
	{
        iTween.MoveTo(play.gameObject, iTween.Hash("x", playpos.x, "y", playpos.y, "z", playpos.z, "time", 1, "delay", .8));
        iTween.MoveTo(store.gameObject, iTween.Hash("x", storepos.x, "y", storepos.y, "z", storepos.z, "time", 1, "delay", 1.6f));
        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", mgpos.x, "y", mgpos.y, "z", mgpos.z, "time", 1, "delay", 1.4f));
        iTween.MoveTo(Ach.gameObject, iTween.Hash("x", Achpos.x, "y", Achpos.y, "z", Achpos.z, "time", 1, "delay",1.5f));
        iTween.MoveTo(Lb.gameObject, iTween.Hash("x", Lbpos.x, "y", Lbpos.y, "z", Lbpos.z, "time", 1, "delay", 1.5f));
        iTween.MoveTo(setting.gameObject, iTween.Hash("x", settingpos.x, "y", settingpos.y, "z", settingpos.z, "time", 1, "delay", 1.6f,"onComplete","loadadd","onCompleteTarget",this.gameObject));
	}
	
	/// <summary>
	/// Puts Myself into the slow sneep animation once the buttons have arrived.
	/// </summary>
	void loadadd(){
		 Myself.animation.CrossFade("sneep",0.3f);
		Myself.animation["sneep"].speed=0.2f;

	}
	
	/// <summary>
	/// The camera has been easing toward cube2, so the shake now centres there.
	/// </summary>
	IEnumerator  shaketrue(float sec)
	{
		yield return new WaitForSeconds(sec);
		originalPos=cube2.transform.localPosition;
		shakeeffect=true;
	}

	/// <summary>
	/// Runs on every walking frame: keeps Walk crossfading at half speed and eases Dino toward
	/// dinocube at 1.2 * deltaTime of the remaining distance.
	/// </summary>
	void dionwalkfun()
	{
		Myself.animation.CrossFade("Walk");
		Myself.animation["Walk"].speed=.5f;
		Dino.transform.position = Vector3.Lerp(Dino.transform.position, dinocube.transform.position, Time.deltaTime * 1.2f);
	}
		
	/// <summary>
	/// Slides Title in after half a second and queues the waittime that shows the buttons.
	/// </summary>
	void titletween()
	{
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", titlepos.x, "y", titlepos.y, "z", titlepos.z, "time", 1, "delay", .5f));
		StartCoroutine(waittime(1f));
	}
	
	/// <summary>
	/// Drops the main buttons off the bottom of the screen with an accelerating ease, and after 1.4
	/// s lifts Ach and Lb to y 2, above the screen.
	/// </summary>
	void MovemenuButtons()
	{
        iTween.MoveTo(play.gameObject, iTween.Hash("x", backplaypos.x, "y", backplaypos.y, "z", backplaypos.z, "time", 1, "delay", .2, "easetype", "easeInQuint"));
        iTween.MoveTo(store.gameObject, iTween.Hash("x", backstorepos.x, "y", backstorepos.y, "z", backstorepos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", backmgpos.x, "y", backmgpos.y, "z", backmgpos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
        iTween.MoveTo(setting.gameObject, iTween.Hash("x", backsettingpos.x, "y", backsettingpos.y, "z", backsettingpos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
        iTween.MoveTo(Ach.gameObject, iTween.Hash("x", Achpos.x, "y", 2f, "z", Achpos.z, "time", 1, "delay",1.4f));
        iTween.MoveTo(Lb.gameObject, iTween.Hash("x", Lbpos.x, "y", 2f, "z", Lbpos.z, "time", 1, "delay", 1.4f));
	}
	/// <summary>
	/// Sends the settings pieces back to their off-screen positions, undoing SettingButtonsMove.
	/// </summary>
	void SettingBackbtnMove()
	{
        iTween.MoveTo(SettingsBG.gameObject, iTween.Hash("x", backsettingbgpos.x, "y", backsettingbgpos.y, "z", backsettingbgpos.z, "time", 1, "delay", .2, "easetype", "easeInQuint"));
        iTween.MoveTo(SettingTitle.gameObject, iTween.Hash("x", backSettingTitlepos.x, "y", backSettingTitlepos.y, "z", backSettingTitlepos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
        iTween.MoveTo(Setting_Close.gameObject, iTween.Hash("x", backSettingClosepos.x, "y", backSettingClosepos.y, "z", backSettingClosepos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
        iTween.MoveTo(Sound_icon.gameObject, iTween.Hash("x", backSound_iconpos.x, "y", backSound_iconpos.y, "z", backSound_iconpos.z, "time", 1, "delay", .2f, "easetype", "easeInQuint"));
	}
	
	/// <summary>
	/// Brings the settings pieces in with delays from 0.6 to 1.3 s, while MovemenuButtons clears
	/// the menu.
	/// </summary>
	void SettingButtonsMove()
	{
        iTween.MoveTo(SettingsBG.gameObject, iTween.Hash("x", settingbgpos.x, "y", settingbgpos.y, "z", settingbgpos.z, "time", 1, "delay", .8));
        iTween.MoveTo(SettingTitle.gameObject, iTween.Hash("x", SettingTitlepos.x, "y", SettingTitlepos.y, "z", SettingTitlepos.z, "time", 1.2, "delay", .6f));
        iTween.MoveTo(Setting_Close.gameObject, iTween.Hash("x", SettingClosepos.x, "y", SettingClosepos.y, "z", SettingClosepos.z, "time", 1.4, "delay", .7f));
        iTween.MoveTo(Sound_icon.gameObject, iTween.Hash("x", Sound_iconpos.x, "y", Sound_iconpos.y, "z", Sound_iconpos.z, "time", 1, "delay", 1.3f));		
	}
	

	/// <summary>
	/// GetScreenRect is in pixels from the bottom left, like Input.mousePosition. Each test is a
	/// separate if, so overlapping rectangles all react to one click. The activeInHierarchy checks
	/// skip the main buttons until waittime shows them.
	/// </summary>
	void MovingControls(Vector2 position) {
				if(play.GetScreenRect().Contains(position) && play.gameObject.activeInHierarchy) {
					Application.LoadLevel("SelectGun");
					Debug.Log("Play BTn");
		}
		if(store.GetScreenRect().Contains(position) && store.gameObject.activeInHierarchy) {
					Debug.Log("Play BTn");Application.LoadLevel("Store");
		}
		if(setting.GetScreenRect().Contains(position) && setting.gameObject.activeInHierarchy) {
					MovemenuButtons();
					SettingButtonsMove();
		}
		if(Setting_Close.GetScreenRect().Contains(position) && Setting_Close.gameObject.activeInHierarchy) {
					MenuButtonAnim();
					SettingBackbtnMove();
		}
		
		if(Lb.GetScreenRect().Contains(position) && Lb.gameObject.activeInHierarchy) {

		}
		if(Ach.GetScreenRect().Contains(position) && Ach.gameObject.activeInHierarchy) {
		}
		}
}
