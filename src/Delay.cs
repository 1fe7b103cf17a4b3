/*
 * One-shot timer that shows obj, then either hides it and shows it again after spawnDelay, or
 * hides it after recycleDelay, and destroys itself once done.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public GameObject obj;
    public float recycleDelay = 0;
    public float spawnDelay = 0;
    /// <summary>
    /// Example: spawnDelay 1 and recycleDelay 2 hide obj at once, show it at 1 s and hide it at 3
    /// s. With neither above 0, nothing is scheduled.
    /// </summary>
    public void StartOperate()
    {
        obj.SetActive(true);
        if(spawnDelay > 0)
        {
            obj.SetActive(false);
            Invoke("spawn",spawnDelay);
        }
        else if(recycleDelay > 0)
        {
            Invoke("recycle", recycleDelay);
        }
    }

    void spawn()
    {
        if(obj == null)
        {
            Destroy(this);
            return;
        }
        obj.SetActive(true);
        if (recycleDelay > 0)
        {
            Invoke("recycle", recycleDelay);
        }
        else
        {
            Destroy(this);
        }
    }

    void recycle()
    {
        if (obj == null)
        {
            Destroy(this);
            return;
        }
        obj.SetActive(false);
        Destroy(this);
    }

    void OnDestroy()
    {
        CancelInvoke();
    }
}
