/*
 * Plain data holder for two strings, m_reqPath and m_history.
 */
using System;
using Tower.CTools;

namespace Tower
{
    namespace StaticParam
    {
	    public class CLoginHistoryParam
	    {
            public String m_reqPath;
            public String m_history;
	    }
    }

}
