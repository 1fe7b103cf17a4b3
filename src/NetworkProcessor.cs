/// <summary>
/// Handler processor that also watches for silence from the server. Before going idle, it closes
/// the socket if more than 180000 ms (3 minutes) have passed since the last receive. It then resets
/// the timestamp to 0, which turns the check off until the next receive.
/// </summary>
public class NetworkProcessor : BaseHandlerProcessor
{
    long m_lastReceiveHeartBeat = 0;
    readonly int HEART_BEAT_TIME = 1000 * 60 * 3;
    public NetworkProcessor()
        : base("net-processor")
    {

    }

    protected override void OnBeforeThreadIdle()
    {
        base.OnBeforeThreadIdle();
        _CheckIsDisconnect();
    }

    public void SetHeartBeat(long time)
    {
        m_lastReceiveHeartBeat = time;
    }

    void _CheckIsDisconnect()
    {
        if (m_lastReceiveHeartBeat != 0)
        {
            long width = TimeUtils.currentMilliseconds() - m_lastReceiveHeartBeat;
            if (width > HEART_BEAT_TIME)
            {
                Report.ReportError("客户端心跳检测失败:关闭网络!");
                NetworkManager.GetInstance().CloseSocket();
                m_lastReceiveHeartBeat = 0;
            }
        }
    }
}
