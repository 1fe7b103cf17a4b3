/*
 * Event parameter carrying one bool, poolable through CClassCacheManager.
 */
namespace Tower
{
	public class BoolParam : IParam
	{
		public bool value;
	}
}
