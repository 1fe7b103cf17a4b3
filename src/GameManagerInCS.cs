/*
 * Drives the in-game loop from Unity's callbacks. Start brings up the service singletons and the
 * input, camera and scene-effect systems, and Destroy tears them down. Initialize creates a
 * GameStateInGame and Uninitialize leaves it; while one exists, Update, LateUpdate and FixedUpdate
 * forward to it. Each processed fixed step first drains a time-boxed, adaptively sized batch of
 * network messages from MessageHandle and dispatches each as an event. It then advances the game
 * state and CTimerManager with the elapsed step time. While CSeparateManager is running, that
 * batch pumps its queued commands instead of taking messages.
 */
using System;
using Tower;
using UnityEngine;

public class GameManagerInCS : BaseBehaviour
{
    float MAX_TIME = 0.02f;

    /*const per frame*/
    const int m_getQueueNum = 10;
    /// <summary>
    /// Wall-clock budget in seconds for one _GetMsgDispatchEvent call, measured from its start with
    /// Time.realtimeSinceStartup. It is checked before each fetch, so the last message taken may
    /// run past it.
    /// </summary>
    private float maxTime = 0.01f;

    private int m_CurrentStateID;
    private int m_deltaTime;
    private GameStateInGame m_inGameState;

    /*Test*/
    System.Collections.Generic.Dictionary<int, int> m_messageCount = new System.Collections.Generic.Dictionary<int, int>();
    /// <summary>
    /// Starts at DateTime.MinValue, so the first FixedUpdate always processes.
    /// </summary>
    private DateTime m_lastfixedTime = new DateTime();
    /// <summary>
    /// Sum of fixedDeltaTime for fixed steps skipped because too little wall-clock time had passed;
    /// it is added to the next processed step and then zeroed.
    /// </summary>
    private float m_compensationTime = 0;


    /*according to queue state to control msg process*/
    private int m_oldQueueLength = 0;
    /// <summary>
    /// Queue length sampled at the start of each batch. It is compared with m_oldQueueLength, which
    /// is only updated while a backlog of at least 100 messages exists, so growth is judged between
    /// backlog samples.
    /// </summary>
    private int m_curQueueLength = 0;
    /// <summary>
    /// Grows by one per fixed step while a backlog of at least 100 messages keeps growing, and
    /// otherwise shrinks by one toward 1; it is reset to 1 as soon as the queue drops below 100.
    /// </summary>
    private int m_getQueueNumMultiple = 1;
    private int m_totalGetQueueNum = 0;
    private bool m_queueTimeFlag = true;


    // Use this for initialization
    public void Start()
    {

        _InitService();
        CPlayerInput.GetInstance().Initialize();
        HangPointManager.GetInstance().Load();
        CGameCameraCtl.GetInstance().Init();
        SceneEffects.GetInstance().Init();

    }

    /// <summary>
    /// Services are shut down first, then input, camera and effects; HangPointManager is unloaded
    /// inside _UninitService.
    /// </summary>
    public void Destroy()
    {
        _UninitService();
        CPlayerInput.GetInstance().Uninitialize();
        CGameCameraCtl.GetInstance().Uninit();
        SceneEffects.GetInstance().Uninit();
    }

    // Update is called once per frame
    public override void Update()
    {
        if (null != m_inGameState)
        {
            m_inGameState.OnUpdate();
        }

        // On Android the Escape (back) key raises SDKExit through the global dispatcher rather
        // than being handled here.
        if (Application.platform == RuntimePlatform.Android
            && Input.GetKeyDown(KeyCode.Escape)) {
            Global.g_eventDispatcher.DispatchEvent(EEventID.SDKExit);
        }
    }

    private void LateUpdate()
    {
        if (null != m_inGameState)
        {
            m_inGameState.OnLateUpdate();
        }
    }

    public override void FixedUpdate()
    {
        float realFixedDeltaTime = Time.fixedDeltaTime;
        // Skips this fixed step when less wall-clock time than fixedDeltaTime has passed since the
        // last processed one, banking the step time instead. Example: with fixedDeltaTime 0.02 and
        // two skipped calls, the next processed step passes 0.06 to the game state and timers.
        if ((DateTime.Now - m_lastfixedTime).TotalMilliseconds / 1000 < realFixedDeltaTime)
        {
            m_compensationTime += realFixedDeltaTime;
            return;
        }
        m_lastfixedTime = DateTime.Now;
        DateTime time = m_lastfixedTime;
        // Messages are dispatched before the game state and timers advance, so changes made by
        // handlers are in place for the same step.
        _GetMsgDispatchEvent();
        if ((DateTime.Now - time).TotalMilliseconds / 1000 > MAX_TIME)
        {
        }
        if (null != m_inGameState)
        {
            m_inGameState.OnFixedUpdate(realFixedDeltaTime + m_compensationTime);
        }
        CTimerManager.GetInstance().Update(realFixedDeltaTime + m_compensationTime);
        m_compensationTime = 0;
    }

