/*
 * Plain data holder pairing a string key with an integer state that starts at -1.
 */
namespace Tower
{
	public class ActivityData
	{
		public int state = -1;

		public string key = string.Empty;
	}
}
