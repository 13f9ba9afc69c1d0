// Stands in for NGUI's UITweener: the common part of TweenScale, TweenRotation, TweenPosition, TweenAlpha and
// TweenColor. An enabled tween runs over frames in Update, from "from" to "to" in duration seconds after delay, in
// unscaled time unless ignoreTimeScale is false (so it runs while the game is paused with timeScale 0). A Once tween
// leaves its end state (the "to" value going forward, "from" in reverse), disables itself and sends callWhenFinished
// to eventReceiver; Loop starts again and PingPong turns back at each end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	/// <summary>Told when a Once tween ends: callWhenFinished is sent to it with the tween as argument.</summary>
	public GameObject eventReceiver;
	public string callWhenFinished;

	[SerializeField] float mFactor = 0f;
	[SerializeField] bool mForward = true;
	bool mStarted;
	float mStartTime;

	float Now { get { return ignoreTimeScale ? Time.unscaledTime : Time.time; } }

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = Now + delay;
		}
		if (Now < mStartTime) return;

		float step = duration > 0f ? delta / duration : 1000f;
		mFactor += mForward ? step : -step;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mForward = !mForward; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mForward = !mForward; }
		}

		if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else Sample(mFactor, false);
	}

	/// <summary>Shows the tween at factor (0 to 1, eased by method).</summary>
	public void Sample(float factor, bool isFinished)
	{
		float f = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: f = 1f - Mathf.Cos(f * Mathf.PI * 0.5f); break;
			case Method.EaseOut: f = Mathf.Sin(f * Mathf.PI * 0.5f); break;
			case Method.EaseInOut: f = 0.5f - 0.5f * Mathf.Cos(f * Mathf.PI); break;
			case Method.BounceIn: f = 1f - Bounce(1f - f); break;
			case Method.BounceOut: f = Bounce(f); break;
		}
		OnUpdate(f, isFinished);
	}

	// A ball dropped on the floor: rises back three times, each bounce lower, and ends at 1.
	static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// <summary>Applies the eased factor: 0 is "from", 1 is "to".</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Plays forward (true) or in reverse (false) from where the tween is.</summary>
	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void Play() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Goes back to the start of the current direction ("from" forward, "to" in reverse), delay included.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}
}
