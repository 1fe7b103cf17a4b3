/*
 * Plain data holder for two strings, m_name and m_WndId, plus a CGoods.
 */
namespace Tower
{
    namespace StaticParam
    {
        public class CGoodEventParam
        {
            public string m_name;
            public string m_WndId;
            public CGoods m_entity;
        }
    }
}
