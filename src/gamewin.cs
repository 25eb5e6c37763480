/*
 * Shows the level-complete screen and unlocks the next level. Start marks fromLevelComplete, sizes
 * each GUI element as a fraction of the screen, and raises and saves unlockLevels when the
 * finished level was the newest one. It then picks a time bonus multiplier and calls updateScore
 * once. updateScore computes the level score from that multiplier, the kill count and the headshot
 * count, adds it to TotalMoney and TotalScore in PlayerPrefs, and fills the labels. Update handles
 * clicks on next and home, and both load the Loading scene with "menu" as the target.
 */
using UnityEngine;
using System.Linq;
using System;

public class gamewin : MonoBehaviour {

	GUITexture blackBg;
	GUITexture bg;
    GUITexture _achvmnt;
    GUITexture _leader;
	GUITexture title;
	GUITexture fbShare;
	
	/// <summary>
	/// Static and set true in Start, so it stays true for other scripts after this scene is left.
	/// This class never sets it back to false.
	/// </summary>
	public static bool fromLevelComplete = false;
	
	GUIText timeBonusScoreTxt,currentTargetTxt,headShotTxt,levelBonusTxt,levelScoreTxt,moneyTxt,totalMoney;
	
	GUITexture next, home;
	
	public static int timeBonusScore = 0;
	public static int timeBonusValue = 0;
	public static int timeBonusAssigned = 0;
	
	public static int targetKilled = 0;
	public static int targetKilledScore = 0;
	
	public static int headShotAssigned = 0;
	public static int headShotScore = 0;
	public static int headShot = 0;
	
	public static int levelBonusScore = 0;

