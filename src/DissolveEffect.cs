/*
 * Dissolves the renderer's material by lowering its _DissolvePower value each frame, starting
 * after DissolveDelay seconds or at once, and stops when the value drops below EndThreshold.
 */
using UnityEngine;
using System.Collections;

public class DissolveEffect : MonoBehaviour
{

    //将shader面板的变量赋值在相应变量上的类
    //Private Variables

    private Coroutine mCoroutineID;

    //阈值 溶解速率
    public float DissolveSpeed = 0.2f;
    public float EndThreshold = 0.2f;

    //溶解程度值
    private float mSliceAmount;

    //开始溶解
    private bool mDissolving;

    //有延时
    public float DissolveDelay;

    void Start()
    {
        //配置溶解延时
        if (DissolveDelay > 0)
        {
            Invoke("onDissovlve", DissolveDelay);
        }
        else
        {
            onDissovlve();
        }
    }

    void onDissovlve()
    {
        mDissolving = true;
        mCoroutineID = StartCoroutine(onCoroutine());
    }

    IEnumerator onCoroutine()
    {
        //执行溶解操作
        while (mDissolving)
        {
            mSliceAmount -= Time.deltaTime * DissolveSpeed;
            // mSliceAmount starts at 0, so the value begins at 0.65 and falls by about 0.783 times
            // the slice. With the default speed 0.2 and threshold 0.2, it passes below 0.2 after
            // about 2.9 s.
            transform.GetComponent<Renderer>().material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * mSliceAmount);
            if (GetComponent<Renderer>().material.GetFloat("_DissolvePower") < EndThreshold)
            {
                mDissolving = false;
            }
            yield return null;
        }
    }

    void OnDestroy()
    {
        // Stops the dissolve loop if the object is destroyed while it is still running.
        if (mCoroutineID != null)
            StopCoroutine(mCoroutineID);
    }
}
