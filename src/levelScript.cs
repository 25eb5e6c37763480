/*
 * Drives one level's play scene. Start caches the player, controls, health bar and camera objects,
 * freezes time behind an intro panel, looks up the kill target for LevelSelection.clickedLevel and
 * zeroes the shared scoring statics. A click on the accept button restores time and shows the
 * controls. The public WaitForLevelComplete and LevelFailedBeforePopup each hide the play objects,
 * turn on the end camera and an overlay, and after a delay load the levelComplete, gamewin or
 * levelFailed scene. currentTarget and levelTarget are static, so the kill count is still readable
 * after the scene changes.
 */
using System;
using UnityEngine;


public class levelScript : MonoBehaviour
{
    public GameObject shootingBtn;
    public static bool isHiding;

    private timerClass myTimer;

    public GUITexture[] notes;
    public GUITexture[] introHelp;

    public GUIText targetTxt;

    public GUITexture youFailed;

    private GUIText HeadShotTxt;

    public static int playerHealth;                //Health updation

    GUITexture l1,l2,l3;

    GUITexture helpPopup, helpPopup2, helpPopup3, helpPopup4, helpPopup5, helpPopup6, helpPopup7, helpPopup8, helpPopup9, helpPopup10;

    /// <summary>
    /// currentTarget counts kills toward levelTarget; CheckCurrentLevel sets both, and
    /// levelComplete copies currentTarget into its targetKilled after the scene change.
    /// </summary>
    public static int levelTarget, currentTarget;

    private GUITexture helpPopUp;


    // The target values change per each levels again and again 
    public GameObject introPanel;

    private GUITexture acceptBtn;

    private GameObject  gunView;

    /// <summary>
    /// Stays false while the intro holds time at zero and becomes true once play starts.
    /// </summary>
    private bool gamePauseBoolForIntro;

    public static int currentLevel;

    /// <summary>
    /// Kept as fields because GameObject.Find does not return inactive objects; once these are
    /// switched off, the stored references are the only way to switch them back on.
    /// </summary>
    GameObject PlayerN;
    GameObject MobileControlls; 
    GameObject healthBar;
    GameObject mainCam;

    /// <summary>
    /// Holds the instance that ran Start most recently; LevelBeforePopup reads notes through it.
    /// </summary>
    public static levelScript mee;

    void Awake()
    {
        
    }

    void Start()
    {
        mee = this;
        // Removes any object named BGsound that is still present when the level starts.
        if(GameObject.Find("BGsound")!=null){
            Destroy(GameObject.Find("BGsound"));
        
        }
        // The end camera stays off during play; both popup methods switch it back on.
        mainCam = GameObject.Find("cameraLc").gameObject;
        mainCam.SetActive(false);

        isHiding = false;

        PlayerN = GameObject.Find("PlayerN");
        PlayerN.SetActive(true);
        MobileControlls = GameObject.Find("MobileControlls");
        // Controls are switched on here and off again at the end of Start; the accept button
        // switches them on for play.
        MobileControlls.SetActive(true);
        healthBar = GameObject.Find("healthBar");
        healthBar.SetActive(false);

        myTimer = GetComponent<timerClass>();

        playerHealth = 100;
        
        HeadShotTxt = GameObject.Find("HeadShotTxt").guiText;
        HeadShotTxt.fontSize = (Screen.width / 40);


        youFailed.pixelInset = new Rect(0, 0, Screen.width * 0.55f, Screen.height * 0.15f);

        l1 = GameObject.Find("l1").guiTexture;
        l1.pixelInset = new Rect(0, 0, Screen.width * 0.55f, Screen.height * 0.15f);


        helpPopup = GameObject.Find("helpPopup").guiTexture;
        helpPopup.pixelInset = new Rect(0, 0, Screen.width * 0.6f, Screen.height *0.3f);

     
       


        // All per-level notes and intro help start hidden; CheckCurrentLevel then shows
        // introHelp[0].
        for (int i = 0; i < notes.Length; i++)
        {
            notes[i].enabled=false;
        }

        for (int i = 0; i < introHelp.Length; i++)
        {
            introHelp[i].enabled = false;
        }

        // gunView must be found before PauseForIntro, which switches it off.
        gunView = GameObject.Find("GunView");






        DisableAllGui();

        PauseForIntro();

        // CheckCurrentLevel may rewrite LevelSelection.clickedLevel to 1, so code that reads the
        // level number should run after it.
        CheckCurrentLevel();

        // Zeroes the scoring statics left by the previous results screen; currentTarget itself was
        // just zeroed in CheckCurrentLevel.
        ResetAllValues();

        targetTxt.fontSize = (Screen.width / 35);

        MobileControlls.SetActive(false);

    }

    /// <summary>
    /// levelBonusScore and LevelSelection.levelScore are left alone because levelComplete assigns
    /// them fresh rather than adding to them.
    /// </summary>
    public static void ResetAllValues()
    {
        levelComplete.targetKilled = 0;
        levelComplete.timeBonusValue = 0;
        levelComplete.timeBonusAssigned = 0;
        levelComplete.headShot = 0; 
        levelComplete.headShotAssigned = 0;

        levelComplete.timeBonusScore = 0;
        levelComplete.targetKilledScore = 0;
        levelComplete.headShotScore = 0;

        LevelSelection.totalScore = 0;
    }

