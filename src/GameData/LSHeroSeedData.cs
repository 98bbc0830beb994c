/*
 * Serializable per-hero battle seed: identity, template and seat, skills, props, stat bonuses, and
 * carried-over life, rage and energy. Its lists start empty rather than null.
 */
namespace GameData
{
    using protocol;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LSHeroSeedData
    {
        public bool bReadLocalBattleAttr = false;
        public long playerGuid;
        public long buddyGuid;
        public string nickName;
        public int level;
        public int designation;
        public int templateID;
        public int seatIndex;
        public int nPosIndex;
        public int camp;
        public int teamId;
        public int additonal_skillhurtLv_ration;
        public List<int> talenIDList = new List<int>();
        public int godWeaponId = 0;
        public int godWeaponGrade = 0;
        public int fashionAvatarID = 0;
        public int _passiveSkillID = 0;
        /// <summary>
        /// Two separate lists of LSSkillSeed records, each record holding an id, a level and a
        /// cooldown.
        /// </summary>
        public List<LSSkillSeed> lstSkills = new List<LSSkillSeed>();
        public List<LSSkillSeed> lst2Skills = new List<LSSkillSeed>();
        public List<BattlePropItem> props = new List<BattlePropItem>();
        /// <summary>
        /// The three ratio fields default to 0x3e8, which is 1000, while the flat additional values
        /// default to zero.
        /// </summary>
        public int additional_hp_ratio = 0x3e8;
        public int additional_def_ratio = 0x3e8;
        public int additional_attack_ratio = 0x3e8;
        public bool isRobot;
        public int additional_hp;
        public int additional_normal_def;
        public int additional_skilldef;
        public int additional_normal_attack;
        public int additional_skillattack;
        public int cur_hp_percent;
        public int sectionId;
        public int cur_star;
        public int cur_left_star;
        public int cur_right_star;
        public int breakthrough;
        public int rouse;
        public int heroFight;
        public long buddy_cur_life;
        public int buddy_cur_rage;
        public int buddy_cur_energy;
        public int swop_cd;
        public int swop_round;
        public bool isAutoFight;
        public bool isLost;
        public int buddy_collect_energy;
        public int buddy_collect_energy_step;
        public List<BuddyBuff> BuddyBuffList = new List<BuddyBuff>();
    }
}
