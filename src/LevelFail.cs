/*
 * Manages the level-fail screen. Start caches the fail panel, controls and buttons, then hides the
 * panel. A fail comes either from Level_Fail being called directly or from enemies entering this
 * object's trigger, which are counted against a per-level limit. On a fail the panel is shown, the
 * gun and controls are hidden, a sound plays, and after 2 s the game pauses and the buttons slide
 * in. Clicks then go to MovingControls.
 */
using UnityEngine;
using System.Collections;

public class LevelFail : MonoBehaviour
{

    GUIText LevelFailText;
    int DinoCount;
    public static LevelFail mee;
    GUITexture home;
    GUITexture tryagain;
    GUITexture moregames;
    GameObject LevelFails;
    GameObject GunView;
    GameObject MobileControlls;
    GUITexture LevelFailBg;

    public AudioClip levelfailsound;
    public static bool islevelfail;
    Vector3 homepos = new Vector3(0.21f, 0.2f, 2f);
    Vector3 tryagainpos = new Vector3(0.43f, 0.2f, 2f);
    Vector3 moregamespos = new Vector3(0.67f, 0.21f, 2f);
    Vector3 LevelFailBgpos = new Vector3(0.18f, 0.2f, 1f);

    // Use this for initialization
    void Start ()
    {
        Menu.frommenu = false;
        DinoTarget.dinokilled = 0;
        // GameObject.Find only returns active objects, so every lookup has to run before
        // LevelFails is deactivated below.
        LevelFails = GameObject.Find("LevelFail");
        MobileControlls = GameObject.Find("MobileControlls");
        LevelFailBg = GUIUtils.FindAndFit("LevelFailBg");
        GunView = GameObject.Find("GunView");
        home = GUIUtils.FindAndFit("home");
        tryagain= GUIUtils.FindAndFit("tryagain");
        moregames= GUIUtils.FindAndFit("moregames");
        LevelFailText = GameObject.Find("LevelFailText").guiText;
        LevelFails.SetActive(false);
        islevelfail = false;
        // The static mee field lets other scripts reach this instance without searching for it.
        mee = this;
    }
    void addComming()
    {
        print("jalteria add in level fail and complete");
    }
    // Update is called once per frame
    void Update ()
    {
        if(Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
	
	}
    /// <summary>
    /// This waits 2 s so the fail text stays on screen before it is cleared and the game is paused.
    /// The buttons then slide in, staggered by 0 to 0.4 s.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2.0f);
        LevelFailText.text = string.Empty;
        FPSInputController.Gamepause = true;
        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", moregamespos.x, "y", moregamespos.y, "z", moregamespos.z,
        "time", 1, "delay",0));
        iTween.MoveTo(home.gameObject, iTween.Hash("x", homepos.x, "y", homepos.y, "z", homepos.z,
        "time", 1, "delay", 0.3f));
        iTween.MoveTo(tryagain.gameObject, iTween.Hash("x", tryagainpos.x, "y", tryagainpos.y, "z", tryagainpos.z,
       "time", 1, "delay", 0.33f));
        iTween.MoveTo(LevelFailBg.gameObject, iTween.Hash("x", LevelFailBgpos.x, "y", LevelFailBgpos.y, "z", LevelFailBgpos.z,
       "time", 1, "delay", 0.4f));
        Invoke("addComming", 2.0f);
    }
    /// <summary>
    /// Only levels 1 and 2 set an enemy limit: level 1 fails on the first enemy and level 2 on the
    /// second. No other level fails here.
    /// </summary>
    void CheckDinoStatus()
    {
        switch(SelectLevel.LevelNum)
        {
            case 1:
                if(DinoCount>=1)
                {
                    Level_Fail();
                }
            break;
            case 2:
                if(DinoCount>=2)
                {
                    Level_Fail();
                }
            break;
        }
    }
 
    
    public void Level_Fail()
    {
        LevelFails.SetActive(true);
        LevelFailText.material.color = Color.cyan;
        GunView.SetActive(false);
        MobileControlls.SetActive(false);
        Hit_Body.zombieCount = 1;
        // islevelfail is static, so other scripts can read it; Start resets it to false when the
        // scene loads.
        islevelfail = true;
        // Replaces the clip on the Target object's AudioSource before playing it, so whatever that
        // source was set to play is lost.
        GameObject.Find("Target").GetComponent<AudioSource>().clip=levelfailsound;
        GameObject.Find("Target").GetComponent<AudioSource>().Play();
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Each Enemy-tagged collider is counted and checked before it is destroyed, so it counts once.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Enemy")
        {
            DinoCount++;
            CheckDinoStatus();
            Destroy(col.gameObject);
        }
    }

    void MovingControls(Vector2 position)
    {
        if (tryagain.GetScreenRect().Contains(position))
        {
            // Try again goes back through SelectGun without changing LevelNum, so the same level
            // is replayed.
            Application.LoadLevel("SelectGun");
        }
        if (home.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }
    }
}
