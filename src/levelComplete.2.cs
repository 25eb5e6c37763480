/*
 * Runs once when the level-complete scene opens. It sizes the panel textures and score texts to
 * the screen and unlocks the next level if this one was the furthest reached. updateScore then
 * computes the level score and adds it to the saved TotalScore and TotalMoney, and TotalScore is
 * submitted to the leaderboard. Scoring reads static state left by the level scene
 * (LevelSelection.clickedLevel, levelScript.currentTarget, headShot) and writes its results back
 * into public statics. Timed Invokes run addComming after 0.35 s and the achievement check after 1
 * s, while Update routes clicks to the next, home and share buttons.
 */
using UnityEngine;
using System;

public class levelComplete : MonoBehaviour
{
    //values for score and all
    public static bool fromLevelComplete;
    /// <summary>
    /// These are static so they outlive scene loads; levelScript.ResetAllValues zeroes most of them
    /// when a level starts, so a new level does not build on the last one's numbers.
    /// </summary>
    public static int timeBonusScore;
    public static int timeBonusValue;
    public static int timeBonusAssigned;
    public static int targetKilled;
    public static int targetKilledScore;
    public static int headShotAssigned;
    public static int headShotScore;
    public static int headShot;
    public static int levelBonusScore;

    private GUITexture blackBg, bg, _achvmnt, _leader, title;
    private GUITexture fbShare;
    private GUIText timeBonusScoreTxt, currentTargetTxt, headShotTxt, levelBonusTxt, levelScoreTxt, moneyTxt,totalMoney;
    private GUITexture next, home;

    void Start()
    {
        fromLevelComplete = true;

        //  BG references and setting the transforms

        // *****************
    
        fbShare = GameObject.Find("fbShare").guiTexture;
        fbShare.pixelInset = new Rect(0, 0, Screen.width * 0.24f, Screen.height * 0.08f);

        title = GameObject.Find("title").guiTexture;
        title.pixelInset = new Rect(0, 0, Screen.width * 0.35f, Screen.height * 0.13f);

        bg = GameObject.Find("bg").guiTexture;
        bg.pixelInset = new Rect(0, 0, Screen.width * 0.6f, Screen.height*0.8f);

        blackBg = GameObject.Find("blackbg").guiTexture;
        blackBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        //    Font size settings 

        // *****************

        timeBonusScoreTxt = GameObject.Find("timeBonusScoreTxt").guiText;
        // Integer division ties text size to screen width: a 1280 px wide screen gives 1280 / 45 =
        // 28.4, truncated to 28.
        timeBonusScoreTxt.fontSize = (Screen.width / 45);

        currentTargetTxt = GameObject.Find("currentTargetTxt").guiText;
        currentTargetTxt.fontSize = (Screen.width / 45);

        headShotTxt = GameObject.Find("headShotTxt").guiText;
        headShotTxt.fontSize = (Screen.width / 45);

        levelBonusTxt = GameObject.Find("levelBonusTxt").guiText;
        levelBonusTxt.fontSize = (Screen.width / 45);

        levelScoreTxt = GameObject.Find("levelScoreTxt").guiText;
        levelScoreTxt.fontSize = (Screen.width / 45);

        moneyTxt = GameObject.Find("moneyTxt").guiText;
        moneyTxt.fontSize = (Screen.width / 45);

        totalMoney = GameObject.Find("totalMoney").guiText;
        totalMoney.fontSize = (Screen.width / 45);

        Debug.Log("timeRemaining" + timerClass.timeRemaining);

        next = GameObject.Find("next").guiTexture;
        next.pixelInset = new Rect(0, 0, Screen.width * 0.28f, Screen.height*0.05f);

        home = GameObject.Find("home").guiTexture;
        home.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.height*0.04f);


        // this bonus goes according to the levels

        if (LevelSelection.clickedLevel >= LevelSelection.unlockLevels)
        {
            // Only finishing the furthest unlocked level (or beyond) raises the unlock count.
            // Finishing level 3 with unlockLevels 3 sets it to 4 and saves it, while replaying
            // level 2 afterwards leaves it at 4. The saved currentLevel is raised by one in the
            // same case only.
            LevelSelection.unlockLevels = LevelSelection.clickedLevel + 1;
            PlayerPrefs.SetInt("unlockLevels", LevelSelection.unlockLevels);
            Debug.Log("Unlockeeeeed");

            PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
        }

        // Base of the time bonus grows with the level: level 2 gives 100, level 10 gives 500.
        timeBonusValue = 50 * LevelSelection.clickedLevel;


        //  targt killed 

        // *****************

        targetKilled = levelScript.currentTarget;



        //  This is the condition for time bonuse after the level complete 3, 2, 1 star

        // *****************

        switch (LevelSelection.clickedLevel)
        {
            // Each case sets the time-bonus multiplier and only then calls updateScore, which
            // reads it. The value in force at the call is the one assigned just before it: 3 for
            // level 1, 4 for level 2, 5 for level 3 and 6 for any other level.
            case 1:

                if (timerClass.timeRemaining > 30)
                {
                    timeBonusAssigned = 3;
                }

                else if (timerClass.timeRemaining < 30 && timerClass.timeRemaining > 15)
                {
                    timeBonusAssigned = 2;
                }


                timeBonusAssigned = 3;
                updateScore();
                break;

                // *******

            case 2:

                if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0)
                {

                    timeBonusAssigned = 3;
                }