    private void DisableAllGui()
    {
        youFailed.enabled = false;

    }

    private void PauseForIntro()
    {
        // With timeScale at 0, game time and any Invoke delays stand still until StartAfterIntro
        // sets it back to 1.
        Time.timeScale = 0;

        gamePauseBoolForIntro = false;

     
            gunView.SetActive(false);
        


    }

    private void StartAfterIntro()
    {
        Time.timeScale = 1;
        gamePauseBoolForIntro = true;
 
            gunView.SetActive(true);
        


    }

    public void WaitForLevelComplete()
    {
        // Uses >= so kills past the target still end the level; on level 1 the third kill meets
        // the target of 3.
        if (currentTarget >= levelTarget)
        {
            gunView.SetActive(false);
            // Leaves one second before LevelBeforePopup hides the play objects.
            Invoke("LevelBeforePopup", 1);
        }
    }

    public void LevelBeforePopup()
    {
        PlayerN.SetActive(false);
        MobileControlls.SetActive(false);
        healthBar.SetActive(false);
        HeadShotTxt.text = string.Empty;

        // One note per level, indexed by the level number minus 1.
        levelScript. mee.notes[LevelSelection.clickedLevel - 1].enabled = true ; 

        mainCam.SetActive(true);



        // Two more seconds pass before the results scene is loaded.
        Invoke("CheckForLeveComplete", 2);
    }

    public void CheckForLeveComplete()
    {

        // Level 10 and above go to the gamewin scene instead of the level-complete screen.
        if(LevelSelection.clickedLevel >= 10)
        {
            Application.LoadLevel("gamewin");

        }
        else
        {
            Application.LoadLevel("levelComplete");

        }
    }


    /// <summary>
    /// Loss counterpart of LevelBeforePopup: it hides the player, controls and health bar, shows
    /// the camera and the youFailed overlay, then loads levelFailed two seconds later.
    /// </summary>
    public void LevelFailedBeforePopup()
    {
        PlayerN.SetActive(false);
        MobileControlls.SetActive(false);
        healthBar.SetActive(false);
        mainCam.SetActive(true);


        youFailed.enabled = true;


        Invoke("CheckForLevelFailed", 2);
    }

    public void CheckForLevelFailed()
    {
        Application.LoadLevel("levelFailed");
        Debug.Log("level failed can trace here");
    }

    private void CheckCurrentLevel()
    {
        // A missing currentLevel key reads as 0, so the first run stores 1.
        if (PlayerPrefs.GetInt("currentLevel") == 0)
        {
            PlayerPrefs.SetInt("currentLevel", 1);
        }

        // Each of the cases 1 to 10 shows introHelp[0], sizes the accept button, zeroes
        // currentTarget and sets levelTarget. The targets are 3, 5, 7, 10, 12, 15, 17, 20, 25 and
        // 30 for levels 1 to 10.
        switch (LevelSelection.clickedLevel)
        {
            case 1:

                introHelp[0].enabled = true;




                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 3;
                // For level 1 the label reads "Kill 3 Enemies."
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label


                break;

            case 2:

                introHelp[0].enabled = true;



                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 5;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 3:

                introHelp[0].enabled = true;




                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 7;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 4:

                introHelp[0].enabled = true;


                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 10;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label
                Debug.Log("level target " + levelTarget);
                break;

            case 5:
                introHelp[0].enabled = true;

                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 12;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label
                Debug.Log("level target " + levelTarget);
                break;

            case 6:

                introHelp[0].enabled = true;




                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 15;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 7:
                introHelp[0].enabled = true;


                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 17;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 8:
                introHelp[0].enabled = true;


                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 20;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 9:
                introHelp[0].enabled = true;

                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 25;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            case 10:
                introHelp[0].enabled = true;


                acceptBtn = GameObject.Find("acceptBtn").guiTexture;
                acceptBtn.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);

                currentTarget = 0;
                levelTarget = 30;
                targetTxt.text = "Kill " + levelTarget + " Enemies.";         /// Target label

                break;

            // A level outside 1–10 sets clickedLevel to 1 for later scenes and is played as level 1.
            default:


                Debug.Log("default level");

                currentLevel = 1;
                LevelSelection.clickedLevel = 1;

                goto case 1;
        }



    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) //if clicked
        {
            MovementControl(Input.mousePosition);
        }

        
    }

    /// <summary>
    /// Only levels 1 to 10 respond to the accept button. Each branch hides the intro panel,
    /// restores time and shows the controls and health bar.
    /// </summary>
    private void MovementControl(Vector2 position)
    {

        if (LevelSelection.clickedLevel == 1)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();


            }
        }
        if (LevelSelection.clickedLevel == 2)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }

        }

        if (LevelSelection.clickedLevel == 3)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }

        }
        if (LevelSelection.clickedLevel == 4)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }


        }
        if (LevelSelection.clickedLevel == 5)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }


        }
        if (LevelSelection.clickedLevel == 6)
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }

        }
        if ((LevelSelection.clickedLevel == 7) || (LevelSelection.clickedLevel == 8) || (LevelSelection.clickedLevel == 9) || (LevelSelection.clickedLevel == 10))
        {
            if (acceptBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                MobileControlls.SetActive(true);

                introPanel.SetActive(false);
                StartAfterIntro();
                MobileControlls.SetActive(true);
                this.healthBar.SetActive(true);
            }


        }

    }

}
