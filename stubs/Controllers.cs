// Stand-ins for two parts of a first-person shooting kit that the scripts touch: the hit receiver on
// the parent of each soldier (AS_BulletHiter), which holds the soldier's spawn slot, and the
// first-person controller (FPSInputController), whose pause flag the dinosaur game sets.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	public int filledpos;
}

public class FPSInputController : MonoBehaviour
{
	public static bool Gamepause;
}
