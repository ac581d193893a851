// Stand-in for the iTween tween library, written from its callers: MoveTo (the x or y of the position),
// ScaleTo (x and y of the scale) and FadeTo (the alpha of a GUITexture's colour; other objects are left alone),
// with time, delay and the ease types easeOutQuint and easeOutBack, advanced by the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuint, easeOutBack }

	Hashtable args;
	string kind;
	float elapsed;
	bool begun;
	Vector3 start, end;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");

	public static void FadeTo(GameObject target, Hashtable args)
	{
		if (target.GetComponent<GUITexture>())
			Launch(target, args, "fade");
	}

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
	}

	float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	// A fade keeps its alpha in x.
	Vector3 Value
	{
		get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(GetComponent<GUITexture>().color.a, 0, 0);
		set
		{
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				GetComponent<GUITexture>().color.a = value.x;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			start = Value;
			end = kind == "fade" ? new Vector3(Number("alpha", start.x), 0, 0) : new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));
		}
		float t = Mathf.Clamp01((elapsed - delay) / Number("time", 1));
		Value = start + (end - start) * Ease(t - 1);
		if (t >= 1)
			gameObject.components.Remove(this);
	}

	// Both eases end at 1; easeOutBack overshoots a little on the way.
	float Ease(float u) => args["easetype"].ToString() == nameof(EaseType.easeOutBack) ? u * u * (2.70158f * u + 1.70158f) + 1 : u * u * u * u * u + 1;
}
