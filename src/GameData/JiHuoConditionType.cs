namespace GameData
{
    /// <summary>
    /// Numbering starts at 1, so a default-initialised field of this type matches no member.
    /// </summary>
    public enum JiHuoConditionType
    {
        //激活条件类型
        JHCT_Grade              = 1,    ///<		品质
        JHCT_CopyPro            = 2,    ///<		副本进度
        JHCT_TeamLevel          = 3,    ///<		团队等级
        JHCT_VipLevel           = 4,    ///<		Vip等级
        JHCT_Fight              = 5,    ///<		战力
        JHCT_ResItem            = 6,    ///<		物品数量
        JHCT_Achievement        = 7,    ///<      成就
    }
}
