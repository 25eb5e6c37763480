/*
 * Sets off a mine on any collision: it spawns the Explosion_05 prefab from Resources, plays the
 * blast clip at the main camera and starts a 1.5 s countdown to a level-fail message. A collision
 * with an object named exactly "truck" also hides the mine's renderers and moves its assigned
 * blast effect there.
 */
using UnityEngine;
using System.Collections;

public class Landmite : MonoBehaviour
{
    public Transform blastEffect;
    public AudioClip blastClip;
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Any collision sets off the mine. It spawns an explosion, plays the blast sound and, 1.5 s
    /// later, sends "Level_Fail" to the GameManager-tagged object.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        print("col game" + col.gameObject.name);

        Instantiate(Resources.Load("Explosion_05"), transform.position, transform.rotation);
        AudioSource.PlayClipAtPoint(blastClip, GameObject.FindWithTag("MainCamera").transform.position);
        // The coroutine is started by its name as a string, so renaming ShowLevelFails without
        // changing this string stops the fail message.
        StartCoroutine("ShowLevelFails");

        if (col.gameObject.name == "truck")
        {
            // GetComponentsInChildren also returns the mine's own Transform, so the loop below
            // hides the mine itself along with its children.
            Transform[] parts = gameObject.GetComponentsInChildren<Transform>();
            AudioSource.PlayClipAtPoint(blastClip, GameObject.FindWithTag("MainCamera").transform.position);
            foreach (Transform part in parts)
            {
                part.transform.renderer.enabled = false;
                print(part.name + "...");
           }
            blastEffect.gameObject.SetActive(true);
            blastEffect.particleSystem.Play();
            // The effect is moved to the mine after Play has been called on it.
            blastEffect.transform.position = transform.position;
            StartCoroutine(delay());
        }
    }
    IEnumerator ShowLevelFails()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.FindWithTag("GameManager").SendMessage("Level_Fail");
      
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(3);
    }
}
