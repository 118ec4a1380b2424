// Stand-in for the iTween plug-in: MoveTo, ScaleTo and RotateAdd, with the Hash keys position,
// x, y, z, time, delay and oncomplete. The target moves, scales or turns over `time` simulated
// seconds after `delay`, then `oncomplete` is sent to it. A call equal to a tween still running
// on the object is ignored; another call of the same kind replaces it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;
	Vector3 to;
	float done;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind)
			{
				if (Same(running.args, args)) return;
				DestroyImmediate(running);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Begin()
	{
		from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : Vector3.zero;
		to = kind == "move" && args.ContainsKey("position") ? (Vector3)args["position"] : from;
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		begun = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), length = Number("time", 1);
		if (elapsed < delay) return;
		if (!begun) Begin();
		float t = length > 0 ? Mathf.Min(1, (elapsed - delay) / length) : 1;
		if (kind == "move") transform.position = Vector3.Lerp(from, to, t);
		else if (kind == "scale") transform.localScale = Vector3.Lerp(from, to, t);
		else
		{
			Vector3 turn = to * (t - done);
			transform.Rotate(turn.x, turn.y, turn.z);
		}
		done = t;
		if (t < 1) return;
		GameObject target = gameObject;
		DestroyImmediate(this);
		if (args.ContainsKey("oncomplete")) target.SendMessage((string)args["oncomplete"]);
	}
}
