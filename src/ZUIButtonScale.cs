/*
 * Tweens this transform's scale to To when the base class starts the effect and back to From on
 * reverse, reporting each arrival to the base.
 */
using UnityEngine;
using DG.Tweening;

public class ZUIButtonScale : ZUIButtonEffect
{
	/// <summary>
	/// 正常的缩放
	/// </summary>
	public Vector3 From = Vector3.one;
	/// <summary>
	/// 点击后的缩放
	/// </summary>
	public Vector3 To = new Vector3 (1.1f, 1.1f, 1.1f);

	private Tweener tween;

	void Start ()
	{

	}

	protected override void DoEffect ()
	{
		base.DoEffect ();
		tween = transform.DOScale (To, Duration).SetEase (Method).OnComplete (this.EffectReached);
	}

	protected override void ReverseEffect ()
	{
		base.ReverseEffect ();
		tween = transform.DOScale (From, Duration).SetEase (Method).OnComplete (this.ReverseEffectReached);
	}

	void OnDestroy ()
	{
		// Stops the tween so its completion never calls into this destroyed component.
		if (tween != null) {
			tween.Kill (false);
		}
	}
}
