/*
 * Places a loaded object at a world point, then tweens it toward an end point given in screen
 * coordinates and maps each tweened screen point back to world space through the main camera.
 */
using UnityEngine;
using Tower;
using DG.Tweening;


public class FlyEffect3D:IClassCache
{
    Vector3 m_vEnd;
    CGo     m_obj;
    float   m_fTime = 1;
    public override void FakeCtr(IParam param)
    {
        base.FakeCtr(param);
        m_vEnd = Vector3.zero;
        m_fTime = 1;
        m_obj = null;
    }

    public void Start(string resName, Vector3 start3d , Vector3 end, float time)
    {
        m_obj = CClassCacheManager.New<CGo>(null);
        m_obj.Load(resName, string.Empty, null, null);
        m_obj.SetPosition(start3d, false);
        m_vEnd = end;
        
        Vector3 start = Camera.main.WorldToScreenPoint(start3d); 
        DOTween.To(() => start, (Vector3 x) => { start = x; Fly3D(x); }, m_vEnd, time);
    }

    void Fly3D(Vector3 screen_pos)
    {
        Vector3 v3 = Camera.main.ScreenToWorldPoint(screen_pos);
        m_obj.SetPosition(v3, false);
        // The tween's last step sets exactly m_vEnd, and that is what makes this unload the
        // object.
        if(screen_pos == m_vEnd)
        {
            m_obj.Unload(false);
            m_obj = null;
        }
    }
}
