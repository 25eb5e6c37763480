// Stand-in for iTween, the tweening library: MoveTo and RotateTo move or turn an object from where it
// is to x, y, z over "time" scaled seconds after "delay", then send "onComplete" to
// "onCompleteTarget" (else the object). "easetype" is taken and not used.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool turning, begun;
	float delay, time, elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool turning)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.turning = turning;
		tween.delay = Number("delay", 0, args);
		tween.time = Number("time", 1, args);
	}

	static float Number(string key, float otherwise, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		if (!begun)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			begun = true;
			from = turning ? transform.eulerAngles : transform.position;
			to = new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
		}
		elapsed += Time.deltaTime;
		Vector3 now = Vector3.Lerp(from, to, time <= 0 ? 1 : elapsed / time);
		if (turning) transform.eulerAngles = now; else transform.position = now;
		if (elapsed < time) return;
		Destroy(this);
		if (args.ContainsKey("onComplete"))
		{
			GameObject target = args["onCompleteTarget"] as GameObject;
			(target != null ? target : gameObject).SendMessage((string)args["onComplete"]);
		}
	}
}
