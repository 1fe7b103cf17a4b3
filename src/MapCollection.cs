/*
 * Wraps one Dictionary with add-or-overwrite, a lookup that returns the default value for a
 * missing key, and a remove that ignores absent keys. The Container property exposes that same
 * dictionary, so any change made through it shows in every other member.
 */
using System.Collections.Generic;
using System;

public class MapCollection<K, V> where K : class
{
    protected Dictionary<K, V> mContainer;
    public MapCollection()
    {
        mContainer = new Dictionary<K, V>();
    }

    /// <summary>
    /// Overwrites an existing entry where Dictionary.Add would throw; add(k,1) then add(k,2) leaves
    /// k mapped to 2.
    /// </summary>
    public void add(K key, V val)
    {
        if (!mContainer.ContainsKey(key))
        {
            mContainer.Add(key, val);
        }
        else
            mContainer[key] = val;
    }

    public bool ContainsKey(K key)
    {
        return mContainer.ContainsKey(key);
    }

    public bool ContainsValue(V val)
    {
        return mContainer.ContainsValue(val);
    }

    /// <summary>
    /// A missing key gives default(V), such as null or 0, so a stored default can be told apart
    /// from absence only by ContainsKey.
    /// </summary>
    public V get(K key)
    {
        V val;
        return mContainer.TryGetValue(key, out val) ? val : default(V);
    }

    public void remove(K key)
    {
        if (mContainer.ContainsKey(key))
        {
            mContainer.Remove(key);
        }
    }

    public Dictionary<K, V> Container
    {
        get { return mContainer; }
    }
    public int Count
    {
        get
        {
            if (null != mContainer)
            {
                return mContainer.Count;
            }
            return 0;
        }
    }

    public void clear()
    {
        mContainer.Clear();
    }

    /// <summary>
    /// Adding entries from inside action makes the enumerator throw InvalidOperationException on
    /// its next step.
    /// </summary>
    public void runAction(Action<KeyValuePair<K, V>> action)
    {
        foreach (KeyValuePair<K, V> pair in mContainer)
        {
            action(pair);
        }
    }

    /// <summary>
    /// Has the same effect as add, since the indexer inserts or replaces.
    /// </summary>
    public void reset(K key, V val)
    {
        mContainer[key] = val;
    }
}
