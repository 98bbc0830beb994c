/*
 * Serializable per-player seed: identity, seat and camp, revive counters and settings, and the
 * player's heroes as LSHeroSeedData entries.
 */
namespace GameData
{
    using protocol;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LSPlayerSeedData
    {
        public long playerGuid;
        public int nPlayerLevel;
        public string sNickName;
        public int designation;
        public int headIcon;
        public int fight_score;
        public int seatIndex;
        public int nPosIndex;
        public int isRobot;
        public int is_pass_copy;
        public int camp;
        /// <summary>
        /// listGateItemInfo and accessory_info start null, while reviveNeedItemList and lstHeros
        /// start empty, so the first two need null checks.
        /// </summary>
        public List<GateItemInfo> listGateItemInfo;
        public List<AccessoryInfo> accessory_info;
        public int curr_score_show;
        public int guild_help_num;
        /// <summary>
        /// Revive counters and timers all start at zero, and GiveUpRevive starts false.
        /// </summary>
        public int MaxReviveTimes = 0;
        public int CurReviveTimes = 0;
        public int CurTeamMateReviveTimes = 0;
        public int ReviveRemainTime = 0;
        public int ReviveCompState = 0;
        public bool GiveUpRevive = false;
        public int ReviveItemId = 0;
        public List<int> reviveNeedItemList = new List<int>();
        public MasterShowInfo masterShowInfo = null;

        public List<LSHeroSeedData> lstHeros = new List<LSHeroSeedData>();
    }
}
