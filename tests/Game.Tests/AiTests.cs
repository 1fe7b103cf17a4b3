// AI: the whole program in this process against the game server stand-in, as
// CombatTests runs it (CombatGame). main.lua's scripted parts are switched off (combatAuto, aiAuto); the
// test plays the Lua side as main.lua does: it fills LuaParam's objects and dispatches the input events
// that CAIManager hears, and puts the entities on the map through the server's world.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GameServer;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AiTests : IClassFixture<CombatGame>
{
    static CombatGame started;
    readonly GameTcpServer server;
    readonly List<KeyValuePair<string, int>> casts = new List<KeyValuePair<string, int>>();

    public AiTests(CombatGame game)
    {
        server = game.Server;
        // Programs run before this one in the process left their state in these process-wide singletons and the
        // resource cache (the selection rings destroyed with their scene; map 1 loaded with a test's own grid);
        // Unity starts each run in a fresh process, so they start fresh here too.
        if (started != game)
        {
            started = game;
            foreach (Type t in new[] { typeof(CPlayerInput), typeof(CMap), typeof(CMapTileManager) })
            {
                t.GetField("m_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            }
            ResManager.Singleton.GCByName("mapgrid_", false, true);
        }
        game.Start();
        Lua("aiAuto = false");
        server.Received += (s, id, body) =>
        {
            if (id != (int)Message.ReqUseSkill.MsgID.eMsgID) return;
            Message.ReqUseSkill req = GameTcpServer.Deserialize<Message.ReqUseSkill>(body);
            lock (casts) casts.Add(new KeyValuePair<string, int>(req.skillID, req.selectTarget));
        };
    }

    [Fact]
    public void HangUpAttacksTheNearestAttackableTarget_AndSkipsANearerFriendlyPlayer()
    {
        ClearMap();
        Vector3 role = CRole.GetInstance().GetPosition();
        // Added far first, so the scan meets the far wolf before the near one. The player (the role is in
        // peace mode, so not attackable) stands nearest: a player would win over any monster if it were.
        int far = AddMonster(1001, role.x - 4f, role.z);
        int near = AddMonster(1001, role.x, role.z + 2.5f);
        int friend = server.World.Add(new ServerEntity { Kind = EntityKind.Player, MapId = 1, X = role.x + 1f, Z = role.z, Name = "同伴",
            RoleId = "300002", Level = 30, Camp = 1, Speed = 400, MaxHp = 1000, Hp = 1000 }).Id;
        CombatTests.Run(() => new[] { far, near, friend }.All(id => CEntityManager.GetInstance().GetEntity(id) != null), 10);

        Lua(@"local p = Tower.LuaParam.RoleHangUpParam
              p.evtId = Tower.EEventID.InputHangUpEvent
              p.boolValue = true
              Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.InputHangUpEvent, p)");

        try
        {
            CombatTests.Run(() => Casts().Count >= 2, 15);
            Assert.Equal(near, Casts()[0].Value);
            Assert.DoesNotContain(friend, Casts().Select(c => c.Value));
        }
        finally
        {
            // Hang-up off, as the Lua button does (t_role_ai 20 ends the running hang-up), and the map cleared.
            Lua(@"local p = Tower.LuaParam.RoleHangUpParam
                  p.evtId = Tower.EEventID.InputHangUpEvent
                  p.boolValue = false
                  Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.InputHangUpEvent, p)");
            ClearMap();
        }
    }

    [Fact]
    public void AIListRunsItsStepsInOrderAndDispatchesAIListEnd()
    {
        ClearMap();
        CombatTests.Run(() => CRole.GetInstance().GetActivityMgr().GetFirstActivity().GetType().Name == "CRoleIdleActivity", 10);
        Vector3 role = CRole.GetInstance().GetPosition();
        // Walk 2 units east, then 2 north: a step is "1+x+y+z", z in the map's plane (divided by
        // EntityPosReviseZ on reading).
        Vector3 p1 = new Vector3(role.x + 2f, 0, role.z), p2 = new Vector3(role.x + 2f, 0, role.z + 2f);
        List<KeyValuePair<int, Vector3>> phases = new List<KeyValuePair<int, Vector3>>();
        int ends = 0;
        Vector3 atEnd = Vector3.zero;
        object owner = new object();
        Global.g_eventDispatcher.AddEventListener(EEventID.PhasesChange,
            p => phases.Add(new KeyValuePair<int, Vector3>(((CPhases)p).m_curPhase, CRole.GetInstance().GetPosition())), owner);
        Global.g_eventDispatcher.AddEventListener(EEventID.AIListEnd, p => { ends++; atEnd = CRole.GetInstance().GetPosition(); }, owner);
        try
        {
            Lua(string.Format(CultureInfo.InvariantCulture,
                @"local p = Tower.LuaParam.AiListParam
                  p.evtId = Tower.EEventID.AIList
                  p.boolValue = true
                  p.m_start = 0
                  p.m_aiList = '1+{0}+0+{1};1+{2}+0+{3}'
                  Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.AIList, p)",
                p1.x, p1.z * CMapSetting.EntityPosReviseZ, p2.x, p2.z * CMapSetting.EntityPosReviseZ));
            CombatTests.Run(() => ends > 0, 15);
        }
        finally
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(owner);
        }

        Assert.Equal(new[] { 0, 1 }, phases.Select(p => p.Key));
        Assert.True(Vector3.Distance(phases[0].Value, role) < 0.5f, "step 1 started away from the start: " + phases[0].Value);
        Assert.True(Vector3.Distance(phases[1].Value, p1) < 0.5f, "step 2 started away from point 1: " + phases[1].Value);
        Assert.True(Vector3.Distance(atEnd, p2) < 0.5f, "the list ended away from point 2: " + atEnd);
        Assert.Equal(1, ends);
    }

    /// <summary>
    /// With no cart yet, the follow-escort AI started with a leave point on the role's own map waits while the
    /// role cannot move; the escort's end (EscortStop, as CEscortService sends it) still ends that AI.
    /// </summary>
    [Fact]
    public void FollowEscortWaitingOnABlockedMoveEndsOnEscortStop()
    {
        ClearMap();
        Assert.Equal(1, CMap.GetInstance().GetMapID());
        List<CAIBase> running = (List<CAIBase>)typeof(CAIManager).GetField("m_aiList", System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Instance).GetValue(CRole.GetInstance().GetAIManager());
        Func<bool> following = () => running.Any(ai => ai.GetAIType() == EAIType.FollowEscort);
        CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
        CRole.GetInstance().GetMarkMgr().AddMark(EMark.Move);
        try
        {
            param.evtId = EEventID.FollowEscort;
            param.objValue = CRole.GetInstance().GetPosition() + new Vector3(3f, 0, 0);
            Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
            Assert.True(following(), "the follow-escort AI did not start");

            Global.g_eventDispatcher.DispatchEvent(EEventID.EscortStop, null);
            int frames = 0;
            CombatTests.Run(() => ++frames > 10, 5);
            Assert.False(following(), "the follow-escort AI still runs after EscortStop");
        }
        finally
        {
            // The move unblocked, and the minimap transfer's input (t_role_ai 23) ends a follow-escort AI left over.
            CRole.GetInstance().GetMarkMgr().RemoveMark(EMark.Move);
            param.evtId = EEventID.InputMiniMapTransfor;
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputMiniMapTransfor, param);
            CClassCacheManager.Delete(param);
        }
    }

    // Everything on map 1 but the sessions' roles leaves the screen (the world's own entities, the other tests'),
    // once the world's late monster has come.
    void ClearMap()
    {
        DateTime late = DateTime.Now.AddMilliseconds(WorldAnswers.AddLaterMs);
        CombatTests.Run(() => DateTime.Now > late, WorldAnswers.AddLaterMs / 1000f + 5);
        List<int> ids = server.World.OnMap(1).Where(e => e.Session == null).Select(e => e.Id).ToList();
        ids.ForEach(id => server.World.Remove(id));
        CombatTests.Run(() => ids.All(id => CEntityManager.GetInstance().GetEntity(id) == null), 10);
    }

    int AddMonster(int templateId, float x, float z)
    {
        return server.World.Add(server.World.NewMonster(templateId, 1, x, z)).Id;
    }

    List<KeyValuePair<string, int>> Casts()
    {
        lock (casts) return new List<KeyValuePair<string, int>>(casts);
    }

    static void Lua(string chunk)
    {
        GameLauncher.Singleton.GetLuaState().DoString(chunk);
    }
}
