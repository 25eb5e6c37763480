/*
 * Shows a spinning wheel over a full-screen background while waiting for the scene named in the
 * static levelName to stream in. Once the stream progress reaches 1, it loads that scene after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    Rect wheelPosition;
    Vector2 wheelCenter;
    float angle = 10f;
    public static string levelName=string.Empty;
    public Texture2D wheelTexture;
    GUITexture loadingBg;
    float min;
    bool loading;

	// Use this for initialization
	void Start ()
    {
        loadingBg = GameObject.Find("loadingBg").guiTexture;
        loadingBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // This builds a square whose side is 20% of the screen height, centred on the screen. On a
        // 1920x1080 screen the side is 216 and the corner is at 852, 432.
        wheelPosition = new Rect(Screen.width / 2 - Screen.height * 0.1f, Screen.height / 2 - Screen.height * 0.1f, Screen.height * 0.2f, Screen.height * 0.2f);

    }
    void Update()
    {
        // The wheel turns at 100 degrees per second regardless of frame rate.
        angle += 100f * Time.deltaTime;
        if (min <= Application.GetStreamProgressForLevel(levelName)) min++;
        // Progress reaches 1 when the level is ready. The scene switch happens one second later, once.
        if (Application.GetStreamProgressForLevel(levelName) == 1 && !loading)
        {
            loading = true;
            StartCoroutine(wait());
        }
    }
    void OnGUI()
    {
        // GUI.matrix is saved and restored so the rotation applies only to the wheel texture.
        Matrix4x4 init = GUI.matrix;
        GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
        GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = init;
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(levelName);
    }
}
