using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Tower;

namespace Tower
{
    public class JoystickSetting{
        public static float deadZone         = 36f;           // Distance from center of joystick to be considered as dead zone ( joystick will not send X Y values )
        public static float zoneRadius       = 26f;           // Radius of the center/area of the joystick
        public static float touchSize        = 28f;           // Size of Touch zone around the joystick (texture only)
        public static float range            = 11;            // Distance at which you consider the joystick is opened to compute near and far when pressing joystick in any direction
        public static bool dynamicJoystick   = false;         // The joystick will position itself on wherever you press on the screen
        public static bool isFollowFinger    = false;         // If the Joystick will keep the same origin center and the thumb will follow wherever you drag (Ex : rally race over a slippery road on mobile).
        public static int area               = 1;             // From 1 to 9, position on screen of the joystick (Numpad positions - Only if dynamicJoystick = false)
        public static int joyAnchor          = 7;             // From 1 to 9, anchor with which joystick will position itself on the screen - (Numpad positions)
        public static float offsetX          = 30;            // X additionnal offset for the joystick position
        public static float offsetY          = 60;            // Y additionnal offset for the joystick position
        public static string areaTextureName = "UI_zjm_czgd_01";    // Image filename for the joystick area texture
        public static string touchTextureName= "UI_zjm_czgd_02";    // Image filename for the finger idle texture
        public static bool showArea          = true;          // If you want to show the joystick area texture
        public static bool showTouch         = true;          // If you want to show the joystick touch texture
        public static string deadTextureName;                 // Image name for the dead touch texture (Visible if dynamicJoystick = true and isFollowFinger = false) deprecated on Pro
        public static bool showDead          = false;         // Show dead texture when using a not follow-up dynamic joystick // deprecated on Pro

    }

}

/// <summary>
/// Wraps an ETCJoystick that turns drag input into role movement events, plus a fake joystick image
/// shown while idle.
/// </summary>
public class CJoystick
{
    ETCJoystick m_etcJoystick;                  // the ETCJoystick
    GameObject m_joystick;                      // the joystick game object
    GameObject m_fake;                          // the fake joystick game object
    /// <summary>
    /// Created lazily by GetInstance; not thread-safe, so it is meant for the main thread only.
    /// </summary>
    static CJoystick m_instance;                // Singleton

    bool m_isTouch;                             // 是否触摸摇感
    Vector2 m_oldVector;                        // Save angle
    /// <summary>
    /// True while the role carries the Move mark; it blocks starting input movement until the mark
    /// is removed.
    /// </summary>
    bool m_mark;                                // One mark
    bool m_moving;                              // Is moving
    float m_tempX;                              // Temp
    float m_tempY;                              // Temp
    Vector2 m_pos;
    /// <summary>
    /// Show/hide counter: each ShowJoystick(true) adds one and each false subtracts one; the
    /// joystick stays enabled while the count is zero or above.
    /// </summary>
    int m_enabledMark;
    /// <summary>
    /// Set at move start and cleared on the first OnMove.
    /// </summary>
    bool noAngleTime;


