/*
 * Moves one orthographic map camera to follow the role, clamped inside the map, with optional
 * shakes. Init builds the camera and subscribes to dispatcher events. Role positions set a clamped
 * target, a map change recomputes the borders and makes the next target snap, and Update runs
 * either a shake step or a lerp toward the target. Each camera move is sent out as a
 * CameraChangePos event. Uninit unsubscribes and destroys the camera.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CGameCameraCtl
    {
        /// <summary>
        /// True after Init or a map change; the next role position then snaps the camera, and
        /// Update does no lerping until that happens.
        /// </summary>
        private bool m_changeMap;
        /// <summary>
        /// Set by each snap so the next shake step takes the fresh target as its rest position.
        /// </summary>
        private bool m_shakeFlag;
        private float m_shakeSize;
        /// <summary>
        /// Shake time used so far, advanced in whole m_shakeSpaceTime steps; a shake is live while
        /// this stays below m_shakeOnceTime.
        /// </summary>
        private float m_shakedTime;
        private float m_shakeOnceTime;
        private float m_shakeFpsTime;
        private float m_shakeSpaceTime;
        private float m_speed;
        private float m_shakerFpsTime;
        /// <summary>
        /// Index 0 is added to x and index 1 to z after clamping; the border limits subtract them
        /// beforehand.
        /// </summary>
        private float[] m_offset;
        /// <summary>
        /// Clamp range for the target's x (left, right) and z (down, up); all zero until the first
        /// ChangeMap event.
        /// </summary>
        private Dictionary<string, float> m_borderPos;
        private GameObject m_camera;
        private Vector3 m_beforeShakePos;
        private Vector3 m_targetPosition;
        private Vector3 m_transPos;
        private static CGameCameraCtl m_instance;

        public CGameCameraCtl()
        {
        }
        public static CGameCameraCtl GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CGameCameraCtl();
            }
            return m_instance;
        }

        public void Init()
        {
            m_shakeSize = 0.0f;
            m_shakedTime = 0.0f;
            m_shakeOnceTime = 0.0f;
            m_shakeFpsTime = 0.0f;
            m_shakeSpaceTime = 0.0f;
            m_offset = new float[] { 0.0f, 1.3f };
            m_speed = 5.0f;
            m_changeMap = true;
            m_shakeFlag = false;
            // All four keys must exist here because _AvoidBroderBeyond indexes them on every role
            // position.
            m_borderPos = new Dictionary<string, float>();
            m_borderPos.Add("up", 0);
            m_borderPos.Add("down", 0);
            m_borderPos.Add("left", 0);
            m_borderPos.Add("right", 0);
            m_beforeShakePos = new Vector3();
            m_targetPosition = new Vector3();
            m_transPos = new Vector3();
            _CreateMapCamera();
            _AddListener();
        }

        public void Uninit()
        {
            _RemoveListener();
            GameObject.Destroy(this.m_camera);
        }

        void _RemoveListener()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
        void _AddListener()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event,_GetRolePos,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ShowMapCamera_Event, _ShowMapCamera, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.HideMapCamera_Event,_HideMapCamera,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ChangeMap_Event,_ChangeMap,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraShake_Event,_StartShake,this);
        }
        void _StartShake(IParam obj)
        {
            if (this.m_camera == null || this.m_camera.Equals(null)) return;
            var param = (StaticParam.CCameraShakeEventParam)obj;
            // Indices 0, 1 and 2 are the jitter radius, the total shake time and the step
            // interval.
            var shake = param.m_shakes;
            this.m_shakeSize = shake[0];
            this.m_shakeOnceTime = shake[1];
            this.m_shakeSpaceTime = shake[2];
            this.m_shakedTime = 0.0f;
            this.m_shakerFpsTime = 0.0f;
            // The shake jitters around the target as it is now and returns to it.
            this.m_beforeShakePos = this.m_targetPosition;
        }
        void _ChangeMap(IParam obj)
        {
            this.m_changeMap = true;
            _SetBorderPos();
        }

        void _SetBorderPos()
        {
            Vector2 v_cameraRect = new Vector2();
            v_cameraRect.y = CMapSetting.CameraSize;
            // Half-width is half-height times the aspect ratio: CameraSize 5 on 1920x1080 gives 5
            // * 1920 / 1080 ≈ 8.89.
            v_cameraRect.x = v_cameraRect.y * Screen.width / Screen.height;
            var l_mapRect = CMap.GetInstance().GetMapRect();
            // z limits divide the half-height by EntityPosReviseZ: with map height 40, CameraSize
            // 5, revise 2 and offset 1.3, up is (80 - 5) / 2 - 1.3 = 36.2 and down is 2.5 - 1.3 =
            // 1.2.
            m_borderPos["up"] = (l_mapRect.y * CMapSetting.EntityPosReviseZ - v_cameraRect.y) / CMapSetting.EntityPosReviseZ - this.m_offset[1];
            m_borderPos["down"] = v_cameraRect.y / CMapSetting.EntityPosReviseZ - this.m_offset[1];
            // x limits keep half a view width from each map edge, less the x offset that
            // _GetRolePos adds back.
            m_borderPos["left"] = v_cameraRect.x - this.m_offset[0];
            m_borderPos["right"] = l_mapRect.x - v_cameraRect.x - this.m_offset[0];
        }
        void _HideMapCamera(IParam obj)
        {
            this.m_camera.SetActive(false);
        }
        void _ShowMapCamera(IParam obj)
        {
            this.m_camera.SetActive(true);
            var param = CClassCacheManager.New<Vector3Param>();
            param.value = this.m_camera.transform.position;
            Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, param);
            CClassCacheManager.Delete(param);
        }
        void _GetRolePos(IParam obj)
        {
            var postionParam = (StaticParam.CChangePostionEventParam)obj;
            if (postionParam != null)
            {
                // 获取角色position
                Vector3 rolePos = postionParam.m_postion;

                // 根据镜头偏移值设置镜头位移
                this.m_targetPosition.x = rolePos.x;
                this.m_targetPosition.z = rolePos.z;
                this.m_targetPosition.y = CMapSetting.CameraHeight;
                // Clamping runs before the offsets are added, and the borders already subtract
                // them, so the final x lands in [half-width, map width - half-width].
                this._AvoidBroderBeyond();
                this.m_targetPosition.x = this.m_targetPosition.x + this.m_offset[0];
                this.m_targetPosition.z = this.m_targetPosition.z - CMapSetting.CameraReviseValueZ + this.m_offset[1];

                // First position after Init or a map change: jump straight there, sync the lerp
                // start and arm m_shakeFlag.
                if (this.m_changeMap)
                {
                    this.m_camera.transform.position = this.m_targetPosition;
                    this.m_changeMap = false;
                    this.m_transPos = this.m_targetPosition;
                    var param = CClassCacheManager.New<Vector3Param>();
                    param.value = this.m_targetPosition;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, param);
                    CClassCacheManager.Delete(param);
                    this.m_shakeFlag = true;
                }
            }
        }

        void _AvoidBroderBeyond()
        {
            // x不能超过左右限，z不能超过上下限
            if (this.m_targetPosition.x > this.m_borderPos["right"])
            {
                this.m_targetPosition.x = this.m_borderPos["right"];
            }
            else if (this.m_targetPosition.x < this.m_borderPos["left"])
            {
                this.m_targetPosition.x = this.m_borderPos["left"];
            }

            if (this.m_targetPosition.z > this.m_borderPos["up"])
            {
                this.m_targetPosition.z = this.m_borderPos["up"];
            }
            else if (this.m_targetPosition.z < this.m_borderPos["down"])
            {
                this.m_targetPosition.z = this.m_borderPos["down"];
            }
        }

        void _CreateMapCamera()
        {

            // A UnityEngine.Object converts to false once destroyed, so a destroyed camera is
            // rebuilt and a live one is reused.
            if (this.m_camera)
            {
                return;
            }

            this.m_camera = new GameObject("MainCamera");
            this.m_camera.tag = "MainCamera";
            Camera tcamera = this.m_camera.AddComponent<Camera>();
            tcamera.clearFlags = CameraClearFlags.Depth;
            // Clearing only depth lets cameras with lower depth show through underneath.
            tcamera.backgroundColor = Color.clear;
            tcamera.cullingMask = LayerMask.GetMask("Entity", "Map2D", "Effect");   
            tcamera.depth = 2.0f;
            tcamera.orthographic = true;
            tcamera.orthographicSize = CMapSetting.CameraSize;
            tcamera.renderingPath = RenderingPath.DeferredShading;
            tcamera.transform.localRotation = Quaternion.Euler(new Vector3(CMapSetting.CameraAngle, 0, 0));
        }

        public void Update(float fixedDeltaTime)
        {
            float l_dist = Vector3.Distance(this.m_camera.transform.position, this.m_targetPosition);
            // Shaking takes priority over following: it starts once the camera is within 0.1 of
            // the target, carries on once m_shakedTime is above zero, and that frame skips
            // lerping.
            if ((l_dist < 0.1f || this.m_shakedTime > 0.0f) && this.m_shakedTime < this.m_shakeOnceTime)
            {
                this._ShakeUpdate(fixedDeltaTime);
                return;
            }
            else
            {
                // Otherwise the shake is marked spent; a shake requested while the camera is 0.1
                // or more away is dropped here before it begins.
                this.m_shakedTime = this.m_shakeOnceTime;
            }
            // The 0.001 threshold stops near-zero moves and their events once the camera has
            // settled.
            if (!this.m_changeMap && l_dist > 0.001f)
            {
                // The factor is dt times m_speed: at dt 0.02 and speed 5, each call covers 10% of
                // the remaining gap.
                this.m_transPos = Vector3.Lerp(this.m_transPos, this.m_targetPosition, fixedDeltaTime * this.m_speed);
                this.m_camera.transform.position = this.m_transPos;
                var param = CClassCacheManager.New<Vector3Param>();
                param.value = this.m_camera.transform.position;
                Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, param);
                CClassCacheManager.Delete(param);
            }
        }

        void _ShakeUpdate(float dt)
        {
            // At most one step runs per call even if several intervals have built up; the
            // remainder carries over in m_shakerFpsTime.
            this.m_shakerFpsTime += dt;
            if (this.m_shakerFpsTime >= this.m_shakeSpaceTime)
            {
                if (this.m_shakeFlag)
                {
                    this.m_shakeFlag = false;
                    // After a snap the rest position moves to the new target instead of the
                    // pre-snap one.
                    this.m_beforeShakePos = this.m_targetPosition;
                }
                this.m_shakedTime += this.m_shakeSpaceTime;
                this.m_shakerFpsTime -= this.m_shakeSpaceTime;
                // Example: interval 0.05 and duration 0.3 give about five random offsets, and the
                // sixth step puts the camera back.
                if (this.m_shakedTime >= this.m_shakeOnceTime)
                {
                    this.m_camera.transform.position = this.m_beforeShakePos;
                    this.m_beforeShakePos.Set(0.0f, 0.0f, 0.0f);
                }
                else
                {
                    Vector3 vibration = Random.insideUnitSphere * this.m_shakeSize;
                    this.m_camera.transform.position = this.m_beforeShakePos + vibration;
                }
                var param = CClassCacheManager.New<Vector3Param>();
                param.value = this.m_camera.transform.position;
                Global.g_eventDispatcher.DispatchEvent(EEventID.CameraChangePos_Event, param);
                CClassCacheManager.Delete(param);
            }
        }
    }
}
