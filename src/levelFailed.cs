/*
 * Lays out the level-failed panel to the screen size, shows the saved TotalMoney and runs
 * addComming after 0.35 s. On each click it sends the player either back into the same level or to
 * the menu through the loading scene.
 */
using UnityEngine;

public class levelFailed : MonoBehaviour {
    private GUITexture blackBg, bg, _achvmnt, _leader, title;
    private GUITexture home, retry;
	private GUIText totalMoney;

    void Start()
    {
        totalMoney = GameObject.Find("totalMoney").guiText;
        totalMoney.fontSize = (Screen.width / 45);

        retry = GameObject.Find("retry").guiTexture;
        retry.pixelInset = new Rect(0, 0, Screen.width * 0.13f, Screen.height*0.04f);

        home = GameObject.Find("home").guiTexture;
        home.pixelInset = new Rect(0, 0, Screen.width * 0.12f, Screen.height*0.04f);

        //  BG references and setting the transforms

        // *****************

        title = GameObject.Find("title").guiTexture;
        title.pixelInset = new Rect(0, 0, Screen.width * 0.35f, Screen.height * 0.15f);

        bg = GameObject.Find("bg").guiTexture;
        bg.pixelInset = new Rect(0, 0, Screen.width * 0.6f, Screen.height * 0.8f);

        _achvmnt = GameObject.Find("achvmnt").guiTexture;
        _achvmnt.pixelInset = new Rect(0, 0, Screen.width * 0.105f, Screen.height * 0.07f);

        _leader = GameObject.Find("leader").guiTexture;
        _leader.pixelInset = new Rect(0, 0, Screen.width * 0.105f, Screen.height * 0.07f);

        blackBg = GameObject.Find("blackbg").guiTexture;
        blackBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        // Shows the running money total; nothing is added to it on this screen.
        totalMoney.text = string.Empty + PlayerPrefs.GetInt("TotalMoney").ToString();

        Invoke("addComming", 0.35f);
    }
    void addComming()
    {
        print("jalteria add in level fail and complete");
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
        gameConfigs.mee.hideGplusBar();

    }
    void Update()
    {



        if (Input.GetMouseButtonDown(0)) //if clicked
        {

            MovementControl(Input.mousePosition);
        }

    }

    private void MovementControl(Vector2 position)
    {
        //if RETRY

        if (retry.GetScreenRect().Contains(position)) 

        {
            Debug.Log("retry called");

            // Builds the scene name from the static level number, so clickedLevel 3 gives "LEVEL3"
            // and retry replays the level that was lost. The scene actually loaded is "loading",
            // which receives that name.
            Loading.levelName = "LEVEL" +(LevelSelection. clickedLevel) ;
            Application.LoadLevel("loading");
        }

        //if HOME

        if (home.GetScreenRect().Contains(position)) 
        {
            Loading.levelName = "menu";
            Application.LoadLevel("loading");
            camAnimScript.bgPlaying = false;
        }
    }

}