                else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30)
                {

                    timeBonusAssigned = 2;
                }

                else
                {
                    timeBonusAssigned = 1;
                }

                timeBonusAssigned = 4;
                updateScore();
                break;

                // *******

            case 3:

                if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0)
                {

                    timeBonusAssigned = 3;
                }

                else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30)
                {

                    timeBonusAssigned = 2;
                }

                else
                {
                    timeBonusAssigned = 1;
                }

                timeBonusAssigned = 5;
                updateScore();
                break;

                // *******

            default:

                if (timerClass.minuteRemaining == 1 && timerClass.timeRemaining > 0)
                {

                    timeBonusAssigned = 3;
                }

                else if (timerClass.minuteRemaining == 0 && timerClass.timeRemaining <= 59 && timerClass.timeRemaining > 30)
                {

                    timeBonusAssigned = 2;
                }

                else
                {
                    timeBonusAssigned = 1;
                }

                timeBonusAssigned = 6;
                updateScore();

                break;

                // *******
        }

        // *****************

        PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt("TotalScore"));
        // updateScore has already run inside the switch, so the submitted TotalScore includes this
        // level. Invoke finds methods by name, so renaming addComming or acchivement without
        // changing these strings stops them from running.
        Invoke("addComming", 0.35f);
        Invoke("acchivement", 1f);

    }
    void addComming()
    {
        print("jalteria add in level fail and complete");
        // Passes the same LEVELFAIL_page key that the level-failed screen uses, then calls
        // hideGplusBar.
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
        gameConfigs.mee.hideGplusBar();

    }
    void acchivement()
    {

        // Hands over the finished level number; the achievement rules live in GSConfig.
        GSConfig.checkAchievments(LevelSelection.clickedLevel);

    }


    /// <summary>
    /// Every part of the score is scaled by timeBonusScore. For example, on level 2 with 5 kills
    /// and 2 head shots: 100 × 4 = 400 time bonus, 5 × 400 = 2000 for kills, 2 × 400 = 800 for head
    /// shots, and 2 × 1000 = 2000 level bonus. The level score is 400 + 2000 + 800 + 2000 = 5200.
    /// </summary>
    void updateScore()
    {
        //  For calculating the scores
        //  MASTER LOGIC 

        // *****************

        timeBonusScore = timeBonusValue * timeBonusAssigned;

        // *****************

        targetKilledScore = targetKilled * timeBonusScore;

        // *****************

        headShotAssigned = headShot * timeBonusScore;
        headShotScore = headShotAssigned;

        // *****************

        levelBonusScore = LevelSelection.clickedLevel * 1000;

        // *****************

        LevelSelection.levelScore = timeBonusScore + headShotScore + targetKilledScore + levelBonusScore;


        // ******** Displaying scores on the paper 

        // *****************

        timeBonusScoreTxt.text = string.Empty + timeBonusScore.ToString();

        currentTargetTxt.text = string.Empty + targetKilled.ToString() + " X " + timeBonusScore.ToString() + " = " + targetKilledScore.ToString();

        headShotTxt.text = string.Empty + headShot.ToString() + " X " + timeBonusScore.ToString() + " = " + headShotScore.ToString();

        levelBonusTxt.text = string.Empty + levelBonusScore.ToString();

        levelScoreTxt.text = "LEVEL SCORE:" + LevelSelection.levelScore.ToString();
              // The same level score is added to both saved totals, TotalMoney here and TotalScore
              // below, once per run of Start.
              PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney")+ LevelSelection.levelScore);

        //    Setting the values to the playerPrefs

        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + LevelSelection.levelScore);

        moneyTxt.text = string.Empty + PlayerPrefs.GetInt("TotalScore").ToString();

        totalMoney.text = string.Empty + PlayerPrefs.GetInt("TotalMoney").ToString();

        Debug.Log(PlayerPrefs.GetInt("TotalScore") + " PlayerPrefs score");
    }


    // *****************************************

    //            CLICKS AND CONTROLS

    // *****************************************


    void Update()
    {
        // Acts only on the frame the button goes down, and not at all while the more-games view is
        // open.
        if (Input.GetMouseButtonDown(0))     //if clicked
        
        {

            if (WebViewTest.ismoreGamesShowing) //if more games is showing dont allow to click on anything
            {

            }

            else

            {
                MovementControl(Input.mousePosition);

            }
        }

    }

    /// <summary>
    /// Each button is tested on its own, so a point inside more than one rectangle runs each
    /// matching branch.
    /// </summary>
    private void MovementControl(Vector2 position)

    {
        // NEXT BUTTON 

        // *****************

        if (next.GetScreenRect().Contains(Input.mousePosition))

        {
            // Raises the static level number, then loads the Loading scene with "menu" as the
            // target name in Loading.levelName, rather than loading the next level directly.
            LevelSelection.clickedLevel++;

            Debug.Log("next unlocked level" + LevelSelection.clickedLevel);

            Loading.levelName = "menu";
            Application.LoadLevel("Loading");
            camAnimScript.bgPlaying = false;


        }
        // *****************

        if (home.GetScreenRect().Contains(Input.mousePosition)) //GO TO MENU
        {
            Loading.levelName = "menu";
            Application.LoadLevel("Loading");
            camAnimScript.bgPlaying = false;
        }
        // *****************

        if (fbShare.GetScreenRect().Contains(Input.mousePosition)) //SHARE
        {
            Debug.Log("Facebook Click");
            GameConfigs2015.mee.Share();
        }

    }
}
