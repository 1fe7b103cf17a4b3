/*
 * Plays one sequencer-driven cutscene at a time through a lazily created shared instance. The
 * instance keeps the name, callback and running sequencer in one reused record. Play normalises
 * the name, skips any current sequence to its end, then requests the asset asynchronously or loads
 * it synchronously. Both routes reach _Start, which finds the sequencer in the loaded object and
 * hooks its finish event. _OnSerialEnded stops the sequencer, returns and destroys the root
 * object, clears the record and only then runs the stored callback, so that callback may start
 * another cutscene.
 */
using UnityEngine;
using JaltaVan;
using System;

namespace Tower
{
    /// <summary>
    /// 游戏剧编播放管理器(自行生成)
    /// </summary>
    public class CSerialManager
    {
        /// <summary>
        /// Record for the one cutscene in flight; serial stays null until a sequencer is found, and
        /// IsPlaying, Pause and Resume read that null as "nothing started".
        /// </summary>
        class Serial
        {
            public USSequencer serial;
            public System.Action callback;
            public string name;
        }
        private static CSerialManager m_instance;

        Serial m_nowSerial = new Serial();

        public CSerialManager()
        {
        }

        public static CSerialManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CSerialManager();
            }

            return m_instance;
        }

        public void Play(string serialName, System.Action callback, bool async = true)
        {
            // Names are lowercased and stripped of spaces, so "Intro Scene" and "introscene"
            // request the same asset and compare equal in _OnSerialLoaded.
            serialName = serialName.ToLower();
            serialName = serialName.Replace(" ", string.Empty);
            // Stop runs before the record is overwritten, so it acts on the previous sequencer and
            // not on the new request.
            Stop();

            m_nowSerial.serial = null;
            m_nowSerial.name = serialName;
            m_nowSerial.callback = callback;

            if (async)
            {
                Resource.Singleton.Request(serialName, _OnSerialLoaded);
            }
            else
            {
                GameObject obj = Resource.Singleton.LoadObjSync(serialName) as GameObject;
                _Start(obj);
            }
        }

        public bool IsPlaying(bool orResume)
        {
            USSequencer seq = m_nowSerial.serial;
            if (seq == null)
            {
                // 剧编还没开始播放
                return false;
            }

            return seq.IsPlaying || (orResume && seq.gameObject.activeInHierarchy);
        }

        public void Stop()
        {
            USSequencer seq = m_nowSerial.serial;
            if (seq != null)
            {
                if (!seq.IsPlaying)
                {
                    seq.Play();
                }

                seq.SkipTimelineTo(seq.Duration);
            }
        }

        public void Pause()
        {
            if (m_nowSerial.serial != null)
            {
                m_nowSerial.serial.Pause();
            }
        }

        public void Resume()
        {
            if (m_nowSerial.serial != null)
            {
                m_nowSerial.serial.Play();
            }
        }

        void _OnSerialLoaded(string serialName)
        {
            // A load that finishes for a name already replaced by a newer Play is ignored, so only
            // the latest request starts.
            if (m_nowSerial.name != serialName)
            {
                return;
            }

            GameObject obj = Resource.Singleton.GetLoadedObj(serialName) as GameObject;
            _Start(obj);
        }

        void _Start(GameObject obj)
        {
            USSequencer seq = null;
            if (obj != null)
            {
                seq = obj.GetComponentInChildren<USSequencer>();
            }
            // When no sequencer is found the callback still runs so the caller is not left
            // waiting, and the resource is returned under the requested name.
            if (seq == null)
            {
                Debuger.Err("播放的剧编为空 >> ", m_nowSerial.name);
                if (m_nowSerial.callback != null)
                {
                    m_nowSerial.callback();
                }

                GameObject.Destroy(obj);
                Resource.Singleton.ReturnObj(m_nowSerial.name);
                return;
            }

            // 开始播放
            m_nowSerial.serial = seq;
            seq.PlaybackFinished = _OnSerialEnded;
            seq.Play();
        }

        void _OnSerialEnded(USSequencer seq)
        {
            if (seq != null)
            {
                System.Action callback = null;
                if (m_nowSerial.serial != null)
                {
                    m_nowSerial.serial.Stop();
                    callback = m_nowSerial.callback;

                    // The root of the sequencer's hierarchy is returned and destroyed, and that
                    // root's object name is used as the resource key.
                    GameObject obj = seq.transform.root.gameObject;
                    Resource.Singleton.ReturnObj(obj.name);
                    GameObject.Destroy(obj);
                }
                // The callback is captured before the record is cleared and invoked last, so a
                // callback that calls Play again fills a fresh record.
                m_nowSerial.name = null;
                m_nowSerial.callback = null;
                m_nowSerial.serial = null;
                if (callback != null)
                {
                    callback();
                }
            }
        }
    }
}
