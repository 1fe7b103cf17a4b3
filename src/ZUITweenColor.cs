using UnityEngine;
using UnityEngine.UI;


using UnityEngine.Analytics;

/// <summary>
/// Tween components usually rely on a Renderer component to obtain the material's properties.
/// However since it's easy for the user to forget to attach this component on objects that are
/// being animated, Renderer component is no longer explicitly required.
/// </summary>
public class ZUITweenColor : ZUITween
{
    /// <summary>
    /// Tweened color.
    /// </summary>

    public Color from = new Color(1f, 1f, 1f, 1f);
    public Color to = new Color(1f, 1f, 1f, 1f);

    Color color = new Color(1f, 1f, 1f, 1f);


    /// <summary>
    /// Swaps the endpoints; call before Begin to play backwards.
    /// </summary>
    public override void Reverse()
    {
        Color tmp = from;
        from = to;
        to = tmp;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        // Applies the start colour at once so the first frame does not show a stale colour.
        target.color = from;
    }

    protected override void OnFinish()
    {
        started = false;
        // Snaps to the exact end colour, since interpolation may stop short of 1.
        target.color = to;
        if (OnComplete != null)
        {
            OnComplete();
        }
    }

    protected override void UpdateTarget(float value)
    {
        // Linear interpolation over elapsed time, e.g. value 0.5 with Duration 1 gives the
        // midpoint.
        color = (to - from) * (value / Duration) + from;
        target.color = color;
    }
}
