//用于传递数值类型的消息

namespace Tower
{
	/// <summary>
	/// Holds one int and is poolable, since IParam derives from IClassCache.
	/// </summary>
	public class IntParam : IParam
	{
		public int value;
	}
}
