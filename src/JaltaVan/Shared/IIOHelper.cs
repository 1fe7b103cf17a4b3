namespace JaltaVan.Shared
{
	/// <summary>
	/// File queries behind an interface; IOHelper implements it.
	/// </summary>
	public interface IIOHelper
	{
		bool FileExists(string file);
	}
}
