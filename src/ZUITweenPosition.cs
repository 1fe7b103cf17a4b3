using UnityEngine;

/// <summary>
/// Moves the target's (or this object's) local position from from to to. With UseTargetPosition,
/// Begin takes the world positions of FromPositionTarget and ToPositionTarget instead, and the
/// tween moves in world space.
/// </summary>
public class ZUITweenPosition : ZUITween
{
    public Vector3 from = new Vector3();
    public Vector3 to = new Vector3();

    public bool UseTargetPosition = false;
    public GameObject FromPositionTarget;
    public GameObject ToPositionTarget;

    Vector3 position = new Vector3();

    public override void Reverse()
    {
        Vector3 tmp = from;
        from = to;
        to = tmp;
        GameObject tmpTarget = FromPositionTarget;
        FromPositionTarget = ToPositionTarget;
        ToPositionTarget = tmpTarget;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        if (UseTargetPosition)
        {
            from = FromPositionTarget.transform.position;
            to = ToPositionTarget.transform.position;
        }
        setPosition(from);
    }

    protected override void OnFinish()
    {
        started = false;
        setPosition(to);
        if (OnComplete != null)
        {
            OnComplete();
        }
    }

    protected override void UpdateTarget(float value)
    {
        position = (to - from) * (value / Duration) + from;
        setPosition(position);
    }

    void setPosition(Vector3 pos)
    {
        Transform trans = target != null ? target.rectTransform : transform;
        if (UseTargetPosition)
        {
            trans.position = pos;
        }
        else
        {
            trans.localPosition = pos;
        }
    }
}
