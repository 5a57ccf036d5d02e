// Stand-in for NGUI: UITweener and TweenAlpha/TweenScale/TweenPosition/TweenRotation, run on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tween runs only after Play: each frame it moves tweenFactor towards 1 (forward) or 0 (reverse)
/// in `duration` unscaled seconds, applies the value between from and to, and on arrival (end value
/// applied) runs onFinished once.
/// </summary>
[AutoWire]
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool m_bPlaying;
	bool m_bForward = true;
	float m_fDelayLeft;

	public void Play(bool forward)
	{
		m_bForward = forward;
		m_bPlaying = true;
		m_fDelayLeft = delay;
		enabled = true;
	}

	void Update()
	{
		if (m_bPlaying == false)
			return;
		float deltaTime = RealTime.deltaTime;
		if (m_fDelayLeft > 0f)
		{
			m_fDelayLeft -= deltaTime;
			return;
		}
		float step = duration > 0f ? deltaTime / duration : 1f;
		tweenFactor = Math.Clamp(tweenFactor + (m_bForward ? step : -step), 0f, 1f);
		OnUpdate(tweenFactor);
		if (tweenFactor == (m_bForward ? 1f : 0f))
		{
			m_bPlaying = false;
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	// Applies the value at factor (0 = from, 1 = to).
	protected abstract void OnUpdate(float factor);
}

/// <summary>
/// Fades the UIRect (widget or panel) on its object.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect == null)
			rect = GetComponentInChildren<UIRect>();
		if (rect != null)
			rect.alpha = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from + (to - from) * factor;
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
}

/// <summary>
/// Turns between two sets of Euler angles.
/// </summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localEulerAngles = from + (to - from) * factor;
	}
}
