// Stands in for 2D Toolkit's tk2dSpriteAnimator: plays its DefaultClip from Start while enabled,
// and calls AnimationCompleted when a clip played once reaches its end.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float mTime;
	bool mPlaying;

	void Start()
	{
		mPlaying = DefaultClip != null;
	}

	void Update()
	{
		if (!mPlaying) return;
		mTime += Time.deltaTime;
		if (mTime < DefaultClip.length) return;
		if (DefaultClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
		{
			mTime %= DefaultClip.length;
			return;
		}
		mPlaying = false;
		if (AnimationCompleted != null) AnimationCompleted(this, DefaultClip);
	}
}
