
/*
 * IOpen implementation whose OpenFolderToDisplayFile returns without using the path.
 */
namespace JaltaVan.Shared
{
	public class LinuxOpen : IOpen
	{
		public void OpenFolderToDisplayFile(string filePath)
		{
		}
	}
}
