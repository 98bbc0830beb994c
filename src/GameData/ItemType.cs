namespace GameData
{
    /// <summary>
    /// Values have gaps (13, 14, 19 to 23, 29, 48, 50), so new kinds need an explicit unused
    /// number.
    /// </summary>
    public enum ItemType
    {
        Item_Type_Equip = 1, //装备
        Item_Type_Stone = 2, //天书
        Item_Type_Gate = 3, //章节
        Item_Type_Lottery = 4, //卡片(每日招募)
        Item_Type_Material = 5, //材料
        Item_Type_Title = 6, //称谓
        Item_Type_Gift = 7, //礼包
        Item_Type_Function = 8, //功能
        Item_Type_Stuff = 9, //消耗品
        Item_Type_CCY = 10, //充值卡
        Item_Type_Exp = 11, //经验
        Item_Type_VIPEXP = 12, //VIP经验
        /// <summary>
        /// GuildExp and GuildGold carry the same comment but are different values.
        /// </summary>
        Item_Type_GuildExp = 15, //帮贡
        Item_Type_GuildGold = 16, //帮贡
        Item_Type_Eternal = 17, //自选物品
        Item_Type_Frag = 18, //英雄碎片
        Item_Type_Header = 24, //头像
        Item_Type_Fashion = 25, //服饰
        Item_Type_BuddyTicket = 26, //支援券
        Item_Type_EquipMaterial = 27, //装备材料
        Item_Type_Jewelry = 28, //强化材料
        Item_Type_FightSoulFrag = 30, //斗魂碎片
        Item_Type_FightSoul = 31, //斗魂
        Item_Type_Rune = 32, //符文
        Item_Type_RuneFrag = 33, //符文碎片
        Item_Type_Accessory = 34, //神兵
        Item_type_AccessoryChips = 35, //神兵碎片
        Item_type_Wing = 36, //翅膀
        Item_type_WingFrag = 37, //翅膀碎片
        Item_Type_GateItemTryout = 38,        ///<   章节道具-试用(神兵,神兵碎片)
        Item_Type_WJRechangeTicket = 39,        ///<   西游副本·转职书
        Item_Type_TimeLimit = 40,        ///<  限时类物品
        Item_Type_GateItemPart = 41,        ///<   章节道具-碎片(神兵碎片)
        Item_Type_GodWeapon = 42,        ///<   神兵(大招)
        Item_Type_GodWeaponPart = 43,   ///<  神兵碎片
        Item_Type_DemonSpirit =44, ///< 妖灵
        Item_Type_DemonItem =45,  ///<妖灵道具
        Item_Type_FiveTrialTicket = 46,        ///<   五色试炼令
        Item_Type_FivePearl = 47,        ///<   五色灵珠
        Item_Type_HeroLevelUp=49,  ///英雄升级
        Item_Type_FashionCard = 51,
        Item_Type_ChangeName = 52, //改名
        Item_Type_Relic = 53,        ///< 神器
        Item_Type_DemonPieces =54,  ///<碎心
        Item_Type_fiveElement = 55,  // 五灵
        Item_Type_headFrame = 56,     // 头像框
    }
}
