/*
 * Loads one named resource, attaches the resulting object under this GameObject, and can hide a
 * target after a delay. Awake starts the load, either calling onResLoaded directly in sync mode or
 * passing it as the callback to Tower.Resource.Singleton.Request. onResLoaded fetches the object,
 * parents it, applies the optional ParticleSystemScaler and ZUILayer settings, and restarts the
 * hide timer. OnEnable shows the target again and restarts the same timer. OnDestroy cancels the
 * timer and hands the resource back only if a load completed.
 */
using UnityEngine;
using Tower;

public class ResourceLoader : MonoBehaviour
{

    [Header("同步加载")]
    public bool Sync = false;
    [Header("资源名")]
    public string ResName = null;
    [Header("层级")]
    public string Layer = null;
    [Header("缩放")]
    public float Scale = 1f;
    [Header("自动隐藏对象")]
    public GameObject RecycleObj;
    [Header("自动隐藏时间（大于0生效）")]
    public float RecycleTime = -1;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; onResLoaded checks it so that a callback arriving
    /// after destruction does nothing.
    /// </summary>
    bool alive = false;

    /// <summary>
    /// Set as soon as onResLoaded passes the alive check, even if the fetched object turns out
    /// null; OnDestroy calls ReturnObj only when this is true, so a request that never completed is
    /// not returned.
    /// </summary>
    bool loaded = false;

    void OnEnable()
    {
        // 先关闭
        CancelInvoke("Hide");

        if (RecycleObj != null)
        {
            RecycleObj.SetActive(true);
        }
        else
        {
            gameObject.SetActive(true);
        }


        // With RecycleTime at zero or below no Hide is scheduled, so the target stays visible
        // until something else disables it.
        if (RecycleTime > 0)
        {
            Invoke("Hide", RecycleTime);
        }
    }

    // Use this for initialization
    void Awake()
    {
        alive = true;
        loaded = false;

        if (!string.IsNullOrEmpty(ResName))
        {
            if (Sync)
            {
                // In sync mode the callback runs immediately, and inside it LoadObjSync is used
                // instead of GetLoadedObj.
                onResLoaded(ResName);
            }
            else
            {
                Tower.Resource.Singleton.Request(ResName, onResLoaded);
            }
        }
    }

    void onResLoaded(string res)
    {
        if (!alive)
        {
            return;
        }
        loaded = true;
        GameObject go = null;
        if (Sync)
        {
            go = Tower.Resource.Singleton.LoadObjSync(res) as GameObject;
        }
        else
        {
            go = Tower.Resource.Singleton.GetLoadedObj(res) as GameObject;
        }

        if (go != null)
        {
            go.transform.SetParent(transform, false);
            // A Scale of exactly 1 adds no scaler; any other value reuses an existing
            // ParticleSystemScaler or adds one.
            if (Scale != 1f)
            {
                // 缩放
                ParticleSystemScaler scaler = go.GetComponent<ParticleSystemScaler>();
                if (scaler == null)
                {
                    scaler = go.AddComponent<ParticleSystemScaler>();
                }
                scaler.scale = Scale;
            }

            // 层级
            if (!string.IsNullOrEmpty(Layer))
            {
                ZUILayer zuiLayer = go.GetComponent<ZUILayer>();
                if (zuiLayer == null)
                {
                    zuiLayer = go.AddComponent<ZUILayer>();
                }
                zuiLayer.Layer = Layer;
            }

            // The countdown is restarted here so that it runs from the moment the object is
            // attached, not from the earlier OnEnable.
            CancelInvoke("Hide");

            if (RecycleTime > 0)
            {
                Invoke("Hide", RecycleTime);
            }
        }
    }

    /// <summary>
    /// Hides RecycleObj when one is assigned, otherwise this GameObject; the invoke is cancelled
    /// again on the next OnEnable.
    /// </summary>
    void Hide()
    {
        if (RecycleObj != null)
        {
            RecycleObj.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        CancelInvoke("Hide");

        if (loaded)
        {
            Tower.Resource.Singleton.ReturnObj(ResName);
        }
        alive = false;
        loaded = false;
    }
}
