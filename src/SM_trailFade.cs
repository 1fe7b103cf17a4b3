/*
 * Fades a trail's _TintColor alpha in over FadeInTime, holds it at 1 for StayTime, then fades it
 * out over FadeOutTime, timing from the enable that calls reset.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

//冲锋残影特效,可以让轨迹渐变出现
public class SM_trailFade : BaseRecycleAbleEffect
{

    public TrailRenderer ThisTrail;
    //TEMP Variables //临时变量
    float mTimeElapsed;
    float mTimeElapsedLast;
    float mPercent;
	
	
    //INSPECTOR Variables //面板变量

    // 渐变出现的渐变时间
    public float FadeInTime = 0.1f;
    // 激活残影存留去掉时间
    public float StayTime = 1;
    //透明度变为0的时间
    public float FadeOutTime = 0.7f;

    protected override void doEffect()
    {
        base.doEffect();
        ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1));
        // The clamp keeps FadeInTime from being zero, since elapsed time is divided by it.
        if (FadeInTime < 0.01)
        {
            FadeInTime = 0.01f;
        }
        mPercent = mTimeElapsed/FadeInTime;
    }

    void Update()
    {
        mTimeElapsed += Time.deltaTime;
        //先fadein
        if (mTimeElapsed <= FadeInTime)
        {
            mPercent = mTimeElapsed/FadeInTime;
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, mPercent));
        }
        // 存留一段时间
        if (mTimeElapsed > FadeInTime && mTimeElapsed < FadeInTime + StayTime)
        {
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 1));
        }
        //之后透明度改变
        if (mTimeElapsed >= FadeInTime + StayTime && mTimeElapsed < FadeInTime + StayTime + FadeOutTime)
        {
            mTimeElapsedLast += Time.deltaTime;
            mPercent = 1 - mTimeElapsedLast/FadeOutTime;
            ThisTrail.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, mPercent));
        }
    }

    public override void reset()
    {
        mTimeElapsed = 0;
        mTimeElapsedLast = 0;
        mPercent = 0;
    }
}
