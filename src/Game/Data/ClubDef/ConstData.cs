/*
 * Fixed limits for club names, members, play ways, clubs per player, records, messages and room
 * cards needed to create a club.
 */
namespace Game.Data.ClubDef
{
    public class ConstData
    {
        public const int minClubNameLength = 3;
        public const int maxClubNameLength = 8;
        public const int maxMemNum = 1000;
        public const int maxplaywayNum = 8;
        public const int maxGamePlayerCount = 8;
        public const int maxClubNumCnt = 10;
        public const int maxMyClubNumCnt =5;
        public const int maxJoinClubNumCnt =5;
        public const int maxPlayerFightRecordCount = 50;
        public const int minRoomCardForCreateClub = 300;
        public const int maxMessageCnt = 20;
        public const int maxrecordCnt = 20;
    }
}
