/*
 * Base for pointer-driven button tweens: each pointer callback starts the effect when its event
 * matches Trigger and none has begun, and reverses it when its event matches ReverseType and one
 * has begun. Subclasses tween in DoEffect and ReverseEffect and report arrivals through
 * EffectReached and ReverseEffectReached, which move the oneBegined and oneReached flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 按钮效果基类
/// </summary>
public class ZUIButtonEffect : MonoBehaviour, IPointerUpHandler, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// 按钮效果触发方式
	/// </summary>
	public ButtonTrigger Trigger = ButtonTrigger.PointerDown; 

	/// <summary>
	/// 效果持续时间
	/// </summary>
	public float Duration = 0.1f;

	/// <summary>
	/// 效果曲线
	/// </summary>
	public Ease Method = Ease.Linear;

	/// <summary>
	/// 按钮返回方式
	/// </summary>
	public ButtonReverseType ReverseType = ButtonReverseType.PointerUp;

	/// <summary>
	/// 效果是否已开始播放
	/// </summary>
	protected bool oneBegined=false;
	/// <summary>
	/// 效果是否已播放到位
	/// </summary>
	protected bool oneReached=false;

	#region IPointerClickHandler implementation
	public virtual void OnPointerClick (PointerEventData eventData)
	{
		// If Trigger and ReverseType name the same event, DoEffect sets oneBegined first, so the
		// reverse check below also passes and the reverse starts in the same call.
		if (Trigger == ButtonTrigger.PointerClick && !oneBegined)
			DoEffect ();
		if (ReverseType == ButtonReverseType.PointerClick && oneBegined)
			ReverseEffect ();
	}
	#endregion

	#region IPointerEnterHandler implementation
	public virtual void OnPointerEnter (PointerEventData eventData)
	{
		if (Trigger == ButtonTrigger.PointerEnter && !oneBegined)
			DoEffect ();
		if (ReverseType == ButtonReverseType.PointerEnter && oneBegined)
			ReverseEffect ();
	}
	#endregion

	#region IPointerExitHandler implementation
	public virtual void OnPointerExit (PointerEventData eventData)
	{
		if (Trigger == ButtonTrigger.PointerExit && !oneBegined)
			DoEffect ();
		if (ReverseType == ButtonReverseType.PointerExit && oneBegined)
			ReverseEffect ();
	}
	#endregion


	#region IPointerDownHandler implementation
	public virtual void OnPointerDown (PointerEventData eventData)
	{
		if (Trigger == ButtonTrigger.PointerDown && !oneBegined)
			DoEffect ();
		if (ReverseType == ButtonReverseType.PointerDown && oneBegined)
			ReverseEffect ();
	}

	#endregion

	#region IPointerUpHandler implementation
	public virtual void OnPointerUp (PointerEventData eventData)
	{
		if (Trigger == ButtonTrigger.PointerUp && !oneBegined)
			DoEffect ();
		if (ReverseType == ButtonReverseType.PointerUp && oneBegined)
			ReverseEffect ();
	}

	#endregion

	/// <summary>
	/// 重置效果状态
	/// </summary>
	protected virtual void Reset()
	{
		oneBegined = false;
		oneReached = false;
	}

	/// <summary>
	/// 执行播放
	/// </summary>
	protected virtual void DoEffect()
	{
		Reset ();
		// Both flags are cleared before marking the start, so a stale oneReached from an earlier
		// run cannot block EffectReached.
		oneBegined = true;
	}

	/// <summary>
	/// 播放到位时调用的回调
	/// </summary>
	protected void EffectReached()
	{
		// Makes the arrival handling run once per forward run.
		if (oneReached)
			return;
		oneReached = true;
		// RightWhenEnd reverses as soon as the forward tween arrives; NoReverse clears both flags
		// so the next trigger event can play again, since triggering needs oneBegined false. Other
		// reverse types wait for their pointer event.
		if (ReverseType == ButtonReverseType.RightWhenEnd)
			ReverseEffect ();
		else if (ReverseType == ButtonReverseType.NoReverse)
			Reset ();
	}

	/// <summary>
	/// 反播到位时候调用的回调
	/// </summary>
	protected void ReverseEffectReached()
	{
		oneReached = false;
	}

	/// <summary>
	/// 执行反向播放
	/// </summary>
	protected virtual void ReverseEffect()
	{
		// Clearing oneBegined here lets the trigger fire again while the reverse tween is still
		// running.
		oneBegined = false;
	}
}
