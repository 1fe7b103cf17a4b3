/*
 * Implements IIOHelper by reporting whether a file exists through File.Exists.
 */
using System.IO;

namespace JaltaVan.Shared
{
	public class IOHelper : IIOHelper
	{
		public bool FileExists(string file)
		{
			return File.Exists(file);
		}
	}
}
