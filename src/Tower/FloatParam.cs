/*
 * Event parameter carrying one float, poolable through CClassCacheManager.
 */
namespace Tower
{
	public class FloatParam : IParam
	{
		public float value;
	}
}