    public static CJoystick GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new CJoystick();
        }
        return m_instance;
    }

    /// <summary>
    /// Initialize
    /// </summary>
    public void Init()
    {
        m_isTouch = false;
        m_moving = false;
        m_mark = false;
        m_tempX = 0;
        m_tempY = 0;

        if (m_joystick == null)
        {
            AddJoystick();
        }
        else 
        {
            ShowJoystick(true);
        }

        // Listeners are removed in Uninit; calling Init twice without Uninit registers them twice.
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.AddMark_Event, _IsAddMoveMark, this);
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RemoveMark_Event, _IsRemoveMoveMark, this);
    }

    public void Uninit()
    {
        // Resetting the counter before the hide call leaves it at -1, so a single later
        // ShowJoystick(true) brings it back to 0, which is enabled.
        m_enabledMark = 0;
        ShowJoystick(false);

        CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.AddMark_Event, _IsAddMoveMark, this);
        CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RemoveMark_Event, _IsRemoveMoveMark, this);
    }

    public void ShowJoystick(bool flag)
    {
        // Until the asynchronous load in AddJoystick has finished, show and hide calls are ignored
        // and do not change the counter.
        if (m_joystick == null)
            return;
        if (flag == true)
            m_enabledMark++;
        else
            m_enabledMark--;
        // The requested flag is replaced by the counter state, so after two hides one show still
        // leaves the joystick disabled (count -1).
        flag = m_enabledMark >= 0;
        if (!flag)
            _End();
        m_etcJoystick.enabled = flag;
        m_etcJoystick.visible = false;
        m_isTouch = false;
        // Forces any touch in progress to release, so a drag does not persist across a show or
        // hide.
        m_etcJoystick.OnUp(true);
        m_fake.SetActive(flag);
    }
    #region private method

    void AddJoystick()
    {
        ResManager.Singleton.Request("FakeJoystick",(str)=>{
            GameObject globalCanavs = GameObject.Find("[GlobalUI_Root]/GlobalCanavs");
            // Bottom-left anchored position taken from the canvas reference resolution; for
            // 1280x720 it is (1280/-2.6, 720/-2.6) ≈ (-492, -277).
            m_pos = globalCanavs.GetComponent<CanvasScaler>().referenceResolution / -2.6f;
            m_fake = (GameObject)ResManager.Singleton.GetLoadedObj(str);
            m_fake.transform.SetParent(globalCanavs.transform);
            // Sizes come from the screen width, so on a 1920 px wide screen the base is 120 and
            // the thumb 106 (1920/18, integer division).
            m_fake.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width/16, Screen.width/16);

            m_fake.GetComponent<RectTransform>().anchoredPosition = new Vector2(150,150);
            m_fake.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width/18, Screen.width/18);
            m_fake.transform.SetSiblingIndex(3);



            // The real joystick is requested only after the fake has loaded, so m_fake is never
            // null once m_joystick exists.
            ResManager.Singleton.Request("New Joystick",(string str2)=>{
                //同步
                m_joystick = (GameObject)ResManager.Singleton.GetLoadedObj(str2);
                m_joystick.transform.SetParent(GameObject.Find("[GlobalUI_Root]/GlobalCanavs").transform);
                m_joystick.transform.SetSiblingIndex(3);
                m_etcJoystick = m_joystick.GetComponent<ETCJoystick>();
                m_etcJoystick.isOnDrag = false;
                m_joystick.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width/16, Screen.width/16);
                m_etcJoystick.thumb.sizeDelta = new Vector2(Screen.width/18, Screen.width/18);

                m_etcJoystick.onMove.AddListener(OnMove);
                m_etcJoystick.onMoveEnd.AddListener(MoveEnd);
                m_etcJoystick.onMoveStart.AddListener(MoveStart);
                m_etcJoystick.onTouchStart.AddListener(TouchStart);
                m_etcJoystick.onTouchUp.AddListener(TouchUp);

                m_joystick.GetComponent<RectTransform>().anchoredPosition = m_pos;
             
            },true);
        },true);
    }

    void OnMove(Vector2 v)
    {
        // A move event with no mouse button and no touch is treated as a stale release and ends
        // the drag.
        if(!Input.GetMouseButton(0) && Input.touchCount == 0)
        {
            m_etcJoystick.OnUp(true);
            return;
        }
        if(noAngleTime)
            noAngleTime = false;

        if (v.Equals(Vector2.zero))
        {
            return;
        }
        float angleOff = Vector2.Angle(v, m_oldVector);
        // Direction changes of 10 degrees or less are dropped while input movement is running, to
        // avoid a flood of events; if another activity is in front, movement is always re-sent.
        if(angleOff > 10 || !(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
        {
            m_oldVector = v;
            _Doing(m_oldVector.x, m_oldVector.y);
        }
    }

    void MoveStart()
    {
        m_oldVector = Vector2.zero;
        _Start();
        m_isTouch = true;
        noAngleTime = true;
    }

    void MoveEnd()
    {
        _End();
    }

    void TouchStart()
    {
        m_isTouch = true;
    }

    void TouchUp()
    {
        // Passing false discards the movement vectors accumulated before release.
        m_etcJoystick.OnUp(false);              // 不需要松开前多向量的参数

        m_isTouch = false;
        // The real joystick snaps back to its rest position and the fake image is shown again
        // while idle.
        m_fake.SetActive(true);
        m_joystick.GetComponent<RectTransform>().anchoredPosition = m_pos;
    }

    public bool GetIsTouch()
    {
        return m_isTouch;
    }
    //Event Handle
    void _IsAddMoveMark(IParam obj)
    {
        // The cast assumes the dispatcher only sends this event with CAddRemoveMarkEventParam; any
        // other type throws.
        StaticParam.CAddRemoveMarkEventParam param = (StaticParam.CAddRemoveMarkEventParam)obj;
        CEntity entity = param.m_entity;
        EMark mark = param.m_mark;
        if (entity.Equals(CRole.GetInstance()))
        {
            if (mark == EMark.Move)
            {
                m_mark = true;
            }
        }
    }

    void _IsRemoveMoveMark(IParam obj)
    {
        StaticParam.CAddRemoveMarkEventParam param = (StaticParam.CAddRemoveMarkEventParam)obj;
        CEntity entity = param.m_entity;
        EMark mark = param.m_mark;
        if (entity.Equals(CRole.GetInstance()))
        {
            if (mark == EMark.Move)
            {
                m_mark = false;

                // If the finger was still dragging when the Move mark cleared, movement restarts
                // in the last recorded direction.
                if (m_moving == true)
                {
                    _Start();
                    _Doing(m_tempX, m_tempY);
                }
            }
        }
    }

    void _Doing(float x, float y)
    {
        // The direction is stored so it can be replayed once a Move mark is removed.
        m_tempX = x;
        m_tempY = y;
        if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
        {
			// LuaParam.RoleMoveParam is a shared object that is changed in place before each
			// dispatch.
			CAIMoveParam param =LuaParam.RoleMoveParam;
			param.evtId = EEventID.InputMoveEvent;
			param.stopMoveWhenEnd = false;
			param.moveType = (int) CAIMoveParam.EMoveType.FreeKeyBoard;
			Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
            
        }
        // Joystick x and y become world x and z; the vertical component is always 0.
        StaticParam.DirectionChangeParam.m_direction = new Vector3(x, 0, y);
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputMove_Event, StaticParam.DirectionChangeParam);
    }

    void _Start()
    {
        m_moving = true;
        // Starting is skipped while the role has a Move mark or queued activity commands; m_moving
        // still records the intent so that _IsRemoveMoveMark can resume.
        if (CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Move) && m_mark == false && CRole.GetInstance().GetActivityCmdMgr().IsEmpty())
        {
			CAIMoveParam param =LuaParam.RoleMoveParam;
			param.evtId = EEventID.InputMoveEvent;
			param.stopMoveWhenEnd = false;
			param.moveType = (int) CAIMoveParam.EMoveType.FreeKeyBoard;
			Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
        }
    }

    void _End()
    {
        CActivity activity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
        // Only an input-driven move is left; other activities such as skills continue after
        // release.
        if (activity != null && activity is CInputMoveActivity)
        {
            activity.LeaveActivity();
            m_oldVector.Set(0, 0);
        }
        m_moving = false;
    }
    #endregion
}
