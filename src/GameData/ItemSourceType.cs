/*
 * Names item source kinds with fixed, non-contiguous numbers starting at 1.
 */
namespace GameData
{
    public enum ItemSourceType
    {
        ItemSource_Accessory = 1,		// 神兵
        ItemSource_FightSoul = 3,		// 斗魂
        ItemSource_Wing = 4,		// 翅膀
        ItemSource_WingFragment = 5,		// 翅膀碎片
    }
}
