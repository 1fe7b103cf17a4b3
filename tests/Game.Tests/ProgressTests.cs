// The role's progression and the battle's states, from the game server stand-in's answers, and the map's scene
// effect: the program in the play state (CombatGame) casts on monsters the test puts beside the role; a second
// client (FriendsTests.Other) stands on the same map where what the map hears is checked.
using System;
using GameServer;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ProgressTests : IClassFixture<CombatGame>
{
    readonly CombatGame game;
    readonly GameTcpServer server;

    public ProgressTests(CombatGame game)
    {
        this.game = game;
        server = game.Server;
        game.Start();
    }

    [Fact]
    public void AKillGivesItsExp_LevelsFollowThePlayerTable_AndTheTitleOfALevelIsGainedAndWorn()
    {
        // The boss gives 800 exp: level 1 needs 100, level 2 needs 400, so the role ends at level 3 with 300.
        CRole role = CRole.GetInstance();
        Assert.Equal(1, role.GetLevel());
        float power = role.GetPropertyWithType(CDefender.EPropertyType.FIGHTPOWER);
        ServerEntity boss = Add(1003, 1f);
        boss.Hp = 1;
        Cast("1001", boss.Id);

        CombatTests.Run(() => role.GetLevel() == 3, 10);
        Assert.Equal(300, role.GetPropertyWithType(CDefender.EPropertyType.EXP));
        Assert.True(role.GetPropertyWithType(CDefender.EPropertyType.FIGHTPOWER) > power);
        CombatTests.Run(() => role.GetCurrentTitiel() == 7001, 5);
        Assert.Contains(role.GetTitiels(), t => t.id == 7001);
    }

    [Fact]
    public void AStunningSkillPutsItsTargetInAComaWithoutMovingOrAttackingUntilItsTimeIsUp()
    {
        // 1002's effect adds buff 1002 (t_buff_type 3, 2 s). The entity is looked up anew: a screen list may replace it.
        int id = Add(1002, 1f).Id;
        Func<CEntity> bandit = () => CEntityManager.GetInstance().GetEntity(id);
        Cast("1002", id);

        CombatTests.Run(() => bandit().GetState() == CEntity.EEntityState.Coma, 5, 50);
        Assert.False(bandit().GetMarkMgr().IsNoMark(EMark.Move));
        Assert.False(bandit().GetMarkMgr().IsNoMark(EMark.Attack));
        CombatTests.Run(() => bandit().GetState() != CEntity.EEntityState.Coma && bandit().GetMarkMgr().IsNoMark(EMark.Move), 5, 50);
    }

    [Fact]
    public void ADashToAFarTargetMovesTheRoleAndReachesTheOthersOnTheMap_ThenWaitsItsCoolDown()
    {
        FriendsTests.Other other = new FriendsTests.Other(server.Port, "watcher");
        try
        {
            // 1002 reaches 3 units; beyond that, up to 4 more, it dashes.
            int wolf = Add(1001, 5f).Id;
            Vector3 from = CRole.GetInstance().GetPosition();
            // The dash's own cool-down (t_teleport_behavior) counts from the role's making, too.
            CombatTests.Run(() => CRole.GetInstance().CanTriggerDash(ConfigBean.getBean<Data.Beans.t_skillBean, string>("1002"), wolf), 15);
            Cast("1002", wolf);
            CombatTests.Run(() => game.Requests(MoveAnswers.REQ_DART) == 1, 5);

            byte[] dash = other.WaitForBody(MoveAnswers.RES_DASH);
            Assert.Equal(CRole.GetInstance().GetEntityID(), BitConverter.ToInt32(dash, 0));
            Assert.StartsWith("1002_", System.Text.Encoding.UTF8.GetString(dash, 6, BitConverter.ToInt16(dash, 4)));
            Assert.True(server.World.Get(CRole.GetInstance().GetEntityID()).X > from.x + 2f);

            // Within its cool-down (t_teleport_behavior: 3 s) no dash starts, even to a target in reach.
            int wolf2 = Add(1001, -5f).Id;
            Assert.False(CRole.GetInstance().CanTriggerDash(ConfigBean.getBean<Data.Beans.t_skillBean, string>("1002"), wolf2));
        }
        finally
        {
            other.Close();
        }
    }

    [Fact]
    public void ADeadRoleRevivesWithItsFullHp()
    {
        CRole role = CRole.GetInstance();
        ServerEntity wolf = Add(1001, 1f);
        server.World.Get(role.GetEntityID()).Hp = 1;
        bool died = false;
        Global.g_eventDispatcher.AddEventListener(EEventID.RoleDie, p => died = true, this);
        Cast("1001", wolf.Id);   // the wolf bites back
        CombatTests.Run(() => died, 10);

        StaticParam.CReqReviveParam revive = new StaticParam.CReqReviveParam { value1 = role.GetEntityID(), value2 = 0 };
        Global.g_eventDispatcher.DispatchEvent(EEventID.OnClickRevival_Event, revive);
        CombatTests.Run(() => role.GetState() != CEntity.EEntityState.Dead, 5);
        CombatTests.Run(() => role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) > 0, 5);
        Assert.Equal(role.GetPropertyWithType(CDefender.EPropertyType.HP), role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP));
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    [Fact]
    public void AnItemPickedUpGoesIntoTheBag()
    {
        Vector3 at = CRole.GetInstance().GetPosition();
        server.World.Add(server.World.NewThing(EntityKind.Goods, 1201, CMap.GetInstance().GetMapID(), at.x + 0.5f, at.z));
        // Asked as the chat window asks the Lua bag (main.lua keeps it from the server's item changes).
        CombatTests.Run(() => LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", 1201, true), 10);
    }

    [Fact]
    public void TheMapsSceneEffectShowsWhileTheRoleIsNearItsPoint()
    {
        // t_sceneeffect 1: eff_scene_smoke within 12 units of (32, 16) in map 1, where the role starts.
        CombatTests.Run(() => GameObject.Find("eff_scene_smoke") != null, 5);
        Assert.True(GameObject.Find("eff_scene_smoke").activeSelf);
    }

    ServerEntity Add(int monster, float east)
    {
        Vector3 at = CRole.GetInstance().GetPosition();
        ServerEntity e = server.World.Add(server.World.NewMonster(monster, CMap.GetInstance().GetMapID(), at.x + east, at.z));
        CombatTests.Run(() => CEntityManager.GetInstance().GetEntity(e.Id) != null, 10);
        return e;
    }

    static void Cast(string skill, int target)
    {
        CPlayerInput.GetInstance().SetTarget(target);
        CombatTests.Run(() => CRole.GetInstance().GetSkillMgr().GetSkill(skill).Usable(), 8);
        CRole.GetInstance().UseSkill(skill);
    }
}
