/*
 * Sizes a foreground RectTransform inside a background so it covers a fraction of it along one of
 * four directions. On first use it fills in missing references, puts pivots on the starting edge,
 * stretches the foreground's anchors and applies Offset as an inset. After that, each change of
 * Value recomputes only the foreground's sizeDelta along the fill axis. TweenToValue arms a linear
 * animation that Update advances each frame and ends by snapping to the target.
 */
using UnityEngine;

#pragma warning disable 649
/// <summary>
/// 进度条
/// </summary>
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class ZUIProgressBar : MonoBehaviour
{
    public enum ProgressBarType
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }

    [Range(0, 1)]
    public float RawValue = 0.3f;
    /// <summary>
    /// The range is fixed at 0..1, so Value is always clamped into it and equals the fill fraction.
    /// </summary>
    private float MinValue = 0.0f;
    private float MaxValue = 1f;
    public bool AutoSetPivot = true;
    public bool AutoSetAnchor = true;
    /// <summary>
    /// 指示Foreground向内缩进
    /// </summary>
    public float Offset = 0;
    public ProgressBarType Type = ProgressBarType.LeftToRight;

    public bool FrontGroundFillBackGround = false;

    public GameObject Foreground;
    public GameObject Background;

    bool inited = false;

    bool tweening = false;
    float tweenValue = 0;
    float tweenTime = 0;
    float passedTime = 0;
    float targetValue = 0;

    [ExecuteInEditMode]
    void Awake()
    {
        initailize();
    }

    void initailize()
    {
        if (inited) return;
        if (Background == null)
        {
            Background = this.gameObject;
        }
        if (Foreground == null)
        {
            // Without an assigned Foreground the object needs at least one child; the first child
            // is used.
            Foreground = this.transform.GetChild(0).gameObject;
        }

        RawValue = Mathf.Clamp(RawValue, this.MinValue, this.MaxValue);
        Vector2 anchorCenter = new Vector2(0.5f, 0.5f);

        // The pivot sits on the edge the bar grows from, e.g. x = 0 for LeftToRight, so resizing
        // keeps that edge in place.
        if(Type == ProgressBarType.LeftToRight)
        {
            anchorCenter.x = 0;
        }else if(Type == ProgressBarType.RightToLeft)
        {
            anchorCenter.x = 1;
        }else if(Type == ProgressBarType.TopToBottom)
        {
            anchorCenter.y = 1;
        }else if(Type == ProgressBarType.BottomToTop)
        {
            anchorCenter.y = 0;
        }

        RectTransform rtForeground = Foreground.GetComponent<RectTransform>();
        RectTransform rtBackGround = Background.GetComponent<RectTransform>();

        if (AutoSetPivot)
        {
            rtBackGround.pivot = anchorCenter;
            rtForeground.pivot = anchorCenter;
        }

        // Full-stretch anchors make sizeDelta mean parent size plus this amount, which the formula
        // in RefreshViewByValue relies on; the anchored position pushes the foreground inward by
        // Offset from its starting edge.
        if(AutoSetAnchor)
        {
            rtForeground.anchorMax = new Vector2(1, 1);
            rtForeground.anchorMin = new Vector2(0, 0);

            switch(this.Type)
            {
                case ProgressBarType.LeftToRight:
                    rtForeground.anchoredPosition = new Vector2(Offset, 0);
                    break;
                case ProgressBarType.RightToLeft:
                    rtForeground.anchoredPosition = new Vector2(-Offset, 0);
                    break;
                case ProgressBarType.BottomToTop:
                    rtForeground.anchoredPosition = new Vector2(0, Offset);
                    break;
                case ProgressBarType.TopToBottom:
                    rtForeground.anchoredPosition = new Vector2(0, -Offset);
                    break;
            }
        }

        if(this.FrontGroundFillBackGround)
        {
            if (Type == ProgressBarType.LeftToRight|| Type == ProgressBarType.RightToLeft)
            {
                // Only the cross-axis component lasts, leaving an inset of Offset on each side;
                // RefreshViewByValue overwrites the fill-axis component.
                rtForeground.sizeDelta = new Vector2(2 * Offset, -2 * Offset);
            }
            else
            {
                rtForeground.sizeDelta = new Vector2(-2 * Offset, 2 * Offset);
            }
        }

        // Set before RefreshViewByValue, which calls back into this method, so the guard at the
        // top returns at once instead of recursing.
        inited = true;
        RefreshViewByValue();
    }

    public float Value
    {
        get
        {
            return RawValue;
        }
        set
        {
            RawValue = value;
            RawValue = Mathf.Clamp(RawValue, this.MinValue, this.MaxValue);
            RefreshViewByValue();
        }
    }

    void RefreshViewByValue()
    {
        this.initailize();
        if (Foreground == null || Background == null)
        {
            return;
        }

        RectTransform rtForeground = Foreground.GetComponent<RectTransform>();
        RectTransform rtBackGround = Background.GetComponent<RectTransform>();

        float percent = RawValue / (MaxValue - MinValue);
        if (Type == ProgressBarType.LeftToRight||Type == ProgressBarType.RightToLeft)
        {
            // The bar's width is p*(width - 2*Offset): width 200, Offset 5 and Value 0.3 give
            // sizeDelta -140 - 3 = -143, leaving a 57-pixel bar; the other axis is kept.
            rtForeground.sizeDelta = new Vector2(-rtBackGround.rect.width*(1.0f- percent) - percent * 2 * Offset, rtForeground.sizeDelta.y);
        }
        else
        {
            rtForeground.sizeDelta = new Vector2(rtForeground.sizeDelta.x, -rtBackGround.rect.height * (1.0f- percent) - percent * 2 * Offset);
        }
    }

    public void TweenToValue(float toValue,float time)
    {
        // A non-positive duration applies the value at once and cancels any running tween.
        if(time<=0)
        {
            this.Value = toValue;
            this.tweening = false;
            return;
        }

        this.tweening = true;
        this.passedTime = 0;
        this.tweenTime = time;
        // The total change is measured from the current value; Update adds a share of it
        // proportional to deltaTime/tweenTime each frame.
        this.tweenValue = toValue - this.Value;
        this.targetValue = toValue;
    }

    void Update()
    {
        if(this.tweening)
        {
            
            this.passedTime += Time.deltaTime;
            this.Value += this.tweenValue * (Time.deltaTime / this.tweenTime);

            // Once elapsed time reaches the duration, the value snaps to the target, removing any
            // overshoot from the per-frame steps.
            if (this.passedTime>=this.tweenTime)
            {
                this.tweening = false;
                this.Value = this.targetValue;
            }

        }
    }

    void OnDestroy()
    {
        this.Foreground = null;
        this.Background = null;
    }
}
