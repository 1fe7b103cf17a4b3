/*
 * In-game state that sets up the joystick, hang points, and talk and IM services on enter. Each
 * fixed step drives player input, entities, the camera and view effects, in that order. On leave
 * it tears down those systems plus the entities, map and role.
 */
using UnityEngine;
using Tower;

public class GameStateInGame : BaseState
{
    public GameStateInGame()
    {

    }

    public override void OnEnter()
    {
        // Reset so a state object entered again does not report the previous run as finished.
        m_IsFinish = false;
        CJoystick.GetInstance().Init();
        HangPointManager.GetInstance().Init();
        YoumeTalkService.GetInstance().Init();
        YoumeIMManager.GetInstance().Init();
    }

    public override void OnFixedUpdate(float fixedDeltaTime)
    {
        // Input is read before entities update, so entity logic in the same fixed step sees this
        // step's input.
        CPlayerInput.GetInstance().Update();
        CEntityManager.GetInstance().Update(fixedDeltaTime);
        CGameCameraCtl.GetInstance().Update(fixedDeltaTime);
        Global.g_effectManager.Update(fixedDeltaTime);
    }

    public override void OnUpdate()
    {

    }

    public override void OnLateUpdate()
    {

    }

    public override void OnLeave()
    {
        CJoystick.GetInstance().Uninit();
        // Entities are cleared before the map and role are unloaded.
        CEntityManager.GetInstance().ClearAllEntity();
        CMap.GetInstance().UnLoad();
        CRole.GetInstance().DestoryMe();
        HangPointManager.GetInstance().Clear();
        CPlayerInput.GetInstance().Clear();
        YoumeTalkService.GetInstance().UnInit();
        YoumeIMManager.GetInstance().UnInit();
    }

    public override bool GetFinish()
    {
        // Nothing in this class sets m_IsFinish to true, so this stays false after OnEnter.
        return m_IsFinish;
    }
}
