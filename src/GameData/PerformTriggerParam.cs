/*
 * Pairs a perform trigger type, invalid by default, with untyped parameters.
 */
namespace GameData
{
    public class PerformTriggerParam
    {
        public PerformTriggerType type = PerformTriggerType.Type_Invaild;
        public object[] paramList;
    }
}
