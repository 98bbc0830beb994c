/*
 * Plain record of one frame's sync state: game, player and room identifiers, frame number, MD5
 * text, key data, game-over flag and start time.
 */
using System;


namespace GameData
{
    public class FrameStateInfo
    {
        public int game_guid;
        public int game_type;
        public long playerId;
        public UInt64 roomId;
        public uint frameNo;
        public string frameMD5;
        public string frameKeyData;
        public bool bGameOver;
        public DateTime begin_time;
    }
}
