/*
 * Shows the level-complete score screen. Start sizes each GUI element as a fraction of the screen,
 * picks a time bonus tier of 1 to 3 from the time left in timerClass, and calls updateScore once.
 * updateScore turns the tier, kill count and headshot count into a level score and stores it in
 * LevelSelection.levelScore. It also adds that score to the saved TotalMoney and TotalScore and
 * fills the labels. Update waits for a click on next or home, each of which sets Loading.levelName
 * and loads the Loading scene.
 */
using UnityEngine;

public class GameWin_ : MonoBehaviour {

    GUITexture blackBg;
    GUITexture bg;
    GUITexture _achvmnt;
    GUITexture _leader;
    GUITexture title;
    
    GUIText timeBonusScoreTxt, currentTargetTxt, headShotTxt, levelBonusTxt, levelScoreTxt, moneyTxt, totalMoney;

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

	// Use this for initialization
	void Start () {
       
		title = GameObject.Find("title").guiTexture;
        // Sizes are screen-relative: on a 1280x720 screen the title is 448 by 93.6 pixels.
        title.pixelInset = new Rect(0, 0, Screen.width * .35f, Screen.height * .13f);

		bg = GameObject.Find("bg").guiTexture;
		bg.pixelInset = new Rect(0, 0, Screen.width * .6f, Screen.height * .8f);

        _achvmnt = GameObject.Find("achvmnt").guiTexture;
        _achvmnt.pixelInset = new Rect(0, 0, Screen.width * .105f, Screen.height * .07f);

        _leader = GameObject.Find("leader").guiTexture;
        _leader.pixelInset = new Rect(0, 0, Screen.width * .105f, Screen.height * .07f);

		blackBg = GameObject.Find("blackbg").guiTexture;
		blackBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		timeBonusScoreTxt = GameObject.Find("timeBonusScoreTxt").guiText;
		// Integer division, so a 1280-pixel-wide screen gives font size 28.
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
        Debug.Log("timeRemaining" + timerClass.timeRemaining);
		next = GameObject.Find("next").guiTexture;
		next.pixelInset = new Rect(0, 0, Screen.width * .26f, Screen.height * .08f);
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = new Rect(0, 0, Screen.width * .23f, Screen.height * .08f);
        
        // The base value per tier grows with the level. Level 2 gives 100, so tiers 1 to 3 give a
        // time bonus of 100, 200 or 300.
        timeBonusValue = 50 * LevelSelection.clickedLevel;
        // CharController1.die adds one to levelScript.currentTarget for each character that dies,
        // so here it serves as the kill count.
        targetKilled = levelScript.currentTarget;

        switch (LevelSelection.clickedLevel)
        {
            case 1:
                // Level 1 measures only seconds remaining; the other levels also check
                // minuteRemaining. More than 30 seconds gives 3, more than 15 gives 2, else 1.
                if (timerClass.timeRemaining > 30f)
                {
                    timeBonusAssigned = 3;
                }
                else if (timerClass.timeRemaining <= 30f && timerClass.timeRemaining > 15f)
                {
                    timeBonusAssigned = 2;
                }
                else
                {
                    timeBonusAssigned = 1;
                }
                updateScore();
                break;
            case 2:
                // Tier 3 needs minuteRemaining exactly 1 and some seconds left, as at 1:10. A time
                // of 0:45 lands in tier 2. Both 1:00 and 0:20 fall to tier 1, because
                // timeRemaining is 0 in the first and not above 30 in the second.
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
                updateScore();

                break;
            // Case 3 and the default case apply the same rules as case 2.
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
                updateScore();
                
                break;

        }

	}
void updateScore()
	{

        // Example: level 2, tier 3, 4 kills and 2 headshots give a time bonus of 300, kills 1200,
        // headshots 600, level bonus 2000, for a level score of 4100. Kills and headshots are each
        // multiplied by the whole time bonus.
        timeBonusScore = timeBonusValue * timeBonusAssigned ;
        targetKilledScore = targetKilled * timeBonusScore;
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

		// moneyTxt shows the TotalScore key and totalMoney shows TotalMoney. Both grow by the same
		// amount above.
		moneyTxt.text = string.Empty +  PlayerPrefs.GetInt("TotalScore").ToString();
		totalMoney.text = string.Empty +  PlayerPrefs.GetInt("TotalMoney").ToString();

        Debug.Log(PlayerPrefs.GetInt("TotalScore") + " PlayerPrefs score");

	}

	// Update is called once per frame
	void Update () {
        // Only the frame of the press is handled, so holding the button does not repeat
        // navigation.
        if (Input.GetMouseButtonDown(0))
        {
		    MovementControl(Input.mousePosition);
        }
	}

	void MovementControl(Vector2 position)
	{
		// The two buttons are tested independently against Input.mousePosition in screen pixels.
		if(next.GetScreenRect().Contains(Input.mousePosition))
		{		
            // Advances the level the next game will use, then goes through the Loading scene to
            // gun selection.
            LevelSelection.clickedLevel++;
            Debug.Log("next unlocked level" + LevelSelection.clickedLevel);
            Loading.levelName = "SelectGun";
            Application.LoadLevel("Loading");

		}
		if(home.GetScreenRect().Contains(Input.mousePosition))
		{	
			Loading.levelName = "menu";
			Application.LoadLevel("Loading");
			camAnimScript.bgPlaying = false;
		}  
	}
}
