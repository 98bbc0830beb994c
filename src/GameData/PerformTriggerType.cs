/*
 * Names what triggers a performance, with Type_Invaild as the implicit zero value.
 */
namespace GameData
{
    public enum PerformTriggerType
    {
        Type_Invaild,
        Type_Npc_Menu,                  ///< 角色对话菜单触发
        Type_Town_Fixed_Area,           ///< 固定区域触发
        Type_Enter_Town,                ///< 进入场景触发
        Type_Finish_Task,               ///< 完成任务后自动触发
    }
}
