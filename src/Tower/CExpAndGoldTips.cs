/*
 * Shows a queue of floating text tips, one at a time. ShowTips formats a language row with a
 * number and queues the result. Update releases one queued tip about every 0.3 seconds, counted by
 * subtracting the fixed time step each frame. _AddTips uses up to 6 clones of a template image,
 * reusing any clone scaled to zero. It fades the text in, moves the clone up 80 units, and after
 * 0.8 s starts a 0.9 s fade, after which the clone is scaled to zero to mark it free. The
 * m_destory flag stops queued timer callbacks from touching clones after the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Data.Beans;

namespace Tower
{
    public class CExpAndGoldTips : MonoBehaviour
    {
        private const int m_length = 6;
        private static CExpAndGoldTips m_instance;

        private Transform m_img;
        private List<string> m_list;
        private float m_time = 0.3f;
        private int m_total;
        private GameObject[] m_cloneList = new GameObject[m_length];
        private Vector3 m_pos;
        private Vector3 m_defaultPos;
        private bool m_destory;
        private Vector3 m_imgStartPos;

        /// <summary>
        /// Returns the instance that most recently ran Awake.
        /// </summary>
        public static CExpAndGoldTips GetInstance()
        {
            return m_instance;
        }

        public void Awake()
        {
            m_img = transform.Find("WindowContent/ZUIImage");
            m_defaultPos = m_img.localPosition;
            m_pos = new Vector3(-1000, 0, 0);
            m_imgStartPos = m_img.transform.localPosition;

            m_list = new List<string>();
            m_instance = this;
            m_destory = false;

        }

        public void OnDestroy()
        {
            m_destory = true;
            m_list.Clear();
        }

        public void ShowTips(int id, int text)
        {
            t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(id);
            string str = string.Format(bean.t_content, text);
            m_list.Add(str);
        }

        void Update()
        {
            if (m_destory || m_list.Count == 0)
            {
                return;
            }

            // The fixed step is subtracted each frame, not the frame's own time, so the spacing
            // counts frames: with a 0.02 step, a tip appears about every 15 frames.
            m_time -= Time.fixedDeltaTime;
            if (m_time < 0)
            {
                _AddTips();
                m_time = 0.3f;
            }
        }

        private void _AddTips()
        {
            if (m_destory)
            {
                return;
            }

            // With a long backlog, the first tip is kept and the next three are dropped. Example:
            // 7 queued tips become 4.
            if (m_list.Count > 5)
            {
                for (int i = 0; i < 3; i++)
                {
                    m_list.RemoveAt(1);
                }
            }

            GameObject clone = null;
            // Once 6 clones exist, only one scaled to zero can be reused. If none is free, the
            // method returns without taking from the queue, so the tip waits for the next tick.
            if (m_total >= m_length)
            {
                for (int i = 0; i < m_total; i++)
                {
                    if (m_cloneList[i].transform.localScale == Vector3.zero)
                    {
                        clone = m_cloneList[i];
                        // Moves the clone back to the start position, because the last run moved
                        // it upward.
                        clone.transform.localPosition = m_imgStartPos;
                        clone.transform.localScale = Vector3.one;
                        break;
                    }
                }
            }
            else
            {
                clone = Instantiate(m_img.gameObject) as GameObject;
                m_cloneList[m_total] = clone;
                clone.transform.SetParent(m_img.parent, false);
                clone.transform.localScale = Vector3.one;
                m_total++;
            }

            if (clone == null)
            {
                return;
            }

            clone.SetActive(true);
            ZUIText txt = clone.transform.Find("ZUIText").GetComponent<ZUIText>();
            txt.text = m_list[0];
            m_list.RemoveAt(0);

            DotweenLua.DOAlpha(clone.gameObject, 0, 0);
            DotweenLua.DOAlpha(txt.gameObject, 0, 0);

            CTimerManager.GetInstance().AddDelay(0.8f, this, (x) =>
            {
                if (m_destory)
                {
                    return;
                }

                CTimerManager.GetInstance().AddDelay(0.9f, this, (y) =>
                {
                    if (m_destory)
                    {
                        return;
                    }

                    // A zero scale hides the clone and marks it free for reuse.
                    clone.transform.localScale = Vector3.zero;
                });

                DotweenLua.DOAlpha(txt.gameObject, 0, 0.9f);

            });

            DotweenLua.DOAlpha(txt.gameObject, 1f, 0.1f);

            DotweenLua.DOLocalMoveY(clone.transform, clone.transform.localPosition.y + 80, 1.0f);
        }
    }
}
