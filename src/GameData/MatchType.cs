/*
 * Numbers match types from MTP_Team at 0 to MTP_FreeFight_2v2 at 10, with MTP_None at -1 for no
 * match type.
 */
namespace GameData
{
    public enum MatchType
    {
        MTP_None = -1,
        MTP_Team = 0,
        MTP_PK = 1,
        MTP_PKInvite = 2,
        MTP_Room = 3,
        MTP_PVERoom = 4,   //剧情选择关卡进入不自动匹配
        MTP_GuildPk = 5,
        MTP_GuildPromotion = 6,
        MTP_Moba3v3 = 7,
        MTP_TSports = 8,
        MTP_FreeFight_1v1 = 9,
        MTP_FreeFight_2v2 = 10,
    }
}
