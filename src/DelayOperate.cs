/*
 * On each enable, hands every configured entry to a new Delay component on one shared, lazily
 * created scene object, so the show and hide timers run there rather than on this object.
 */
using UnityEngine;

public class DelayOperate : MonoBehaviour
{
    [System.Serializable]
    public class Operate
    {
        [Header("延时销毁（大于0有效）")]
        public float recycleDelay;
        [Header("延时出现（大于0有效）")]
        public float spawnDelay;
        [Header("操作对象")]
        public GameObject obj;
    }

    [Header("子节点用这个")]
    public Operate[] OperateArr;

    static GameObject delayObj;

    private void OnEnable()
    {
        if (OperateArr == null)
            return;

        // The static object is shared by all DelayOperate instances and is created again if it has
        // been destroyed.
        if (delayObj == null)
            delayObj = new GameObject("delay_effects");

        foreach (Operate val in OperateArr)
        {
            // Entries with neither spawnDelay nor recycleDelay above 0 are skipped.
            if ((val.spawnDelay > 0 || val.recycleDelay > 0) && val.obj != null)
            {
                Delay delay = delayObj.AddComponent<Delay>();
                delay.obj = val.obj;
                delay.spawnDelay = val.spawnDelay;
                delay.recycleDelay = val.recycleDelay;
                delay.StartOperate();
            }
        }
    }

    private void Start()
    {
    }
}
