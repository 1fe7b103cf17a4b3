/*
 * Scales the target's RectTransform, or this object's transform when target is null, linearly from
 * from to to over Duration. OnFinish snaps to the exact end value.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.Analytics;

public class ZUITweenScale  : ZUITween
{

	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	Vector3 scale = new Vector3(1f, 1f, 1f);
	

	protected override void UpdateTarget(float value)
	{
		// With from (1,1,1), to (2,2,2) and value at a quarter of Duration, scale becomes
		// (1.25,1.25,1.25).
		scale = (to - from) * (value / Duration) + from;
		if (target != null)
		{
			target.rectTransform.localScale = scale;
		}
		else
		{
			transform.localScale = scale;
		}
	}


	protected override void OnFinish()
	{
		started = false;
		if (target != null)
		{
			target.rectTransform.localScale = to;
		}
		else
		{
			transform.localScale = to;
		}

		if (OnComplete != null)
		{
			OnComplete();
		}
	}

	public override void Reverse()
	{
		// Swapping the endpoints makes the next Begin run the animation backwards.
		Vector3 tmp = from;
		from = to;
		to = tmp;
	}

    /// <summary>
    /// 开始动作，下一帧起效
    /// </summary>
	public override void Begin()
	{
		base.Begin();
		Reset();
		started = true;
        if (target != null)
        {
            target.rectTransform.localScale = from;
        }
        else
        {
            transform.localScale = from;
        }
	}
}
