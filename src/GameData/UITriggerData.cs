namespace GameData
{
    /// <summary>
    /// 引导UI触发: the guide event raised when the UI UIKey (child UIChild) sends DispatchType.
    /// </summary>
    public class UITriggerData
    {
        public int EventId;
        public string UIKey;
        public string UIChild;
        public int DispatchType;
    }
}
