namespace GameData
{
    /// <summary>
    /// 动态UIScrollView事件: the widget path a guide step scrolls to, and its pivot.
    /// </summary>
    public class DyUIScrollViewEvent
    {
        public string strWidgetPath;
        public int widgetPivot;
    }
}
