/*
 * Base class whose FakeCtr and FakeDtr hooks CClassCacheManager calls on reuse and return.
 */
namespace Tower
{
	//可被缓存类的接口
	public abstract class IClassCache
	{	
		protected IClassCache()
		{
		}

		public virtual void FakeCtr(IParam param)
		{
		}

		public virtual void FakeDtr()
		{
		}
	}
}
