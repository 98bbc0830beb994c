namespace GameData
{
    /// <summary>
    /// 引导触发类型: the first field of a GuideTrigger row's triggertype ("2;5;1" is a scene-status
    /// trigger).
    /// </summary>
    public enum GuideTriggerType
    {
        UI = 1,             // 打开UI
        SCENE_STATUS = 2,   // 场景状态
        ENTITY = 3,         // 实体到达位置
        SKILL = 4,          // 技能释放完成
        PICKUPITEM = 5,     // 拾取道具
    }
}
