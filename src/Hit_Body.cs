/*
 * Holds a static count that other scripts share.
 */
using UnityEngine;

public class Hit_Body : MonoBehaviour
{
	public static int zombieCount;
}
