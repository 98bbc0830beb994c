namespace GameData
{
    /// <summary>
    /// Values are grouped in tens (1-4, 11-26, 31-34, 41-44, 51-55, 61-62, 71, 81-86, 91, 101, 300)
    /// and may reflect screen areas.
    /// </summary>
    public enum MainViewButtonType
    {
        None = 0,
        //开发
        develop = 1,
        //平台
        platform = 2,
        //客服
        Kefu = 3,
        //更多系统
        SystemMore = 4,

        //商城
        Store = 11,
        //活动
        Activity_normal= 12,
        //福利
        Welfare = 13,
        //金币商店
        GoldStore = 14,
        //月卡
        MouthVipCard = 15,
        //酒馆
        Recruit = 16,
        //夜读
        PassCard = 21,
        //开服活动
        Activity_openSever = 22,
        //新手活动
        Activity_newPlayer = 23,
        //活动
        Activity1 = 24,
        //成长之路登陆活动
        ChengZhangZhiLu = 25,
        //问卷调查
        Questionnarire,
        /// <summary>
        /// Implicit value 27, following Questionnarire at 26.
        /// </summary>
        FristCharge,


        //闯关
        ChuangGuan = 31,
        //挑战
        Challenge = 32,
        //竞技
        Competition = 33,
        //竞技场
        JingJi = 34,

        //武将
        Hero = 41,
        //武将培养
        HeroDevelop = 42,
        //帮会
        Guild = 43,
        //闯关准备界面
        ChuangGuanPrepare = 44,
        //邮箱
        Mail = 51,
        //背包
        ItemBag = 52,
        //好友
        Friend = 53,
        //排行榜
        Rank = 54,
        //更多功能界面
        MoreFunction = 55,

        //设置
        Setting = 61,

         //演武按钮
        Practice = 62,
        //成长指引
        GrowthGuide = 71,


        //妖灵
        demonSpirit = 81,

        /// <summary>
        /// 图鉴
        /// </summary>
        Collection = 82,

        // 战魂
        FightSoul = 83,

        //神兵 宝石
        Gem = 84,


        /// <summary>
        /// 神兵
        /// </summary>
        Talisman = 85,

        /// <summary>
        /// 装备
        /// </summary>
        Equip = 86,

        InfoPanel = 91,                // 表格信息界面      

        baseInfo = 101,                // 基础信息

        /// <summary>
        /// 限时活动（开服）
        /// </summary>
        TimelimitActivity = 300,
        
    }
}