    /// <summary>
    /// The order of initialization. _UninitService shuts the same services down in a different
    /// order and also unloads HangPointManager, which Start loads separately.
    /// </summary>
    void _InitService()
    {
        CMapService.GetInstance().InitService();
        CRoleService.GetInstance().InitService();
        CBackpackService.GetInstance().InitService();
        CBuffService.GetInstance().InitService();
        CBattleService.GetInstance().InitService();
        CEscortService.GetInstance().InitService();
        CCollectionService.GetInstance().InitService();
        FriendsService.GetInstance().InitService();
        ChatService.GetInstance().InitService();
        ChatTools.Initialize();
    }

    void _GetMsgDispatchEvent()
    {
        int message = 0;
        int responseID = 0;

        object param = null;
        int param_len = 0;

        // Start of the time budget shared by every pass of the loop below.
        float startTime = Time.realtimeSinceStartup;

        // can be change then process per frame
        m_curQueueLength = MessageHandle.GetInstance().GetQueueLength();

        // Backlog sizing: below 100 queued messages a batch is one set of 10 passes. Otherwise the
        // multiplier rises while the queue keeps growing and falls back toward 1 when it doesn't.
        // Example: a queue of 150 after 120, with multiplier 1, gives multiplier 2, so up to 20
        // passes.
        if (m_curQueueLength < m_getQueueNum * 10)
        {
            m_getQueueNumMultiple = 1;
            m_queueTimeFlag = true;
        }
        else
        {
            if (m_curQueueLength > m_oldQueueLength)
            {
                m_getQueueNumMultiple += 1;
            }
            else if (m_getQueueNumMultiple > 1)
            {
                m_getQueueNumMultiple--;
            }

            m_oldQueueLength = m_curQueueLength;
            m_queueTimeFlag = false;
        }

        m_totalGetQueueNum = m_getQueueNumMultiple * m_getQueueNum;

        for (int n = 0; n < m_totalGetQueueNum; n++)
        {
            // While separated commands run, each pass pumps them instead of taking a message. The
            // batch ends as soon as they finish, so no messages are read in that call.
            if (CSeparateManager.GetInstance().IsRunning())
            {
                CSeparateManager.GetInstance().Update(Time.fixedDeltaTime);
                if (CSeparateManager.GetInstance().IsRunning())
                {
                    continue;
                }
                else
                {
                    break;
                }
            }

            // Drops the previous message's payload reference from the shared carrier before the
            // next fetch.
            if (null != StaticParam.NetowrkByte.m_content)
            {
                StaticParam.NetowrkByte.m_content = null;
            }

            float lastTime = Time.realtimeSinceStartup - startTime;

            if (lastTime > maxTime)
            {
                break;
            }

            float processStartTime = Time.realtimeSinceStartup;

            MessageHandle.GetInstance().GetMessage(out message, out responseID, out param, out param_len, true);

            // A message id of 0 means nothing was returned, which ends the batch.
            if (message != 0)
            {
                StaticParam.NetowrkByte.m_content = param;
                StaticParam.NetowrkByte.m_len = param_len;

                // Every handler receives the same static StaticParam.NetowrkByte object; its
                // contents are replaced on the next pass.
                Global.g_eventDispatcher.DispatchEvent((EEventID)message, StaticParam.NetowrkByte);

                // The payload is read back after dispatch and, when it is a byte array, handed to
                // NetworkManager.RecycleBuffer, except for message id 998198.
                byte[] buffer = StaticParam.NetowrkByte.m_content as byte[];

                if (null != buffer && message != 998198)
                {
                    NetworkManager.GetInstance().RecycleBuffer(buffer);
                }

                processStartTime = Time.realtimeSinceStartup - processStartTime;

                if (m_queueTimeFlag && processStartTime > maxTime)
                {
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Creates and enters the in-game state only once; repeat calls keep the existing state.
    /// </summary>
    public void Initialize()
    {
        if (null == m_inGameState)
        {
            m_inGameState = new GameStateInGame();
            m_inGameState.OnEnter();
        }
    }

    /// <summary>
    /// Leaves and drops the state. Update, LateUpdate and FixedUpdate then stop forwarding until
    /// Initialize runs again.
    /// </summary>
    public void Uninitialize()
    {
        if (null != m_inGameState)
        {
            m_inGameState.OnLeave();
            m_inGameState = null;
        }
    }

    public bool IsInGameState()
    {
        return null != m_inGameState;
    }

    void _UninitService()
    {
        CMapService.GetInstance().UninitService();
        CBuffService.GetInstance().UninitService();
        CBattleService.GetInstance().UninitService();
        CRoleService.GetInstance().UninitService();
        CEscortService.GetInstance().UninitService();
        CBackpackService.GetInstance().UninitService();
        CCollectionService.GetInstance().UninitService();
        ChatService.GetInstance().UninitService();
        FriendsService.GetInstance().UninitService();
        HangPointManager.GetInstance().UnLoad();
    }

}
