/*
 * Plain data record of an id, a bought flag, and a vipLimit starting at 1.
 */
namespace Tower
{
	public class BlackMarketData
	{
		public int id;

		public bool isBuy;

		public int vipLimit = 1;
	}
}
