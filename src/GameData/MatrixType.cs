/*
 * Names formation types, with NONE at -1, PVE at 0 and PVP at 1.
 */
namespace GameData
{
    public enum MatrixType
    {
        NONE = -1,
        PVE = 0,
        PVP = 1//! 大乱斗类型阵法
    }
}
