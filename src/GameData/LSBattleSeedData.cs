/*
 * Serializable bundle of the values a battle starts from: the random seed and frame number, room,
 * scene and copy identifiers, and the players taking part. Collections start empty, except
 * lstPlayersFromServer and lsLocalPlayerSeedData, which stay null until assigned.
 */
namespace GameData
{
    using protocol;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LSBattleSeedData
    {
        public int random_seed;
        public uint frameNo;
        /// <summary>
        /// Defaults to RV_Battle when not set.
        /// </summary>
        public RoomAngleOfView selfView = RoomAngleOfView.RV_Battle;
        public bool isReconnect;
        public int copyElapseTime;
        public int lastSceneID;
        public int nextDoorID;
        public int myTeamCamp;
        public List<int> words = new List<int>();
        public int mythic_level;
        public int towerID;
        public int cityID = 0;
        public long running_hero_boss_hp;
        public int running_hero_difficulty;
        public int suppress;

        public int levelID;

        public int diff;
        public int matchmaking_id;
        public int type;
        public int challenge_type;
        public int groupID;
        public int copyID;
        public int firstSceneID;
        public int boss_cur_bedamage;
        public long playerGuid;
        public int selfSeatid;
        /// <summary>
        /// Null until assigned, unlike the list fields below, so check it before reading.
        /// </summary>
        public List<PlayerSeedData> lstPlayersFromServer = null;
        public LSPlayerSeedData lsLocalPlayerSeedData = null;
        public List<int> sceneBuffList = new List<int>();
        public Dictionary<int, List<int>> enterSceneBuff = new Dictionary<int, List<int>>();
        public List<LSPlayerSeedData> listPlayerSeeds = new List<LSPlayerSeedData>();
        public List<uint> lstPlayerGuid = new List<uint>();
        public List<uint> lstWatchPlayerGuid = new List<uint>();
        public List<uint> allUserId = new List<uint>();
        public ulong roomID;
    }
}