	void Start () {
        fromLevelComplete = true;
		fbShare = GameObject.Find("fbShare").guiTexture;
		fbShare.pixelInset = new Rect(0, 0, Screen.width * .24f, Screen.height * .08f);
		
		title = GameObject.Find("title").guiTexture;
        title.pixelInset = new Rect(0, 0, Screen.width * .35f, Screen.height * .13f);

		bg = GameObject.Find("bg").guiTexture;
		bg.pixelInset = new Rect(0, 0, Screen.width * .6f, Screen.height * .8f);

        _achvmnt = GameObject.Find("achvmnt").guiTexture;
		// These two buttons are sized differently from those on the other score screen: 23.5% and
		// 22% of the width, by 3% of the height.
		_achvmnt.pixelInset = new Rect(0, 0, Screen.width * .235f, Screen.height * .03f);

        _leader = GameObject.Find("leader").guiTexture;
		_leader.pixelInset = new Rect(0, 0, Screen.width * .22f, Screen.height * .03f);

		blackBg = GameObject.Find("blackbg").guiTexture;
		blackBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
				
		timeBonusScoreTxt = GameObject.Find("timeBonusScoreTxt").guiText;
		timeBonusScoreTxt.fontSize = Screen.width / 45;
		
		currentTargetTxt = GameObject.Find("currentTargetTxt").guiText; 
		currentTargetTxt.fontSize = Screen.width / 45;
		
		headShotTxt = GameObject.Find("headShotTxt").guiText;
		headShotTxt.fontSize = Screen.width / 45;
		
		levelBonusTxt = GameObject.Find("levelBonusTxt").guiText; 
		levelBonusTxt.fontSize = Screen.width / 45;
		
		levelScoreTxt = GameObject.Find("levelScoreTxt").guiText;
		levelScoreTxt.fontSize = Screen.width / 45;
		
		moneyTxt = GameObject.Find("moneyTxt").guiText;
		moneyTxt.fontSize = Screen.width / 45;
		
		totalMoney = GameObject.Find("totalMoney").guiText;
		totalMoney.fontSize = Screen.width / 45;
        Debug.Log("timeRemaining"+timerClass.timeRemaining);
		
		next = GameObject.Find("next").guiTexture;
		next.pixelInset = new Rect(0, 0, Screen.width * .28f, Screen.height * .05f);
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = new Rect(0, 0, Screen.width * .15f, Screen.height * .04f);
        // Unlocks only when the newest level is finished. With unlockLevels at 3, finishing level
        // 3 sets it to 4 and saves it, while finishing level 2 changes nothing.
        if (LevelSelection.clickedLevel >= LevelSelection.unlockLevels)
        {
            
                LevelSelection.unlockLevels = LevelSelection.clickedLevel + 1;
            PlayerPrefs.SetInt("unlockLevels", LevelSelection.unlockLevels);
            Debug.Log("Unlockeeeeed");
            // currentLevel is read back and incremented, so a missing key starts from PlayerPrefs'
            // default of 0 and becomes 1.
            PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
        }

        // The base value per multiplier step is 50 times the level, for example 150 on level 3.
        timeBonusValue = 50 * LevelSelection.clickedLevel;
        targetKilled = levelScript.currentTarget;
        
        switch (LevelSelection.clickedLevel)
        {
            case 1:
                if (timerClass.timeRemaining > 30f)
                {
                    timeBonusAssigned = 3;
                }
                else if (timerClass.timeRemaining < 30f && timerClass.timeRemaining > 15f)
                {
                    timeBonusAssigned = 2;
                }
                // updateScore reads the value assigned last, so level 1 scores with multiplier 3.
                // That gives a time bonus of 150 whatever the remaining time.
                timeBonusAssigned = 3;
                updateScore();

                break;
            case 2:
                if (timerClass.minuteRemaining == 1f && timerClass.timeRemaining > 0f)
                {
                    timeBonusAssigned = 3;
                }
                else if (timerClass.minuteRemaining == 0f && timerClass.timeRemaining <= 59f && timerClass.timeRemaining > 30f)
                {
                    timeBonusAssigned = 2;
                }
                else
                {
                    timeBonusAssigned = 1;
                }
                // The fixed 4 replaces the tier chosen above, so with a base of 100 the time bonus
                // is 400.
                timeBonusAssigned = 4;
                updateScore();

                break;
            case 3:
                if (timerClass.minuteRemaining == 1f && timerClass.timeRemaining > 0f)
                {
                    timeBonusAssigned = 3;
                }
                else if (timerClass.minuteRemaining == 0f && timerClass.timeRemaining <= 59f && timerClass.timeRemaining > 30f)
                {
                    timeBonusAssigned = 2;
                }
                else {
                    timeBonusAssigned = 1;
                }
                // Level 3 uses multiplier 5, so 150 times 5 gives a time bonus of 750.
                timeBonusAssigned = 5;
                updateScore();

                break;
            default:
                if (timerClass.minuteRemaining == 1f && timerClass.timeRemaining > 0f)
                {
                    timeBonusAssigned = 3;
                }
                else if (timerClass.minuteRemaining == 0f && timerClass.timeRemaining <= 59f && timerClass.timeRemaining > 30f)
                {
                    timeBonusAssigned = 2;
                }
                else {
                    timeBonusAssigned = 1;
                }
                // Levels 4 and up use multiplier 6. For example, level 4 gives 200 times 6, a time
                // bonus of 1200.
                timeBonusAssigned = 6;
                updateScore();

                break;

        }


	}
	void updateScore()
	{
        
        // Kills and headshots are each multiplied by the whole time bonus. Level 3 with 5 kills
        // and 1 headshot gives 750 + 3750 + 750 + 3000 = 8250.
        timeBonusScore = timeBonusValue * timeBonusAssigned ;
        targetKilledScore = targetKilled * timeBonusScore ;
        headShotAssigned = headShot * timeBonusScore;
        headShotScore = headShotAssigned;
        levelBonusScore = LevelSelection.clickedLevel * 1000;
        LevelSelection.levelScore = timeBonusScore + headShotScore + targetKilledScore + levelBonusScore;

		timeBonusScoreTxt.text = string.Empty + timeBonusScore.ToString();
		currentTargetTxt.text = string.Empty + targetKilled.ToString() + " X "+ timeBonusScore.ToString() + " = "+ targetKilledScore.ToString();
		headShotTxt.text = string.Empty + headShot.ToString() + " X "+ timeBonusScore.ToString() + " = "+ headShotScore.ToString();
		levelBonusTxt.text = string.Empty + levelBonusScore.ToString();
		
		levelScoreTxt.text = "LEVEL SCORE:" + LevelSelection.levelScore.ToString() ;
		
		// Each call adds the level score to both saved totals, and Start calls updateScore once
		// per load of this screen.
		PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + LevelSelection.levelScore);
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + LevelSelection.levelScore);

		moneyTxt.text = string.Empty +  PlayerPrefs.GetInt("TotalScore").ToString();
		totalMoney.text = string.Empty +  PlayerPrefs.GetInt("TotalMoney").ToString();

        Debug.Log(PlayerPrefs.GetInt("TotalScore") + " PlayerPrefs score");

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
		MovementControl(Input.mousePosition);
        }
	}

	void MovementControl(Vector2 position)
	{
		// Next advances clickedLevel, but here it loads the menu rather than gun selection, the
		// same target as home.
		if(next.GetScreenRect().Contains(Input.mousePosition))
		{		
            LevelSelection.clickedLevel++;
            Debug.Log("next unlocked level"+ LevelSelection.clickedLevel);

			Loading.levelName = "menu";
			Application.LoadLevel("Loading");
			camAnimScript.bgPlaying = false;
			
		}
		if(home.GetScreenRect().Contains(Input.mousePosition))
		{	
			Loading.levelName = "menu";
			Application.LoadLevel("Loading");
			camAnimScript.bgPlaying = false;
		}

	}

}
