// Replacement of the iTween library: MoveTo, ScaleTo, RotateBy and RotateTo move an object linearly
// over "time" seconds after "delay", then send "oncomplete" to "oncompletetarget" (else the object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Hashtable args;
	string kind;
	float elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Begin (target, args, "move"); }
	public static void ScaleTo (GameObject target, Hashtable args) { Begin (target, args, "scale"); }
	public static void RotateBy (GameObject target, Hashtable args) { Begin (target, args, "rotateby"); }
	public static void RotateTo (GameObject target, Hashtable args) { Begin (target, args, "rotateto"); }

	static void Begin (GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.kind = kind;
		tween.elapsed = -Get (args, "delay", 0f);
	}

	static float Get (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 value {
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.localEulerAngles; }
		set {
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				transform.localEulerAngles = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < 0f)
			return;
		if (!running) {
			running = true;
			from = value;
			to = kind == "rotateby" ? from + new Vector3 (0, 0, 360f * Get (args, "z", 0f))
				: kind == "rotateto" ? new Vector3 (from.x, from.y, Get (args, "z", from.z))
				: new Vector3 (Get (args, "x", from.x), Get (args, "y", from.y), from.z);
		}
		float time = Get (args, "time", 1f);
		// Always linear: no easetype is read, while iTween eases with easeOutExpo when none is
		// given.
		float factor = time > 0f ? Math.Min (1f, elapsed / time) : 1f;
		value = from * (1f - factor) + to * factor;
		if (factor >= 1f) {
			gameObject.components.Remove (this);
			if (args.ContainsKey ("oncomplete"))
				((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
		}
	}
}
