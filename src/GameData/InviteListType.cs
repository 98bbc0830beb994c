/*
 * Lists invitation categories, where Count equals 3, the number of members before it.
 */
namespace GameData
{
    public enum InviteListType
    {
        PK_Type,
        Team_Type,
        PracticeGame_Type,
        Count

    }//! 录入部邀请类型

    public enum InviteType
    {
        PKVS1,
        PKVS2,
        PKVS3,
        Team,
    }//! 录入部邀请类型
}
