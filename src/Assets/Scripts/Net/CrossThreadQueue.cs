using System;
using System.Collections.Generic;

namespace Assets.Scripts.Net
{
    /// <summary>
    /// First-in first-out queue of RMessage records shared by the socket threads (push) and the main
    /// thread (peek, shift). Every call takes the same lock.
    /// </summary>
    public class CrossThreadQueue
    {
        private Queue<RMessage> m_queue = new Queue<RMessage>();
        private object m_syncObj = new object();

        public CrossThreadQueue()
        {
        }

        public void push(RMessage msg)
        {
            lock (m_syncObj)
            {
                m_queue.Enqueue(msg);
            }
        }

        /// <summary>
        /// The head message without removing it, or null when the queue is empty.
        /// </summary>
        public RMessage peek()
        {
            lock (m_syncObj)
            {
                if (m_queue.Count == 0)
                {
                    return null;
                }
                return m_queue.Peek();
            }
        }

        /// <summary>
        /// Removes and returns the head message, or null when the queue is empty.
        /// </summary>
        public RMessage shift()
        {
            lock (m_syncObj)
            {
                if (m_queue.Count == 0)
                {
                    return null;
                }
                return m_queue.Dequeue();
            }
        }

        public int length()
        {
            lock (m_syncObj)
            {
                return m_queue.Count;
            }
        }

        /// <summary>
        /// Drops every pending message. The queue stays usable afterwards.
        /// </summary>
        public void destroy()
        {
            lock (m_syncObj)
            {
                m_queue.Clear();
            }
        }
    }
}
