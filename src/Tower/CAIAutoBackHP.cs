/*
 * Uses health potions for the role automatically. Initialize parses potion item ids, joined by
 * '+', from a global config row. Once per second, while the role lives, Update turns current over
 * maximum HP into a percentage. When auto-use is on and HP is under the set percentage, _AutoBlood
 * searches the ids from the last or the first, depending on UseBigBlood. It uses the first
 * level-eligible potion that passes the bag checks. Failing that, it shows a recommendation or
 * buys a suggested potion, as the VIP row and AutoBuyBlood decide.
 */
using System;
using Data.Beans;

namespace Tower
{
    public class CAIAutoBackHP : CAIBase
    {
        const float m_refreshTime = 1f;

        CRole m_role;
        CGameSetting m_setting;

        float m_passedTime;

        /// <summary>
        /// Potion ids in config order. The field stays null when the global row is missing, which
        /// turns off potion use.
        /// </summary>
        int[] m_bloods;

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_setting = CGameSetting.GetInstance();
            m_role = (CRole)m_entity;
            m_passedTime = 0;

            t_globalBean data = ConfigBean.getBean<t_globalBean, int>(10078);
            if (data != null)
            {
                string[] tmpArr = data.t_string_param.Split('+');
                if (tmpArr != null)
                {
                    int len = tmpArr.Length;
                    m_bloods = new int[tmpArr.Length];
                    for (int i = 0; i < len; ++i)
                    {
                        // int.Parse throws on any non-numeric field, so the row must hold only ids
                        // joined by '+'.
                        m_bloods[i] = int.Parse(tmpArr[i]);
                    }
                }
                else
                {
                    m_bloods = new int[0];
                }
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            m_passedTime += dt;
            if (m_passedTime < m_refreshTime)
                return;
            // Subtracting instead of zeroing keeps the leftover time, so the checks stay on a
            // one-second rhythm.
            m_passedTime -= m_refreshTime;

            if (m_role.IsDead())
                return;

            float leftHP = m_role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) / m_role.GetPropertyWithType(CDefender.EPropertyType.HP);
            leftHP *= 100;
            _AutoBlood(leftHP);
        }

        void _AutoBlood(float leftHP)
        {
            // The 0.01 margin means HP at the threshold does not trigger. With UseBloodPercent 30,
            // a leftHP of 29.995 gives 30.005, which is not below 30.
            if (m_setting.AutoUseBlood.GetValue<bool>() && leftHP + 0.01f < m_setting.UseBloodPercent.GetValue<int>())
            {
                float level = m_role.GetPropertyWithType(CDefender.EPropertyType.LEVEL);
                float trans_level = m_role.GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL);

                if (m_bloods != null && m_bloods.Length > 0)
                {
                    int itemid = -1;
                    int index = -1;
                    int suggestItem = -1;
                    bool find = false;
                    // bind_find stays true only while no eligible id has been found in the bag by
                    // the first query. It later gates buying a suggested potion.
                    bool bind_find = true;
                    string banBloodUseItem = string.Empty;
                    t_globalBean data = ConfigBean.getBean<t_globalBean, int>(10243);
                    if (data != null && !string.IsNullOrEmpty(data.t_string_param))
                    {
                        banBloodUseItem = data.t_string_param;
                    }
                    if (m_setting.UseBigBlood.GetValue<bool>()) // 从最大气血药顺序打
                    {
                        find = false;
                        // This branch tries the last configured id first. The loop stops at the
                        // first id that passes both the level check and the bag checks, and leaves
                        // that id in itemid.
                        index = m_bloods.Length - 1;
                        while (index >= 0 && !find)
                        {
                            itemid = m_bloods[index];

                            --index;
                            // Every id in m_bloods must have an item row, because its level fields
                            // are read directly.
                            t_itemBean itempb = ConfigBean.getBean<t_itemBean, int>(itemid);

                            // A transfer level above t_evolve_level always qualifies, and an equal
                            // one also needs level >= t_level. For example, transfer 1 and level
                            // 50 fail an item with evolve level 1 and t_level 60.
                            if (trans_level > itempb.t_evolve_level)
                            {
                                find = true;
                            }
                            else if (trans_level == itempb.t_evolve_level && level >= itempb.t_level)
                            {
                                find = true;
                            }

                            if (suggestItem < 0)
                            {
                                // The suggestion is the first eligible id in search order whose
                                // text is absent from the ban string, tested as a plain substring.
                                if (find && !banBloodUseItem.Contains(itemid.ToString()))
                                    suggestItem = itemid;
                            }

                            if (find) // 查找包内有没有
                            {
                                // An eligible id counts as found only when both bag queries
                                // succeed, the second with its extra true argument. The first
                                // query alone is enough to clear bind_find.
                                if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid))
                                {
                                    bind_find = false;
                                    if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid, true))
                                    {
                                        find = false;
                                    }
                                }
                                else
                                {
                                    find = false;
                                }
                            }
                        }
                    }
                    else //从最小气血药顺序打
                    {
                        // This is the same search, run forward from the first configured id.
                        index = 0;
                        find = false;
                        while (index < m_bloods.Length && !find)
                        {
                            itemid = m_bloods[index];

                            ++index;
                            t_itemBean itempb = ConfigBean.getBean<t_itemBean, int>(itemid);

                            if (trans_level > itempb.t_evolve_level)
                            {
                                find = true;
                            }
                            else if (trans_level == itempb.t_evolve_level && level >= itempb.t_level)
                            {
                                find = true;
                            }

                            if (suggestItem < 0)
                            {
                                if (find && !banBloodUseItem.Contains(itemid.ToString()))
                                    suggestItem = itemid;
                            }

                            if (find) // 查找包内有没有
                            {
                                if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid))
                                {
                                    bind_find = false;
                                    if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid, true))
                                    {
                                        find = false;
                                    }
                                }
                                else
                                {
                                    find = false;
                                }
                            }
                        }
                    }
                    // Only a found id is used, one item at a time, after both bag queries are
                    // repeated.
                    if (find && itemid > 0 && LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid))
                    {
                        if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemid, true))
                        {
                            LuaBrigde.GetInstance().CallLua("UseRoleItem", itemid, 1, true);
                        }                        
                    }
                    else 
                    {
                        // This looks up the row for the next VIP level. When that row exists with
                        // t_drug_auto 0, the method only adds the recommendation and returns. A
                        // missing row falls through.
                        t_vipBean vipBean = ConfigBean.getBean<t_vipBean, int>(m_role.GetVipLevel() + 1);
                        if (vipBean != null && vipBean.t_drug_auto == 0)
                        {
                            LuaBrigde.GetInstance().CallLua("AddFuncRecommend", 6);
                            return;
                        }
                        // Buying needs both no eligible potion in the bag and a suggestion.
                        // AutoBuyBlood chooses between buying one and adding the same
                        // recommendation.
                        if (bind_find && suggestItem > 0)
                        {
                            if (m_setting.AutoBuyBlood.GetValue<bool>())
                            {
                                LuaBrigde.GetInstance().CallLua("BuyItemFromHall", suggestItem, 1, true);
                            }
                            else
                            {
                                LuaBrigde.GetInstance().CallLua("AddFuncRecommend", 6);
                            }
                        }
                    }
                }
            }
        }
    }
}
