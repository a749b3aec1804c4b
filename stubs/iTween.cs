// Stand-in for the iTween tween library: ScaleTo, ScaleFrom and FadeTo, which the game calls.
// A tween is a component of its object that, after "delay", moves the local scale (the axes
// given; others kept) or the alpha of the object's material colour to the target over "time"
// seconds. Every ease type is accepted and runs linearly.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBounce }

	bool fade, done;
	Vector3 from, to;
	float delay, duration, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Begin (target, false, scale, Axes (args, scale), args);
	}

	// Sets the given scale first, then returns to the object's own.
	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Vector3 own = target.transform.localScale;
		target.transform.localScale = Axes (args, own);
		Begin (target, false, target.transform.localScale, own, args);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		MeshRenderer renderer = target.GetComponent<MeshRenderer> ();
		float alpha = renderer == null ? 1f : renderer.material.color.a;
		Begin (target, true, new Vector3 (alpha, 0f, 0f), new Vector3 (Number (args, "alpha", alpha), 0f, 0f), args);
	}

	static Vector3 Axes (Hashtable args, Vector3 kept)
	{
		return new Vector3 (Number (args, "x", kept.x), Number (args, "y", kept.y), Number (args, "z", kept.z));
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	// A new tween of one kind on an object replaces the running one.
	static void Begin (GameObject target, bool fade, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = target.components.OfType<iTween> ().FirstOrDefault (t => t.fade == fade);
		if (tween == null) {
			tween = target.AddComponent<iTween> ();
			tween.fade = fade;
		}
		tween.from = from;
		tween.to = to;
		tween.delay = Number (args, "delay", 0f);
		tween.duration = Number (args, "time", 1f);
		tween.elapsed = 0f;
		tween.done = false;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (done || elapsed < delay)
			return;
		float t = duration <= 0f ? 1f : Math.Min (1f, (elapsed - delay) / duration);
		Vector3 value = Vector3.Lerp (from, to, t);
		if (!fade)
			transform.localScale = value;
		else if (GetComponent<MeshRenderer> () != null)
			GetComponent<MeshRenderer> ().material.color.a = value.x;
		done = t >= 1f;
	}
}
