// A small working replacement for the NGUI 2 UI library (not NGUI itself): tweens that move alpha
// or local position over their duration on the frame clock.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseOut }

	public Method method = Method.Linear;
	public float duration = 1f;
	float mFactor;

	/// <summary>Back to the start, to run again when enabled.</summary>
	public void Reset() { mFactor = 0; Apply(0); }

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.mFactor = 0;
		tw.enabled = true;
		if (duration <= 0) { tw.Apply(1); tw.enabled = false; }
		return tw;
	}

	void Update()
	{
		mFactor = duration > 0 ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1;
		float f = mFactor;
		if (method == Method.EaseOut) f = 1 - (1 - f) * (1 - f);
		Apply(f);
		if (mFactor >= 1) enabled = false;
	}

	protected abstract void Apply(float factor);
}

/// <summary>The alpha of the object's panel, or else of its widget.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	float alpha
	{
		get
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) return p.alpha;
			UIWidget w = GetComponentInChildren<UIWidget>();
			return w != null ? w.alpha : 0;
		}
		set
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) { p.alpha = value; return; }
			UIWidget w = GetComponentInChildren<UIWidget>();
			if (w != null) w.alpha = value;
		}
	}

	protected override void Apply(float factor) { alpha = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = go.GetComponent<TweenAlpha>();
		if (tw == null) tw = go.AddComponent<TweenAlpha>();
		tw.from = tw.alpha;
		tw.to = alpha;
		return Begin<TweenAlpha>(go, duration);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float factor) { transform.localPosition = from + (to - from) * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = go.GetComponent<TweenPosition>();
		if (tw == null) tw = go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		return Begin<TweenPosition>(go, duration);
	}
}
