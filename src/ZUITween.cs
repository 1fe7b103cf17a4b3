using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the ZUI tweens (ZUITweenColor, ZUITweenPosition, ZUITweenRotation, ZUITweenScale). Begin
/// starts the tween on the next frame; each frame then adds the frame time, and after an optional
/// delay the subclass's UpdateTarget gets the elapsed time (shaped by method, so Linear passes it
/// unchanged) until Duration is reached, when Finish calls OnFinish: the subclass snaps to its end
/// value and calls OnComplete. target is the Graphic on the same object, or null (the subclasses
/// then drive the object's own transform).
/// </summary>
public abstract class ZUITween : MonoBehaviour
{
    /// <summary>
    /// 缓动曲线
    /// </summary>
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public delegate void OnTweenComplete();

    /// <summary>
    /// 持续时间（秒）
    /// </summary>
    public float Duration = 1f;

    /// <summary>
    /// 是否在Start时自动开始
    /// </summary>
    public bool StartOnStart = false;

    public Method method = Method.Linear;

    public OnTweenComplete OnComplete;

    protected Graphic target;

    protected bool started = false;

    private bool finished = false;
    private float time = 0;
    private float delay = 0;
    private float delayLeft = 0;

    protected virtual void Awake()
    {
        target = GetComponent<Graphic>();
    }

    void Start()
    {
        if (StartOnStart)
        {
            Begin();
        }
    }

    void Update()
    {
        if (!started)
        {
            return;
        }
        float dt = Time.deltaTime;
        if (delayLeft > 0)
        {
            delayLeft -= dt;
            if (delayLeft > 0)
            {
                return;
            }
            // The part of this frame left after the delay ran out counts for the tween.
            dt = -delayLeft;
            delayLeft = 0;
        }
        time += dt;
        if (time >= Duration)
        {
            Finish();
        }
        else
        {
            UpdateTarget(sample(time));
        }
    }

    /// <summary>
    /// Elapsed time shaped by method, still running from 0 to Duration.
    /// </summary>
    private float sample(float t)
    {
        float x = Mathf.Clamp01(t / Duration);
        switch (method)
        {
            case Method.EaseIn:
                x = x * x;
                break;
            case Method.EaseOut:
                x = 1f - (1f - x) * (1f - x);
                break;
            case Method.EaseInOut:
                x = x * x * (3f - 2f * x);
                break;
        }
        return x * Duration;
    }

    /// <summary>
    /// 开始动作，下一帧起效
    /// </summary>
    public virtual void Begin()
    {
        if (target == null)
        {
            target = GetComponent<Graphic>();
        }
        Reset();
        started = true;
    }

    /// <summary>
    /// Swaps the end points, so the next Begin plays backwards.
    /// </summary>
    public abstract void Reverse();

    /// <summary>
    /// Back to the start of the tween, with the delay to wait again; it keeps running if it was.
    /// </summary>
    public void Reset()
    {
        time = 0;
        delayLeft = delay;
        finished = false;
    }

    /// <summary>
    /// Jumps to the end at once: the end value is set and OnComplete is called. Nothing happens
    /// when the tween has already finished.
    /// </summary>
    public void Finish()
    {
        if (finished)
        {
            return;
        }
        time = Duration;
        delayLeft = 0;
        finished = true;
        OnFinish();
    }

    public bool IsFinished()
    {
        return finished;
    }

    /// <summary>
    /// Seconds to wait after Begin (or Reset) before the tween moves; applies at once too.
    /// </summary>
    public void SetDelay(float delay)
    {
        this.delay = delay;
        delayLeft = delay;
    }

    /// <summary>
    /// Moves the tween to the given elapsed time and shows it there.
    /// </summary>
    public void SetTime(float time)
    {
        this.time = Mathf.Clamp(time, 0, Duration);
        if (Duration > 0)
        {
            UpdateTarget(sample(this.time));
        }
    }

    /// <summary>
    /// Stops the tween and drops its callback (also reachable from Lua).
    /// </summary>
    public void OnDestroy()
    {
        started = false;
        OnComplete = null;
    }

    protected virtual void OnFinish()
    {
        started = false;
        if (OnComplete != null)
        {
            OnComplete();
        }
    }

    /// <summary>
    /// value is the (shaped) elapsed time, from 0 to Duration.
    /// </summary>
    protected abstract void UpdateTarget(float value);
}
