// Replaces iTween: ScaleFrom, ScaleTo and MoveTo as a component that eases its object, then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

// Arguments (keys in any case): x, y, time, easetype, oncomplete, oncompleteparams, oncompletetarget (default
// the tweened object), ignoretimescale (real time). MoveTo moves the local position (the scripts ask islocal).
// A new tween replaces a running one of the same kind (scale or move) on the object.
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBounce }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	// Sets the scale from the arguments at once, then scales back to where it was.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.localScale;
		target.transform.localScale = Apply(original, args);
		args["scale"] = original;
		Launch(target, "scale", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	string kind;
	Hashtable args;
	bool begun;
	bool stopped;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType ease;
	bool realTime;

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.kind != kind || old.stopped) continue;
			old.stopped = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	// The x and y given in args replace those of v.
	static Vector3 Apply(Vector3 v, Hashtable args)
	{
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		return v;
	}

	// Like iTween, the start is read when the tween first runs.
	void Begin()
	{
		begun = true;
		time = Convert.ToSingle(args["time"]);
		realTime = args["ignoretimescale"] is true;
		ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		from = kind == "scale" ? transform.localScale : transform.localPosition;
		to = args.Contains("scale") ? (Vector3)args["scale"] : Apply(from, args);
	}

	void Set(Vector3 v)
	{
		if (kind == "scale") transform.localScale = v;
		else transform.localPosition = v;
	}

	void Update()
	{
		if (stopped) return;
		if (!begun) Begin();
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < time)
		{
			Set(from + (to - from) * Ease(ease, elapsed / time));
			return;
		}
		Set(to);
		stopped = true;
		Destroy(this);
		if (args.Contains("oncomplete"))
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}

	// The eased share of the way at t (0..1), with iTween's curves.
	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeInOutBounce:
				if (t < 0.5f) return (1f - OutBounce(1f - t * 2f)) * 0.5f;
				return OutBounce(t * 2f - 1f) * 0.5f + 0.5f;
			default:
				return t;
		}
	}

	static float OutBounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
