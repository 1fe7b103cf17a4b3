/*
 * Pairs an id with a pastTime string; both start at -1, with pastTime stored as text.
 */
namespace Tower
{
	public class TitleData
	{
		public int id = -1;

		public string pastTime = "-1";
	}
}
