/*
 * Shows a ground warning for a skill effect before it lands. ShowWarningZone reads delay and
 * target-selector data for an effect id from t_skill_effectBean once, caches it per id, and spawns
 * a CSkillWarningZone when time remains. Each zone loads two copies of a rectangle, circle or
 * sector asset: m_go at full size and m_go1 tweened from nothing to full size over the time left
 * before the effect. The zone removes itself through _Hide when its hold time ends or its entity
 * dies.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Data.Beans;

namespace Tower
{
    public class CSkillWarningZone : IClassCache
    {
        /// <summary>
        /// Config sizes for rectangles and circles are divided by this to get scale factors.
        /// </summary>
        const float m_texSize = 256f;
        const string ResCricle = "eff_JiNengYuJing_Circle";
        const string ResSector = "eff_JiNengYuJing_Sector";
        const string ResRect = "eff_JiNengYuJing_Rect";
        /// <summary>
        /// Full-size outline; m_go1 below is the part that grows. Both are created once in the
        /// constructor, and _Hide only unloads them.
        /// </summary>
        CGo m_go;
        CGo m_go1;

        CEntity m_entity;

        /// <summary>
        /// Current radius driven by the sector tween, read back by its getter.
        /// </summary>
        float m_sectorCurRadios;
        float m_sectorRadius;
        float m_sectorAngle;
        /// <summary>
        /// Remaining grow time for a sector, shortened by the time its asset took to load.
        /// </summary>
        float tweenTime;
        /// <summary>
        /// Real time when the sector load started, used to measure that load time.
        /// </summary>
        float resLoadTime;

        Tweener tween;

        public CSkillWarningZone()
        {
            m_go = CClassCacheManager.New<CGo>();
            m_go1 = CClassCacheManager.New<CGo>();
        }

        /// <summary>
        /// Cached per effect id: eftDelay is when the effect lands, totalDelay when the warning
        /// ends, attackerType picks which position to use, and selector is the '+'-separated target
        /// entry.
        /// </summary>
        public class CWarningInfo : IClassCache
        {
            public float eftDelay;
            public float totalDelay;

            public bool attackerType;
            public string selector;
        }
        /// <summary>
        /// Created on first use and never cleared, so data for an effect id is built only once.
        /// </summary>
        static Dictionary<int, CWarningInfo> m_skillCache;
        public static void ShowWarningZone(int attackerId, int eftId, Vector3 selectPos, Vector3 myPos, Vector3 dir, float skillDelay, float startTime)
        {
            if (m_skillCache == null)
                m_skillCache = new Dictionary<int, CWarningInfo>();

            CEntity attacker = CEntityManager.GetInstance().GetEntity(attackerId);
            if (attacker == null)
                return;

            CWarningInfo warning = null;
            Vector3 pos = Vector3.zero;
            if (m_skillCache.ContainsKey(eftId))
            {
                warning = m_skillCache[eftId];
                // On a cache hit the position comes from the stored flag: true uses the caster's
                // position, false the selected position.
                if (warning.attackerType)
                    pos = myPos;
                else
                    pos = selectPos;
            }
            if (warning == null)
            {
                warning = new CWarningInfo();
                warning.eftDelay = skillDelay;
                // Both delays start at the skill delay of the first call for this id; later calls
                // reuse that value whatever skillDelay they pass.
                warning.totalDelay = skillDelay;
                t_skill_effectBean bean = ConfigBean.getBean<t_skill_effectBean, int>(eftId);
                if (bean != null)
                {
                    // t_effect_delay holds '+'-separated milliseconds: the first part is added to
                    // eftDelay and all parts to totalDelay. With skillDelay 0.5 and "300+200",
                    // eftDelay becomes 0.8 and totalDelay 1.0.
                    string[] ss = bean.t_effect_delay.Split(new char[] { '+' });
                    if(ss != null && ss.Length > 0)
                    {
                        warning.eftDelay += int.Parse(ss[0]) / 1000f;
                    }
                    foreach(var s in ss)
                    {
                        warning.totalDelay += int.Parse(s) / 1000f;
                    }

                    string[] list = bean.t_effect_target.Split(new char[] { ';' });
                    for (int i = 0; i < list.Length; i++)
                    {
                        // Only the first target entry starting with "5" is used; its third field
                        // chooses the position, with "2" giving the selected position and "1" the
                        // caster's.
                        if (list[i].StartsWith("5"))
                        {
                            string[] temp = list[i].Split(new char[] { '+' });
                            if (temp[2] == "2")
                            {
                                warning.attackerType = false;
                                pos = selectPos;
                            }

                            else if (temp[2] == "1")
                            {
                                warning.attackerType = true;
                                pos = myPos;
                            }
                            warning.selector = list[i];
                            break;
                        }
                    }
                }
            }
            if (warning != null)
            {
                if (!m_skillCache.ContainsKey(eftId))
                {
                    // Cached even when the bean was missing; selector then stays null and no zone
                    // is ever shown for this id.
                    m_skillCache.Add(eftId, warning);
                }
                // startTime is time already elapsed; with eftDelay 0.8 and startTime 0.3 the zone
                // grows for 0.5 s and is held until 0.7 s from now, while a non-positive remainder
                // shows nothing.
                if (warning.selector != null && warning.eftDelay - startTime > 0)
                {
                    CSkillWarningZone warningObj = CClassCacheManager.New<CSkillWarningZone>();
                    warningObj._ShowWarning(attackerId, warning.selector, pos, dir, warning.eftDelay - startTime, warning.totalDelay - startTime);
                }
            }
        }
        

        /// <summary>
        /// Selector fields: ss[1] is the shape type ("1" rectangle, "2" circle, "3" sector), and
        /// ss[3] and ss[4] are its sizes.
        /// </summary>
        void _ShowWarning(int entityId, string selector, Vector3 pos, Vector3 dir, float eftTime, float holdTime)
        {
            m_entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (m_entity != null)
            {
                string path = null;
                string[] ss = selector.Split(new char[] { '+' });
                string type = ss[1];
                // Each load gets its own IntParam holding the entity id for HasEntityChecker.
                IntParam ip = CClassCacheManager.New<IntParam>();
                ip.value = entityId;
                IntParam ip1 = CClassCacheManager.New<IntParam>();
                ip1.value = entityId;

                m_go.SetDirection(dir);
                m_go1.SetDirection(dir);
                m_go.SetPosition(pos);
                m_go1.SetPosition(pos);
                // Entity death and the hold timer both end in _Hide; whichever runs first clears
                // the other through RemoveEventListenerOfObj and RemoveObj.
                m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, _Hide, this);
                CTimerManager.GetInstance().AddDelay(holdTime, this, _Hide);
                if (type == "1")
                {
                    path = ResRect;
                    // Rectangle: 512 and 256 give length 2 and width 1; m_go1 keeps the full
                    // length and tweens only its width from 0.
                    float len = float.Parse(ss[3]) / m_texSize;
                    float wid = float.Parse(ss[4]) / m_texSize;
                    m_go.SetScale(new Vector3(len, 0, wid));
                    m_go1.SetScale(new Vector3(len, 0, 0));
                    tween = DOTween.To(new DOGetter<Vector3>(m_go1.GetScale), new DOSetter<Vector3>(m_go1.SetScale), new Vector3(len, 0, wid), eftTime).SetEase(Ease.Linear);
                }
                else if (type == "2")
                {
                    path = ResCricle;
                    // Circle: the size is doubled before dividing, so 128 gives a scale of 1 on
                    // every axis; both objects face forward, ignoring dir.
                    float radius = 2 * float.Parse(ss[3]) / m_texSize;
                    Vector3 scale = new Vector3(radius, radius,radius);
                    m_go.SetScale(scale);
                    m_go.SetDirection(Vector3.forward);
                    m_go1.SetDirection(Vector3.forward);
                    m_go1.SetScale(Vector3.zero);
                    tween = DOTween.To(new DOGetter<Vector3>(m_go1.GetScale), new DOSetter<Vector3>(m_go1.SetScale), scale, eftTime).SetEase(Ease.Linear);
                }
                else if (type == "3")          //扇形
                {
                    resLoadTime = Time.realtimeSinceStartup;
                    tweenTime = eftTime;
                    path = ResSector;
                    m_go.SetScale(Vector3.one);
                    // Sector radius is the config value divided by 100 and the angle is in
                    // degrees; both are applied only after loading, because the SectorMesh exists
                    // only on the loaded object.
                    m_sectorRadius = float.Parse(ss[3]) / 100.0f;
                    m_sectorAngle = float.Parse(ss[4]);
                    m_go.SetLoadedCallBack(_SetSector);
                    m_go1.SetLoadedCallBack(_SetSectorScale);
                }
                // path stays null for an unknown shape type, and that value is passed to both
                // loads.
                m_go.Load(path, checkFunc: CEntityManager.GetInstance().HasEntityChecker, checkArg: ip);

                m_go1.Load(path, checkFunc: CEntityManager.GetInstance().HasEntityChecker, checkArg: ip1);
            }
            else
            {
                // The entity is already gone, so this zone is released right away.
                _Hide();
            }
        }

        /// <summary>
        /// Releases the zone: unloads both objects, kills the tween without completing it, drops
        /// this object's listeners and timers, then hands itself back to CClassCacheManager.
        /// Nothing may use this object after the call.
        /// </summary>
        void _Hide(IParam ip = null)
        {
            m_go.Unload();
            m_go1.Unload();
            if(tween != null)
            {
                tween.Kill(false);
                tween = null;
            }
            if (m_entity != null)
                m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            m_entity = null;
            CTimerManager.GetInstance().RemoveObj(this);
            CClassCacheManager.Delete(this);
        }

        void _SetSector(CGo go = null)
        {
            // Sets the outline's full radius and angle once its asset exists; returns quietly if
            // it is not loaded.
            GameObject obj = m_go.GetRealObj();
            if (obj == null)
                return;
            SectorMesh sMesh = obj.GetComponentInChildren<SectorMesh>();
            if(sMesh != null)
            {
                sMesh.radius = m_sectorRadius;
                sMesh.angleDegree = m_sectorAngle;
            }
        }

        void _SetSectorScale(CGo go = null)
        {
            // Subtracts the load time from the grow time; with eftTime 0.5 and a 0.2 s load, the
            // sector grows for 0.3 s, so it still fills as the effect lands.
            tweenTime -= Time.realtimeSinceStartup - resLoadTime;
            GameObject obj = m_go1.GetRealObj();
            if (obj == null)
                return;
            SectorMesh scale = obj.GetComponentInChildren<SectorMesh>();
            if (scale != null)
            {
                scale.radius = 0;
                m_sectorCurRadios = 0;
                // Tweens a plain float rather than a scale because the sector grows by changing
                // the mesh radius.
                tween = DOTween.To(new DOGetter<float>(() => { return m_sectorCurRadios; }), new DOSetter<float>(_UpdateSectorScale), m_sectorRadius, tweenTime).SetEase(Ease.Linear);
            }
        }

        void _UpdateSectorScale(float radius)
        {
            // Stores the value first so the tween getter stays in step even when the object is
            // missing.
            m_sectorCurRadios = radius;
            GameObject obj = m_go1.GetRealObj();
            if (obj == null)
                return;
            SectorMesh scale = obj.GetComponentInChildren<SectorMesh>();
            if (scale != null)
                scale.radius = m_sectorCurRadios;
        }
    }
    
}
