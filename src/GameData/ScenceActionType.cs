namespace GameData
{
    /// <summary>
    /// 剧情表演类型: the Showtype of a scenario actor (ActorUnit.nShowType). Any other value is a plain
    /// show/hide whose ShowSet is an int.
    /// </summary>
    public enum ScenceActionType
    {
        SAT_ShowFaceRight = 1,      // 朝向
        SAT_FindPath,               // 寻路
        SAT_CameraMove,             // 镜头移动
        SAT_Camera,                 // 镜头
        SAT_RotationCamera,         // 旋转镜头
        SAT_SceneAnimation,         // 场景动画
        SAT_SceneUI,                // 场景UI
        SAT_SceneCameraShake,       // 镜头震动
        SAT_EntityShowSprite,       // 实体显示图片
        SAT_BlackScreen,            // 黑屏
        SAT_HeroTransfer,           // 英雄传送
    }
}
