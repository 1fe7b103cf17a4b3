/*
 * Holds a card id starting at -1, a received flag, and a timer kept as a string.
 */
namespace Tower
{
	public class MonthCardData
	{
		public bool isReceive;

		public int id = -1;

		public string timer = string.Empty;
	}
}
