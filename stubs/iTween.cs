// Replacement for iTween, the tween script that the scripts call; not iTween itself. A tween is a script on
// its target that runs over game time: after "delay", for "time" seconds, it moves the x/y/z place (local
// with "islocal"), the scale, the z rotation, or a value from "from" to "to" handed each frame to "onupdate".
// At the end it sends "oncomplete"; "looptype" "pingPong" goes back and forth until the target is destroyed.
// Every "easeType" runs as linear. Keys ignore case; numbers may be int, float or double.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Rotate, Value }

	[NonSerialized] Kind kind;
	[NonSerialized] Hashtable args;
	[NonSerialized] float startTime, duration;
	[NonSerialized] bool begun, forward = true;
	[NonSerialized] Vector3 from, to;
	[NonSerialized] float valueFrom, valueTo;

	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	// Sets the given scale at once and goes back to the old one.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		var old = target.transform.localScale;
		target.transform.localScale = Axes(args, old);
		var back = new Hashtable(args, StringComparer.OrdinalIgnoreCase) { ["x"] = old.x, ["y"] = old.y, ["z"] = old.z };
		Launch(target, Kind.Scale, back);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.startTime = Time.time + Number(args, "delay", 0f);
		tween.duration = Number(args, "time", 1f);
	}

	static float Number(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	static Vector3 Axes(Hashtable args, Vector3 v) { return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z)); }
	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		if (args == null) { Destroy(this); return; }
		if (Time.time < startTime) return;
		if (!begun)
		{
			begun = true;
			from = kind == Kind.Move ? (local ? transform.localPosition : transform.position)
				: kind == Kind.Scale ? transform.localScale : transform.eulerAngles;
			to = Axes(args, from);
			valueFrom = Number(args, "from", 0f);
			valueTo = Number(args, "to", 0f);
		}
		float t = duration <= 0f ? 1f : Mathf.Clamp((Time.time - startTime) / duration, 0f, 1f);
		Apply(forward ? t : 1f - t);
		if (t < 1f) return;
		if ((args["looptype"] as string)?.ToLower() == "pingpong") { forward = !forward; startTime = Time.time; return; }
		Destroy(this);
		if (args["oncomplete"] is string complete) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(complete);
	}

	void Apply(float t)
	{
		var v = from + (to - from) * t;
		switch (kind)
		{
			case Kind.Move: if (local) transform.localPosition = v; else transform.position = v; break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Rotate: transform.eulerAngles = v; break;
			case Kind.Value:
				if (args["onupdate"] is string update)
					((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage(update, valueFrom + (valueTo - valueFrom) * t);
				break;
		}
	}
}
