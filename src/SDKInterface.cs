using UnityEngine;

/// <summary>
/// Base class with fallback values. SDKManager overrides most members to forward them to the SDK
/// object.
/// </summary>
public class SDKInterface
{
    public virtual void Initialize()
    {

    }

    /// <summary>
    /// 判断设备内存（用于设置银河战舰CG画面精度）
    /// </summary>
    /// <returns></returns>
    public virtual bool IsLowMemory()
    {
        // Defaults to true, so without an override every device counts as low on memory.
        return true;
    }

    public virtual void InstallApp(string path)
    {

    }

    public virtual bool IsLogin()
    {
        return false;
    }

    /// <summary>
    /// 获取当前的渠道号
    /// </summary>
    /// <returns>The channel type.</returns>
    public virtual string GetChannelType()
    {
        // The default of "-1" marks an unknown channel.
        return "-1";
    }

    /// <summary>
    /// 获取当前渠道名称
    /// </summary>
    /// <returns>The channel name.</returns>
    public virtual string GetChannelName()
    {
        return "unknown_channel_name";
    }

    /// <summary>
    /// 获取当前渠道最新版本号
    /// </summary>
    /// <returns>The channel version.</returns>
    public virtual string GetChannelVersion()
    {
        return "unknown_channel_version";
    }

    /// <summary>
    /// 角色状态信息上报
    /// </summary>
    /// <param name="roleInfo">Role info.</param>
    /// <param name="isCreate">If set to <c>true</c> the role was just created.</param>
    public virtual void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
    {

    }

    public virtual string GetAppId()
    {
        return "YOUR_APP_ID";
    }



    /// <summary>
    /// 获取文件大小
    /// </summary>
    /// <param name="url">文件地址.</param>
    /// <returns>The file size.</returns>
    public virtual int GetURLFileSize(string url)
    {
       // Returns 0 when no size is known, which callers can't tell apart from an empty file.
       return 0;
    }

    /// <summary>
    /// 判断设备剩余磁盘容量，低于200MB返回true  if < 200M
    /// </summary>
    /// <returns></returns>
    public virtual bool IsDiskLowMemory()
    {
      
        // Never reports low disk here, so the 200MB rule holds only in overrides.
        return false;
    }


    /// <summary>
    /// 打印调试日志
    /// </summary>
    /// <returns></returns>
    public virtual void UnityLog(string log)
    {
        Debuger.Log(log);
    }
    public virtual void initNotification(bool containSpecail = false)
    {
        
    }
}
