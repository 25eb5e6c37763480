/*
 * Shows the objective card for the selected level and sets its time limit. Start finds all ten
 * target images, hides them all, and then checkTarget shows only the one matching
 * SelectLevel.LevelNum and writes that level's time into the static TargetTime. Clicking the Next
 * button while it is active loads the Loading scene.
 */
using UnityEngine;

public class LevelTarget : MonoBehaviour
{
    GUIText TargetText;
    public GUITexture next;

    public Transform Dino;
    GUITexture target1;
    GUITexture target2;
    GUITexture target3;
    GUITexture target4;
    GUITexture target5;
    GUITexture target6;
    GUITexture target7;
    GUITexture target8;
    GUITexture target9;
    GUITexture target10;


    /// <summary>
    /// TargetTime is static, so its value carries across scenes. It starts at 120 and is
    /// overwritten each time checkTarget matches a level.
    /// </summary>
    public static int TargetTime = 120;

	// Use this for initialization
	void Start ()
    {
        
        TargetText = GameObject.Find("TargetText").guiText;

        // The objects are found while still active, because GameObject.Find skips inactive
        // objects. They are hidden only after all ten have been found.
        target1 = GUIUtils.FindAndFit("target1");
        target2 = GUIUtils.FindAndFit("target2");
        target3 = GUIUtils.FindAndFit("target3");
        target4 = GUIUtils.FindAndFit("target4");
        target5 = GUIUtils.FindAndFit("target5");
        target6 = GUIUtils.FindAndFit("target6");
        target7 = GUIUtils.FindAndFit("target7");
        target8 = GUIUtils.FindAndFit("target8");
        target9 = GUIUtils.FindAndFit("target9");
        target10 = GUIUtils.FindAndFit("target10");

        target1.gameObject.SetActive(false);
        target2.gameObject.SetActive(false);
        target3.gameObject.SetActive(false);
        target4.gameObject.SetActive(false);
        target5.gameObject.SetActive(false);
        target6.gameObject.SetActive(false);
        target7.gameObject.SetActive(false);
        target8.gameObject.SetActive(false);
        target9.gameObject.SetActive(false);
        target10.gameObject.SetActive(false);


        // This must run after the loop that hides the targets, or the deactivation would hide the
        // chosen target again.
        checkTarget();
       
        TargetText.material.color = Color.cyan;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
	}
    /// <summary>
    /// Time limits by level are: 1 gets 30, 2 gets 60, 5 gets 120, 8 gets 90, and 3, 4, 6, 7, 9 and
    /// 10 get 80. Any LevelNum outside 1 to 10 shows no target and leaves TargetTime at its
    /// previous value.
    /// </summary>
    void checkTarget()
    {
        switch(SelectLevel.LevelNum)
        {
            case 1:
                
                target1.gameObject.SetActive(true);
                TargetTime = 30;
            break;
            case 2:
                
                target2.gameObject.SetActive(true);
                TargetTime = 60;
            break;
            case 3:
                target3.gameObject.SetActive(true);
                TargetTime = 80;
            break;
            case 4:
                target4.gameObject.SetActive(true);
                TargetTime = 80;
            break;
            case 5:
                target5.gameObject.SetActive(true);
                TargetTime = 120;
            break;
            case 6:
                target6.gameObject.SetActive(true);
                TargetTime = 80;
            break;
            case 7:
                target7.gameObject.SetActive(true);
                TargetTime = 80;
            break;
            case 8:
                target8.gameObject.SetActive(true);
                TargetTime = 90;
            break;
            case 9:
                target9.gameObject.SetActive(true);
                TargetTime = 80;
            break;
            case 10:
                target10.gameObject.SetActive(true);
                TargetTime = 80;
            break;
        }
    }
    void MovingControls(Vector2 position)
    {
        if (next.GetScreenRect().Contains(position) && next.gameObject.activeInHierarchy == true)
        {
            // The Loading scene then loads whatever scene name is stored in Loading.levelName.
            Application.LoadLevel("Loading");
        }
    }
}
