/*
 * Names performance kinds, from Type_Invaild at 0 through dialog, scene show, jumps and self
 * action to return to idle at 6.
 */
namespace GameData
{
    public enum PerformType
    {
        Type_Invaild = 0,
        Type_Dialog,                    ///< 对话框
        Type_SceneShow,                 ///< 场景演出，镜头剧情（现目前无表现）
        Type_JumpTown,                  ///< 选择传送城内的点进入
        Type_JumpBattle,                ///< 直接跳战斗场景进行战斗
        Type_SelfAction,                ///< 直接释放一个技能
        Type_SelfGotoIdle,              ///< 回归到默认状态
    }
}
