using UnityEngine;
using DG.Tweening;

public class ZUIButtonOffset : ZUIButtonEffect
{

	private Vector3 orgPos;
	/// <summary>
	/// 按钮偏移量
	/// </summary>
	public Vector3 Offset = new Vector3 (0, -5, 0);

	private Tweener tween;

	void Start ()
	{

	}

	/// <summary>
	/// Moves the button by Offset, then back to the position it had when the press began.
	/// </summary>
	protected override void DoEffect ()
	{
		base.DoEffect ();
		// The rest position is read again on every press that starts while no tween is running.
		// A press that starts mid-motion stops the running tween and keeps the earlier rest position.
		if (tween != null && tween.IsActive ()) {
			tween.Kill (false);
		} else {
			orgPos = transform.localPosition;
		}
		tween = transform.DOLocalMove (orgPos + Offset, Duration).SetEase (Method).OnComplete (this.EffectReached);
	}

	protected override void ReverseEffect ()
	{
		base.ReverseEffect ();
		tween = transform.DOLocalMove (orgPos, Duration).SetEase (Method).OnComplete (this.ReverseEffectReached);
	}

	void OnDestroy ()
	{
		if (tween != null) {
			tween.Kill (false);
		}
	}
}
