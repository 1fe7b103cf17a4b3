
/*
 * Reports that opening is unsupported; CreateOpen always throws, so callers check PlatformCanOpen
 * first.
 */
namespace JaltaVan.Shared
{
	public static class OpenFactory
	{
		public static bool PlatformCanOpen()
		{
			return false;
		}

		public static IOpen CreateOpen()
		{
			throw new System.Exception("Platform doesn't support open commands, try to call OpenFactory.PlatformCanOpen");
		}
	}
}
