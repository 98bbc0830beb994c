/*
 * Names the places an item can come from, using fixed, widely spaced numbers so each source keeps
 * its value whatever the member order.
 */
namespace GameData
{
    public enum ItemSourceTurnType
    {
        SourceTurnType_copy = 8,			// 副本掉落
        SourceTurnType_pvpRank = 11,		// pve天梯
        SourceTurnType_dailyTask = 17,	// 日常副本，推荐
        SourceTurnType_westernJounry = 18,		// 西游副本
        SourceTurnType_goldStore = 19,		// 金币商店
        SourceTurnType_slayDemon = 20,		// 妖魔副本
        SourceTurnType_bossWar = 21,		// BOSS战副本:桃园结义
    }
}
