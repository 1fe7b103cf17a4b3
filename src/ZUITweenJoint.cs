using UnityEngine;

/// <summary>
/// Plays two tweens one after the other: TweenSecond begins when TweenFirst completes, and the
/// callback given to Begin runs when TweenSecond completes. It sets both tweens' OnComplete.
/// </summary>
public class ZUITweenJoint : MonoBehaviour
{
    public ZUITween TweenFirst;
    public ZUITween TweenSecond;
    public bool StartOnStart = false;

    void Start()
    {
        if (StartOnStart)
        {
            Begin(null);
        }
    }

    public void Begin(ZUITween.OnTweenComplete onComplete)
    {
        TweenSecond.OnComplete = onComplete;
        TweenFirst.OnComplete = () =>
        {
            TweenSecond.Begin();
        };
        TweenFirst.Begin();
    }

    /// <summary>
    /// Reverses both tweens and swaps their order, so the next Begin plays the pair backwards.
    /// </summary>
    public void Reverse()
    {
        TweenFirst.Reverse();
        TweenSecond.Reverse();
        ZUITween tmp = TweenFirst;
        TweenFirst = TweenSecond;
        TweenSecond = tmp;
    }
}
