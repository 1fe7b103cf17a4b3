/*
 * Static shortcuts that forward keyed row lookups and whole-table requests to the shared
 * GameDataManager instance.
 */
using Data.Containers;

public class ConfigBean
{
	public static T getBean<T, K>(K id) where T : BaseBin
    {
		return GameDataManager.Instance.GetBin<T, K> (id);
    }

	/// <summary>
	/// Int-keyed form; a missing row is logged and returns null.
	/// </summary>
	public static T getBean<T>(int id) where T : BaseBin
    {
		return getBean<T, int>(id);
    }
	
    public static System.Collections.Generic.List<T> getAllBean<T>() where T : BaseBin
    {
		return GameDataManager.Instance.GetBinList<T>();
    }
}
