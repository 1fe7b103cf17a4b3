/*
 * Drives the material's _TintColor through Gradient over time, starting from transparent black,
 * and reset zeroes the clock on each enable.
 */
using UnityEngine;

//暂且用于技能领域的颜色渐变
public class FgtMaterialGradient : BaseRecycleAbleEffect
{

    //TEMP Variables //临时变量
    Color curColor;
    float time;

    public Gradient Gradient;
    public float timeMultiplier = 1;

    protected override void doEffect()
    {
        GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0, 0, 0, 0));
    }

    void Update()
    {
        // A timeMultiplier of 2 makes time reach 1, the gradient's end, after 0.5 s.
        time += Time.deltaTime * timeMultiplier;
        curColor = Gradient.Evaluate(time);
        GetComponent<Renderer>().material.SetColor("_TintColor", curColor);
    }

    public override void reset()
    {
        time = 0;
    }
}
