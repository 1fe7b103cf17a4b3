/*
 * Turns a statue into a player-shaped model in the world. InitInstance reads the statue's look
 * from a JSON string taken off the shared BinaryStreamReader, not from a config template. EnterMap
 * asks CPlayerOutLineCopyer to build the model, and the _Go callback places, rotates and scales
 * it, finds the HP anchor and opens the name window. FakeCtr must run before the window is opened
 * because it allocates the window parameter object, which FakeDtr releases. LeaveMap removes the
 * window and hands the model back using the id that EnterMap stored.
 */
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class CStatue : CEntity
    {
        private string m_statueName;
        private string m_gangName;
        private int m_profession;
        private int m_vip;
        private string m_wing;
        private string m_rideTempId;
        /// <summary>
        /// Filled from the "value" field of each element of the JSON "equip" array in order; left
        /// untouched when that array is absent.
        /// </summary>
        private int[] m_equip;
        private int[] m_fashion;
        private string m_ride;
        private int m_title;
        /// <summary>
        /// Passed to CreatePlayer as the artifact id; stays -1 until InitInstance reads one.
        /// </summary>
        private int m_magicId = -1;

        /// <summary>
        /// Holds the anchor for the name and HP bar; Vector3.zero means it has not been found yet,
        /// and GetHpPosition retries the lookup in that case.
        /// </summary>
        private Vector3 m_hpPos;

        private GameObject m_playGo;

        /// <summary>
        /// Only set by the _Go callback; EnterMap clears it so GetHpPosition never reads a model
        /// from an earlier placement.
        /// </summary>
        private CGo m_obj;
        /// <summary>
        /// Handle from CreatePlayer, needed by ReturnPlayer in LeaveMap to release the same model.
        /// </summary>
        private int m_playerId;
        
        public CStatue() { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // The window parameter is taken from the class cache once per use of this pooled
            // object and reused by every _CreateHangPointWnd call.
            p = CClassCacheManager.New<CNPCHangPointParam>();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            CClassCacheManager.Delete(p);
        }

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);

            // Reads the next string from the shared stream, so the caller must have positioned the
            // stream on this statue's data before CreateObject runs.
            string jsonString = BinaryStreamReader.Singleton.ReadString();

            SimpleJSON.JSONClass json = (SimpleJSON.JSON.Parse(jsonString) as SimpleJSON.JSONClass);

            // If the text does not parse to an object, every field keeps its previous value and
            // the method still reports success.
            if (json != null)
            {
                m_statueName = json["name"].Value;

                m_gangName = json["guildName"].Value;

                m_profession = json["job"].AsInt;

                m_wing = json["wing"].Value;

                m_ride = json["ride"].Value;

                m_title = json["title"].AsInt;

                m_vip = json["vipLevel"].AsInt;

                m_rideTempId = json["rideTempId"].Value;

                m_magicId = json["artifactId"].AsInt;

                SimpleJSON.JSONArray eq = json["equip"].AsArray;

                if (eq != null)
                {
                    m_equip = new int[eq.Count];

                    for (int i = 0; i < eq.Count; i++)
                    {
                        // For example [{"value":101},{"value":205}] becomes {101, 205}.
                        m_equip[i] = eq[i]["value"].AsInt;
                    }
                }

                SimpleJSON.JSONArray fe = json["fashion"].AsArray;

                if (fe != null)
                {
                    m_fashion = new int[fe.Count];

                    for (int i = 0; i < fe.Count; i++)
                    {
                        m_fashion[i] = fe[i]["value"].AsInt;
                    }
                }
            }

            // Always true, so CTempletFactory never rejects a statue at this step; the factory
            // also skips its missing-template check for statues.
            return true;
        }

        public override void EnterMap()
        {
            m_obj = null;

            // Loading is asynchronous: _Go receives the built object later, and the returned id is
            // kept for LeaveMap.
            m_playerId = CPlayerOutLineCopyer.CreatePlayer(m_profession, m_equip, m_fashion, m_wing, m_ride, false, _Go,
                m_rideTempId,false,m_magicId,true);
        }
        public override void SetShowMode(bool value)
        {
            IsShowMode = value;
        }

        float m_scale;

        /// <summary>
        /// Runs only when the model is ready. It bails out early if there is no object or no real
        /// GameObject, in which case no name window is created.
        /// </summary>
        private void _Go(CGo obj)
        {
            m_obj = obj;

            if (m_obj == null)
                return;

            m_playGo = m_obj.GetRealObj();

            if (m_playGo == null)
                return;

            ParticleSystemScaler scaler = m_playGo.AddComponent<ParticleSystemScaler>();

            Transform trans = m_playGo.transform;

            trans.localPosition = GetPosition();

            string str = ConfigBean.getBean<t_globalBean, int>(10268).t_string_param;

            // The config string holds three angles joined by '+', for example "0+180+0" gives
            // Euler(0, 180, 0); int.Parse throws if an angle is not an integer.
            string[] strs = str.Split('+');

            trans.localRotation = Quaternion.Euler(new Vector3(int.Parse(strs[0]), int.Parse(strs[1]), int.Parse(strs[2])));

            // The config integer is a percentage, for example 80 gives a particle scale of 0.8.
            m_scale = ConfigBean.getBean<t_globalBean, int>(10230).t_int_param / 100f;

            scaler.scale = m_scale;

            string path = "";

            if (m_ride != string.Empty)
            {
                t_rideBean rbean = ConfigBean.getBean<t_rideBean, string>(m_ride);

                path = rbean.t_point;

                // With a ride, the anchor is searched under the first child of the ride's mount
                // point, so the bar sits above the mounted model rather than the rider.
                Transform ride = trans.Find(path).GetChild(0);

                if (ride != null)
                {
                    m_hpPos = ride.Find("HPPos").position;
                }
            }
            else
            {
                // Without a ride, the anchor named HPPos is looked up on the model itself.
                path = "HPPos";
                m_hpPos = m_obj.GetPosition(path, false);
            }

            _CreateHangPointWnd();
        }

        public Vector3 GetHpPosition()
        {
            // Lazily repeats the _Go lookup for callers that ask before the anchor has been found.
            if (m_hpPos == Vector3.zero)
            {
                string path;

                if (m_ride != string.Empty)
                {
                    t_rideBean rbean = ConfigBean.getBean<t_rideBean, string>(m_ride);

                    // An unknown ride id returns zero without caching, so the next call tries
                    // again.
                    if (rbean == null) return m_hpPos;

                    path = rbean.t_point;

                    Transform trans = m_playGo.transform;

                    Transform ride = trans.Find(path).GetChild(0);

                    if (ride != null)
                    {
                        m_hpPos = ride.Find("HPPos").position;
                    }
                }
                else
                {
                    path = "HPPos";

                    if (m_obj != null)
                        m_hpPos = m_obj.GetPosition(path, false);
                }
            }

            return m_hpPos;
        }

        public override void LeaveMap()
        {
            // The window is removed before base.LeaveMap, while this entity's dispatcher is still
            // used for the RemoveEntity event.
            _RemoveHangPointWnd();
            base.LeaveMap();

            CPlayerOutLineCopyer.ReturnPlayer(m_playerId, false);
        }
        #region NPC名字和血条
        CNPCHangPointParam p;

        private void _CreateHangPointWnd()
        {
            p.scriptName = "NPC/NPCNameWnd";
            p.wndName = "Wnd_hangPoint";
            p.flag = false;
            // Gives the window a reference to this statue, alongside the name, guild, title and
            // VIP values read in InitInstance.
            p.obj = this;
            p.npcName = m_statueName;
            // The guild name is shown after a fixed guild prefix, even when m_gangName is empty.
            p.bangName = "【帮】" + m_gangName;
            p.title = m_title;
            p.vip = m_vip;
            LuaBrigde.GetInstance().OpenWindow("NPC/NPCNameWnd", "Wnd_hangPoint", p);
        }
        private void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
        }
        #endregion
    }
}
