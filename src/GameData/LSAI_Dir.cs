/*
 * Names AI movement directions, implicitly numbered 0 to 7, with AI_Dir_Default at 0.
 */
namespace GameData
{
    public enum LSAI_Dir
    {
        AI_Dir_Default,
        AI_Dir_Up,
        AI_Dir_Down,
        AI_Dir_Left,
        AI_Dir_Right,
        AI_Dir_Up_Down,
        AI_Dir_Left_Right,
        AI_Dir_NoDirChange,
    }
}
