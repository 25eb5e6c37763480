using UnityEngine;

/// <summary>
/// Gun selection. The menus fill UnlockGuns from the saved "true" flags, one per gun.
/// </summary>
public class SelectGun : MonoBehaviour
{
	public static bool[] UnlockGuns = new bool[5];
}
