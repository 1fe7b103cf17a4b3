/*
 * Exposes DOTween animations to Lua scripts: each method starts a tween on a value, Transform,
 * Graphic or CanvasGroup and, when a Lua callback is given, wraps it in a C# lambda that DOTween
 * invokes. All Lua calls go through _CallLuaFunc, which pushes at most one argument. Most methods
 * release onComplete with Dispose right after calling it, and To releases onUpdate once the tween
 * is killed. Transform methods and DOFade return the Tweener so Lua can keep configuring or
 * stopping it, while Kill and KillAll stop tweens by target, id or all at once.
 */
using UnityEngine;
using LuaInterface;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;

public static class DotweenLua
{
	/// <summary>
	/// Tweens a plain float from startValue to endValue and hands each interpolated value to the
	/// Lua onUpdate; no Tweener is returned to Lua.
	/// </summary>
	public static void To(float startValue, float endValue, float duration, Ease easeType, LuaFunction onUpdate, LuaFunction onComplete, System.Object param)
	{
		// The getter always returns the captured startValue, so DOTween takes that as the start;
		// the setter stores nothing and only forwards x to Lua, e.g. 0 to 10 over 2 seconds with a
		// linear ease sends about 5 at the 1 second mark.
		var tweenner = DOTween.To(() => startValue,
			x =>
			{ 
				if (onUpdate != null)
				{
					_CallLuaFunc(onUpdate, x);
				}
			}, endValue, duration);
		// Ties onUpdate's lifetime to the tween: once the tween is killed no more updates can
		// arrive, so the Lua reference is disposed at that point.
		if (tweenner != null && onUpdate != null)
			tweenner.OnKill(() => onUpdate.Dispose());

		if (tweenner == null)
			return;

		tweenner.SetEase(easeType);

		if (onComplete != null)
		{
			// Calls onComplete once with no argument, then disposes it so the Lua function is not
			// held after the tween ends.
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete);
					onComplete.Dispose();
				}
			});
		}
	}

	/// <summary>
	/// Same flow as the float overload but for Vector3 values; x is boxed and pushed as a Vector3,
	/// and onComplete receives param.
	/// </summary>
	public static void To(Vector3 startValue, Vector3 endValue, float duration, Ease easeType, LuaFunction onUpdate, LuaFunction onComplete, System.Object param)
	{
		var tweenner = DOTween.To(() => startValue,
			x =>
			{ 
				if (onUpdate != null)
				{
					_CallLuaFunc(onUpdate, x);
				}
			}, endValue, duration);
		if (tweenner != null && onUpdate != null)
			tweenner.OnKill(() => onUpdate.Dispose());
		
		if (tweenner == null)
			return;
		
		tweenner.SetEase(easeType);
		
		if (onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
	}

	/// <summary>
	/// Moves target in local space to endValue and returns the Tweener, or returns null without
	/// creating a tween when target is missing; snapping makes DOTween round the values to
	/// integers.
	/// </summary>
	public static Tweener DOLocalMove(Transform target, Vector3 endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;

		var tweenner = target.DOLocalMove(endValue, duration, snapping);

		if (tweenner != null && onComplete != null)
		{
            // Calls onComplete with param, pushing nothing when param is null, then disposes it;
            // the Transform methods below repeat this pattern.
            tweenner.OnComplete(() =>
            {
                if (onComplete != null)
                {
                    _CallLuaFunc(onComplete, param);
                    onComplete.Dispose();
                }
            });
		}

		return tweenner;
	}

	/// <summary>
	/// Tweens only the local x coordinate, leaving y and z as they are during the move.
	/// </summary>
	public static Tweener DOLocalMoveX(Transform target, float endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;

		var tweenner = target.DOLocalMoveX(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// Same as DOLocalMoveX for y; the optional parameters let callers omit snapping, onComplete
	/// and param.
	/// </summary>
	public static Tweener DOLocalMoveY(Transform target, float endValue, float duration, bool snapping = false, LuaFunction onComplete = null, System.Object param = null)
	{
		if (target == null)
			return null;

		var tweenner = target.DOLocalMoveY(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// Local z counterpart of DOLocalMoveX.
	/// </summary>
	public static Tweener DOLocalMoveZ(Transform target, float endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOLocalMoveZ(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// Tweens local Euler angles; mode is DOTween's RotateMode, which decides how the angles are
	/// interpolated, such as whether turns past 360 degrees are kept.
	/// </summary>
	public static Tweener DOLocalRotate(Transform target, Vector3 endValue, float duration, RotateMode mode, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOLocalRotate(endValue, duration, mode);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// Takes a Quaternion as the local rotation target, so no RotateMode applies.
	/// </summary>
	public static Tweener DOLocalRotateQuaternion(Transform target, Quaternion endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOLocalRotateQuaternion(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// World-space version of DOLocalMove; DOMoveX, DOMoveY and DOMoveZ below each tween one world
	/// axis.
	/// </summary>
	public static Tweener DOMove(Transform target, Vector3 endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOMove(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	public static Tweener DOMoveX(Transform target, float endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOMoveX(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	public static Tweener DOMoveY(Transform target, float endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOMoveY(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	public static Tweener DOMoveZ(Transform target, float endValue, float duration, bool snapping, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOMoveZ(endValue, duration, snapping);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// World-space rotation by Euler angles, with RotateMode as in DOLocalRotate.
	/// </summary>
	public static Tweener DORotate(Transform target, Vector3 endValue, float duration, RotateMode mode, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DORotate(endValue, duration, mode);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// World-space quaternion rotation, without a RotateMode.
	/// </summary>
	public static Tweener DORotateQuaternion(Transform target, Quaternion endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DORotateQuaternion(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// A single float scales all three axes uniformly, e.g. 2 tweens the local scale toward (2, 2,
	/// 2).
	/// </summary>
	public static Tweener DOScale(Transform target, float endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOScale(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// The Vector3 overload gives each scale axis its own end value.
	/// </summary>
	public static Tweener DOScale(Transform target, Vector3 endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOScale(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// DOScaleX, DOScaleY and DOScaleZ each tween one axis of the scale and leave the others
	/// unchanged.
	/// </summary>
	public static Tweener DOScaleX(Transform target, float endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOScaleX(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	public static Tweener DOScaleY(Transform target, float endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOScaleY(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	public static Tweener DOScaleZ(Transform target, float endValue, float duration, LuaFunction onComplete, System.Object param)
	{
		if (target == null)
			return null;
		
		var tweenner = target.DOScaleZ(endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() =>
			{
				if (onComplete != null)
				{ 
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
		
		return tweenner;
	}

	/// <summary>
	/// Fades the Graphic on target to alpha endValue and returns nothing; a null target returns
	/// before any tween starts.
	/// </summary>
	public static void DOAlpha(GameObject target, float endValue, float duration, LuaFunction onComplete = null, System.Object param = null)
	{
		if (target == null)
			return;

		// Graphic is the UI base class, so this finds components such as Image or Text on target.
		var graphic = target.GetComponent<Graphic>();
		var tweenner = ShortcutExtensions46.DOFade(graphic, endValue, duration);
		
		if (tweenner != null && onComplete != null)
		{
			tweenner.OnComplete(() => 
			{
				if (onComplete != null)
				{
					_CallLuaFunc(onComplete, param);
					onComplete.Dispose();
				}
			});
		}
	}

    /// <summary>
    /// Snaps a CanvasGroup on target to ShowAlpha, then tweens it to HideAlpha; e.g. 1 and 0 fade
    /// the whole group out over duration.
    /// </summary>
    public static Tweener DOFade(GameObject target, float ShowAlpha, float HideAlpha, float duration,  LuaFunction onComplete, System.Object param)
    {
        var canvasgroup = target.GetOrAddComponent<CanvasGroup>();
        canvasgroup.alpha = ShowAlpha;
        // Looks the CanvasGroup up again with GetComponent, so the component obtained on the line
        // above must be on target for the fade to have something to act on.
        var tweenner = ShortcutExtensions46.DOFade(target.GetComponent<CanvasGroup>(), HideAlpha, duration);

        if (tweenner != null && onComplete != null)
        {
            // Calls onComplete with param when the fade ends.
            tweenner.OnComplete(()=>{
				_CallLuaFunc(onComplete, param);
            });
        }
        return tweenner;
    }

	/// <summary>
	/// Forwards to DOTween.Kill and returns how many tweens were killed; with complete set to true
	/// they are first sent to their end state.
	/// </summary>
	public static int Kill(object targetOrId, bool complete = false)
	{
		return DOTween.Kill(targetOrId, complete);
	}

	/// <summary>
	/// Same as Kill, applied to every active tween.
	/// </summary>
	public static int KillAll(bool complete = false)
	{
		return DOTween.KillAll(complete);
	}

	/// <summary>
	/// NoToLua keeps this helper out of the generated Lua bindings.
	/// </summary>
	[NoToLua]
	static void _CallLuaFunc(LuaFunction func, System.Object param = null)
	{
		// Follows the tolua call order: arguments are pushed between BeginPCall and PCall, and
		// EndPCall closes the call, so these steps must stay in sequence.
		func.BeginPCall();
		// A null param pushes nothing, so the Lua function gets no arguments; value types such as
		// float or Vector3 arrive boxed and are never null.
		if (param != null)
		{
			func.Push(param);
		}
		func.PCall();
		func.EndPCall();
	}
}
