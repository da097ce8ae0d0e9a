// Replacement for the NGUI widget kit: tweens that reach their end value over game time, and the component that plays them.
using System;
using System.Collections.Generic;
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

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    bool mStarted;
    float mStartTime;
    float mDuration;
    float mAmountPerDelta = 1000f;
    float mFactor;

    // Factor change per second, its sign the direction.
    float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Math.Abs(duration > 0f ? 1f / duration : 1000f) * Math.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    // One frame: advance by Time.deltaTime once the delay has passed; a Once tween stops (disables itself) at its end and runs onFinished.
    protected virtual void Update()
    {
        float time = Time.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;
        mFactor += amountPerDelta * Time.deltaTime;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - (float)Math.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= (float)Math.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }
        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current != null) return;
            current = this;
            try
            {
                EventDelegate.Execute(onFinished);
            }
            finally
            {
                current = null;
            }
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        const float pi = (float)Math.PI;
        if (method == Method.EaseIn) val = 1f - (float)Math.Sin(0.5f * pi * (1f - val));
        else if (method == Method.EaseOut) val = (float)Math.Sin(0.5f * pi * val);
        else if (method == Method.EaseInOut) val = val - (float)Math.Sin(val * 2f * pi) / (2f * pi);
        OnUpdate(val, isFinished);
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Math.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
    }

    // Back to the start of the current direction, applied at once; the clock restarts on the next frame.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

// Plays the tweens of a target (its group only), forward or back.
public class UIPlayTween : MonoBehaviour
{
    public int tweenGroup;
    public bool includeChildren;

    // The object whose tweens play: this one unless set.
    public GameObject tweenTarget { get; set; }

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeInHierarchy) return;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup == tweenGroup) tw.Play(forward);
        }
    }
}
