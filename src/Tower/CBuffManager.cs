/*
 * Holds one entity's active buffs, keyed by buff id, so each id has at most one instance and
 * adding it again only resets its duration. FakeCtr takes the owning entity from a
 * CEntityInitParam. AddBuff creates pooled buff objects, applies their effect and reports the
 * change through the entity's event dispatcher. RemoveBuff undoes the effect, returns the object
 * to the pool and sends a removal event. Both events reuse the shared StaticParam.BuffEventParam,
 * whose fields are overwritten on each dispatch.
 */
namespace Tower
{
    using Data.Beans;
    using System.Collections.Generic;

    public class CBuffManager : IClassCache
    {
        private Dictionary<int, CBuffBase> m_buffList;
        private CEntity m_defender = null;

        public CBuffManager()
        {
            this.m_buffList = new Dictionary<int, CBuffBase>();
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // param must be a CEntityInitParam. Any other type makes initParam null, and the next
            // line then throws.
            StaticParam.CEntityInitParam initParam = param as StaticParam.CEntityInitParam;
            this.m_defender = initParam.m_entity;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            this.Clear();
        }

        public void Clear()
        {
            // Buffs go back to the pool here without UnEffect and without removal events.
            List<int> keys = new List<int>(this.m_buffList.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                CClassCacheManager.Delete(this.m_buffList[keys[i]]);
            }
            this.m_buffList.Clear();
        }

        public void RefreshEffect()
        {
            // Works over a snapshot of the keys. Each buff's effect is removed and then added
            // again.
            List<int> keys = new List<int>(this.m_buffList.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                this.m_buffList[keys[i]].UnEffect();
                this.m_buffList[keys[i]].Effect();
            }
        }

        /// <summary>
        /// time is in milliseconds: 2500 becomes 2.5 seconds.
        /// </summary>
        public void AddBuff(int buffid, int time)
        {
            if (this.m_defender == null)
            {
                Debuger.Err(new object[] { "实体不存在" });
            }
            else
            {
                t_buffBean result = ConfigBean.getBean<t_buffBean, int>(buffid);
                // Ids not found in the config table are ignored without a message.
                if (result != null)
                {
                    CBuffBase buffBase = this._GetBuff(buffid);
                    if (buffBase != null)
                    {
                        // For an existing buff only the duration is reset, and Effect is not
                        // called a second time.
                        buffBase.SetDurationTime(((float)time) / 1000f);
                    }
                    else
                    {
                        // 1004 is the EBuffType.EffectBuff value. It selects the subclass that
                        // also changes the owner's action.
                        if (result.t_buff_type == 1004)
                        {
                            buffBase = CClassCacheManager.New<CEffectBuff>(null);
                        }
                        else
                        {
                            buffBase = CClassCacheManager.New<CBuffBase>(null);
                        }
                        // Init runs before Effect, because Effect uses the owner and the effect id
                        // that Init sets.
                        buffBase.Init(buffid, ref this.m_defender, ((float)time) / 1000f);
                        this.m_buffList.Add(buffid, buffBase);
                        buffBase.Effect();
                    }
                    StaticParam.BuffEventParam.m_buffId = buffid;
                    StaticParam.BuffEventParam.m_entityId = this.m_defender.GetEntityID();
                    // The remaining time is truncated to whole seconds, so 2.5 s is reported as 2.
                    StaticParam.BuffEventParam.m_time = this.GetBuffTime(buffid);
                    this.m_defender.GetEventDispatcher().DispatchEvent(EEventID.AddBuff_Event, StaticParam.BuffEventParam);
                }
            }
        }

        private CBuffBase _GetBuff(int buffid)
        {
            if (this.m_buffList.ContainsKey(buffid))
            {
                return this.m_buffList[buffid];
            }
            return null;
        }

        public void RemoveBuff(int buffId)
        {
            CBuffBase buff = this._GetBuff(buffId);
            if (buff != null)
            {
                // UnEffect runs before the pool delete, while the owner and the effect handle are
                // still set.
                buff.UnEffect();
                this.m_buffList.Remove(buffId);
                CClassCacheManager.Delete(buff);

                // Only m_buffId is written here. m_entityId and m_time keep the values from the
                // last add event.
                StaticParam.BuffEventParam.m_buffId = buffId;
                this.m_defender.GetEventDispatcher().DispatchEvent(EEventID.RemoveBuff_Event, StaticParam.BuffEventParam);
            }
        }

        public int[] GetBuffList()
        {
            // Returns null rather than an empty array when there are no buffs. The order follows
            // the dictionary's enumeration.
            int[] buffIds = null;
            if (this.m_buffList.Count != 0)
            {
                buffIds = new int[this.m_buffList.Count];
                List<int> keys = new List<int>(this.m_buffList.Keys);
                for (int i = 0; i < this.m_buffList.Count; i++)
                {
                    buffIds[i] = keys[i];
                }
            }
            return buffIds;
        }

        public int GetBuffTime(int buffId)
        {
            if (this.m_buffList.ContainsKey(buffId))
            {
                return ((int)this.m_buffList[buffId].GetTimeRemaining());
            }
            // -1 means the id is not present.
            return -1;
        }

        public CBuffBase GetBuff(int buffId)
        {
            if (this.m_buffList.ContainsKey(buffId))
            {
                return this.m_buffList[buffId];
            }
            return null;
        }

        //BUF类型
        private enum EBuffType
        {
            //特效Buff
            EffectBuff = 1004
        }
    }
}
