// Stand-in for iTween, the Asset Store tweening plug-in: the calls the game makes (ValueTo, MoveTo,
// RotateTo, ScaleTo, FadeTo with delay, time, easetype and pingPong loops), really tweening over
// the stand-in engine's clock. Each tween is a component on its target, as iTween's are.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInOutQuad, easeOutCirc }
	public enum LoopType { none, loop, pingPong }

	Func<Action<float>> begin;
	Action<float> apply;
	float delay, time, elapsed;
	EaseType ease;
	LoopType loop;
	bool forward = true;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>Values count up from "from" to "to", passed to the "onupdate" method as ints when both ends are ints.</summary>
	public static void ValueTo (GameObject target, Hashtable args)
	{
		bool ints = args ["from"] is int && args ["to"] is int;
		float from = Float (args, "from", 0), to = Float (args, "to", 0);
		GameObject receiver = (GameObject)(args ["onupdatetarget"] ?? target);
		string method = (string)args ["onupdate"];
		Launch (target, args, () => p => {
			float value = from + (to - from) * p;
			foreach (MonoBehaviour script in receiver.components.OfType<MonoBehaviour> ().ToList ())
				script.Call (method, ints ? (object)(int)Math.Round (value) : value);
		});
	}

	/// <summary>Moves to "position" (a Vector3 or a Transform), or along x only, locally when "islocal" is set.</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args ["islocal"] is bool && (bool)args ["islocal"];
		Launch (target, args, () => {
			Vector3 start = local ? t.localPosition : t.position, end = start;
			object position = args ["position"];
			if (position is Transform)
				end = ((Transform)position).position;
			else if (position is Vector3)
				end = (Vector3)position;
			end.x = Float (args, "x", end.x);
			return p => {
				if (local)
					t.localPosition = start + (end - start) * p;
				else
					t.position = start + (end - start) * p;
			};
		});
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch (target, args, () => {
			Vector3 start = t.localEulerAngles, end = start;
			end.y = Float (args, "y", end.y);
			return p => t.localEulerAngles = start + (end - start) * p;
		});
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch (target, args, () => {
			Vector3 start = t.localScale, end = start;
			end.x = Float (args, "x", end.x);
			end.y = Float (args, "y", end.y);
			return p => t.localScale = start + (end - start) * p;
		});
	}

	/// <summary>Fades the alpha of the object's Image or Text colour.</summary>
	public static void FadeTo (GameObject target, Hashtable args)
	{
		Graphic graphic = target.GetComponent<Graphic> ();
		Launch (target, args, () => {
			float start = graphic.color.a, end = Float (args, "alpha", start);
			return p => graphic.color.a = start + (end - start) * p;
		});
	}

	static void Launch (GameObject target, Hashtable args, Func<Action<float>> begin)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.begin = begin;
		tween.delay = Float (args, "delay", 0);
		tween.time = Float (args, "time", 1);
		tween.ease = args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : EaseType.linear;
		tween.loop = args ["looptype"] is LoopType ? (LoopType)args ["looptype"] : LoopType.none;
	}

	static float Float (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (apply == null)
			apply = begin ();
		float p = time <= 0 ? 1 : Math.Min (1, (elapsed - delay) / time);
		apply (Ease (forward ? p : 1 - p));
		if (p < 1)
			return;
		if (loop == LoopType.none) {
			Destroy (this);
			return;
		}
		elapsed = delay;
		forward = loop == LoopType.pingPong ? !forward : forward;
	}

	float Ease (float p)
	{
		switch (ease) {
		case EaseType.easeOutQuad:
			return 1 - (1 - p) * (1 - p);
		case EaseType.easeInOutQuad:
			return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
		case EaseType.easeOutCirc:
			return (float)Math.Sqrt (1 - (1 - p) * (1 - p));
		default:
			return p;
		}
	}
}
