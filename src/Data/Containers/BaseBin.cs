/*
 * Empty base type that constrains the row types the lookup methods accept.
 */
namespace Data.Containers
{
    public class BaseBin
	{
		public BaseBin()
		{}
	}
}
