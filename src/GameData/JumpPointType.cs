/*
 * Names jump point kinds. JPT_NONE is -1, so JPT_C2C starts at 0 and JPT_COUNT equals 3.
 */
namespace GameData
{
    //<! 传送点类型
    public enum JumpPointType
    {
        JPT_NONE = -1,
        JPT_C2C,
        JPT_B2B,
        JPT_C2B,
        JPT_COUNT
    }
}
