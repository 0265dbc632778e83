// Small working replacement for the iTween tweening library, written from these scripts' calls: MoveTo, ScaleTo, RotateTo, Stop, Hash.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// A tween is a component on the tweened object: it waits for delay, then moves over time seconds,
/// sending onstart when it starts and oncomplete when it ends.
/// </summary>
public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>Moves to a world position.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	/// <summary>Scales the local scale.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	/// <summary>Turns to euler angles, each axis the short way.</summary>
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents())
		{
			Destroy(tween);
		}
	}

	/// <summary>A new tween of the same kind replaces the one running on the object.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents().Where(t => t.kind == kind))
		{
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	Vector3 Current
	{
		get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
		set
		{
			if (kind == "move")
			{
				transform.position = value;
			}
			else if (kind == "scale")
			{
				transform.localScale = value;
			}
			else
			{
				transform.rotation = Quaternion.Euler(value);
			}
		}
	}

	static float Shortest(float from, float to) => from + ((to - from) % 360f + 540f) % 360f - 180f;

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay - 1e-4f)
		{
			return;
		}
		if (!running)
		{
			running = true;
			from = Current;
			Vector3 target = args["scale"] is Vector3 scale ? scale : from;
			to = new Vector3(Number("x", target.x), Number("y", target.y), Number("z", target.z));
			if (kind == "rotate")
			{
				to = new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
			}
			Callback("onstart", false);
		}
		float t = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		string ease = args["easetype"] as string;
		float eased = string.Equals(ease, "linear", StringComparison.OrdinalIgnoreCase) ? t : 1f - (1f - t) * (1f - t) * (1f - t);
		Current = from + (to - from) * eased;
		if (t >= 1f)
		{
			gameObject.components.Remove(this);
			Callback("oncomplete", true);
		}
	}

	void Callback(string name, bool withParams)
	{
		if (args[name] is string method)
		{
			GameObject target = args[name + "target"] as GameObject ?? gameObject;
			bool given = withParams && args.ContainsKey("oncompleteparams");
			Host.Send(target, method, given ? args["oncompleteparams"] : null, given);
		}
	}
}

static class iTweenLookup
{
	internal static iTween[] GetComponents(this GameObject go) => go.components.OfType<iTween>().ToArray();
}
