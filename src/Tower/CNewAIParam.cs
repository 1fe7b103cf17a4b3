/*
 * Settings handed to AI Initialize; CAIList stops when boolValue is false.
 */
namespace Tower
{
    public class CNewAIParam : IParam
    {
        public EEventID evtId;
        public bool boolValue = false;
        public object objValue = null;
    }
}
