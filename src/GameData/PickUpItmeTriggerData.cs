namespace GameData
{
    /// <summary>
    /// 引导拾取道具触发: the guide event raised when item nItemID is picked up.
    /// </summary>
    public class PickUpItmeTriggerData
    {
        public int nEventID;
        public int nItemID;
    }
}
