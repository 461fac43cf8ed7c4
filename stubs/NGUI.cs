// Replacement of the NGUI widgets and tweens that the scripts call, written from their callers.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UIAnchor : MonoBehaviour {
	public Vector2 relativeOffset;
}

/// <summary>
/// Moves its factor from 0 to 1 over duration seconds of game time, then disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration;
	float mFactor;

	protected abstract void OnUpdate (float factor, bool isFinished);

	public static T Begin<T> (GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T> () ?? go.AddComponent<T> ();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}

	public void Sample (float factor, bool isFinished) { OnUpdate (factor, isFinished); }

	void Update () {
		mFactor = duration > 0f ? System.Math.Min (1f, mFactor + Time.deltaTime / duration) : 1f;
		Sample (mFactor, mFactor >= 1f);
		if (mFactor >= 1f)
			enabled = false;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float factor, bool isFinished) { transform.localPosition = from * (1f - factor) + to * factor; }

	/// <summary>
	/// NGUI's TweenPosition.Begin and TweenScale.Begin sample the end value and disable the tween
	/// at once when the duration is zero or less; this stub leaves that to the next Update.
	/// </summary>
	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition comp = Begin<TweenPosition> (go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return comp;
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float factor, bool isFinished) { transform.localScale = from * (1f - factor) + to * factor; }

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale) {
		TweenScale comp = Begin<TweenScale> (go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return comp;
	}
}
