/*
 * Plays a show or hide transition on this object with DOTween: sliding between its starting local
 * position and an offset from it, fading a CanvasGroup, or scaling between two vectors. Show and
 * Hide each snap the object to the effect's start value, kill any running tween and start a new
 * one whose completion runs OnEffectEnd. OnEffectEnd removes the temporary backdrop, optionally
 * writes the shown values back, then calls the per-call callback and after it the persistent
 * mEffectEndCall.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class WindowEffect : MonoBehaviour
{
	public enum EffectType
	{
		/// <summary>
		/// 位移 往 指定相对方向 XX像素。
		/// </summary>
		MoveOffset,
		/// <summary>
		/// 透明度渐显 0 - 1。
		/// </summary>
		TweenAlpha,
		/// <summary>
		/// 缩放效果。
		/// </summary>
		ShrinkScale,
	}

	/// <summary>
	/// 脚本激活的时候是否 调用 显示效果
	/// </summary>
	public bool DoEffectWhenStart=false;
	/// <summary>
	/// 效果类型
	/// </summary>
	public EffectType Type = EffectType.MoveOffset;

	/// <summary>
	/// 播放效果期间，是否在 Image 后方添加 透明背景
	/// </summary>
	public bool HideBackground=true;
	/// <summary>
	/// 效果结束后 是否 复原 参数 的 设定
	/// </summary>
	[Header ("效果结束后参数设为起始值")]
	public bool RestoreWhenEffectEnd=true;
	/// <summary>
	/// 效果持续时长 S
	/// </summary>
	public float Duration = 0.25f;
	/// <summary>
	/// 显示效果曲线
	/// </summary>
	public Ease ShowMethod = Ease.Linear;
	/// <summary>
	/// 隐藏效果曲线
	/// </summary>
	public Ease HideMethod = Ease.Linear;

	/// <summary>
	/// ShrinkScale时有效 正常缩放比例
	/// </summary>
	[Header ("ShrinkScale时有效")]
	public Vector3 ShowScale = Vector3.one;
	/// <summary>
	/// ShrinkScale时有效 原本缩放比例
	/// </summary>
	[Header ("ShrinkScale时有效")]
	public Vector3 HideScale = Vector3.one * 0.5f;
	/// <summary>
	/// TweenAlpha时有效
	/// </summary>
	[Header ("TweenAlpha时有效")]
	public float HideAlpha = 0.0f;
	[Header ("TweenAlpha时有效")]
	public float ShowAlpha=1;
	/// <summary>
	/// MoveOffset时有效
	/// </summary>
	[Header ("MoveOffset时有效")]
	public Vector3 MoveOffset = Vector3.zero;

	/// <summary>
	/// 当前显示效果的回调，会在效果结束时调用一次
	/// </summary>
	System.Action mCallback;
	/// <summary>
	/// Captured at first initialization; MoveOffset is measured from it, so later moves of the
	/// object are not picked up.
	/// </summary>
	Vector3 orgPos;
	bool inited;

	private Tweener tween;
    public System.Action mEffectEndCall;
	private GameObject mObjTmpBg;

	void OnEnable()
	{
		// OnEnable runs before Start on first activation; requiring inited leaves that first play
		// to Start, so later re-enables replay the effect without playing the first one twice.
		if (inited && DoEffectWhenStart) {
			Show ();
		}
	}

	// Use this for initialization
	void Start ()
	{
		initialize ();
		if (DoEffectWhenStart) {
			Show ();
		}
	}

	void initialize ()
	{
		if (inited) {
			return;
		}
		inited = true;
		orgPos = transform.localPosition;
	}

	public void Show(System.Action callback = null)
	{
		initialize ();
		// A second Show or Hide replaces the pending callback. The earlier tween is killed.
		if (tween != null) {
			// Killing without completing skips the old tween's OnComplete, so the replaced
			// callback is never invoked.
			tween.Kill (false);
		}
		mCallback = callback;

		if (HideBackground) {
			copyImgBackground ();
		}

		switch (Type) {
		case EffectType.ShrinkScale:
			transform.localScale = HideScale;
			tween = transform.DOScale (ShowScale, Duration).OnComplete (OnEffectEnd).SetEase (ShowMethod);
			break;
		case EffectType.MoveOffset:
			// Example: orgPos (0,0,0) and MoveOffset (0,100,0) start the window at (0,-100,0) and
			// slide it to (0,0,0); Hide runs the same path in reverse.
			transform.localPosition = orgPos - MoveOffset;
			tween = transform.DOLocalMove (orgPos, Duration).OnComplete (OnEffectEnd).SetEase (ShowMethod);
			break;
		case EffectType.TweenAlpha:
			gameObject.GetOrAddComponent<CanvasGroup> ().alpha = HideAlpha;
			// Relies on the CanvasGroup obtained on the previous line.
			tween = GetComponent<CanvasGroup> ().DOFade (ShowAlpha, Duration).OnComplete (OnEffectEnd).SetEase (ShowMethod);
			break;
		}
	}

	public void Hide(System.Action callback = null)
	{
		initialize ();
		if (tween != null) {
			tween.Kill (false);
		}
		mCallback = callback;
		if (HideBackground) {
			copyImgBackground ();
		}
		switch (Type) 
		{
		case EffectType.ShrinkScale:
			transform.localScale = ShowScale;
			tween = transform.DOScale (HideScale, Duration).OnComplete (OnEffectEnd).SetEase (HideMethod);
			break;
		case EffectType.MoveOffset:
			transform.localPosition = orgPos;
			tween = transform.DOLocalMove (orgPos - MoveOffset, Duration).OnComplete (OnEffectEnd).SetEase (HideMethod);
			break;
		case EffectType.TweenAlpha:
			gameObject.GetOrAddComponent<CanvasGroup> ().alpha = ShowAlpha;
			tween = GetComponent<CanvasGroup> ().DOFade (HideAlpha, Duration).OnComplete (OnEffectEnd).SetEase (HideMethod);
			break;
		}
	}

	void OnEffectEnd()
	{
		if (HideBackground) {
			restoreImgBackground ();
		}
		// Runs after Hide as well, so a hidden window returns to ShowScale, orgPos or ShowAlpha
		// once its tween ends.
		if (RestoreWhenEffectEnd) {
			switch (Type) {
			case EffectType.ShrinkScale:
				transform.localScale = ShowScale;
				break;
			case EffectType.MoveOffset:
				transform.localPosition = orgPos;
				break;
			case EffectType.TweenAlpha:
				gameObject.GetOrAddComponent<CanvasGroup> ().alpha = ShowAlpha;
				break;
			}
		}
		// mCallback is not cleared here, so it stays set until the next Show or Hide replaces it.
		if (mCallback != null) {
			mCallback ();
		}
        if (mEffectEndCall != null)
        {
            mEffectEndCall();
        }
	}

	void OnDestroy()
	{
		// Killing without completion keeps OnEffectEnd from running on this destroyed component.
		if (tween != null) {
			tween.Kill (false);
		}
		mCallback = null;
		Destroy (mObjTmpBg);
	}

	void copyImgBackground()
	{
		// At most one backdrop is created while mObjTmpBg still refers to one.
		if (mObjTmpBg != null) {
			return;
		}
		// The backdrop is made only when this object has an Image; restoreImgBackground applies
		// the same check before destroying it.
		Image img = transform.GetComponent<Image> ();
		if (img == null) {
			return;
		}
		mObjTmpBg = new GameObject("tmpBg");
		var image = mObjTmpBg.AddComponent<Image> ();
		image.color = Color.clear;
		// With this object's sibling index, the backdrop takes this object's slot and pushes it
		// one later, so the transparent 2048 by 2048 square draws before, and behind, the window.
		mObjTmpBg.transform.SetParent(transform.parent, false);
		RectTransform rtf = mObjTmpBg.GetOrAddComponent<RectTransform>();
		rtf.sizeDelta = new Vector2 (2048, 2048);
		rtf.SetSiblingIndex (transform.GetSiblingIndex ());
	}

	void restoreImgBackground()
	{
		Image img = transform.GetComponent<Image> ();
		if (img == null) {
			return;
		}
		Destroy(mObjTmpBg);
	}
}
