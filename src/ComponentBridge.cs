/*
 * Maps inspector-set string keys to Transforms so that nodes can be looked up by key. GetTransform
 * compares keys after trimming both sides and reports success through bGet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组件属性桥接器 （目前仅支持Transform）
/// </summary> 
public class ComponentBridge : MonoBehaviour
{
    /// <summary>
    /// 键值对类
    /// </summary>
    [Serializable]
    public class KeyTransform
    {
        public string m_Key;
        public Transform m_Transform;
    }

    public List<KeyTransform> m_ListTransform = new List<KeyTransform>();

    /// <summary>
    /// 根据键值获取 transform
    /// </summary>
    public void GetTransform(string key, out Transform tran, out bool bGet)
    {
        tran = null;
        bGet = false;
        if (string.IsNullOrEmpty(key))
        {
            bGet = false;
            return;
        }
        if (m_ListTransform == null)
        {
            bGet = false;
            return;
        }
        key = key.Trim();
        int num = m_ListTransform.Count;
        // Linear scan where the first entry whose trimmed key matches wins, so a later duplicate
        // key is never reached. A match whose Transform is null also ends the search, with bGet
        // false.
        for (int i = 0; i < num; i++)
        {
            KeyTransform kt = m_ListTransform[i];
            string tempKey = kt.m_Key;
            if (!string.IsNullOrEmpty(tempKey) && tempKey.Trim() == key)
            {
                if (kt.m_Transform == null)
                {
                    bGet = false;
                }
                else
                {
                    tran = kt.m_Transform;
                    bGet = true;
                }
                return;
            }
        }
        bGet = false;
    }

}
