/*
 * Applies server buff messages to entities. InitService subscribes two handlers on the global
 * dispatcher, and UninitService removes them by owner. Both handlers read a buff id and then an
 * entity id from the shared BinaryStreamReader; adding also reads an int32 duration. They then
 * forward the result to that entity's buff manager.
 */
namespace Tower
{
    public class CBuffService
    {
        private static CBuffService instance = null;

        public CBuffService()
        {
        }

        public static CBuffService GetInstance()
        {
            if (instance == null)
            {
                instance = new CBuffService();
            }
            return instance;
        }

        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_PLAYER_ADDBUFF, _ResAddBuff, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_PLAYER_REMOVEBUF, _ResRemoveBuff, this);
        }

        void _ResAddBuff(IParam content)
        {
            int buffId = BinaryStreamReader.Singleton.ReadInt32();
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            int durationTime = BinaryStreamReader.Singleton.ReadInt32();
            
            // Unknown ids and entities that are not CDefender are logged as errors on add, while
            // removal ignores them without logging.
            CDefender buffer = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
            if (buffer != null)
            {
                buffer.GetBuffMgr().AddBuff(buffId, durationTime);
            }
            else
            {
                Debuger.Err("entity is nil", entityId);
            }
        }

        void _ResRemoveBuff(IParam content)
        {
            int buffId = BinaryStreamReader.Singleton.ReadInt32();
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            CDefender buffer = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
            if (buffer != null)
            {
                buffer.GetBuffMgr().RemoveBuff(buffId);
            }
        }
    }
}
