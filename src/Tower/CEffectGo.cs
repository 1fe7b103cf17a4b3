/*
 * Fast-forwards a loaded effect to a given moment. SetSimulateTime applies the time at once when
 * m_viewObj exists. Otherwise it hands the time and _SetSimulateTime to a CViewCmd from
 * CClassCacheManager and passes that command to _AddCommand. _SetSimulateTime then walks every
 * ParticleSystem and Animator under the view, inactive children included, and moves each of them
 * by the same amount of time.
 */
using UnityEngine;

namespace Tower
{
    public class CEffectGo : CGo
    {
        /// <summary>
        /// 模拟运行一段时间后的特效
        /// </summary>
        /// <param name="time"></param>
        public void SetSimulateTime(float time)
        {
            if (m_viewObj != null)
            {
                _SetSimulateTime(time);
            }
            else
            {
                CViewCmd<float> cmd = CClassCacheManager.New<CViewCmd<float>>();
                cmd.Init(time, _SetSimulateTime);
                _AddCommand(cmd);
            }
        }

        private void _SetSimulateTime(float time)
        {
            // When m_viewObj is null the temporary object m_temObj is used instead; if both are
            // null nothing happens.
            GameObject view = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (view != null)
            {
                //粒子运行
                ParticleSystem[] particleSystems = view.GetComponentsInChildren<ParticleSystem>(true);
                if (particleSystems != null)
                {
                    ParticleSystem ps = null;
                    for (int j = 0, jEnd = particleSystems.Length; j < jEnd; j++)
                    {
                        ps = particleSystems[j];
                        // Looping systems and systems whose start lifetime is longer than `time` are
                        // fast-forwarded to that moment. Shorter non-looping ones would be finished by
                        // then, so they are stopped and cleared instead of simulated.
                        if (ps.loop || ps.startLifetime > time)
                        {
                            // Stopping first puts Simulate on a halted system, and Play afterwards
                            // resumes from the simulated point. Example: with time 2 and a
                            // 5-second start lifetime, the system is shown as it would be 2
                            // seconds in.
                            ps.Stop();
                            ps.time = time;
                            ps.Simulate(time);
                            ps.Play();
                        }
                        else {
                            ps.Stop();
                            ps.Clear();
                        }
                    }
                }
                Animator[] anis = view.GetComponentsInChildren<Animator>(true);
                if (anis != null)
                {
                    for (int i = 0, iEnd = anis.Length; i < iEnd; i++)
                    {
                        // Animator.Update advances each animator by time seconds in a single step,
                        // so the animations line up with the particles.
                        anis[i].Update(time);
                    }
                }
            }
        }
    }
}
