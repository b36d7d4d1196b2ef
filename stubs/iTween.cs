// Stand-in for the iTween animation plug-in: each tween waits its delay, runs its time of game
// time, then leaves the object at its target values and sends oncomplete to oncompletetarget (or
// to its own object). A tween that starts stops an older one of the same kind on the same object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeInOutBack, easeOutElastic, easeOutCubic, easeInOutSine, easeInOutExpo }

	internal static readonly List<iTween> tweens = new List<iTween>();

	GameObject target;
	string kind;
	Hashtable args;
	double begin;
	double end;
	bool started;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static void Add(GameObject target, string kind, Hashtable args)
	{
		double begin = Engine.time + Number(args, "delay", 0f);
		tweens.Add(new iTween { target = target, kind = kind, args = args, begin = begin, end = begin + Number(args, "time", 1f) });
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }

	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }

	public static void PunchScale(GameObject target, Hashtable args) { Add(target, "punch", args); }

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>
	/// Only the x, y and z keys are read. A Vector3 passed as position, scale or rotation, which
	/// iTween accepts, is ignored here, and easetype never changes the result.
	/// </summary>
	static Vector3 Target(Hashtable args, Vector3 v)
	{
		return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
	}

	void Finish()
	{
		Transform t = target.transform;
		if (kind == "move") t.position = Target(args, t.position);
		if (kind == "scale") t.localScale = Target(args, t.localScale);
		if (kind == "rotate") t.eulerAngles = Target(args, t.eulerAngles);
		if (kind == "fade")
		{
			foreach (Renderer r in target.GetComponentsInChildren(typeof(Renderer)))
			{
				Color c = r.material.color;
				c.a = Number(args, "alpha", c.a);
				r.material.color = c;
			}
		}
		if (args.ContainsKey("oncomplete"))
		{
			GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
			receiver.SendMessage((string)args["oncomplete"]);
		}
	}

	internal static void Frame()
	{
		foreach (iTween tween in tweens.ToList())
		{
			if (!tween.started && Engine.time >= tween.begin && tweens.Contains(tween))
			{
				tween.started = true;
				tweens.RemoveAll(t => t != tween && t.started && t.target == tween.target && t.kind == tween.kind);
			}
		}
		foreach (iTween tween in tweens.Where(t => t.started && Engine.time >= t.end - 1e-6).ToList())
		{
			tweens.Remove(tween);
			tween.Finish();
		}
	}
}
