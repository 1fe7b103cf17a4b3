// Stand-in for Unity 5's UnityEngine.UI.Graphic and MaskableGraphic (UnityEngine.UI.dll): a UI element
// with a colour, a material and a rectangle. Nothing is drawn: marking the vertices dirty builds the
// element's mesh into a VertexHelper and lets the mesh effects on the object (IMeshModifier) change it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        protected Material m_Material;
        private Color m_Color = Color.white;
        private bool m_RaycastTarget = true;
        // The mesh built by the last SetVerticesDirty, after the mesh effects.
        internal readonly VertexHelper m_Mesh = new VertexHelper();

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; SetVerticesDirty(); }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public virtual void SetVerticesDirty()
        {
            m_Mesh.Clear();
            if (!IsActive() || rectTransform == null)
                return;
            OnPopulateMesh(m_Mesh);
            foreach (IMeshModifier modifier in gameObject.EnabledComponents<IMeshModifier>())
                modifier.ModifyMesh(m_Mesh);
        }

        // One quad over the rectangle, in the element's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            AddQuad(vh, new Vector2(r.xMin, r.yMin), new Vector2(r.xMax, r.yMax), color);
        }

        protected static void AddQuad(VertexHelper vh, Vector2 min, Vector2 max, Color32 quadColor)
        {
            int start = vh.currentVertCount;
            vh.AddVert(new Vector3(min.x, min.y, 0), quadColor, new Vector2(0, 0));
            vh.AddVert(new Vector3(min.x, max.y, 0), quadColor, new Vector2(0, 1));
            vh.AddVert(new Vector3(max.x, max.y, 0), quadColor, new Vector2(1, 1));
            vh.AddVert(new Vector3(max.x, min.y, 0), quadColor, new Vector2(1, 0));
            vh.AddTriangle(start, start + 1, start + 2);
            vh.AddTriangle(start + 2, start + 3, start);
        }

        // Whether a screen point falls inside the element's rectangle (as seen by the canvas camera).
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return IsActive() && rectTransform != null
                && RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetVerticesDirty();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
