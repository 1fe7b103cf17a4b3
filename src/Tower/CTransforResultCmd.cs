/*
 * Ends a running transfer. RunCmd looks up the first activity in the CRole singleton's manager,
 * not the entity passed in, and marks it Over if it is a transfer; otherwise it only logs a
 * message.
 */
using UnityEngine;

namespace Tower
{
    public class CTransforResultCmd : CActivityCmd
    {
        private CActivity m_Activity; 
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null || activity.GetActivityType()==CActivity.EActivityType.Transfor;
        }
        public override void RunCmd(CEntity entity)
        {
            CActivity eActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            if (eActivity != null && eActivity.GetActivityType() ==CActivity.EActivityType.Transfor)
            {
                eActivity.SetActivityStatus(CActivity.EActivityStatus.Over);            
            }
            else
            {
                Debug.Log("执行传送行为结束的指令时，当前行为不为传送行为!!!");
            }
        }
    }
}
