/*
 * Animates local rotation between two Euler angle sets. It acts on the target's RectTransform when
 * target is set, and otherwise on this object's own transform. Begin snaps to from, UpdateTarget
 * interpolates, and OnFinish snaps to to and fires OnComplete. Reverse swaps the endpoints.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.Analytics;


public class ZUITweenRotation : ZUITween
{
    public Vector3 from = new Vector3();
    public Vector3 to = new Vector3();

    Vector3 rotate = new Vector3();


    protected override void OnFinish()
    {
        started = false;
        if (target != null)
        {
            target.rectTransform.localRotation = Quaternion.Euler(to);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(to);
        }
        if (OnComplete != null)
        {
            OnComplete();
        }
    }

    public override void Reverse()
    {
        Vector3 tmp = from;
        from = to;
        to = tmp;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        if (target != null)
        {
            target.rectTransform.localRotation = Quaternion.Euler(from);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(from);
        }
    }

    protected override void UpdateTarget(float value)
    {
        // Interpolates the Euler angles linearly rather than the quaternion. For example, from
        // (0,0,0) to (0,0,360) with value at half of Duration gives (0,0,180).
        rotate = (to - from) * (value / Duration) + from;
        if (target != null)
        {
            target.rectTransform.localRotation = Quaternion.Euler(rotate);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(rotate);
        }
    }
}
