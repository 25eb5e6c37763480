/*
 * Runs the level-complete screen. On Start it resets the shared kill counters, unlocks the next
 * level in PlayerPrefs, slides the buttons and title into place with iTween, and adds this level's
 * score to the running totals and saved money. OnGUI then draws the score breakdown every frame.
 * Update sends each left-click to MovementControl, which hit-tests the buttons to advance, go home
 * or share.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    GUITexture Title;
	GUITexture Home;
    GUITexture Nextbtn;
    GUITexture Coinsimg;
    GUITexture More_BT;
    GUITexture TotCoinsimg;
    Vector3 Nextbtnpos = new Vector3(0.75f, 0.4f, 1f);
    Vector3 HomebtnPos = new Vector3(0, 0.05f, 1f);
    Vector3 Titlepos = new Vector3(0.31f, 0.86f, 1f);

    int[] TargetLevelScore = new int[] {500,750,500,750,750,650,750,1000,1500,1500};
    Vector3 Achpos = new Vector3(0.35f, 0.07f, 2f);
    Vector3 Lbpos = new Vector3(0.5f, 0.07f, 2f);
    Vector3 Fbpos = new Vector3(0.65f, 0.075f, 2f);
    public GUIStyle guiStyle;
    GUITexture Ach; GUITexture Lb; GUITexture Fb;

    public static int GameScore;
    public GUIText Money;

	// Use this for initialization
	void Start ()
    {
        Menu.frommenu = false;
        Hit_Body.zombieCount = 1;
        DinoTarget.dinokilled = 0;
        // Only raises the unlock count, never lowers it. For example, finishing level 3 with 2
        // unlocked stores 4, while finishing level 3 with 5 unlocked leaves 5.
        if(SelectLevel.LevelNum>= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, SelectLevel.LevelNum + 1);
        }
        Ach= GUIUtils.FindAndFit("Ach");
        Lb=GUIUtils.FindAndFit("Lb");
        Fb = GUIUtils.FindAndFit("Fb");
        Home= GUIUtils.FindAndFit("Home");
        Nextbtn = GUIUtils.FindAndFit("Nextbtn");
        Title = GUIUtils.FindAndFit("Title");
        Coinsimg = GUIUtils.FindAndFit("Coinsimg");
        TotCoinsimg= GUIUtils.FindAndFit("TotCoinsimg");
        More_BT= GUIUtils.FindAndFit("More_BT");
        
        // The delays stagger the slide-ins: Home and More at 0 s, Next at 0.5 s, Ach, Lb and Fb at
        // 0.6 to 0.7 s, and the title last at 0.8 s with a shorter 0.3 s move.
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", HomebtnPos.x,"y", HomebtnPos.y, "z", HomebtnPos.z,
        "time",1, "delay",0));
        iTween.MoveTo(More_BT.gameObject, iTween.Hash("x", 0.88, "y", HomebtnPos.y, "z", 0,
        "time", 1, "delay", 0));

        iTween.MoveTo(Nextbtn.gameObject, iTween.Hash("x", Nextbtnpos.x, "y", Nextbtnpos.y, "z", Nextbtnpos.z,
       "time", 1, "delay", 0.5));
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", Titlepos.x, "y", Titlepos.y, "z", Titlepos.z,
       "time", 0.3, "delay", 0.8));
        
        iTween.MoveTo(Ach.gameObject, iTween.Hash("x", Achpos.x, "y", Achpos.y, "z", Achpos.z,
       "time", 1, "delay", 0.6));
        iTween.MoveTo(Lb.gameObject, iTween.Hash("x", Lbpos.x, "y", Lbpos.y, "z", Lbpos.z,
       "time", 1, "delay", 0.65));
        iTween.MoveTo(Fb.gameObject, iTween.Hash("x", Fbpos.x, "y", Fbpos.y, "z", Fbpos.z,
       "time", 1, "delay", 0.7));
        // Scores the level just finished. LevelNum must stay within 1 to 10 or the array lookup
        // throws.
        Menu.LevelScore = TargetLevelScore[SelectLevel.LevelNum-1];
        
        // The integer Range excludes its upper bound, so the bonus falls between 100 and 499.
        Menu.TimeScore = Random.Range(100, 500);
        Menu.HeadScore = Menu.HeadScore;

        // Level 2 with a time bonus of 300 and 50 head-shot points adds 750 + 300 + 50 = 1100 to
        // both the total and the money.
        Menu.TotalScore = Menu.TotalScore + Menu.LevelScore + Menu.TimeScore + Menu.HeadScore;
        Menu.Money =Menu.Money+ Menu.LevelScore + Menu.TimeScore + Menu.HeadScore;
        // Only the money is written to PlayerPrefs here; TotalScore lives only in the static
        // field.
        PlayerPrefs.SetInt(gameEnum.totmoney, Menu.Money);
        guiStyle.fontStyle = FontStyle.Bold;
    }
    void addDelayLCompl()
    {
    }

    void delaySubmitScore()
    {
    }

    void MovementControl(Vector2 position)
    {
        if (Nextbtn.GetScreenRect().Contains(position))
        {
            // Only Next moves on to the following level.
            SelectLevel.LevelNum++;
            // The next level's scene name is stored for the Loading scene, but SelectGun is loaded
            // first. For example, after LevelNum becomes 4 the stored name is "Level4".
            Loading.levelName = "Level" + SelectLevel.LevelNum;
            Application.LoadLevel("SelectGun");
        }
        if (Home.GetScreenRect().Contains(position))
        {
           Application.LoadLevel("Menu");
        }
        if (Lb.GetScreenRect().Contains(position) && Lb.gameObject.activeInHierarchy == true)
        {
        }
        if (Ach.GetScreenRect().Contains(position) && Ach.gameObject.activeInHierarchy == true)
        {
        }
        // The Fb button responds only while its object is active in the hierarchy.
        if (Fb.GetScreenRect().Contains(position) && Fb.gameObject.activeInHierarchy == true)
        {
            GameConfigs2015.shareNew();
        }
    }
    void OnGUI()
    {
        // The label positions are fractions of the screen, so the layout scales with resolution;
        // for example, height / 3.9 puts the first line about 26% of the way down.
        GUI.Label(new Rect(Screen.width / 4.3f, Screen.height / 3.9f, 1000, 1000), "Level Score :  "+ Menu.LevelScore.ToString(),guiStyle);
        GUI.Label(new Rect(Screen.width / 4.3f, (Screen.height / 2.825f), 1000, 1000), "Time Bonus  :  " + Menu.TimeScore.ToString(), guiStyle);
        GUI.Label(new Rect(Screen.width / 4.3f, (Screen.height / 2.22f), 1000, 1000), "Head Shot   :  " + Menu.HeadScore.ToString(), guiStyle);
        GUI.Label(new Rect(Screen.width / 4.3f, (Screen.height / 1.8f), 1000, 1000), "Total Score  :  " + Menu.TotalScore.ToString(), guiStyle);
       
    

        // The current money is drawn near the top-right corner, about 87% across the screen.
        GUI.Label(new Rect(Screen.width / 1.15f, (Screen.height / 32f), 1000, 1000), Menu.Money.ToString(),guiStyle);
    }
    // Update is called once per frame
    void Update ()
    {
        // The click position and GetScreenRect are both in screen pixels, so they can be compared
        // directly.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
     
	}
}
