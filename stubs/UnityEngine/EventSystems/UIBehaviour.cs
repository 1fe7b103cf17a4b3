// Stand-in for Unity 5's UnityEngine.EventSystems.UIBehaviour (UnityEngine.UI.dll): the base of every
// UI component, with the message methods as protected virtuals that subclasses override.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}
