/*
 * Names copy difficulty levels, with normal at 0 and hard at 1.
 */
namespace GameData
{
    public enum NewCopyLevel
    {
        NormalLevel = 0,        ///<		普通难度
        HardLevel,              ///<		困难难度
    }
}
