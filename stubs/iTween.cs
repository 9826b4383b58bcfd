// Stand-in for the iTween tween library (not iTween itself): MoveTo and FadeTo with linear easing.
// As in iTween, each tween is a script added to the tweened object and advanced by its own Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	bool move, local;
	LoopType loopType;
	float time, elapsed;
	Vector3 from, to;

	/// <summary>Key, value pairs in order.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	static void Launch(GameObject target, Hashtable raw, bool move)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = new Hashtable();
		foreach (DictionaryEntry e in raw) t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		t.move = move;
		t.local = t.args["islocal"] is bool b && b;
		object loop = t.args["looptype"];
		if (loop is LoopType l) t.loopType = l;
		else if (loop != null && !Enum.TryParse(loop.ToString(), true, out t.loopType))
			Console.Error.WriteLine("iTween: unknown looptype " + loop);
		t.from = t.to = move ? (t.local ? target.transform.localPosition : target.transform.position) : new Vector3(0, 0, t.Alpha());
		if (move)
		{
			if (t.args.Contains("x")) t.to.x = t.Number("x");
			if (t.args.Contains("y")) t.to.y = t.Number("y");
			if (t.args.Contains("z")) t.to.z = t.Number("z");
		}
		else t.to.z = t.Number("a");
		t.time = t.args.Contains("speed") ? (t.to - t.from).magnitude / t.Number("speed") : t.Number("time");
	}

	float Number(string key) { return Convert.ToSingle(args[key]); }

	float Alpha() { return GetComponent<Renderer>().material.color.a; }

	void Update()
	{
		elapsed += args["ignoretimescale"] is bool b && b ? Time.unscaledDeltaTime : Time.deltaTime;
		// Any easetype argument is ignored; iTween's own default, easeOutExpo, gives different
		// midway values.
		float p = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Vector3 now = from + (to - from) * p;
		if (!move) { Color c = GetComponent<Renderer>().material.color; c.a = now.z; GetComponent<Renderer>().material.color = c; }
		else if (local) transform.localPosition = now;
		else transform.position = now;
		if (p < 1) return;
		elapsed = 0;
		if (loopType == LoopType.pingPong) { Vector3 back = from; from = to; to = back; }
		if (loopType != LoopType.none) return;
		Destroy(this);
		if (args["oncomplete"] != null) gameObject.SendMessage((string)args["oncomplete"]);
	}
}
