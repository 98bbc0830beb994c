/*
 * Names key action phases numbered 0 to 4, with KAT_Invalid set to -1 outside that range.
 */
namespace GameData
{
    public enum KeyActionType
    {
        KAT_WasPressed,
        KAT_IsDown,
        KAT_WasReleased,
        KAT_IsUp,
        KAT_BackFoward,
        KAT_Invalid = -1
    }
}
