// [move] The player's hand for moving, in one launcher run: the engine's input set as a test sets it
// (the ETCJoystick stand-in's axis with one finger down, Input's mouse for a tap), once the role is in its map:
//   1. a joystick drag east for a second (CJoystick → CInputMoveActivity → ReqStartMove/ReqStopMove);
//   2. a tap on the ground behind the wall east of the start (content/bundles/make_tables.py WALLS), so the
//      role walks there along an A* path (CPlayerInput.CalculatePath → CMap.SeekPath → CRoleMoveActivity);
//   3. a tap beside the fly-board (CFlyBoard → CRoleFlyActivity → ReqFly), and the flight (t_fly 6001) that
//      lands near the transfer gate;
//   4. a tap beside the gate (CTransforGate → ReqDoorTo), which takes the role to the second map.
// It starts once the role has stood idle for QuietSeconds and, if the AI job's part in main.lua runs, after
// its last step ("[ai] event AIListEnd"): the other jobs' parts go first, since the gate ends in map 2.
// Each stage logs "[move] ..."; a stage that does not come within its time is logged and the script stops.
using System;
using System.Collections.Generic;
using Tower;
using UnityEngine;

namespace Launcher
{
    static class MovePlay
    {
        static int s_stage;
        static float s_stageStart;
        static float s_lastLog;
        static int s_tapFrames;
        static Vector3 s_target;
        static float s_quietSince;
        static bool s_aiPartSeen, s_aiPartOver;
        /// <summary>How long the role must stand idle before the script starts (the gate ends in map 2, so this goes last).</summary>
        const float QuietSeconds = 8f;

