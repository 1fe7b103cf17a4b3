namespace JaltaVan.Shared
{
	/// <summary>
	/// Opens the system file browser at a file; WinOpen, OSXOpen and LinuxOpen implement it and
	/// OpenFactory.CreateOpen hands one out.
	/// </summary>
	public interface IOpen
	{
		void OpenFolderToDisplayFile(string filePath);
	}
}
