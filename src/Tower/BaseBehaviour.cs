using System.Collections;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Base of the game's long-lived components. The engine messages are public virtual here so
    /// subclasses override them and call base; startCoroutine starts a coroutine on this object.
    /// </summary>
    public class BaseBehaviour : MonoBehaviour
    {
        public virtual void Awake()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void FixedUpdate()
        {
        }

        public virtual void OnApplicationPause(bool paused)
        {
        }

        public virtual void OnApplicationQuit()
        {
        }

        public virtual void OnLevelWasLoaded(int level)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public Coroutine startCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }
    }
}
