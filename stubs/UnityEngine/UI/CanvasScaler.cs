// Stand-in for Unity 5's UnityEngine.UI.CanvasScaler (UnityEngine.UI.dll): holds how the canvas is to
// scale with the screen; the project's code reads these values for its own conversions.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize,
            ConstantPhysicalSize
        }

        private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        private Vector2 m_ReferenceResolution = new Vector2(800, 600);
        private float m_MatchWidthOrHeight = 0f;

        public ScaleMode uiScaleMode
        {
            get { return m_UiScaleMode; }
            set { m_UiScaleMode = value; }
        }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }

        public float matchWidthOrHeight
        {
            get { return m_MatchWidthOrHeight; }
            set { m_MatchWidthOrHeight = Mathf.Clamp01(value); }
        }
    }
}
