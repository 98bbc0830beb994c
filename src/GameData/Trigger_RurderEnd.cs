/*
 * Trigger that fires on every check, ignoring its arguments and bIsActive.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_RurderEnd : Stage_TriggerUnit
    {
        public override bool CheckIsTrigger(object[] arg)
        {
            return true;
        }
    }
}
