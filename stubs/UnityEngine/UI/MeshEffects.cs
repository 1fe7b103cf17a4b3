// Stand-in for Unity 5's UnityEngine.UI.VertexHelper, BaseMeshEffect, Shadow and Outline
// (UnityEngine.UI.dll): a list of vertices and triangles, and the effects that rewrite it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void AddVert(UIVertex v)
        {
            m_Verts.Add(v);
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = new UIVertex();
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        // Three vertices for each triangle, in triangle order.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices)
                stream.Add(m_Verts[i]);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex v in verts)
            {
                m_Indices.Add(m_Verts.Count);
                m_Verts.Add(v);
            }
        }
    }

    [RequireComponent(typeof(Graphic))]
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic
        {
            get { return GetComponent<Graphic>(); }
        }

        public abstract void ModifyMesh(VertexHelper vh);

        protected override void OnEnable()
        {
            base.OnEnable();
            if (graphic != null)
                graphic.SetVerticesDirty();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (graphic != null)
                graphic.SetVerticesDirty();
        }
    }

    // Draws a copy of the mesh behind it, moved by effectDistance and tinted effectColor.
    public class Shadow : BaseMeshEffect
    {
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);

        public Color effectColor
        {
            get { return m_EffectColor; }
            set { m_EffectColor = value; if (graphic != null) graphic.SetVerticesDirty(); }
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            // The distance is stored as given, while Unity's Shadow clamps each axis to between
            // -600 and 600.
            set { m_EffectDistance = value; if (graphic != null) graphic.SetVerticesDirty(); }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            var result = new List<UIVertex>();
            foreach (Vector2 offset in Offsets())
                AddCopy(verts, result, offset);
            result.AddRange(verts);
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }

        protected virtual Vector2[] Offsets()
        {
            return new[] { m_EffectDistance };
        }

        private void AddCopy(List<UIVertex> source, List<UIVertex> target, Vector2 offset)
        {
            foreach (UIVertex v in source)
            {
                UIVertex copy = v;
                copy.position = v.position + new Vector3(offset.x, offset.y, 0f);
                // The copy takes effectColor as it is; Unity's Shadow by default (useGraphicAlpha)
                // also multiplies the copy's alpha by the source vertex's alpha.
                copy.color = m_EffectColor;
                target.Add(copy);
            }
        }
    }

    // A Shadow in the four diagonal directions.
    public class Outline : Shadow
    {
        protected override Vector2[] Offsets()
        {
            Vector2 d = effectDistance;
            return new[] { new Vector2(d.x, d.y), new Vector2(d.x, -d.y), new Vector2(-d.x, d.y), new Vector2(-d.x, -d.y) };
        }
    }
}
