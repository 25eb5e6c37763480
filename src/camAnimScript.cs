/*
 * Runs a main menu whose screens are separate camera views, with a string in currentScene naming
 * the active screen. Each frame, Update casts a ray from the main camera through the pointer; a
 * click on a named collider changes currentScene, activates one camera through switchCam, and
 * schedules a delayed panel reveal with Invoke. The gun-selection screen also dims the directional
 * light and turns the SelectGun component on, and leaving it reverses both. A separate purchase
 * overlay, made of GUITexture buttons, is checked against the raw click position in
 * MovementControl.
 */
using UnityEngine;
using System.Collections;

public class camAnimScript : MonoBehaviour {

	public GameObject storePurchase;
	public GUITexture storeBg;
	public GUITexture blackBg;
	public GUITexture[] buyStoreBtns;
	public GUITexture closeBtn;
	
	//	Cam Array
	public GameObject[] cams;
	/// <summary>
	/// Index into cams of the only camera left active: 0 start, 1 menu, 2 settings, 3 level
	/// selection, 4 gun selection, and 5, 6 and 7 for the backward moves.
	/// </summary>
	private int camIndex;
	public static string currentScene;
	public static bool bgPlaying = false;


	//	UI Instances
	private GUITexture lvlSelContinue;
	private GameObject MenuUI;
	private GameObject SettingsUI;
	private GameObject StartingUI;
	private GameObject LevelSelUI;
	private GameObject GunSelUI;

	void Awake (){
		// SelectGun stays off until showGunSelection turns it on.
		GameObject.Find("script").GetComponent<SelectGun>().enabled =false;

		// Flags are only ever set to true here, so a flag already true in the static array stays
		// true even if its preference is not "true".
		if(PlayerPrefs.GetString(gameEnum.GunNumber1) == "true"){
			SelectGun.UnlockGuns[0] = true;
		}

		if(PlayerPrefs.GetString(gameEnum.GunNumber2) == "true"){
			SelectGun.UnlockGuns[1] = true;
		}

		if(PlayerPrefs.GetString(gameEnum.GunNumber3) == "true"){
			SelectGun.UnlockGuns[2] = true;
		}
		if(PlayerPrefs.GetString(gameEnum.GunNumber4) == "true"){
			SelectGun.UnlockGuns[3] = true;
		}
		if(PlayerPrefs.GetString(gameEnum.GunNumber5) == "true"){
			SelectGun.UnlockGuns[4] = true;
		}
	}

