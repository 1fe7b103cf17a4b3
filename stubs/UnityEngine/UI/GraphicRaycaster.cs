// Stand-in for Unity 5's UnityEngine.UI.GraphicRaycaster (UnityEngine.UI.dll): finds the graphics of
// its canvas that lie under a screen point. A graphic counts when it is active, a raycast target, not
// under a CanvasGroup that lets rays through, and inside every enabled Mask above it. Later graphics
// in the hierarchy are drawn over earlier ones, so they get a greater depth.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override Camera eventCamera
        {
            get
            {
                Canvas canvas = GetComponent<Canvas>();
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                    return null;
                return canvas.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Camera cam = eventCamera;
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int depth = 0; depth < graphics.Length; depth++)
            {
                Graphic graphic = graphics[depth];
                if (!graphic.raycastTarget || !graphic.Raycast(eventData.position, cam))
                    continue;
                if (!BlocksRays(graphic.transform) || !InsideMasks(graphic.transform, eventData.position, cam))
                    continue;
                RaycastResult result = new RaycastResult();
                result.gameObject = graphic.gameObject;
                result.module = this;
                result.distance = 0f;
                result.depth = depth;
                result.screenPosition = eventData.position;
                resultAppendList.Add(result);
            }
        }

        private static bool BlocksRays(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts)
                    return false;
            }
            return true;
        }

        private static bool InsideMasks(Transform t, Vector2 sp, Camera cam)
        {
            for (t = t.parent; t != null; t = t.parent)
            {
                Mask mask = t.GetComponent<Mask>();
                RectTransform rect = t as RectTransform;
                if (mask != null && mask.IsActive() && rect != null
                    && !RectTransformUtility.RectangleContainsScreenPoint(rect, sp, cam))
                    return false;
            }
            return true;
        }
    }
}
