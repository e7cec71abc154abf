// Stands in for NGUI's TweenTransform: moves the object from one Transform's position, rotation
// and scale to another's.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void Apply(float f)
	{
		transform.position = from.position * (1f - f) + to.position * f;
		transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, f);
		transform.localScale = from.localScale * (1f - f) + to.localScale * f;
	}

	public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
	{
		TweenTransform tw = Begin<TweenTransform>(go, duration);
		tw.from = from;
		tw.to = to;
		return tw;
	}
}
