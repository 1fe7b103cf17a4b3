/*
 * Plain data holder with public fields for a target id, entity type, hp and maxhp, name, job, two
 * head strings, bloodnum and level.
 */
using System;

namespace Tower
{
    namespace StaticParam
    {
        public class CEntitySelectParam
        {
            public int m_targetId;
            public int entType;
            public int hp;
            public int maxhp;
            public String name;
            public int job;
            public String head_atlas;
            public String head;
            public Int32 bloodnum;
            public Int32 level;   
        }
    }
}
