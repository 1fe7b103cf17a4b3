/// <summary>
/// 状态基类
/// </summary>
public class BaseState
{
    /// <summary>
    /// Subclasses set this to report completion through GetFinish; the base class never sets it, so
    /// it stays false unless a subclass does.
    /// </summary>
    protected bool m_IsFinish;                                      //是否完成当前状态

    //进入当前状态
    public virtual void OnEnter()
    {

    }

    //循环更新
    public virtual void OnFixedUpdate(float fixedDeltaTime)
    {

    }

    //循环更新
    public virtual void OnUpdate()
    {

    }

    //循环更新
    public virtual void OnLateUpdate()
    {

    }

    //离开当前状态
    public virtual void OnLeave()
    {

    }

    //是否完成当前状态
    public virtual bool GetFinish()
    {
        // Every hook above is empty, so a subclass overrides only the phases it needs.
        return m_IsFinish;
    }
}
