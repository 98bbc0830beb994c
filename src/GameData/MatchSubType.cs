/*
 * Numbers match subtypes with explicit values. Values 7 to 10 and 16 are not assigned, so the
 * numbers have to be matched as written rather than counted by position.
 */
namespace GameData
{
    public enum MatchSubType
    {
        MSTP_None = 0,
        MSTP_Free = 1,
        MSTP_KOF = 2,
        MSTP_DOTA = 3,
        MSTP_Room = 4,
        MSTP_GuildPvp = 5,
        MSTP_GuildPromotion = 6,
        MSTP_LevelTeam = 11,
        MSTP_ClassicTeam = 12,
        MSTP_Nightmare = 13,
        MSTP_GuildTeam = 14,
        MSTP_SecretArea = 15,
        MSTP_Elimit = 17,
        MSTP_Moba3v3 = 18,
        MSTP_TSports = 19,
        MSTP_FreeFight_1v1 = 20,
        MSTP_FreeFight_2v2 = 21,
    }
}