	/// <summary>
	/// Static, so the count survives the scene reload below and counts each Start that gets past
	/// the first-load check.
	/// </summary>
	public static int showedtime = 0;
	// Use this for initialization
	void Start () {
		// On the very first run the flag is saved and the scene reloads; the rest of Start runs only
		// in the reloaded scene.
		if(PlayerPrefs.GetInt("FirstLoad")== 0 ){
			PlayerPrefs.SetInt("FirstLoad",1);
			Debug.Log("First Load");
			Application.LoadLevel(Application.loadedLevel);
			return;
		}

		showedtime++;
		storePurchase.SetActive(false);
		// Sizes are fractions of the screen; for example, at 1280x720 the close button becomes
		// 76.8 by 64.8 pixels.
		storeBg.pixelInset = new Rect(0,0,Screen.width*0.96f,Screen.height*0.9f);
		blackBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		closeBtn.pixelInset = new Rect(0,0,Screen.width*0.06f,Screen.height*0.09f);
		for(int a = 0; a < buyStoreBtns.Length; a++){
			buyStoreBtns[a].pixelInset = new Rect(0,0,Screen.width*0.15f,Screen.height*0.09f);
		}
		// Returning from a finished level skips the start and menu screens and goes straight to
		// camera 4, with the gun panel shown after 4 seconds.
		if(levelComplete.fromLevelComplete == true){
			Invoke("showGunSelection",4.0f);
			currentScene = "gunSelection";
			camIndex =4;
			switchCam();
			
		}
		else{
			camIndex=0;
			switchCam();
			currentScene = "starting";
			// On a fresh start the starting panel is shown after 5 seconds.
			Invoke("showstarting",5.0f);
		}
	
	
		// GameObject.Find only returns active objects, so these lookups must run before the panels
		// are switched off below.
		MenuUI = GameObject.Find("MenuUI");
		SettingsUI = GameObject.Find("SettingsUI");
		StartingUI = GameObject.Find("StartingUI");
		LevelSelUI = GameObject.Find("LevelSelUI");
		GunSelUI = GameObject.Find("gunSelUI");
		
		GunSelUI.SetActive(false);
		StartingUI.SetActive(false);
	
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.MENU_page);

	}
	void foraddCom()
	{
		// Called 4.2 seconds after Play is pressed, and shows an ad only when TestTimer.time1 has
		// reached 120 and ads have not been turned off.
		if(TestTimer.time1 >= 120 && gameConfigs.NoAdsDone!="true")
		{
			GameConfigs2015.ShowVideoAd();
			TestTimer.instance.ResetTimer();
		}

	}
	void switchCam(){
		// Every camera is turned off and cams[camIndex] is turned back on each time, so after the
		// loop only that camera is active.
		for(int a = 0; a < cams.Length; a++){
			cams[a].SetActive(false);
			cams[camIndex].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray , out hit)){
			// Each block tests its own button names, and a click that changes currentScene only
			// leads into a later block whose names differ from the clicked one, so one click makes
			// at most one screen change per frame.
			if(currentScene == "starting" && hit.collider.gameObject.name=="tapToContinue" && Input.GetMouseButtonDown(0)){
				Debug.Log("Tap to Continue");
				camIndex = 1;
				switchCam();
				currentScene = "menu";
				Invoke("showMenu",4f);
			}
			if(currentScene == "menu"){
				if(hit.collider.gameObject.name=="playBtn" && Input.GetMouseButtonDown(0)){
					currentScene = "levelSelection";
					Invoke("foraddCom",4.2f);
					camIndex = 3;
					switchCam();
				}
				if(hit.collider.gameObject.name=="settingsBtn" && Input.GetMouseButtonDown(0)){
					currentScene = "settings";
					camIndex = 2;
					switchCam();
				}
				if(hit.collider.gameObject.name=="moreGame" && Input.GetMouseButtonDown(0)){
					Debug.Log("MOreGame Click");
					Application.OpenURL("market://search?q=pub:Example Studio");
				}
				if(hit.collider.gameObject.name=="leaderboard" && Input.GetMouseButtonDown(0)){
					Debug.Log("Leader Board");

				}
				if(hit.collider.gameObject.name=="achivement" && Input.GetMouseButtonDown(0)){
					Debug.Log("Achivement");

				}
				if(hit.collider.gameObject.name=="storeBtn" && Input.GetMouseButtonDown(0)){
					storePurchase.SetActive(true);
				}
			}
			if(currentScene == "settings"){
				if(hit.collider.gameObject.name=="settingBackBtn" && Input.GetMouseButtonDown(0)){
					currentScene = "menu";
					camIndex = 5;
					switchCam();
				}
				if(hit.collider.gameObject.name=="moreGame" && Input.GetMouseButtonDown(0)){
					Debug.Log("MOreGame Click");
					Application.OpenURL("market://search?q=pub:Example Studio");
				}
			}
			if(currentScene == "levelSelection"){
				if(hit.collider.gameObject.name=="lvlContinue" && Input.GetMouseButtonDown(0)){
					currentScene = "gunSelection";
					camIndex = 4;
					switchCam();
					Invoke("showGunSelection",3.2f);
				}
				
				if(hit.collider.gameObject.name=="lvlBack" && Input.GetMouseButtonDown(0)){
					currentScene = "menu";
					camIndex = 6;
					switchCam();
				}
			}
			if(currentScene == "gunSelection"){
				if(hit.collider.gameObject.name=="gunSelBack" && Input.GetMouseButtonDown(0)){
					hideGunSelection();
					currentScene = "levelSelection";
					camIndex = 7;
					switchCam();
					// Sets the stored BGsound value before sending SwitchSound to the BGsound
					// object.
					PlayerPrefs.SetInt("BGsound",0);
					GameObject.Find("BGsound").SendMessage("SwitchSound");
				}

			}
		}
	}

	/// <summary>
	/// Same as the gunSelBack click, and also starts raising the light back up.
	/// </summary>
	public void GunTolvl(){
		hideGunSelection();
		currentScene = "levelSelection";
		camIndex = 7;
		switchCam();
		PlayerPrefs.SetInt("BGsound",0);
		GameObject.Find("BGsound").SendMessage("SwitchSound");
		StartCoroutine("changeIntensityMax");

	}

	/// <summary>
	/// Dims the light and sets BGsound to 1 right away, then shows the gun panel 3.6 seconds later,
	/// after the camera has switched.
	/// </summary>
	public void lvlToGun(){
		StartCoroutine("changeIntensity");
		PlayerPrefs.SetInt("BGsound",1);
		GameObject.Find("BGsound").SendMessage("SwitchSound");
		Invoke("showGunSelection",3.6f);
		currentScene = "gunSelection";
		camIndex = 4;
		switchCam();

	}

	void MovementControl(Vector2 position){
		// Buttons react only while the purchase overlay is active. The buyStoreBtns array needs at
		// least three entries.
		if( closeBtn.GetScreenRect().Contains(position) && storePurchase.activeInHierarchy){
			storePurchase.SetActive(false);
		}
		if( buyStoreBtns[0].GetScreenRect().Contains(position) && storePurchase.activeInHierarchy){
			print("btn1");
		}
		if( buyStoreBtns[1].GetScreenRect().Contains(position) && storePurchase.activeInHierarchy){
			print("btn2");
			
		}
		if( buyStoreBtns[2].GetScreenRect().Contains(position) && storePurchase.activeInHierarchy){
			print("btn3");
			
		}
	}
	
	
	void showstarting(){
		StartingUI.SetActive(true);
		currentScene = "starting";
	}
	
	void hideStarting(){
		StartingUI.SetActive(false);
	}
	
	void showMenu(){
		currentScene = "menu";
		MenuUI.SetActive(true);
	}
	
	void hidemenu(){
		MenuUI.SetActive(false);
	}
	
	void showSettings(){
		currentScene = "settings";
		SettingsUI.SetActive(true);
	}
	
	void hideSettings(){
		SettingsUI.SetActive(false);
	}
	
	void showLevelSel(){
		currentScene = "levelSelection";
		LevelSelUI.SetActive(true);
	}
	
	void hideLevelSel(){
		LevelSelUI.SetActive(false);
	}

	IEnumerator changeIntensity(){
		float _ligInt = GameObject.Find("Directional light").GetComponent<Light>().intensity;
		// Takes 0.02 off each frame until the value is at or below zero, so starting from 1.44 it
		// takes about 72 frames and can end one step below zero.
		while(_ligInt > 0.0f){
			_ligInt -= 0.02f;
			
			GameObject.Find("Directional light").GetComponent<Light>().intensity = _ligInt;
			yield return null;
		}
	}

	IEnumerator changeIntensityMax(){
		float _ligIntMax = GameObject.Find("Directional light").GetComponent<Light>().intensity;
		// Raises the light by 0.02 per frame up to 1.44, the mirror of changeIntensity, so the
		// speed depends on the frame rate.
		while(_ligIntMax < 1.44f){
			_ligIntMax += 0.02f;
			GameObject.Find("Directional light").GetComponent<Light>().intensity = _ligIntMax;
			yield return null;
		}
	}

	void showGunSelection(){
		// Runs only on a delayed Invoke, so the panel and SelectGun appear after the camera change
		// has started.
		StartCoroutine("changeIntensity");
		currentScene = "gunSelection";
		GunSelUI.SetActive(true);
		GameObject.Find("script").GetComponent<SelectGun>().enabled =true;
	}

	void hideGunSelection(){
		GunSelUI.SetActive(false);
		GameObject.Find("script").GetComponent<SelectGun>().enabled =false;

	}
}
