/*
 * Base table container whose list and map accessors return null, which the manager's lookups
 * report as not found.
 */
using UnityEngine;

namespace Data.Containers
{
    public class BaseContainer
    {
		public BaseContainer()
		{
		}
		
		public virtual System.Collections.IList getList()
		{
			return null;
		}
		
		public virtual System.Collections.IDictionary getMap()
		{
			return null;
		}
    }
}
