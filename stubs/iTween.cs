// Stand-in for the iTween tween library: only the calls the scripts make, each tween a component
// on its object. Every ease is linear; unknown keys are ignored.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeOutBounce }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float duration, elapsed;

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }
	/// <summary>Degrees about each axis given.</summary>
	public static void RotateBy (GameObject target, Hashtable args) { Launch (target, "rotateby", args); }
	/// <summary>The SpriteRenderer's alpha to "a".</summary>
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }

	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			Destroy (tween);
		}
	}

	/// <summary>
	/// A new tween replaces a running one of the same kind, unless it has the same arguments: then
	/// the running one goes on, so a call made every frame keeps one tween going to its end.
	/// </summary>
	static void Launch (GameObject target, string kind, Hashtable args) {
		foreach (iTween running in target.GetComponents<iTween> ().Where (t => t.kind == kind)) {
			if (running.args.Count == args.Count && args.Keys.Cast<object> ().All (k => Equals (running.args [k], args [k]))) {
				return;
			}
			Destroy (running);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	static float F (object value) => Convert.ToSingle (value);

	Vector3 Given (Vector3 v) {
		if (args ["position"] is Vector3 position) {
			v = position;
		}
		v.x = args ["x"] == null ? v.x : F (args ["x"]);
		v.y = args ["y"] == null ? v.y : F (args ["y"]);
		v.z = args ["z"] == null ? v.z : F (args ["z"]);
		return v;
	}

	/// <summary>What the tween drives: position, scale, rotation, or the alpha as x.</summary>
	Vector3 Value {
		get {
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			return kind == "move" ? transform.position : kind == "scale" ? transform.localScale
				: kind == "fade" ? new Vector3 (sprite == null ? 0 : sprite.color.a, 0, 0) : transform.eulerAngles;
		}
		set {
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			if (kind == "move") {
				transform.position = value;
			} else if (kind == "scale") {
				transform.localScale = value;
			} else if (kind != "fade") {
				transform.eulerAngles = value;
			} else if (sprite != null) {
				sprite.color.a = value.x;
			}
		}
	}

	/// <summary>The start is taken at the tween's first frame, as the library does.</summary>
	void Start () {
		from = Value;
		to = kind == "rotateby" ? from + Given (Vector3.zero) : kind == "fade" ? new Vector3 (F (args ["a"]), 0, 0) : Given (from);
		duration = args ["time"] != null ? F (args ["time"]) : args ["speed"] != null ? (to - from).magnitude / F (args ["speed"]) : 1;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float done = duration > 0 ? Math.Min (elapsed / duration, 1) : 1;
		Value = from + (to - from) * done;
		if (done < 1) {
			return;
		}
		string loop = args ["looptype"]?.ToString ().ToLower ();
		if (loop == "loop" || loop == "pingpong") {
			elapsed = 0;
			if (loop == "pingpong") {
				(from, to) = (to, from);
			}
			return;
		}
		Destroy (this);
		if (args ["oncomplete"] != null) {
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage ((string)args ["oncomplete"]);
		}
	}

	public override string ToString () => "iTween " + kind;
}
