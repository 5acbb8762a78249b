// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, UIPlayTween) and EventDelegate,
// written from the game's calls. An enabled tween runs from its start to its end over `duration`
// seconds of game time (after `delay`) and then switches itself off; UIPlayTween starts the tweens
// of its group on its object and, once they have all ended, calls its onFinished delegates (a play
// with none ends after two seconds).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }

	public Method method = Method.Linear;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;

	float mFactor;
	float mWaited;
	bool mForward = true;

	void Update()
	{
		if (mWaited < delay)
		{
			mWaited += Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor = System.Math.Clamp(mFactor + (mForward ? step : -step), 0f, 1f);
		OnUpdate(method == Method.EaseInOut ? mFactor * mFactor * (3f - 2f * mFactor) : mFactor);
		if (mForward ? mFactor >= 1f : mFactor <= 0f) enabled = false;
	}

	protected abstract void OnUpdate(float factor);

	internal void Play(bool forward, bool fromStart)
	{
		mForward = forward;
		mWaited = 0f;
		if (fromStart) mFactor = forward ? 0f : 1f;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	protected override void OnUpdate(float factor)
	{
		Vector3 value = from + (to - from) * factor;
		if (worldSpace) transform.position = value;
		else transform.localPosition = value;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class UIPlayTween : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public bool resetOnPlay;
	public int tweenGroup;

	List<UITweener> mPlaying;
	float mEnd;

	// A play with no tween of its group on the object (the tweens are the missing art's) lasts two
	// seconds, as long as such an animation shows, say, a tip's text.
	public void Play(bool forward)
	{
		mPlaying = new List<UITweener>();
		foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
		{
			if (tween.gameObject != gameObject || tween.tweenGroup != tweenGroup) continue;
			tween.Play(forward, resetOnPlay || !tween.enabled);
			mPlaying.Add(tween);
		}
		mEnd = mPlaying.Count == 0 ? Time.time + 2f : 0f;
		enabled = true;
	}

	void Update()
	{
		if (mPlaying == null || Time.time < mEnd) return;
		foreach (UITweener tween in mPlaying) if (tween != null && tween.enabled) return;
		mPlaying = null;
		EventDelegate.Execute(onFinished);
	}
}

// A call of a method, by name, on a script.
public class EventDelegate
{
	readonly MonoBehaviour mTarget;
	readonly string mMethodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute()
	{
		if (mTarget == null) return;
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (method != null) method.Invoke(mTarget, null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate call in list.ToArray()) call.Execute();
	}
}
