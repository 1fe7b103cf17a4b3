// [world] What the world looks like, in the log (the engine draws nothing here): once the play state
// is entered, the map the role is in (its t_map row and grid); then every entity of the screen as its view
// loads: kind, id, name, model, and the label HangPointManager gave it (the label's own entity and text); an
// entity leaving the screen; the map's scene effects (t_sceneeffect) as they show; an entity falling into a
// coma, the role dashing and the title it wears; and the game camera against the role. Lines start with "[world]".
using System.Collections.Generic;
using System.Reflection;
using Tower;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher
{
    static class WorldLog
    {
        static bool s_inGame;
        static int s_mapId;
        static float s_cameraAt = -1;
        static readonly Dictionary<int, string> s_shown = new Dictionary<int, string>();
        static readonly Dictionary<int, float> s_firstSeen = new Dictionary<int, float>();
        static readonly HashSet<int> s_inComa = new HashSet<int>();
        static bool s_dashing;
        static readonly List<string> s_sceneEffects = new List<string>();
        static int s_title;

        /// <summary>Called after each frame.</summary>
        public static void Frame()
        {
            // Outside the play state nothing is logged, and all tracked state is kept until play
            // resumes.
            if (Global.g_gameManagerInCS == null || !Global.g_gameManagerInCS.IsInGameState())
            {
                return;
            }
            // Never reset to false, so the play-state line appears only once per run.
            if (!s_inGame)
            {
                s_inGame = true;
                Debug.Log("[world] in the play state (GameStateInGame): joystick, labels, voice and IM started");
            }
            int mapId = CMap.GetInstance().GetMapID();
            // s_mapId starts at 0, and a map change only counts once the role has an entity id, so
            // the cell below is read from a real position.
            if (mapId != s_mapId && CRole.GetInstance().GetEntityID() > 0)
            {
                s_mapId = mapId;
                Data.Beans.t_mapBean row = ConfigBean.getBean<Data.Beans.t_mapBean, int>(mapId);
                // The role's cell and the map's corner cell (a border cell on a map whose edge is walled).
                Vector3 at = CRole.GetInstance().GetPosition();
                // The cast truncates toward zero; with a tile width of 2, x = 10.5 gives column 5,
                // and z is scaled by EntityPosReviseZ before the division.
                int c = (int)(at.x / CMapSetting.MapTileSize.x), r = (int)(at.z * CMapSetting.EntityPosReviseZ / CMapSetting.MapTileSize.y);
                Debug.Log("[world] map " + mapId + " loaded: t_map row " + (row != null ? row.t_mapName + ", grid " + row.t_bundleFile : "missing")
                    + ", map rect " + CMap.GetInstance().GetMapRect() + "; role's cell (" + c + "," + r + ") walkable: "
                    + CMapTileManager.GetInstance().IsPassByGridPosition(mapId, c, r));
                // Schedules the camera line for one second after the map was detected.
                s_cameraAt = Time.time + 1;
                s_sceneEffects.Clear();
                foreach (Data.Beans.t_sceneeffectBean fx in ConfigBean.getAllBean<Data.Beans.t_sceneeffectBean>())
                {
                    // With no t_map row nothing is matched, so no scene effect is awaited on that
                    // map.
                    if (row != null && fx.t_map_file_id == row.t_map_file_id) s_sceneEffects.Add(fx.t_name);
                }
            }
            // The loop works on a copy because logged effects are removed from the list inside it.
            foreach (string name in s_sceneEffects.ToArray())
            {
                // GameObject.Find returns only active objects, so each effect is logged once, the
                // first frame it is active, and is then dropped until the next map.
                GameObject fx = GameObject.Find(name);
                if (fx != null && fx.activeSelf)
                {
                    s_sceneEffects.Remove(name);
                    Debug.Log("[world] scene effect " + name + " shown at " + fx.transform.position);
                }
            }
            Dictionary<CEntity, string> labels = Labels();
            HashSet<int> present = new HashSet<int>();
            CEntityManager.GetInstance().VisitEntity((e, p) =>
            {
                int id = e.GetEntityID();
                present.Add(id);
                // HashSet.Add is true only for a new id and Remove only for a present one, so the
                // line is written only when the coma state changes.
                if (e.GetState() == CEntity.EEntityState.Coma ? s_inComa.Add(id) : s_inComa.Remove(id))
                {
                    Debug.Log("[world] " + e.GetType().Name + " " + id + " \"" + e.GetName() + "\" " + (s_inComa.Contains(id) ? "falls into a coma" : "wakes up"));
                }
                // Once an entity has been logged as shown, only its coma state and its presence
                // are tracked.
                if (s_shown.ContainsKey(id)) return false;
                if (!s_firstSeen.ContainsKey(id))
                {
                    s_firstSeen[id] = Time.time;
                    Debug.Log("[world] on screen: " + e.GetType().Name + " " + id + " \"" + e.GetName() + "\" (template " + e.GetTemplateID() + ") at " + e.GetPosition());
                }
                CEntityGo view = e.GetShowObj();
                bool loaded = view != null && view.IsLoaded();
                string label;
                labels.TryGetValue(e, out label);
                // An entity with no label is still logged once its view is loaded and more than 3
                // seconds have passed since it was first seen.
                if (loaded && (label != null || Time.time - s_firstSeen[id] > 3))
                {
                    string what = e.GetType().Name + " " + id + " \"" + e.GetName() + "\"";
                    s_shown[id] = what;
                    Debug.Log("[world] shown: " + what + (e is CRole ? " (the role)" : "") + ": view " + view.GetResName()
                        + ", label " + (label ?? "none"));
                }
                return false;
            });
            // Iterates over a copy of the keys, since entities that left are removed inside the
            // loop.
            foreach (int id in new List<int>(s_firstSeen.Keys))
            {
                if (!present.Contains(id))
                {
                    string what;
                    // An entity that left before its shown line was written is named by its id
                    // only.
                    Debug.Log("[world] gone: " + (s_shown.TryGetValue(id, out what) ? what : "entity " + id) + " left the screen");
                    s_shown.Remove(id);
                    s_firstSeen.Remove(id);
                }
            }
            CRole role = CRole.GetInstance();
            // The role counts as dashing while its first activity is a CDashActivity; the flag
            // flips on each change.
            if (role.GetActivityMgr().GetFirstActivity() is CDashActivity != s_dashing)
            {
                s_dashing = !s_dashing;
                Debug.Log("[world] the role " + (s_dashing ? "dashes from " : "ends its dash at ") + role.GetPosition());
            }
            // s_title starts at 0, so a title of 0 is never logged.
            if (role.GetCurrentTitiel() != s_title)
            {
                s_title = role.GetCurrentTitiel();
                Debug.Log("[world] the role wears title " + s_title + " (titles " + role.GetTitiels().Count + ")");
            }
            // Fires once per map load; without a main camera, the check repeats every frame until
            // there is one.
            if (s_cameraAt > 0 && Time.time >= s_cameraAt && Camera.main != null)
            {
                s_cameraAt = -1;
                Debug.Log("[world] camera " + Camera.main.name + " at " + Camera.main.transform.position + ", role at "
                    + CRole.GetInstance().GetPosition() + " (view " + (CRole.GetInstance().GetShowObj().IsLoaded() ? "loaded" : "not loaded") + ")");
            }
        }

        // The active labels under the UI's effect layer, by the entity each one shows.
        static Dictionary<CEntity, string> Labels()
        {
            Dictionary<CEntity, string> found = new Dictionary<CEntity, string>();
            GameObject root = GameObject.Find("[GlobalUI_Root]/GlobalCanavs/Effect");
            // Without the effect layer every entity gets an empty label, so entities are logged as
            // shown only after the 3-second wait.
            if (root == null) return found;
            foreach (Transform t in root.transform)
            {
                if (!t.gameObject.activeSelf) continue;
                foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
                {
                    // Any component with an m_entity instance field, public or not, counts as a
                    // label; components without one, or with it null, are skipped.
                    FieldInfo f = mb.GetType().GetField("m_entity", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    CEntity e = f != null ? f.GetValue(mb) as CEntity : null;
                    if (e == null) continue;
                    string text = "";
                    // Takes the first non-empty Text, inactive children included.
                    foreach (Text x in t.GetComponentsInChildren<Text>(true))
                    {
                        if (!string.IsNullOrEmpty(x.text)) { text = x.text; break; }
                    }
                    // When several components point to the same entity, the one read last replaces
                    // the others.
                    found[e] = mb.GetType().Name + " \"" + text + "\"";
                }
            }
            return found;
        }
    }
}
