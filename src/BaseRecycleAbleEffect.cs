/*
 * Base for effects that restart. OnEnable and OnDestroy call reset, and Start calls doEffect only
 * once, so re-enabling the object resets its state without running doEffect again.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;


public abstract class BaseRecycleAbleEffect : MonoBehaviour
{
    private void OnEnable()
    {
        reset();
    }

    protected virtual void doEffect()
    {
    }
    

    // Use this for initialization
    void Start()
    {
        doEffect();
    }

    void OnDestroy()
    {
        reset();
    }

    public virtual void reset()
    {
    }
}
