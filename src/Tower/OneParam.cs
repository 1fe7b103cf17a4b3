/*
 * Event parameter carrying one object reference, poolable via CClassCacheManager.
 */
namespace Tower
{
	public class OneParam : IParam
	{
		//注意，这里的内容不能直接改变，比如你让它指向另外地方是没有用的，只能改变它的里面的内容，比如xxx.a,具体见之前用的地方
		public object value;
	}
}
