/*
 * Shows a queue of floating level tips one at a time, using the same pooling as the experience and
 * gold tips but with plain strings. There are up to 9 clones and a tip about every 0.4 seconds.
 * Each clone fades in over 0.2 s, moves up 240 units over 2 s, starts a 1.8 s fade after 0.8 s,
 * and is then scaled to zero so it can be reused. There is no backlog trimming, so every queued
 * tip is shown in order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Data.Beans;

namespace Tower
{
    public class CLevelTips : MonoBehaviour
    {
        private const int m_length = 9;
        private static CLevelTips m_instance;

        private Transform m_img;
        private List<string> m_list;
        private float m_time = 0.4f;
        private int m_total;
        private GameObject[] m_cloneList = new GameObject[m_length];
        private Vector3 m_pos;
        private Vector3 m_defaultPos;
        private bool m_destory;

        public static CLevelTips GetInstance()
        {
            return m_instance;
        }

        public void Awake()
        {
            m_img = transform.Find("WindowContent/ZUIImage");
            m_defaultPos = m_img.localPosition;
            m_pos = new Vector3(-1000, 0, 0);
            m_list = new List<string>();
            m_instance = this;
            m_destory = false;

        }

        public void OnDestroy()
        {
            m_destory = true;
            m_list.Clear();
        }

        public void ShowTips(string text)
        {
            m_list.Add(text);
        }

        void Update()
        {
            if (m_destory || m_list.Count == 0)
            {
                return;
            }

            // The fixed step is subtracted each frame, so the 0.4 second spacing counts frames
            // rather than real time.
            m_time -= Time.fixedDeltaTime;
            if (m_time < 0)
            {
                _AddTips();
                m_time = 0.4f;
            }
        }

        private void _AddTips()
        {
            if (m_destory)
            {
                return;
            }

            GameObject clone = null;
            // With all 9 clones made, a tip waits until one has been scaled to zero. If none is
            // free it stays queued for a later tick.
            if (m_total >= m_length)
            {
                for (int i = 0; i < m_total; i++)
                {
                    if (m_cloneList[i].transform.localScale == Vector3.zero)
                    {
                        clone = m_cloneList[i];
                        // The template's original position undoes the 240 unit rise from the
                        // clone's last run.
                        clone.transform.localPosition = m_defaultPos;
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

            DotweenLua.DOAlpha(txt.gameObject, 0, 0);

            // At 0.8 s the text starts fading, and 1.8 s later the clone is hidden, about 2.6 s
            // after the tip appears.
            CTimerManager.GetInstance().AddDelay(0.8f, this, (x) =>
            {
                if (m_destory)
                {
                    return;
                }

                CTimerManager.GetInstance().AddDelay(1.8f, this, (y) =>
                {
                    if (m_destory)
                    {
                        return;
                    }

                    // A zero scale hides the clone and is the mark _AddTips looks for when reusing
                    // one.
                    clone.transform.localScale = Vector3.zero;
                });

                DotweenLua.DOAlpha(txt.gameObject, 0, 1.8f);
            });

            DotweenLua.DOAlpha(txt.gameObject, 1f, 0.2f);

            DotweenLua.DOLocalMoveY(clone.transform, clone.transform.localPosition.y + 240, 2.0f);
        }
    }
}
