// Stand-in for the iTween tween plug-in: MoveBy and RotateBy, done for real each frame from the keys
// x, y, z (RotateBy: parts of a full turn), time, delay, easeType and loopType "pingPong".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate, pingPong, backward;
	Vector3 amount, startPosition;
	Quaternion startRotation;
	float time = 1f, delay, elapsed;
	string easeType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true); }

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.amount = new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f)) * (rotate ? 360f : 1f);
		tween.time = Get(args, "time", 1f);
		tween.delay = Get(args, "delay", 0f);
		tween.easeType = args["easeType"] as string;
		tween.pingPong = "pingPong".Equals(args["loopType"]);
		tween.startPosition = target.transform.localPosition;
		tween.startRotation = target.transform.localRotation;
	}

	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / time);
		float share = Ease(t);
		if (backward) share = 1f - share;
		if (rotate) transform.localRotation = startRotation * Quaternion.Euler(amount * share);
		else transform.localPosition = startPosition + amount * share;
		if (t < 1f) return;
		if (!pingPong) { Destroy(this); return; }
		elapsed -= time;
		backward = !backward;
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case "easeInOutExpo":
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
			case "easeInOutBack":
				float c = 1.70158f * 1.525f;
				return t < 0.5f
					? (Mathf.Pow(2f * t, 2f) * ((c + 1f) * 2f * t - c)) / 2f
					: (Mathf.Pow(2f * t - 2f, 2f) * ((c + 1f) * (t * 2f - 2f) + c) + 2f) / 2f;
			default:
				return t;
		}
	}
}
