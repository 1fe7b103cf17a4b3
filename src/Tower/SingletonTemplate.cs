/*
 * Gives a class with a parameterless constructor one shared instance, built on first read under a
 * double-checked lock.
 */
namespace Tower
{
    /// <summary>
    /// Lazily created single instance of T, reached through Singleton.
    /// </summary>
    public class SingletonTemplate<T> where T : new()
    {
        private static T m_instance;
        private static readonly object m_lock = new object();

        public static T Singleton
        {
            get
            {
                // The outer check skips the lock once built; the inner one stops two threads that
                // both saw null from each building one.
                if (m_instance == null)
                {
                    lock (m_lock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new T();
                        }
                    }
                }
                return m_instance;
            }
        }
    }
}
