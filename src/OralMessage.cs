/*
 * Stores one untyped Data value plus a string-keyed object map on a GameObject. AddOrSet
 * overwrites existing keys. Get casts the stored object to T and returns default(T) for a missing
 * key.
 */
using System.Collections.Generic;
using UnityEngine;

public class OralMessage : MonoBehaviour
{
    Dictionary<string, object> saverMap = new Dictionary<string, object>();

    public object Data { get; set; }

    public void AddOrSet(string key, object value)
    {
        if (saverMap.ContainsKey(key))
        {
            saverMap[key] = value;
        }
        else
        {
            saverMap.Add(key, value);
        }
    }

    public T Get<T>(string key)
    {
        if (saverMap.ContainsKey(key))
        {
            return (T)saverMap[key];
        }
        return default(T);
    }

    public void Clear()
    {
        Data = null;
        saverMap.Clear();
    }

    void OnDestroy()
    {
        saverMap.Clear();
    }
}
