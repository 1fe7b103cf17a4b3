/*
 * Draws a two-layer progress bar: a foreground sized by FrontValue and a midground sized by
 * MiddleValue, both laid over a background rect and shrunk along the axis set by Type. initialize
 * runs once. It fills in missing layers (this object, then the first and second children),
 * optionally sets pivots, anchors and Offset insets, then sizes the bars. Value and PreValue clamp
 * to 0..1 and resize at once. TweenToValue and TweenPreToValue instead record a linear change that
 * Update applies each frame, ending exactly on the target.
 */
using UnityEngine;

// ZUIDoubleProgressBar 双进度条
// 在ZUIProgressBar基础上进行参数添加了
// MiddleValue即双进度条的中间值 
// FrontValue为写在Inspector里的Value 
// Value为修改或使用的FrontValue,而标识为PreValue的则是中间值 
// 数值限定在0-1之间
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class ZUIDoubleProgressBar : MonoBehaviour {
    /// <summary>
    /// MinValue and MaxValue are not changed anywhere in this class, so the range stays 0..1 and
    /// the scale divisions in RefreshViewByValue have a non-zero divisor.
    /// </summary>
    private float MaxValue = 1f;
    private float MinValue = 0f;
    public float Offset = 0f;
    public ZUIProgressBar.ProgressBarType Type = ZUIProgressBar.ProgressBarType.LeftToRight;
    [Range(0, 1)]
    public float MiddleValue = 0.33f; //中间值
    [Range(0, 1)]
    public float FrontValue = 0.3f; //前值
    public bool FrontGroundFillBackGround = false;
    public GameObject Foreground;
    public GameObject Midground;
    public GameObject Background; //最底层
    private bool inited;
    public bool AutoSetPivot = true;
    public bool AutoSetAnchor = true;
    private bool preTweening = false;
    private float tweenPreValue;
    private float tweenPreTime;
    private float passedPreTime;
    private float targetPreValue;
    private bool tweening = false;
    private float tweenValue;
    private float tweenTime;
    private float passedTime;
    private float targetValue;

    [ExecuteInEditMode]
    void Awake() {
        initialize();
    }

    private void initialize() {
        if(inited) {
            return;
        }
        if(Background == null) {
            Background = gameObject;
        }
        if(Midground == null) {
            // When Midground or Foreground is left unset, the object needs at least two children,
            // because GetChild throws for a missing index.
            Midground = transform.GetChild(0).gameObject;
        }
        if(Foreground == null) {
            Foreground = transform.GetChild(1).gameObject;
        }
        FrontValue = Mathf.Clamp(FrontValue, MinValue, MaxValue);

        //设置pivot的锚点
        Vector2 pivotVec2 = new Vector2(0.5f, 0.5f); //中间位置的pivot
        if(Type == ZUIProgressBar.ProgressBarType.LeftToRight) {
            pivotVec2.x = 0;
        } else if(Type == ZUIProgressBar.ProgressBarType.RightToLeft) {
            pivotVec2.x = 1;
        } else if(Type == ZUIProgressBar.ProgressBarType.TopToBottom) {
            pivotVec2.y = 1;
        } else if(Type == ZUIProgressBar.ProgressBarType.BottomToTop) {
            pivotVec2.y = 0;
        }
        RectTransform foreNode = Foreground.GetComponent<RectTransform>();
        RectTransform midNode = Midground.GetComponent<RectTransform>();
        RectTransform backNode = Background.GetComponent<RectTransform>();
        if(AutoSetPivot) {
            backNode.pivot = pivotVec2;
            midNode.pivot = pivotVec2;
            foreNode.pivot = pivotVec2;
        }
        //设置middle和fore对于background的anchor
        if(AutoSetAnchor) {
            // Stretch anchors make sizeDelta relative to the background: 0 means the full
            // background size, and negative values shrink the bar.
            midNode.anchorMax = foreNode.anchorMax = new Vector2(1, 1);
            midNode.anchorMin = foreNode.anchorMin = new Vector2(0, 0);
            if(Type == ZUIProgressBar.ProgressBarType.LeftToRight) {
                // Offset moves both bars inward from the start edge, with its sign following the
                // direction of growth.
                midNode.anchoredPosition = foreNode.anchoredPosition = new Vector2(Offset, 0);
            } else if(Type == ZUIProgressBar.ProgressBarType.RightToLeft) {
                midNode.anchoredPosition = foreNode.anchoredPosition = new Vector2(-Offset, 0);
            } else if(Type == ZUIProgressBar.ProgressBarType.BottomToTop) {
                midNode.anchoredPosition = foreNode.anchoredPosition = new Vector2(0, Offset);
            } else if(Type == ZUIProgressBar.ProgressBarType.TopToBottom) {
                midNode.anchoredPosition = foreNode.anchoredPosition = new Vector2(0, -Offset);
            }
        }
        //设置前景与中间包围背景
        if(FrontGroundFillBackGround) {
            if(Type == ZUIProgressBar.ProgressBarType.LeftToRight || Type == ZUIProgressBar.ProgressBarType.RightToLeft) {
                // The second component shrinks the bars across the growth axis by 2 * Offset. The
                // first component, along the axis, is replaced by RefreshViewByValue. The vertical
                // branch mirrors this.
                midNode.sizeDelta = foreNode.sizeDelta = new Vector2(2 * Offset, -2 * Offset);
            } else {
                midNode.sizeDelta = foreNode.sizeDelta = new Vector2(-2 * Offset, 2 * Offset);
            }
        }
        // inited is set before RefreshViewByValue runs, so the initialize call inside it returns
        // at once instead of recursing.
        inited = true;
        RefreshViewByValue();
    }

    public float Value {
        get {
            return FrontValue;
        }
        set {
            FrontValue = value;
            FrontValue = Mathf.Clamp(FrontValue, MinValue, MaxValue);
            RefreshViewByValue();
        }
    }

    public float PreValue {
        get {
            return MiddleValue;
        }
        set {
            MiddleValue = value;
            MiddleValue = Mathf.Clamp(MiddleValue, MinValue, MaxValue);
            RefreshViewByValue();
        }
    }

    private void RefreshViewByValue() {
        // If any layer is null, the method returns before initialize can fill it in, for example
        // after OnDestroy has cleared the layers.
        if(Foreground == null || Midground == null || Background == null) {
            return;
        }
        initialize();
        RectTransform foreNode = Foreground.GetComponent<RectTransform>();
        RectTransform midNode = Midground.GetComponent<RectTransform>();
        RectTransform backNode = Background.GetComponent<RectTransform>();
        // With the 0..1 range each scale equals its value. For example, a background width of 200,
        // Offset 5 and FrontValue 0.3 give sizeDelta.x = -200*0.7 - 0.3*10 = -143, so the
        // foreground is 57 wide.
        float FrontScale = (FrontValue / (MaxValue - MinValue)); //用于计算进度的前值
        float MiddleScale = (MiddleValue / (MaxValue - MinValue)); //用于计算进度的中间值
        if(Type == ZUIProgressBar.ProgressBarType.LeftToRight || Type == ZUIProgressBar.ProgressBarType.RightToLeft) {
            foreNode.sizeDelta = new Vector2(-backNode.rect.width * (1 - FrontScale) - FrontScale * 2 * Offset, foreNode.sizeDelta.y);
            midNode.sizeDelta = new Vector2(-backNode.rect.width * (1 - MiddleScale) - MiddleScale * 2 * Offset, midNode.sizeDelta.y);
        } else {
            foreNode.sizeDelta = new Vector2(foreNode.sizeDelta.x, -backNode.rect.height * (1 - FrontScale) - FrontScale * 2 * Offset);
            midNode.sizeDelta = new Vector2(midNode.sizeDelta.x, -backNode.rect.height * (1 - MiddleScale) - MiddleScale * 2 * Offset);
        }
    }

    public void TweenPreToValue(float toValue, float time) {
        // A time of zero or below sets the value at once and stops any running tween on that bar.
        if(time <= 0) {
            PreValue = toValue;
            preTweening = false;
            return;
        }
        preTweening = true;
        passedPreTime = 0f;
        tweenPreTime = time;
        // The total change is stored once, and Update adds a share in proportion to dt. For
        // example, going from 0.2 to 0.8 over 2 seconds adds 0.3 per second.
        tweenPreValue = toValue - PreValue;
        targetPreValue = toValue;
    }

    public void TweenToValue(float toValue, float time) {
        if(time <= 0) {
            Value = toValue;
            tweening = false;
            return;
        }
        tweening = true;
        passedTime = 0f;
        tweenTime = time;
        tweenValue = toValue - Value;
        targetValue = toValue;
    }

    void Update() {
        float dt = Time.deltaTime;
        if(preTweening) {
            passedPreTime += dt;
            // Each step goes through PreValue, so clamping and resizing happen every frame. The
            // last frame can pass tweenPreTime, and setting targetPreValue below lands exactly on
            // the target.
            PreValue += tweenPreValue * (dt / tweenPreTime);
            if(passedPreTime >= tweenPreTime) {
                preTweening = false;
                PreValue = targetPreValue;
            }
        }
        if(tweening) {
            passedTime += dt;
            // The front bar follows the same stepping as the middle bar, independently of it, so
            // the two tweens can run at once with different durations.
            Value += tweenValue * (dt / tweenTime);
            if(passedTime >= tweenTime) {
                tweening = false;
                Value = targetValue;
            }
        }

    }

    /// <summary>
    /// Clearing the layer references makes any later RefreshViewByValue return early.
    /// </summary>
    void OnDestroy() {
        Foreground = null;
        Midground = null;
        Background = null;
    }
}
