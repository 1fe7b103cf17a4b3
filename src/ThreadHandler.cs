using Tower;

/// <summary>
/// Stops the worker threads the game starts, when the launcher goes away: the network manager's
/// processors and the asynchronous path seeker.
/// </summary>
public class ThreadHandler
{
    public static void StopAll()
    {
        try
        {
            NetworkManager.GetInstance().StopNetworkManager();
        }
        catch (System.Exception e)
        {
            Debuger.Err("ThreadHandler.StopAll 网络线程停止失败", e.Message);
        }
        AsyncAStarPathSeeker.GetInstance().Stop();
    }
}
