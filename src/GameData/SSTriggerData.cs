namespace GameData
{
    /// <summary>
    /// 引导场景状态触发: the guide event raised when the scene enters (isEnterTrigger) state
    /// TriggerState.
    /// </summary>
    public class SSTriggerData
    {
        public int EventId;
        public int TriggerState;
        public int isEnterTrigger;
    }
}
