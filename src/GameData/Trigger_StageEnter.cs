/*
 * One-shot trigger with no fields of its own: the first check after Reset fires regardless of
 * arguments.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_StageEnter : Stage_TriggerUnit
    {
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            bIsActive = true;

            return true;
        }
    }
}
