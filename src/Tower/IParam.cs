/*
 * Abstract base for event parameters, itself poolable since it derives from IClassCache.
 */
namespace Tower
{
	public abstract class IParam:IClassCache
	{
		protected IParam()
		{
		}
	}
}
