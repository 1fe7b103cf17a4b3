using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the tweens of TweenQueue one after another (it sets their OnComplete). After the last one
/// the queue starts again RepeatCount more times (a negative count repeats for ever), then it is
/// finished and calls OnComplete.
/// </summary>
public class ZUITweenQueue : MonoBehaviour
{
    public List<ZUITween> TweenQueue = new List<ZUITween>();
    public int RepeatCount = 0;
    public bool StartOnStart = false;
    public ZUITween.OnTweenComplete OnComplete;

    private int curIndex = 0;
    private int playedCount = 0;
    private bool finished = false;

    void Start()
    {
        if (StartOnStart)
        {
            Begin();
        }
    }

    public void Begin()
    {
        BeginWith(0, 0);
    }

    /// <summary>
    /// Starts with the tween at index, already time seconds into it.
    /// </summary>
    public void BeginWith(int index, float time)
    {
        Reset();
        play(index, time);
    }

    /// <summary>
    /// Stops every tween of the queue where it is and rewinds the queue.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < TweenQueue.Count; i++)
        {
            if (TweenQueue[i] != null)
            {
                TweenQueue[i].OnComplete = null;
                TweenQueue[i].OnDestroy();
                TweenQueue[i].Reset();
            }
        }
        curIndex = 0;
        playedCount = 0;
        finished = false;
    }

    /// <summary>
    /// Finishes now: the current and the remaining tweens jump to their end values, then
    /// OnComplete is called.
    /// </summary>
    public void Finsh()
    {
        if (finished)
        {
            return;
        }
        for (int i = curIndex; i < TweenQueue.Count; i++)
        {
            if (TweenQueue[i] != null)
            {
                TweenQueue[i].OnComplete = null;
                TweenQueue[i].Finish();
            }
        }
        complete();
    }

    public bool IsFinished()
    {
        return finished;
    }

    private void play(int index, float time)
    {
        if (index >= TweenQueue.Count)
        {
            playedCount++;
            if (RepeatCount < 0 || playedCount <= RepeatCount)
            {
                if (TweenQueue.Count > 0)
                {
                    play(0, 0);
                    return;
                }
            }
            complete();
            return;
        }
        curIndex = index;
        ZUITween tween = TweenQueue[index];
        if (tween == null)
        {
            play(index + 1, 0);
            return;
        }
        tween.OnComplete = () =>
        {
            play(index + 1, 0);
        };
        tween.Begin();
        if (time > 0)
        {
            tween.SetTime(time);
        }
    }

    private void complete()
    {
        finished = true;
        curIndex = TweenQueue.Count;
        if (OnComplete != null)
        {
            OnComplete();
        }
    }
}
