/*
 * Base for pooled objects tied to configuration data: it stores an untyped template id, reset to 0
 * in FakeCtr, and offers virtual InitTemplate and InitInstance hooks for subclasses.
 */
namespace Tower
{
	public class CTemplet : IClassCache
	{
	    private object m_nTemplateID;

	    public CTemplet()
	    {

	    }

        public override void FakeCtr(IParam param)
	    {
            base.FakeCtr(param);

	        m_nTemplateID = 0;
	    }

	    public virtual void InitTemplate(object data)
	    {
	    }

        public virtual bool InitInstance(object data)
	    {
	        return true;
	    }

        public object GetTemplateID()
        {
            return m_nTemplateID;
        }
        public T GetTemplateID<T>()
        {
            // Unboxing needs the exact stored type, for example a boxed int must be read as int,
            // not long.
            return (T)(m_nTemplateID);
        }

	    public void SetTemplateID(object id)
	    {
	        m_nTemplateID = id;
	    }
	}
}
