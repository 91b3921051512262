// Stand-in for GoKit, the tween library, not GoKit itself: Go.to turns a transform over seconds of
// engine time with the config's ease, then calls its onComplete once.
using System;
using UnityEngine;

public enum GoEaseType { Linear, BackOut }

public class GoTweenConfig
{
	public GoEaseType easeType = GoEaseType.Linear;
	internal Vector3 mRotation;
	internal bool mIsRelative;
	internal Action<GoTween> mOnComplete;

	public GoTweenConfig rotation(Vector3 endValue, bool isRelative = false)
	{
		mRotation = endValue;
		mIsRelative = isRelative;
		return this;
	}

	public GoTweenConfig onComplete(Action<GoTween> onComplete)
	{
		mOnComplete = onComplete;
		return this;
	}
}

public class GoTween
{
	private Transform mTarget;
	private float mDuration;
	private float mElapsed = 0;
	private GoTweenConfig mConfig;
	private Vector3 mStart;
	private Vector3 mChange;

	internal GoTween(Transform target, float duration, GoTweenConfig config)
	{
		mTarget = target;
		mDuration = duration;
		mConfig = config;
		mStart = target.rotation.eulerAngles;
		mChange = config.mIsRelative ? config.mRotation : config.mRotation - mStart;
	}

	/// <summary>
	/// One frame; false once the tween has ended.
	/// </summary>
	internal bool update()
	{
		if(mTarget == null)
			return false;
		mElapsed = Math.Min(mElapsed + Engine.step, mDuration);
		float t = mElapsed / mDuration;
		if(mConfig.easeType == GoEaseType.BackOut) {
			float s = 1.70158f;
			t -= 1;
			t = t * t * ((s + 1) * t + s) + 1;
		}
		mTarget.rotation = Quaternion.Euler(mStart + mChange * t);
		if(mElapsed < mDuration)
			return true;
		if(mConfig.mOnComplete != null)
			mConfig.mOnComplete(this);
		return false;
	}
}

public static class Go
{
	public static GoTween to(Transform target, float duration, GoTweenConfig config)
	{
		GoTween tween = new GoTween(target, duration, config);
		Engine.mTweens.Add(tween.update);
		return tween;
	}
}
