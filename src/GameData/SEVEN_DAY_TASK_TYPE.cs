namespace GameData
{
    /// <summary>
    /// 七日任务类型 whose condition is "a;b" (SevenDayDocumentData): the numbers fill gaps that
    /// SevenDayTaskType leaves free.
    /// </summary>
    public enum SEVEN_DAY_TASK_TYPE
    {
        CARE_MEIN_PRO_STAGE = 1,    // target is the second field
        TASK_EXIT_CAMP = 6,         // target is the first field
    }
}
