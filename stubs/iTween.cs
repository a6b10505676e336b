// Replaces iTween: ScaleFrom, ScaleTo and MoveTo as a component that eases its object, then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

// Arguments (keys in any case): x, y, z, time (default 1), easetype, islocal (MoveTo), oncomplete,
// oncompleteparams, oncompletetarget (default the tweened object), ignoretimescale (real time).
// A new tween replaces a running one of the same kind (scale or move) on the object.
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBounce }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Sets the scale from the arguments at once, then scales back to where it was.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Vector3 original = target.transform.localScale;
		target.transform.localScale = Apply(original, args);
		args["scale"] = original;
		Launch(target, "scale", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", Clean(args)); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", Clean(args)); }

	string kind;
	Hashtable args;
	bool begun;
	bool stopped;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType ease;
	bool isLocal;
	bool realTime;

	static Hashtable Clean(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return clean;
	}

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

	// The x, y and z given in args replace those of v.
	static Vector3 Apply(Vector3 v, Hashtable args)
	{
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	// Like iTween, the start is read when the tween first runs.
	void Begin()
	{
		begun = true;
		time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		isLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		realTime = args.Contains("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		ease = EaseType.linear;
		object e = args["easetype"];
		if (e is EaseType) ease = (EaseType)e;
		else if (e is string) Enum.TryParse((string)e, out ease);
		from = Current();
		to = args.Contains("scale") ? (Vector3)args["scale"] : Apply(from, args);
	}

	Vector3 Current()
	{
		if (kind == "scale") return transform.localScale;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Set(Vector3 v)
	{
		if (kind == "scale") transform.localScale = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}

	void Update()
	{
		if (stopped) return;
		if (!begun) Begin();
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (time > 0f && elapsed < time)
		{
			Set(from + (to - from) * Ease(ease, elapsed / time));
			return;
		}
		Set(to);
		stopped = true;
		Destroy(this);
		Complete();
	}

	void Complete()
	{
		if (!args.Contains("oncomplete")) return;
		GameObject target = args.Contains("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
		if (target == null) return;
		string method = (string)args["oncomplete"];
		if (args.Contains("oncompleteparams"))
			target.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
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
