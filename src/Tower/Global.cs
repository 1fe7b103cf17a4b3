/*
 * Lazily created global singletons: the first access to each property creates or finds the
 * instance, and later accesses return the stored one.
 */
using UnityEngine;

namespace Tower
{
    public class Global
    {
        #region 单例
        static CViewEffectManager m_effectManager;
        public static CViewEffectManager g_effectManager
        {
            get
            {
                // The view effect manager and the event dispatcher are created through
                // CClassCacheManager.New on first use.
                if (m_effectManager == null)
                {
                    m_effectManager = CClassCacheManager.New<CViewEffectManager>();
                }
                return m_effectManager;
            }
        }
        
        static CEventDispatcher _g_dispatcher;
        public static CEventDispatcher g_eventDispatcher
        {
            get
            {
                if(_g_dispatcher == null)
                {
                    _g_dispatcher = CClassCacheManager.New<CEventDispatcher>();
                }
                return _g_dispatcher;
            }
        }

        static GameManagerInCS m_gameManagerInCS;
        public static GameManagerInCS g_gameManagerInCS
        {
            get
            {
                if (m_gameManagerInCS == null)
                {
                    // Searches the loaded scene for the component; while none is found the field
                    // stays null, so each access searches again and may return null.
                    m_gameManagerInCS = GameObject.FindObjectOfType<GameManagerInCS>();
                }
                return m_gameManagerInCS;
            }
        }
        #endregion
    }
}
