// Stands in for the iTween animation package: the calls the game makes (MoveTo, MoveFrom, RotateTo, ScaleTo, LookTo,
// PutOnPath, Hash). Each tween call adds an iTween component to the object that, after "delay" seconds, animates it over
// "time" seconds (1 by default) in scaled time, or unscaled with "ignoretimescale". A finished tween leaves the end
// state, sends "oncomplete" (with "oncompleteparams") to "oncompletetarget" or the tweened object, and removes itself;
// with "looptype" loop it starts again from its start state and with pingPong it goes back and forth, calling
// oncomplete at each end. A new tween of the same kind (move, rotate, scale) on an object replaces the running one.
// Disabling the component pauses the tween. Keys are read without regard to case ("isLocal" is "islocal").
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	public enum EaseType
	{
		linear,
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInCubic, easeOutCubic, easeInOutCubic,
		easeInSine, easeOutSine, easeInOutSine,
		easeInExpo, easeOutExpo, easeInOutExpo
	}

	/// <summary>"move", "rotate" or "scale" (LookTo is a rotation).</summary>
	public string type;
	/// <summary>"to" or "from", as the call that made the tween.</summary>
	public string method;
	public float time = 1f;
	public float delay;
	public bool isLocal;
	public bool ignoreTimeScale;
	public LoopType loopType = LoopType.none;
	public EaseType easeType = EaseType.easeOutExpo;
	public string onComplete;
	public GameObject onCompleteTarget;
	public object onCompleteParams;

	// What the call asked for; the start values are taken when the delay is over.
	Hashtable args;
	bool started;
	float delayLeft;
	float elapsed;
	bool reverse;
	Vector3 from, to;

	/// <summary>The percentage (0 to 1) of the tween done, before easing.</summary>
	public float percentage { get { return time > 0f ? Mathf.Clamp01(elapsed / time) : 1f; } }

	/// <summary>Builds a Hashtable from alternating keys and values.</summary>
	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs an even number of arguments (key, value, ...).");
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }

	/// <summary>Puts the object at the given place now and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Hashtable a = Normalize(args);
		bool local = Bool(a, "islocal", false);
		Vector3 original = local ? target.transform.localPosition : target.transform.position;
		Vector3 start = Targets(a, original, "position");
		if (local) target.transform.localPosition = start; else target.transform.position = start;
		a.Remove("x"); a.Remove("y"); a.Remove("z");
		a["position"] = original;
		Launch(target, a, "move", "from");
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }

	/// <summary>Turns the object to face "looktarget" (a Vector3 or a Transform).</summary>
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "look"); }

	/// <summary>Puts the object at percent (0 to 1) along a smooth curve through the path's points.</summary>
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		if (target == null || path == null || path.Length == 0) return;
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>The point at percent (0 to 1) of a Catmull-Rom curve through the points, each span an equal share.</summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		int n = path.Length;
		if (n == 1) return path[0];
		int spans = n - 1;
		float u = Mathf.Clamp01(percent) * spans;
		int i = Mathf.Min(Mathf.FloorToInt(u), spans - 1);
		float t = u - i;
		Vector3 p0 = path[Mathf.Max(i - 1, 0)], p1 = path[i], p2 = path[i + 1], p3 = path[Mathf.Min(i + 2, n - 1)];
		return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
	}

	static Hashtable Normalize(Hashtable args)
	{
		Hashtable a = new Hashtable();
		if (args != null)
			foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return a;
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		if (target == null) return;
		Hashtable a = Normalize(args);
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.type == type) { running.enabled = false; Destroy(running); }
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = a;
		tween.time = Float(a, "time", 1f);
		tween.delay = Float(a, "delay", 0f);
		tween.delayLeft = tween.delay;
		tween.isLocal = Bool(a, "islocal", false);
		tween.ignoreTimeScale = Bool(a, "ignoretimescale", false);
		if (a.ContainsKey("looptype")) tween.loopType = Enum<LoopType>(a["looptype"]);
		if (a.ContainsKey("easetype")) tween.easeType = Enum<EaseType>(a["easetype"]);
		tween.onComplete = a["oncomplete"] as string;
		tween.onCompleteTarget = a["oncompletetarget"] as GameObject;
		tween.onCompleteParams = a["oncompleteparams"];
	}

	static float Float(Hashtable a, string key, float fallback)
	{
		return a.ContainsKey(key) && a[key] != null ? Convert.ToSingle(a[key], System.Globalization.CultureInfo.InvariantCulture) : fallback;
	}

	static bool Bool(Hashtable a, string key, bool fallback)
	{
		if (!a.ContainsKey(key) || a[key] == null) return fallback;
		object v = a[key];
		return v is bool ? (bool)v : v is string ? bool.Parse((string)v) : Convert.ToBoolean(v);
	}

	static T Enum<T>(object v) where T : struct
	{
		if (v is T) return (T)v;
		T parsed;
		return System.Enum.TryParse(v.ToString(), true, out parsed) ? parsed : default(T);
	}

	// The x, y, z keys (each falling back to current), or the whole Vector3/Transform under vectorKey.
	static Vector3 Targets(Hashtable a, Vector3 current, string vectorKey)
	{
		Vector3 v = current;
		object whole = a[vectorKey];
		if (whole is Vector3) v = (Vector3)whole;
		else if (whole is Transform) v = ((Transform)whole).position;
		if (a.ContainsKey("x")) v.x = Float(a, "x", v.x);
		if (a.ContainsKey("y")) v.y = Float(a, "y", v.y);
		if (a.ContainsKey("z")) v.z = Float(a, "z", v.z);
		return v;
	}

	Vector3 Current()
	{
		Transform t = transform;
		if (type == "move") return isLocal ? t.localPosition : t.position;
		if (type == "scale") return t.localScale;
		return isLocal ? t.localEulerAngles : t.eulerAngles;
	}

	void Apply(Vector3 v)
	{
		Transform t = transform;
		if (type == "move") { if (isLocal) t.localPosition = v; else t.position = v; }
		else if (type == "scale") t.localScale = v;
		else if (isLocal) t.localEulerAngles = v;
		else t.eulerAngles = v;
	}

	void Begin()
	{
		started = true;
		if (args == null) args = new Hashtable();
		from = Current();
		if (method == "look")
		{
			Vector3 target = transform.position + transform.forward;
			object look = args["looktarget"];
			if (look is Vector3) target = (Vector3)look;
			else if (look is Transform) target = ((Transform)look).position;
			else if (look is GameObject) target = ((GameObject)look).transform.position;
			Vector3 dir = target - transform.position;
			to = dir.sqrMagnitude > 0f ? Quaternion.LookRotation(dir).eulerAngles : from;
			if (isLocal && transform.parent != null)
				to = (Quaternion.Inverse(transform.parent.rotation) * Quaternion.Euler(to)).eulerAngles;
		}
		else to = Targets(args, from, type == "move" ? "position" : type == "scale" ? "scale" : "rotation");
		if (type == "rotate")
			to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delayLeft > 0f)
		{
			delayLeft -= dt;
			if (delayLeft > 0f) return;
			dt = -delayLeft;
			delayLeft = 0f;
		}
		if (!started) Begin();

		elapsed += dt;
		if (elapsed < time)
		{
			float p = Ease(elapsed / time);
			Apply(reverse ? to + (from - to) * p : from + (to - from) * p);
			return;
		}

		// The end of a run: exactly the end state.
		Apply(reverse ? from : to);
		if (loopType == LoopType.loop) { elapsed = 0f; Apply(from); }
		else if (loopType == LoopType.pingPong) { elapsed = 0f; reverse = !reverse; }
		else Destroy(this);
		if (!string.IsNullOrEmpty(onComplete))
		{
			GameObject receiver = onCompleteTarget != null ? onCompleteTarget : gameObject;
			if (onCompleteParams != null) receiver.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
			else receiver.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeInOutSine: return 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
		}
		return t;
	}
}
