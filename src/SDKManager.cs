/*
 * Forwards the SDK calls the game uses to an SDKInterface object fetched once from
 * selrotor.SelroTor.getInstance() in the constructor, and serves as a lazily created process-wide
 * instance through Singleton. Initialize(GameObject) wires callbacks separately: it adds a
 * selrotor.SelroTorCallback component to the given object and registers it as the listener on the
 * same SelroTor instance. GetSDKType answers locally, while every other method passes its
 * arguments and return value straight through.
 */
using UnityEngine;
using YIMEngine;

public class SDKManager : SDKInterface
{
    private SDKInterface sdk;
    private static SDKManager instance;

    public SDKManager()
    {
        sdk = selrotor.SelroTor.getInstance();
        // A null result is only logged, and each forwarding method dereferences sdk, so they all
        // need a non-null instance.
        if(sdk == null)
        {
            Debug.Log("SDK GetIntance() == null");
        }
    }

    /// <summary>
    /// Declared without override, this hides the base method, so a call through an SDKInterface
    /// reference runs the empty base version instead of forwarding.
    /// </summary>
    public void initNotification(bool containSpecail = false)
    {
        sdk.initNotification(containSpecail);
    }
    public override bool IsLowMemory()
    {
        return sdk.IsLowMemory();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="gameObj">Game object.</param>
    public void Initialize(GameObject gameObj)
    {
        // This is an overload, not an override of the parameterless Initialize, so callers must
        // pass the object that will host the callback component.
        selrotor.SelroTorCallback callback = gameObj.AddComponent<selrotor.SelroTorCallback>();
        selrotor.SelroTor.getInstance().setListener(callback);
    }

    public override void InstallApp(string path)
    {
        sdk.InstallApp(path);
    }

    public override bool IsDiskLowMemory()
    {
        return sdk.IsDiskLowMemory();
    }

    public override bool IsLogin()
    {
        return sdk.IsLogin();
    }

    public override int GetURLFileSize(string url)
    {
        return sdk.GetURLFileSize(url);
    }

    public override string GetChannelType()
    {
        return sdk.GetChannelType();
    }

    public override string GetChannelName()
    {
        return sdk.GetChannelName();
    }

    public override string GetChannelVersion()
    {
        return sdk.GetChannelVersion();
    }



    public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
    {
        sdk.UpdateRoleInfo(roleInfo, isCreate);
    }



    //---------------以下实现单列----------------------------

    public static SDKManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new SDKManager();
            }
            return instance;
        }
    }



    internal int GetSDKType()
    {
        return 2;//3：SLG  2：RPG
    }

    public override string GetAppId()
    {
        return sdk.GetAppId();
    }
}