        /// <summary>Called after each frame.</summary>
        public static void Frame()
        {
            if (s_stage < 0 || Global.g_gameManagerInCS == null || !Global.g_gameManagerInCS.IsInGameState())
            {
                return;
            }
            CRole role = CRole.GetInstance();
            float now = Time.time;
            float inStage = now - s_stageStart;
            if (s_tapFrames > 0 && --s_tapFrames == 0)
            {
                Input.SetMouseButton(0, false);
            }
            switch (s_stage)
            {
                case 0:   // in the map, with the joystick and the camera there
                    if (CMap.GetInstance().GetMapID() <= 0 || CEntityManager.GetInstance().GetEntity(role.GetEntityID()) == null
                        || UnityEngine.Object.FindObjectOfType<ETCJoystick>() == null || Camera.main == null)
                    {
                        return;
                    }
                    Next(now, "role " + role.GetEntityID() + " in map " + CMap.GetInstance().GetMapID() + " at " + role.GetPosition()
                        + "; waiting for " + QuietSeconds + " s without activity (the other jobs' parts in main.lua go first)");
                    s_quietSince = now;
                    Application.logMessageReceived += (text, stack, type) =>
                    {
                        if (text.StartsWith("main.lua: [ai]")) s_aiPartSeen = true;
                        if (text.StartsWith("main.lua: [ai] event AIListEnd")) s_aiPartOver = true;
                    };
                    break;
                case 1:   // the role idle for QuietSeconds, then drag the stick east with one finger down
                    CActivity first = role.GetActivityMgr().GetFirstActivity();
                    // A cut-scene playing counts as activity: the joystick is hidden with the rest of the UI.
                    if ((first != null && first.GetActivityType() != CActivity.EActivityType.Idle) || !role.GetActivityCmdMgr().IsEmpty()
                        || UnityEngine.Object.FindObjectOfType<USSequencer>() != null) s_quietSince = now;
                    if (now - s_quietSince < QuietSeconds || (s_aiPartSeen && !s_aiPartOver)) return;
                    Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(150, 150), phase = TouchPhase.Moved });
                    UnityEngine.Object.FindObjectOfType<ETCJoystick>().SetAxis(new Vector2(1, 0));
                    Next(now, "joystick east from " + role.GetPosition());
                    break;
                case 2:
                    LogEvery(now, 0.5f, "joystick: role at " + role.GetPosition() + ", " + Activity(role));
                    if (inStage < 1.2f) return;
                    UnityEngine.Object.FindObjectOfType<ETCJoystick>().SetAxis(Vector2.zero);
                    Input.SetTouches();
                    Next(now, "joystick released at " + role.GetPosition());
                    break;
                case 3:   // tap the ground behind the wall (world x 42, z 4-14)
                    if (inStage < 1f) return;
                    Tap(MapPos(46f, 11.3f));
                    Next(now, "tap at " + s_target + " (behind the wall at world x 42)");
                    break;
                case 4:
                    if (inStage < 0.2f) return;
                    Next(now, "path (" + CPlayerInput.GetInstance().m_List.Count + " points): " + string.Join(" ", CPlayerInput.GetInstance().m_List));
                    break;
                case 5:
                    LogEvery(now, 1f, "walking: role at " + role.GetPosition() + ", " + Activity(role));
                    if (Arrived(role, s_target, 0.6f))
                    {
                        Next(now, "reached the tap target: role at " + role.GetPosition());
                    }
                    else if (inStage > 15f) Stop("the tap target was not reached");
                    break;
                case 6:   // tap beside the fly-board
                    if (inStage < 1f) return;
                    CEntity board = Find(e => e is CFlyBoard);
                    if (board == null) { Stop("no fly-board on screen"); return; }
                    // In front of the board (camera side): x + 0.5 is the edge of its collider, and a ray from a
                    // camera west of it hits the board (Entity layer), which moves nothing.
                    Tap(board.GetPosition() + new Vector3(0.5f, 0f, -1f));
                    Next(now, "tap beside the fly-board " + board.GetEntityID() + " at " + board.GetPosition());
                    break;
                case 7:
                    LogEvery(now, 1f, "to the fly-board: role at " + role.GetPosition() + ", " + Activity(role));
                    if (role.GetActivityMgr().GetFirstActivity() is CFlyActivity)
                    {
                        Next(now, "flying from " + role.GetPosition() + ", way points " + role.GetFlyWayPoints().Length());
                    }
                    else if (inStage > 15f) Stop("no flight started");
                    break;
                case 8:
                    LogEvery(now, 1f, "flying: role at " + role.GetPosition());
                    if (!(role.GetActivityMgr().GetFirstActivity() is CFlyActivity))
                    {
                        Next(now, "flight over at " + role.GetPosition() + ", " + Activity(role));
                    }
                    else if (inStage > 30f) Stop("the flight did not end");
                    break;
                case 9:   // tap beside the gate
                    if (inStage < 1f) return;
                    CEntity gate = Find(e => e is CTransforGate);
                    if (gate == null) { Stop("no transfer gate on screen"); return; }
                    Tap(gate.GetPosition() + new Vector3(-1f, 0f, 0f));
                    Next(now, "tap beside the gate " + gate.GetEntityID() + " at " + gate.GetPosition());
                    break;
                case 10:
                    LogEvery(now, 1f, "to the gate: role at " + role.GetPosition() + " in map " + CMap.GetInstance().GetMapID() + ", " + Activity(role));
                    if (CMap.GetInstance().GetMapID() == 2 && CEntityManager.GetInstance().GetEntity(role.GetEntityID()) != null)
                    {
                        Next(now, "landed in map 2 at " + role.GetPosition() + ", " + Activity(role));
                    }
                    else if (inStage > 15f) Stop("the gate did not take the role to map 2");
                    break;
                case 11:
                    if (inStage < 2f) return;
                    Next(now, "in map 2: role at " + role.GetPosition() + ", " + Activity(role) + ", state " + role.GetState());
                    s_stage = -1;
                    break;
            }
        }

        /// <summary>World x, z (as the grid and the tables have them) to an entity position.</summary>
        static Vector3 MapPos(float x, float z)
        {
            Vector3 p = new Vector3(x, 0f, z);
            CMapSetting.FixMapPos(ref p);
            return p;
        }

        /// <summary>Presses and releases the mouse over a point of the ground (the release comes a few frames later).</summary>
        static void Tap(Vector3 mapPos)
        {
            s_target = mapPos;
            Input.SetMousePosition(Camera.main.WorldToScreenPoint(mapPos));
            Input.SetMouseButton(0, true);
            s_tapFrames = 3;
        }

        static bool Arrived(CRole role, Vector3 target, float within)
        {
            Vector3 d = role.GetPosition() - target;
            d.y = 0f;
            return d.magnitude <= within && !(role.GetActivityMgr().GetFirstActivity() is CMoveActivity);
        }

        static CEntity Find(Func<CEntity, bool> match)
        {
            CEntity found = null;
            CEntityManager.GetInstance().VisitEntity((e, p) =>
            {
                if (match(e)) { found = e; return true; }
                return false;
            });
            return found;
        }

        static string Activity(CRole role)
        {
            CActivity a = role.GetActivityMgr().GetFirstActivity();
            return "activity " + (a == null ? "none" : a.GetType().Name);
        }

        static void Next(float now, string text)
        {
            Debug.Log("[move] " + text);
            s_stage++;
            s_stageStart = now;
            s_lastLog = now;
        }

        static void LogEvery(float now, float seconds, string text)
        {
            if (now - s_lastLog >= seconds)
            {
                s_lastLog = now;
                Debug.Log("[move] " + text);
            }
        }

        static void Stop(string why)
        {
            Debug.Log("[move] stopped: " + why);
            s_stage = -1;
        }
    }
}
