/*
 * Runs a configured cutscene as an AI step. Initialize looks up the serial bean by m_serialId and
 * may hide the map camera and all UI, then starts playback with _StopSerial as the callback that
 * sets m_finished. Stop shows the camera and UI again whether or not they were hidden. A wrong
 * parameter type or a missing bean finishes the AI at once.
 */
using UnityEngine;
using Tower;

public class CAIPlaySerialParam:CNewAIParam
{
    /// <summary>
    /// Id of the serial config bean; it stays -1 unless the caller sets it.
    /// </summary>
    public int m_serialId = -1;
}
public class CAIPlaySerial : CAIBase
{
    public CAIPlaySerial ()
    {
    }
    public override void Initialize(CNewAIParam data)
    {
        CAIPlaySerialParam param = data as CAIPlaySerialParam;
        if (param != null)
        {
            Data.Beans.t_serialBean bean = ConfigBean.getBean<Data.Beans.t_serialBean,int>(param.m_serialId);
            if (bean != null)
            {
                // A t_is_hide of 1 hides the camera and UI only for this playback, and Stop
                // restores both.
                if (bean.t_is_hide == 1)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.HideMapCamera_Event);
                    LuaBrigde.GetInstance().ToggleAllUI(false);
                }
                // The AI finishes only when the cutscene manager calls _StopSerial. A missing bean
                // logs an error and finishes the AI at once.
                CSerialManager.GetInstance().Play(bean.t_name, _StopSerial);
                
            }
            else
            {
                Debuger.Err("剧情不存在" + param.m_serialId);
                m_finished = true;
            }
        }
        else
        {
            Debuger.Err("播放剧情错误参数错误");
            m_finished = true;
        }
    }
    private void _StopSerial()
    {
        m_finished = true;
    }
    public override void Start()
    {
        base.Start();
    }
    public override void Update(float dt)
    {
        base.Update(dt);
    }
    public override void Pause()
    {
        base.Pause();
    }
    public override void Stop()
    {
        base.Stop();
        Global.g_eventDispatcher.DispatchEvent(EEventID.ShowMapCamera_Event);
        LuaBrigde.GetInstance().ToggleAllUI(true);
    }
}
