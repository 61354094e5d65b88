// A small working replacement of the iTween add-on: MoveBy and RotateBy with the keys the scripts
// pass (x, easeType, loopType, delay), moving or turning the object over time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate;
	Vector3 start, amount;
	float delay, time = 1, elapsed;
	string easeType, loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	// Amounts are in whole turns.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.start = rotate ? target.transform.eulerAngles : target.transform.localPosition;
		tween.amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z")) * (rotate ? 360 : 1);
		tween.delay = Number(args, "delay");
		if (args.ContainsKey("time"))
			tween.time = Number(args, "time");
		tween.easeType = (string)args["easeType"];
		tween.loopType = (string)args["loopType"];
	}

	static float Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = (elapsed - delay) / time;
		if (t < 0)
			return;
		if (loopType == "pingPong")
			t = t % 2 > 1 ? 2 - t % 2 : t % 2;
		else if (loopType == "loop")
			t %= 1;
		else if (t >= 1)
		{
			t = 1;
			// A finished tween only disables itself and its component stays on the object, while
			// iTween destroys its component when done.
			enabled = false;
		}
		Vector3 now = start + amount * Ease(t);
		if (rotate)
			transform.eulerAngles = now;
		else
			transform.localPosition = now;
	}

	float Ease(float t)
	{
		const float back = 1.70158f * 1.525f;
		switch (easeType)
		{
		case "easeInOutExpo":
			if (t <= 0 || t >= 1)
				return t <= 0 ? 0 : 1;
			return t < 0.5f ? MathF.Pow(2, 20 * t - 10) / 2 : 1 - MathF.Pow(2, 10 - 20 * t) / 2;
		case "easeInOutBack":
			t *= 2;
			if (t < 1)
				return t * t * ((back + 1) * t - back) / 2;
			t -= 2;
			return (t * t * ((back + 1) * t + back) + 2) / 2;
		default:
			return t;
		}
	}
}
