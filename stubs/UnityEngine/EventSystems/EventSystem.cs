// Stand-in for Unity 5's UnityEngine.EventSystems.EventSystem, BaseRaycaster, BaseInputModule and
// StandaloneInputModule (UnityEngine.UI.dll): the current event system asks every enabled raycaster
// what lies under a screen point, and each frame lets its input module turn the mouse (the stand-in's
// Input) into pointer events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private GameObject m_CurrentSelected;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        /// <summary>
        /// Only stores the object; Unity's EventSystem also sends OnDeselect to the previously
        /// selected object and OnSelect to the newly selected one.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            m_CurrentSelected = selected;
        }

        // Hits of all enabled raycasters, topmost first; index is the place in that order.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<RaycastResult>();
            foreach (BaseRaycaster raycaster in BaseRaycaster.s_Raycasters.ToArray())
            {
                if (raycaster != null && raycaster.IsActive())
                    raycaster.Raycast(eventData, hits);
            }
            int i = 0;
            // Sorts only by depth and then distance; Unity's comparer first weighs each
            // raycaster's camera and sort priorities and the hits' sorting layer and sorting order
            // before these.
            foreach (RaycastResult hit in hits.OrderByDescending(h => h.depth).ThenBy(h => h.distance))
            {
                RaycastResult sorted = hit;
                sorted.index = i++;
                raycastResults.Add(sorted);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
                current = this;
        }

        protected override void OnDisable()
        {
            if (current == this)
                current = null;
            base.OnDisable();
        }

        protected virtual void Update()
        {
            if (current != this)
                return;
            // Only the first BaseInputModule on this object is processed, with no UpdateModule or
            // ShouldActivateModule step like the ones Unity's EventSystem runs over all its
            // modules.
            BaseInputModule module = GetComponent<BaseInputModule>();
            if (module != null && module.IsActive())
                module.Process();
        }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public abstract Camera eventCamera { get; }

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Raycasters.Contains(this))
                s_Raycasters.Add(this);
        }

        protected override void OnDisable()
        {
            s_Raycasters.Remove(this);
            base.OnDisable();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }

    // The left mouse button as one pointer: press, drag, release (click when released on the pressed
    // object without a drag), drop.
    public class StandaloneInputModule : BaseInputModule
    {
        private PointerEventData m_Pointer;

        /// <summary>
        /// Only the left mouse button is read: there is no pointer enter or exit on hover, and no
        /// touch, scroll or keyboard navigation as in Unity's StandaloneInputModule.
        /// </summary>
        public override void Process()
        {
            EventSystem system = GetComponent<EventSystem>();
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            if (Input.GetMouseButtonDown(0))
                Press(system, mouse);
            else if (m_Pointer != null && Input.GetMouseButton(0))
                Drag(mouse);
            if (m_Pointer != null && Input.GetMouseButtonUp(0))
                Release(system, mouse);
        }

        private static RaycastResult FirstHit(EventSystem system, PointerEventData pointer)
        {
            var hits = new List<RaycastResult>();
            system.RaycastAll(pointer, hits);
            return hits.Count > 0 ? hits[0] : new RaycastResult();
        }

        private void Press(EventSystem system, Vector2 mouse)
        {
            m_Pointer = new PointerEventData(system);
            m_Pointer.position = mouse;
            m_Pointer.pressPosition = mouse;
            RaycastResult hit = FirstHit(system, m_Pointer);
            m_Pointer.pointerCurrentRaycast = hit;
            m_Pointer.pointerPressRaycast = hit;
            m_Pointer.pointerEnter = hit.gameObject;
            // A press on anything but the selected control clears the selection; a control selects
            // itself when pressed.
            UI.Selectable selectable = hit.gameObject == null ? null : hit.gameObject.GetComponentInParent<UI.Selectable>();
            if ((selectable == null ? null : selectable.gameObject) != system.currentSelectedGameObject)
                system.SetSelectedGameObject(null);
            GameObject press = ExecuteEvents.ExecuteHierarchy(hit.gameObject, m_Pointer, ExecuteEvents.pointerDownHandler);
            m_Pointer.pointerPress = press != null ? press : ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit.gameObject);
            m_Pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(hit.gameObject);
        }

        private void Drag(Vector2 mouse)
        {
            m_Pointer.delta = mouse - m_Pointer.position;
            m_Pointer.position = mouse;
            if (m_Pointer.pointerDrag == null || m_Pointer.delta == Vector2.zero)
                return;
            // Any nonzero movement starts a drag here; Unity sends initializePotentialDrag on
            // press and waits for the event system's pixelDragThreshold.
            if (!m_Pointer.dragging)
            {
                ExecuteEvents.Execute(m_Pointer.pointerDrag, m_Pointer, ExecuteEvents.beginDragHandler);
                m_Pointer.dragging = true;
            }
            ExecuteEvents.Execute(m_Pointer.pointerDrag, m_Pointer, ExecuteEvents.dragHandler);
        }

        private void Release(EventSystem system, Vector2 mouse)
        {
            m_Pointer.position = mouse;
            RaycastResult hit = FirstHit(system, m_Pointer);
            m_Pointer.pointerCurrentRaycast = hit;
            ExecuteEvents.Execute(m_Pointer.pointerPress, m_Pointer, ExecuteEvents.pointerUpHandler);
            GameObject clicked = ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit.gameObject);
            if (!m_Pointer.dragging && clicked != null && clicked == m_Pointer.pointerPress)
                ExecuteEvents.Execute(clicked, m_Pointer, ExecuteEvents.pointerClickHandler);
            if (m_Pointer.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(hit.gameObject, m_Pointer, ExecuteEvents.dropHandler);
                ExecuteEvents.Execute(m_Pointer.pointerDrag, m_Pointer, ExecuteEvents.endDragHandler);
            }
            m_Pointer = null;
        }
    }
}
