// Stands in for NGUI's UITweener: the base of the tweens. While enabled it advances with
// Time.deltaTime (after its delay), eases the factor and applies it; a Once tween that ends
// disables itself and sends callWhenFinished to eventReceiver.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mTime;

	protected abstract void Apply(float factor);

	void Update()
	{
		mTime += Time.deltaTime;
		if (mTime < delay) return;
		float f = duration > 0f ? (mTime - delay) / duration : 1f;
		bool done = false;
		if (style == Style.Once)
		{
			done = f >= 1f;
			if (done) f = 1f;
		}
		else if (style == Style.Loop)
			f -= MathF.Floor(f);
		else
		{
			f %= 2f;
			if (f > 1f) f = 2f - f;
		}
		Apply(Ease(f));
		if (!done) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
	}

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - MathF.Cos(f * MathF.PI / 2f);
			case Method.EaseOut: return MathF.Sin(f * MathF.PI / 2f);
			case Method.EaseInOut: return (1f - MathF.Cos(f * MathF.PI)) / 2f;
			case Method.BounceIn: return 1f - Bounce(1f - f);
			case Method.BounceOut: return Bounce(f);
			default: return f;
		}
	}

	// A ball dropped from 1 that bounces three times, each lower, before resting at 1.
	static float Bounce(float f)
	{
		const float k = 7.5625f;
		if (f < 1f / 2.75f) return k * f * f;
		if (f < 2f / 2.75f) { f -= 1.5f / 2.75f; return k * f * f + 0.75f; }
		if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return k * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return k * f * f + 0.984375f;
	}

	// Back to the start (its delay counts again), showing the from value.
	public void ResetToBeginning()
	{
		mTime = 0f;
		Apply(0f);
	}

	// The tween of that kind on the object (added when missing), restarted and enabled.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.mTime = 0f;
		tw.enabled = true;
		return tw;
	}
}
