// Stands in for NGUI's UITweener, TweenPosition and TweenColor: Begin moves the value over the duration, then the tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	float mFactor;

	protected abstract void OnUpdate(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp.method = Method.Linear;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}

	// Applies the start value now; a zero duration finishes at once
	protected void Restart()
	{
		OnUpdate(duration > 0f ? 0f : 1f);
		enabled = duration > 0f;
	}

	protected void Update()
	{
		// Advances by the scaled Time.deltaTime, so a time scale of zero stops these tweens,
		// unlike NGUI, whose tweens ignore the time scale by default.
		mFactor = Mathf.Min(1f, mFactor + Time.deltaTime / duration);
		float f = mFactor;
		switch (method)
		{
			// These easings are polynomials, unlike the sine-based curves NGUI uses for EaseIn,
			// EaseOut and EaseInOut.
			case Method.EaseIn:
				f = f * f;
				break;
			case Method.EaseOut:
				f = 1f - (1f - f) * (1f - f);
				break;
			case Method.EaseInOut:
				f = f * f * (3f - 2f * f);
				break;
		}
		OnUpdate(f);
		if (mFactor >= 1f)
		{
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.Restart();
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from;
	public Color to;

	protected override void OnUpdate(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
		{
			w.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
				from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
		}
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget w = go.GetComponent<UIWidget>();
		comp.from = w != null ? w.color : color;
		comp.to = color;
		comp.Restart();
		return comp;
	}
}
