/*
 * Holds a static count of dinos killed, shared across scenes.
 */
using UnityEngine;

public class DinoTarget : MonoBehaviour
{
	public static int dinokilled;
}
