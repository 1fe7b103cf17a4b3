/*
 * Holds camera and projection constants in static fields, plus helpers that convert positions
 * between the flat map plane and the camera-tilted map. Initialize reads the camera angle from
 * global config entry 10118, or falls back to 45 degrees, and derives the other values from it. It
 * must run before any other member, since they all depend on CameraRadian or EntityPosReviseZ. The
 * map height used by the helpers comes from CMap's current map rect.
 */
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class CMapSetting
    {
        public static Vector2 Map2DGridRect;

        public static int CameraAngle;//摄像机角度
        public static float CameraRadian;//摄像机角度
        public static float CameraSize;//摄像机Size

        public static float EntityPosReviseZ;//实体位置修正系数(3d坐标转2d坐标)
        public static int CameraHeight;//摄像机高度
        public static float CameraReviseValueZ;//摄像机坐标修正值
        public static Vector2 MapTileSize;//地图块的大小

        public static void Initialize()
        {
            t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10118);
            if (null != bean)
            {
                CameraAngle = bean.t_int_param;
            }
            else
            {
                CameraAngle = 45;
            }
            // 512 * 0.01 gives 5.12 on each axis.
            Map2DGridRect = new Vector2(512 * 0.01f, 512 * 0.01f);
            // Degrees to radians: 45 gives about 0.785.
            CameraRadian = Mathf.PI * CameraAngle / 180;
            CameraSize = 3.6f;
            // At 45 degrees this is about 0.707; FixMapPos divides z by it and FixWorldPos
            // multiplies z by it, so the two undo each other.
            EntityPosReviseZ = Mathf.Sin(CameraRadian);
            CameraHeight = 10;
            // With height 10 and 45 degrees, 10 / tan(45°) = 10.
            CameraReviseValueZ = CameraHeight / Mathf.Tan(CameraRadian);
            MapTileSize = new Vector2(0.5f, 0.5f);
        }

        private static float _GetMap2DHei()
        {
            Vector2 mapGridRect = CMap.GetInstance().GetMapRect();
            // Uses the larger side of the current map rect as its height.
            return Mathf.Max(mapGridRect.x, CMap.GetInstance().GetMapRect().y);
        }

        public static Vector3 GetMap2DPos()
        {
            Vector3 pos;
            pos.x = 0;
            pos.y = -_GetMap2DHei();
            // tan(90° - angle) * height: at 45 degrees with height 10 this gives (0, -10, 10).
            pos.z = Mathf.Tan((Mathf.PI / 2) - CameraRadian) * _GetMap2DHei();
            return pos;
        }

        public static Vector3 PlaneToMapPos(Vector3 pos)
        {
            float angle = CameraRadian;
            // Example at 45 degrees, map height 10, pos.z 0: hy 14.14, py 14.14, y offset -10 and
            // z offset +10, which matches GetMap2DPos for the same map.
            float hy = _GetMap2DHei() / Mathf.Sin(angle);
            float py = hy - pos.z * Mathf.Cos(angle);
            float hmy = -(py * Mathf.Sin(angle));
            float hmz = py * Mathf.Cos(angle);

            pos.y = pos.y + hmy;
            pos.z = pos.z + hmz;

            return pos;
        }

        public static void FixMapPos(ref Vector3 vec)
        {
            vec.z = vec.z / EntityPosReviseZ;
        }

        /// <summary>
        /// 修正成3D坐标
        /// </summary>
        public static Vector3 FixWorldPos(Vector3 vec)
        {
            vec.z = vec.z * EntityPosReviseZ;
            return vec;
        }
    }
}
