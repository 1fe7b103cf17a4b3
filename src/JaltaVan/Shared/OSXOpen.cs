
/*
 * IOpen implementation; OpenFolderToDisplayFile returns without acting on filePath.
 */
namespace JaltaVan.Shared
{
	public class OSXOpen : IOpen
	{
		public void OpenFolderToDisplayFile(string filePath)
		{		
		}
	}
}
