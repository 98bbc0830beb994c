namespace GameData
{
    /// <summary>
    /// Value 8 is not assigned.
    /// </summary>
    public enum JumpConditionType
    {

        JC_PK = 1,					//酒馆(竞技场)
        JC_Copy = 2,				//副本
        JC_Task = 3,				//任务
        JC_VIP = 4,					//VIP
        JC_Team = 5,				//武将
        JC_JingjiStore = 6,					//竞技商店
        JC_Achievement = 7,					//成就系统
        JC_HezuoStore = 9,				//合作商店
        JC_Store = 10, //商店
    }
}
