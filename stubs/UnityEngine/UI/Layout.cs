// Stand-in for Unity 5's UnityEngine.UI.LayoutUtility, ContentSizeFitter and Mask (UnityEngine.UI.dll):
// sizes asked of the layout elements (Text, Image) on an object; a fitter that sizes its rectangle to
// them; a mask that holds whether its own graphic shows (the raycaster leaves out what it hides).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public static class LayoutUtility
    {
        public static float GetMinWidth(RectTransform rect)
        {
            return Largest(rect, e => e.minWidth);
        }

        public static float GetPreferredWidth(RectTransform rect)
        {
            return Mathf.Max(GetMinWidth(rect), Largest(rect, e => e.preferredWidth));
        }

        public static float GetMinHeight(RectTransform rect)
        {
            return Largest(rect, e => e.minHeight);
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return Mathf.Max(GetMinHeight(rect), Largest(rect, e => e.preferredHeight));
        }

        // The largest value among the enabled layout elements on the object; 0 without one.
        private static float Largest(RectTransform rect, System.Func<ILayoutElement, float> size)
        {
            float largest = 0f;
            if (rect == null)
                return largest;
            foreach (ILayoutElement element in rect.gameObject.EnabledComponents<ILayoutElement>())
                largest = Mathf.Max(largest, size(element));
            return largest;
        }
    }

    // Applies the fit when enabled, when a fit mode is set, and after each frame's updates.
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        private FitMode m_HorizontalFit = FitMode.Unconstrained;
        private FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set { m_HorizontalFit = value; Fit(); }
        }

        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { m_VerticalFit = value; Fit(); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Fit();
        }

        protected virtual void LateUpdate()
        {
            Fit();
        }

        private void Fit()
        {
            RectTransform rect = GetComponent<RectTransform>();
            if (rect == null || !IsActive())
                return;
            Vector2 size = rect.sizeDelta;
            if (m_HorizontalFit == FitMode.MinSize)
                size.x = LayoutUtility.GetMinWidth(rect);
            else if (m_HorizontalFit == FitMode.PreferredSize)
                size.x = LayoutUtility.GetPreferredWidth(rect);
            if (m_VerticalFit == FitMode.MinSize)
                size.y = LayoutUtility.GetMinHeight(rect);
            else if (m_VerticalFit == FitMode.PreferredSize)
                size.y = LayoutUtility.GetPreferredHeight(rect);
            if (size != rect.sizeDelta)
                rect.sizeDelta = size;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        private bool m_ShowMaskGraphic = true;

        public bool showMaskGraphic
        {
            get { return m_ShowMaskGraphic; }
            set { m_ShowMaskGraphic = value; }
        }
    }
}
