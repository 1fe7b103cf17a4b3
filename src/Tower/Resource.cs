/*
 * A singleton facade over ResManager that logs and refuses empty resource names before forwarding
 * load, fetch, return and forced-release requests. IsLoaded and RecycleObj are forwarded without
 * that name check.
 */
using System;

namespace Tower
{
public class Resource : SingletonTemplate<Resource>
{
    public delegate bool ResourceChecker(IParam param);

    public Resource()
    {

    }

    public void Request(string resName, Action<string> callback, ResourceChecker checkFunc = null, IParam checkArg = null )
    {
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ReturnObj资源名字无效"+ resName);
            return;
        }

        // The check runs when the load completes, not when it is requested, so the caller can
        // decline a result it no longer needs. The callback runs only if one was given and the
        // check is absent or returns true for checkArg.
        ResManager.Singleton.Request(resName, delegate (string res)
        {
            if (callback != null)
            {
                if( checkFunc == null || checkFunc(checkArg)) {
                    callback(res);
                }
            }
        });
    }

    public bool IsLoaded (string resName) {
        return ResManager.Singleton.IsLoaded(resName);
    }

    public object GetLoadedObj(string resName, string realName = null, Type rType = null)
    {
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ReturnObj资源名字无效"+ resName);
            // An empty name yields null here instead of reaching ResManager.
            return null;
        }

        return ResManager.Singleton.GetLoadedObj(resName, realName, rType);
    }

    public void RecycleObj(UnityEngine.Object obj)
    {
        ResManager.Singleton.RecycleObj(obj);
    }

    public object LoadObjSync (string resName, string realName = null, Type rType = null)
    {
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ReturnObj资源名字无效"+ resName);
            return null;
        }

        return ResManager.Singleton.LoadObjSync(resName, realName, rType);
    }

    public void ReturnObj(string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ReturnObj资源名字无效"+ resName);
            return;
        }

        ResManager.Singleton.ReturnObj(resName);
    }

    public void GCObj (string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ReturnObj资源名字无效"+ resName);
            return;
        }

        ResManager.Singleton.GCObj(resName);
    }
}
}//namespace Tower
