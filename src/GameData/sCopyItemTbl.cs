/*
 * Holds one row of settings: level, currency and item requirements, seven reward item lists, star
 * and extra win/lose conditions, two int-to-int ratio tables and many display strings. Serialize
 * writes the base class data first, then every tagged field in one fixed order. Deserialize must
 * read in that same order, since nothing in the stream marks where one field ends and the next
 * begins. Collections carry a count prefix with -1 for null, and ItemData elements carry their
 * runtime type name so subclasses can be rebuilt by reflection. Clear builds a default row, and
 * strIndex derives a display name from a separate table keyed by nCopyId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tableload;

namespace GameData
{
    /// <summary>
    /// Fields tagged with PartialSectionAttribute("Serialize") are exactly the ones that Serialize
    /// and Deserialize below handle. prizeGold and PlayerExp have no tag and never enter the
    /// stream.
    /// </summary>
    public class sCopyItemTbl : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public string name;
        [PartialSectionAttribute("Serialize")]
        public string _strIndex;
        [PartialSectionAttribute("Serialize")]
        public int reqLevel;
        [PartialSectionAttribute("Serialize")]
        public int reqGold;
        [PartialSectionAttribute("Serialize")]
        public int reqYB;
        [PartialSectionAttribute("Serialize")]
        public int reqThew;
        [PartialSectionAttribute("Serialize")]
        public int reqVigor;
        /// <summary>
        /// Not written by Serialize or read by Deserialize, so a value set here is lost after a
        /// round trip through the stream; Clear also leaves it at the int default of 0.
        /// </summary>
        public int prizeGold;
        [PartialSectionAttribute("Serialize")]
        public string reqItem;
        [PartialSectionAttribute("Serialize")]
        public int pkPoint;
        [PartialSectionAttribute("Serialize")]
        public bool isTeam;
        [PartialSectionAttribute("Serialize")]
        public string visible;
        [PartialSectionAttribute("Serialize")]
        public string allRoom;
        [PartialSectionAttribute("Serialize")]
        public int passHits;
        [PartialSectionAttribute("Serialize")]
        public int passTime;
        [PartialSectionAttribute("Serialize")]
        public string title;
        [PartialSectionAttribute("Serialize")]
        public string desc;
        [PartialSectionAttribute("Serialize")]
        public int battleMax;
        [PartialSectionAttribute("Serialize")]
        public int buyBattleMax;
        [PartialSectionAttribute("Serialize")]
        public bool bWipeout;
        [PartialSectionAttribute("Serialize")]
        public int nWipeoutNeedStar;
        [PartialSectionAttribute("Serialize")]
        public int nWipeoutNeedPassCopy;
        [PartialSectionAttribute("Serialize")]
        public int unLockMagicWeapon;
        [PartialSectionAttribute("Serialize")]
        public int resetCost;
        /// <summary>
        /// Untagged like prizeGold, so it exists only in memory. A row loaded through Deserialize
        /// keeps whatever value the instance already held, which is 0 for a new one.
        /// </summary>
        public int PlayerExp;
        [PartialSectionAttribute("Serialize")]
        public int shopPrize;
        [PartialSectionAttribute("Serialize")]
        public string starStr;
        [PartialSectionAttribute("Serialize")]
        public string extraWinCond;
        [PartialSectionAttribute("Serialize")]
        public string extraLoseCond;
        [PartialSectionAttribute("Serialize")]
        public string extraWinCondDesc;
        [PartialSectionAttribute("Serialize")]
        public string extraLoseCondDesc;

        /// <summary>
        /// Elements may be any subclass of ItemData. Serialize records each element's runtime type
        /// name and Deserialize rebuilds that type by reflection, so a subclass must keep a public
        /// parameterless constructor and an unchanged full name for stored data to load.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> firstStageClearBonus;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> stageClearBonus;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> teamPrize;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> showPrizes;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> firstPrize;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> firstShowPrize;
        [PartialSectionAttribute("Serialize")]
        public List<ItemData> threeStarRewardPrizes;
        /// <summary>
        /// Plain string list: the stream holds a count and then the strings, with no per-element
        /// presence flag.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public List<string> starCondition;
        [PartialSectionAttribute("Serialize")]
        public List<int> listAbility;
        [PartialSectionAttribute("Serialize")]
        public eGroupType copyType;
        /// <summary>
        /// Single nested object written as a presence flag plus its body. It always comes back as
        /// sCopyExtraCondData, since no type name is stored for it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public sCopyExtraCondData extraCondData;
        [PartialSectionAttribute("Serialize")]
        public List<ProgressRewardData> progressReward;
        //最佳战斗力
        [PartialSectionAttribute("Serialize")]
        public int nFightScore;

        [PartialSectionAttribute("Serialize")]
        public bool bFightPressMtoH;
        [PartialSectionAttribute("Serialize")]
        public bool bFightPressHtoM;
        [PartialSectionAttribute("Serialize")]
        public bool bFightPressMtoHDiffi;
        [PartialSectionAttribute("Serialize")]
        public bool bFightPressHtoMDiffi;
        /// <summary>
        /// This dictionary and heroToMonsterRatioKeyList are written and read as two independent
        /// collections. Nothing in this class checks that the key list matches the dictionary's
        /// keys, in length or in order. The same holds for monsterToHeroRatioDict and
        /// monsterToHeroRatioKeyList below, so code that changes one of a pair must update the
        /// other itself.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, int> heroToMonsterRatioDict;
        [PartialSectionAttribute("Serialize")]
        public List<int> heroToMonsterRatioKeyList;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, int> monsterToHeroRatioDict;
        [PartialSectionAttribute("Serialize")]
        public List<int> monsterToHeroRatioKeyList;
        [PartialSectionAttribute("Serialize")]
        public int maxHtoMRatio;
        [PartialSectionAttribute("Serialize")]
        public int maxMtoHRatio;
        /// <summary>
        /// Key into the external table that strIndex reads. GetCopyName looks the row up with this
        /// value, so it must be set before strIndex is read.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public int nCopyId;
        [PartialSectionAttribute("Serialize")]
        public string strIconPos;
        [PartialSectionAttribute("Serialize")]
        public string nGuildLevelLimit;

        // 玩家的等级三星破关时间列表
        [PartialSectionAttribute("Serialize")]
        public List<DoubleIntClass> levelTimeList;
        [PartialSectionAttribute("Serialize")]
        public string strIsForceGuide;
        [PartialSectionAttribute("Serialize")]
        public int nPeachMonsCount;
        [PartialSectionAttribute("Serialize")]
        public List<int> listForbidSkill; //禁用技能Id列表
        [PartialSectionAttribute("Serialize")]
        public bool forbidGateItem;       //是否禁用
        [PartialSectionAttribute("Serialize")]
        public bool bCopyOverNotMove;  //副本结束后是否镜头移动
        /// <summary>
        /// Boss副本伤害排名奖励
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public string bossDamageReward;
        /// <summary>
        /// 副本内奖励展示
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public string showPrize;
        /// <summary>
        /// 伙伴副本奖励
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public string CbgReward;
       
      
        /// <summary>
        /// 战斗场景 展示伙伴ID
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public int sceneManagerEntityBuddyId;

        /// <summary>
        /// Writes the base class data, then every tagged field in a fixed order that Deserialize
        /// repeats step for step. Int32 values take four little-endian bytes and Booleans one byte
        /// each, as BinaryWriter defines; strings go through DataUtil.Write. Inserting, removing or
        /// reordering any write without the matching change in Deserialize shifts every later
        /// field, so the whole row and anything read after it in the same stream would load wrong.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, name);
            DataUtil.Write(bw, _strIndex);
            // Integers are written raw over the full Int32 range; no field is range-checked on the
            // way out or back in.
            bw.Write(reqLevel);
            bw.Write(reqGold);
            bw.Write(reqYB);
            bw.Write(reqThew);
            bw.Write(reqVigor);
            // The wire order follows declaration order, except that the untagged prizeGold and
            // PlayerExp are left out; shopPrize therefore comes right after resetCost.
            DataUtil.Write(bw, reqItem);
            bw.Write(pkPoint);
            // Like every bool in this method, isTeam takes a single byte: 1 for true, 0 for false.
            bw.Write(isTeam);
            DataUtil.Write(bw, visible);
            DataUtil.Write(bw, allRoom);
            bw.Write(passHits);
            bw.Write(passTime);
            DataUtil.Write(bw, title);
            DataUtil.Write(bw, desc);
            bw.Write(battleMax);
            bw.Write(buyBattleMax);
            bw.Write(bWipeout);
            bw.Write(nWipeoutNeedStar);
            bw.Write(nWipeoutNeedPassCopy);
            bw.Write(unLockMagicWeapon);
            bw.Write(resetCost);
            bw.Write(shopPrize);
            DataUtil.Write(bw, starStr);
            DataUtil.Write(bw, extraWinCond);
            DataUtil.Write(bw, extraLoseCond);
            DataUtil.Write(bw, extraWinCondDesc);
            DataUtil.Write(bw, extraLoseCondDesc);
            // Each ItemData list uses the same layout: -1 for a null list, otherwise the count,
            // then for each element either false for null, or true followed by the runtime type's
            // full name and the element's own bytes. Example: [A, null] writes 2, true, A's type
            // name, A's data, false, while an empty list writes only 0. The seven lists follow in
            // this order.
            if (firstStageClearBonus != null)
            {
                bw.Write(firstStageClearBonus.Count);
                for (int i = 0; i < firstStageClearBonus.Count; ++i)
                {
                    if (firstStageClearBonus[i] != null)
                    {
                        bw.Write(true);
                        // Writing GetType().FullName instead of a fixed name lets a derived item
                        // class be recreated as itself; it pairs with the Type.GetType lookup in
                        // Deserialize.
                        DataUtil.Write(bw, firstStageClearBonus[i].GetType().FullName);
                        firstStageClearBonus[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                // -1 marks a null list, while an empty list writes 0, so the two states stay
                // distinct in the stream.
                bw.Write(-1);
            }
            if (stageClearBonus != null)
            {
                bw.Write(stageClearBonus.Count);
                for (int i = 0; i < stageClearBonus.Count; ++i)
                {
                    if (stageClearBonus[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, stageClearBonus[i].GetType().FullName);
                        stageClearBonus[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (teamPrize != null)
            {
                bw.Write(teamPrize.Count);
                for (int i = 0; i < teamPrize.Count; ++i)
                {
                    if (teamPrize[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, teamPrize[i].GetType().FullName);
                        teamPrize[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (showPrizes != null)
            {
                bw.Write(showPrizes.Count);
                for (int i = 0; i < showPrizes.Count; ++i)
                {
                    if (showPrizes[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, showPrizes[i].GetType().FullName);
                        showPrizes[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (firstPrize != null)
            {
                bw.Write(firstPrize.Count);
                for (int i = 0; i < firstPrize.Count; ++i)
                {
                    if (firstPrize[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, firstPrize[i].GetType().FullName);
                        firstPrize[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (firstShowPrize != null)
            {
                bw.Write(firstShowPrize.Count);
                for (int i = 0; i < firstShowPrize.Count; ++i)
                {
                    if (firstShowPrize[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, firstShowPrize[i].GetType().FullName);
                        firstShowPrize[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (threeStarRewardPrizes != null)
            {
                bw.Write(threeStarRewardPrizes.Count);
                for (int i = 0; i < threeStarRewardPrizes.Count; ++i)
                {
                    if (threeStarRewardPrizes[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, threeStarRewardPrizes[i].GetType().FullName);
                        threeStarRewardPrizes[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            // Strings are written one after another with no presence flag, so how a null element
            // is stored depends entirely on DataUtil.Write.
            if (starCondition != null)
            {
                bw.Write(starCondition.Count);
                for (int i = 0; i < starCondition.Count; ++i)
                {
                    DataUtil.Write(bw, starCondition[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            // Ints cannot be null, so only the count (or -1) precedes the raw Int32 values.
            // listForbidSkill and both ratio key lists use the same layout.
            if (listAbility != null)
            {
                bw.Write(listAbility.Count);
                for (int i = 0; i < listAbility.Count; ++i)
                {
                    bw.Write(listAbility[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            // The enum is stored as its Int32 value, so renumbering eGroupType members would
            // change the meaning of rows already written.
            bw.Write((int)copyType);
            // Unlike the lists, this object has no count: one Boolean says whether a body follows.
            if (extraCondData != null)
            {
                bw.Write(true);
                extraCondData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // Uses per-element presence flags as the ItemData lists do, but no type name, so every
            // element comes back as plain ProgressRewardData.
            if (progressReward != null)
            {
                bw.Write(progressReward.Count);
                for (int i = 0; i < progressReward.Count; ++i)
                {
                    if (progressReward[i] != null)
                    {
                        bw.Write(true);
                        progressReward[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(nFightScore);
            bw.Write(bFightPressMtoH);
            bw.Write(bFightPressHtoM);
            bw.Write(bFightPressMtoHDiffi);
            bw.Write(bFightPressHtoMDiffi);
            // Dictionaries store the count, then each key followed by its value, in the
            // dictionary's enumeration order. For example, {3:5, 7:9} can be written as 2, 3, 5,
            // 7, 9. The order carries no meaning because Deserialize re-adds the pairs by key.
            if (heroToMonsterRatioDict != null)
            {
                bw.Write(heroToMonsterRatioDict.Count);
                // The dictionary must not be changed while this loop runs, or the enumerator
                // throws InvalidOperationException.
                foreach (KeyValuePair<int, int> kv in heroToMonsterRatioDict)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (heroToMonsterRatioKeyList != null)
            {
                bw.Write(heroToMonsterRatioKeyList.Count);
                for (int i = 0; i < heroToMonsterRatioKeyList.Count; ++i)
                {
                    bw.Write(heroToMonsterRatioKeyList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (monsterToHeroRatioDict != null)
            {
                bw.Write(monsterToHeroRatioDict.Count);
                foreach (KeyValuePair<int, int> kv in monsterToHeroRatioDict)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (monsterToHeroRatioKeyList != null)
            {
                bw.Write(monsterToHeroRatioKeyList.Count);
                for (int i = 0; i < monsterToHeroRatioKeyList.Count; ++i)
                {
                    bw.Write(monsterToHeroRatioKeyList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(maxHtoMRatio);
            bw.Write(maxMtoHRatio);
            bw.Write(nCopyId);
            DataUtil.Write(bw, strIconPos);
            DataUtil.Write(bw, nGuildLevelLimit);
            // Each DoubleIntClass element gets a presence flag and then its own Serialize output,
            // with no type name, as with progressReward.
            if (levelTimeList != null)
            {
                bw.Write(levelTimeList.Count);
                for (int i = 0; i < levelTimeList.Count; ++i)
                {
                    if (levelTimeList[i] != null)
                    {
                        bw.Write(true);
                        levelTimeList[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            DataUtil.Write(bw, strIsForceGuide);
            bw.Write(nPeachMonsCount);
            if (listForbidSkill != null)
            {
                bw.Write(listForbidSkill.Count);
                for (int i = 0; i < listForbidSkill.Count; ++i)
                {
                    bw.Write(listForbidSkill[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(forbidGateItem);
            bw.Write(bCopyOverNotMove);
            DataUtil.Write(bw, bossDamageReward);
            DataUtil.Write(bw, showPrize);
            DataUtil.Write(bw, CbgReward);
            // Last value in the stream. A field added anywhere but after this write and after the
            // matching read at the end of Deserialize shifts everything behind it.
            bw.Write(sceneManagerEntityBuddyId);

        }

        /// <summary>
        /// Refills this instance from the stream in the exact order Serialize wrote it, starting
        /// with the base class data and ending with Deserialize_End. A collection whose size reads
        /// -1 is not assigned at all, so it keeps whatever value the instance had. On a freshly
        /// constructed instance that value is null, matching the null that Serialize wrote; on a
        /// reused instance the old list survives.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            // base.Deserialize must come first, matching base.Serialize at the start of Serialize.
            base.Deserialize(br);
            name = DataUtil.ReadString(br);
            _strIndex = DataUtil.ReadString(br);
            reqLevel = br.ReadInt32();
            reqGold = br.ReadInt32();
            reqYB = br.ReadInt32();
            reqThew = br.ReadInt32();
            reqVigor = br.ReadInt32();
            reqItem = DataUtil.ReadString(br);
            pkPoint = br.ReadInt32();
            isTeam = br.ReadBoolean();
            visible = DataUtil.ReadString(br);
            allRoom = DataUtil.ReadString(br);
            passHits = br.ReadInt32();
            passTime = br.ReadInt32();
            title = DataUtil.ReadString(br);
            desc = DataUtil.ReadString(br);
            battleMax = br.ReadInt32();
            buyBattleMax = br.ReadInt32();
            bWipeout = br.ReadBoolean();
            nWipeoutNeedStar = br.ReadInt32();
            nWipeoutNeedPassCopy = br.ReadInt32();
            unLockMagicWeapon = br.ReadInt32();
            resetCost = br.ReadInt32();
            shopPrize = br.ReadInt32();
            starStr = DataUtil.ReadString(br);
            extraWinCond = DataUtil.ReadString(br);
            extraLoseCond = DataUtil.ReadString(br);
            extraWinCondDesc = DataUtil.ReadString(br);
            extraLoseCondDesc = DataUtil.ReadString(br);
            // Any negative size other than -1 creates an empty list, because the loop body never
            // runs.
            int sizefirstStageClearBonus = br.ReadInt32();
            if (sizefirstStageClearBonus != -1)
            {
                firstStageClearBonus = new List<ItemData>();
                for (int i = 0; i < sizefirstStageClearBonus; ++i)
                {
                    ItemData cl_firstStageClearBonusResult = null;
                    // A true flag means a type name and a body follow. False adds a null
                    // placeholder so indices line up with the written list.
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        // Type.GetType with a full name and no assembly qualifier resolves only
                        // types in the calling assembly or mscorlib. The element's bytes carry no
                        // length, so a type that cannot be found cannot be skipped.
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            // The named type must have a public parameterless constructor for
                            // Activator.CreateInstance, and must derive from ItemData for the as
                            // cast to yield an object that then reads its own bytes from the
                            // stream.
                            cl_firstStageClearBonusResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_firstStageClearBonusResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    firstStageClearBonus.Add(cl_firstStageClearBonusResult);
                }
            }
            // stageClearBonus, teamPrize, showPrizes, firstPrize, firstShowPrize and
            // threeStarRewardPrizes repeat the same read pattern, in the order Serialize wrote
            // them.
            int sizestageClearBonus = br.ReadInt32();
            if (sizestageClearBonus != -1)
            {
                stageClearBonus = new List<ItemData>();
                for (int i = 0; i < sizestageClearBonus; ++i)
                {
                    ItemData cl_stageClearBonusResult = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_stageClearBonusResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_stageClearBonusResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    stageClearBonus.Add(cl_stageClearBonusResult);
                }
            }
            int sizeteamPrize = br.ReadInt32();
            if (sizeteamPrize != -1)
            {
                teamPrize = new List<ItemData>();
                for (int i = 0; i < sizeteamPrize; ++i)
                {
                    ItemData cl_teamPrizeResult = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_teamPrizeResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_teamPrizeResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    teamPrize.Add(cl_teamPrizeResult);
                }
            }
            int sizeshowPrizes = br.ReadInt32();
            if (sizeshowPrizes != -1)
            {
                showPrizes = new List<ItemData>();
                for (int i = 0; i < sizeshowPrizes; ++i)
                {
                    ItemData cl_showPrizesResult = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_showPrizesResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_showPrizesResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    showPrizes.Add(cl_showPrizesResult);
                }
            }
            int sizefirstPrize = br.ReadInt32();
            if (sizefirstPrize != -1)
            {
                firstPrize = new List<ItemData>();
                for (int i = 0; i < sizefirstPrize; ++i)
                {
                    ItemData cl_firstPrizeResult = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_firstPrizeResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_firstPrizeResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    firstPrize.Add(cl_firstPrizeResult);
                }
            }

            int sizefirstShowPrize = br.ReadInt32();
            if (sizefirstShowPrize != -1)
            {
                firstShowPrize = new List<ItemData>();
                for (int i = 0; i < sizefirstShowPrize; ++i)
                {
                    ItemData cl_firstShowPrize = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_firstShowPrize = System.Activator.CreateInstance(t) as ItemData;
                            cl_firstShowPrize.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    firstShowPrize.Add(cl_firstShowPrize);
                }
            }

            // threeStarRewardPrizes is read after firstShowPrize and before starCondition, the
            // same slot Serialize gives it.
            int thesizethreeStarRewardPrizes = br.ReadInt32();
            if (thesizethreeStarRewardPrizes != -1)
            {
                threeStarRewardPrizes = new List<ItemData>();
                for (int i = 0; i < thesizethreeStarRewardPrizes; ++i)
                {
                    ItemData cl_threeStarRewardPrizesResult = null;
                    if (br.ReadBoolean())
                    {
                        string typeName = DataUtil.ReadString(br);
                        Type t = Type.GetType(typeName);
                        if (t != null)
                        {
                            cl_threeStarRewardPrizesResult = System.Activator.CreateInstance(t) as ItemData;
                            cl_threeStarRewardPrizesResult.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + typeName);
                        }
                    }
                    threeStarRewardPrizes.Add(cl_threeStarRewardPrizesResult);
                }
            }
            // No presence flag per string: each entry is read directly, mirroring the string list
            // written in Serialize.
            int sizestarCondition = br.ReadInt32();
            if (sizestarCondition != -1)
            {
                starCondition = new List<string>();
                for (int i = 0; i < sizestarCondition; ++i)
                {
                    string cl_starConditionResult = DataUtil.ReadString(br);
                    starCondition.Add(cl_starConditionResult);
                }
            }
            int sizelistAbility = br.ReadInt32();
            if (sizelistAbility != -1)
            {
                listAbility = new List<int>();
                for (int i = 0; i < sizelistAbility; ++i)
                {
                    int cl_listAbilityResult = br.ReadInt32();
                    listAbility.Add(cl_listAbilityResult);
                }
            }
            // The cast does no range check, so an integer that matches no eGroupType member is
            // kept as is.
            copyType = (eGroupType)br.ReadInt32();
            // When the flag is false the field is left untouched, so a reused instance keeps its
            // previous extraCondData rather than becoming null.
            if (br.ReadBoolean())
            {
                extraCondData = new sCopyExtraCondData();
                extraCondData.Deserialize(br);
            }
            // Elements are rebuilt with new ProgressRewardData rather than by reflection, since
            // Serialize wrote no type name for them.
            int sizeprogressReward = br.ReadInt32();
            if (sizeprogressReward != -1)
            {
                progressReward = new List<ProgressRewardData>();
                for (int i = 0; i < sizeprogressReward; ++i)
                {
                    ProgressRewardData cl_ProgressRewardResult = null;
                    if (br.ReadBoolean())
                    {
                        cl_ProgressRewardResult = new ProgressRewardData();
                        cl_ProgressRewardResult.Deserialize(br);
                    }
                    progressReward.Add(cl_ProgressRewardResult);
                }
            }
            // nFightScore and the four Booleans follow directly: one Int32 and then four single
            // bytes.
            nFightScore = br.ReadInt32();
            bFightPressMtoH = br.ReadBoolean();
            bFightPressHtoM = br.ReadBoolean();
            bFightPressMtoHDiffi = br.ReadBoolean();
            bFightPressHtoMDiffi = br.ReadBoolean();
            int sizeheroToMonsterRatioDict = br.ReadInt32();
            if (sizeheroToMonsterRatioDict != -1)
            {
                // The read size sets the initial capacity. Add throws on a repeated key, which a
                // stream produced by Serialize cannot contain, since its pairs came from a
                // dictionary.
                heroToMonsterRatioDict = new Dictionary<int, int>(sizeheroToMonsterRatioDict);
                for (int i = 0; i < sizeheroToMonsterRatioDict; ++i)
                {
                    int key = br.ReadInt32();
                    int val = br.ReadInt32();
                    heroToMonsterRatioDict.Add(key, val);
                }
            }
            // The key list is read independently of the dictionary just filled; its length and
            // contents may differ from the dictionary's keys.
            int sizeheroToMonsterRatioKeyList = br.ReadInt32();
            if (sizeheroToMonsterRatioKeyList != -1)
            {
                heroToMonsterRatioKeyList = new List<int>();
                for (int i = 0; i < sizeheroToMonsterRatioKeyList; ++i)
                {
                    int cl_heroToMonsterRatioKeyListResult = br.ReadInt32();
                    heroToMonsterRatioKeyList.Add(cl_heroToMonsterRatioKeyListResult);
                }
            }
            int sizemonsterToHeroRatioDict = br.ReadInt32();
            if (sizemonsterToHeroRatioDict != -1)
            {
                monsterToHeroRatioDict = new Dictionary<int, int>(sizemonsterToHeroRatioDict);
                for (int i = 0; i < sizemonsterToHeroRatioDict; ++i)
                {
                    int key = br.ReadInt32();
                    int val = br.ReadInt32();
                    monsterToHeroRatioDict.Add(key, val);
                }
            }
            int sizemonsterToHeroRatioKeyList = br.ReadInt32();
            if (sizemonsterToHeroRatioKeyList != -1)
            {
                monsterToHeroRatioKeyList = new List<int>();
                for (int i = 0; i < sizemonsterToHeroRatioKeyList; ++i)
                {
                    int cl_monsterToHeroRatioKeyListResult = br.ReadInt32();
                    monsterToHeroRatioKeyList.Add(cl_monsterToHeroRatioKeyListResult);
                }
            }
            // Three Int32 values, then two strings through DataUtil.ReadString, mirroring the
            // writes that follow the ratio tables.
            maxHtoMRatio = br.ReadInt32();
            maxMtoHRatio = br.ReadInt32();
            nCopyId = br.ReadInt32();
            strIconPos = DataUtil.ReadString(br);
            nGuildLevelLimit = DataUtil.ReadString(br);
            int sizelevelTimeList = br.ReadInt32();
            if (sizelevelTimeList != -1)
            {
                levelTimeList = new List<DoubleIntClass>();
                for (int i = 0; i < sizelevelTimeList; ++i)
                {
                    // A null placeholder for a false flag keeps levelTimeList positions equal to
                    // those written.
                    DoubleIntClass cl_levelTimeListResult = null;
                    if (br.ReadBoolean())
                    {
                        cl_levelTimeListResult = new DoubleIntClass();
                        cl_levelTimeListResult.Deserialize(br);
                    }
                    levelTimeList.Add(cl_levelTimeListResult);
                }
            }
            strIsForceGuide = DataUtil.ReadString(br);
            nPeachMonsCount = br.ReadInt32();
            // Same count-then-Int32 layout as listAbility; a count of -1 leaves listForbidSkill
            // unassigned.
            int sizelistForbidSkil = br.ReadInt32();
            if (sizelistForbidSkil != -1)
            {
                listForbidSkill = new List<int>();
                for (int i = 0; i < sizelistForbidSkil; ++i)
                {
                    int cl_levelTimeListResult = br.ReadInt32();
                    listForbidSkill.Add(cl_levelTimeListResult);
                }
            }  
            forbidGateItem = br.ReadBoolean();
            bCopyOverNotMove = br.ReadBoolean();
            
            bossDamageReward = DataUtil.ReadString(br);
            showPrize = DataUtil.ReadString(br);
            CbgReward = DataUtil.ReadString(br);
            sceneManagerEntityBuddyId = br.ReadInt32();
            // Runs only after the last field is consumed. It is never reached if an unknown item
            // type throws earlier.
            Deserialize_End();
        }
        /// <summary>
        /// Computed on every read through GetCopyName from nCopyId and an external table; it never
        /// reads the serialized _strIndex field.
        /// </summary>
        public string strIndex { get { return GetCopyName(); } }
        /// <summary>
        /// Leaves every field at its language default, so all lists, dictionaries, strings and
        /// extraCondData are null; Clear is the variant that fills in defaults.
        /// </summary>
        public sCopyItemTbl()
        {

        }

        /// <summary>
        /// Each get constructs and returns a new instance, so callers may change it freely without
        /// affecting one another. Reference fields get mixed defaults: most strings are empty, the
        /// extra condition strings are null, and some collections are empty while others are null.
        /// This changes what Serialize writes for them: a count of 0 versus -1.
        /// </summary>
        public static sCopyItemTbl Clear
        {
            get
            {
                sCopyItemTbl out_sCopyItemTbl = new sCopyItemTbl();
                out_sCopyItemTbl.name = "";
                out_sCopyItemTbl._strIndex = "";
                out_sCopyItemTbl.copyType = eGroupType.EGT_PVM;
                // reqLevel is the only requirement defaulting to 1; the other costs and counters
                // start at 0.
                out_sCopyItemTbl.reqLevel = 1;
                out_sCopyItemTbl.reqGold = 0;
                out_sCopyItemTbl.reqYB = 0;
                out_sCopyItemTbl.reqThew = 0;
                out_sCopyItemTbl.reqVigor = 0;
                out_sCopyItemTbl.reqItem = "";
                out_sCopyItemTbl.pkPoint = 0;
                out_sCopyItemTbl.isTeam = false;
                out_sCopyItemTbl.visible = "";
                out_sCopyItemTbl.allRoom = "";
                out_sCopyItemTbl.passHits = 0;
                out_sCopyItemTbl.passTime = 0;
                out_sCopyItemTbl.title = "";
                out_sCopyItemTbl.desc = "";
                out_sCopyItemTbl.battleMax = 0;
                out_sCopyItemTbl.buyBattleMax = 0;
                out_sCopyItemTbl.bWipeout = false;
                out_sCopyItemTbl.nWipeoutNeedStar = 0;
                out_sCopyItemTbl.nWipeoutNeedPassCopy = 0;
                out_sCopyItemTbl.unLockMagicWeapon = 0;
                // These prize lists stay null, so Serialize writes -1 for each and a later
                // Deserialize leaves them unassigned.
                out_sCopyItemTbl.firstStageClearBonus = null;
                out_sCopyItemTbl.stageClearBonus = null;
                out_sCopyItemTbl.teamPrize = null;
                out_sCopyItemTbl.showPrizes = null;
                out_sCopyItemTbl.firstPrize = null;
                out_sCopyItemTbl.firstShowPrize = null;
                out_sCopyItemTbl.resetCost = 0;
                out_sCopyItemTbl.shopPrize = 0;
                out_sCopyItemTbl.starStr = string.Empty;
                // starCondition and listAbility start empty rather than null, so Serialize writes
                // a count of 0 for them.
                out_sCopyItemTbl.starCondition = new List<string>();
                out_sCopyItemTbl.listAbility = new List<int>();
                // A non-null default means Serialize writes true followed by this object's body,
                // rather than false alone.
                out_sCopyItemTbl.extraCondData = new sCopyExtraCondData();
                // cond and nTimeValue are set explicitly on the nested object, so the default does
                // not depend on sCopyExtraCondData's constructor.
                out_sCopyItemTbl.extraCondData.cond = eCopyExtraType.CET_Normal;
                out_sCopyItemTbl.extraCondData.nTimeValue = 0;
                out_sCopyItemTbl.threeStarRewardPrizes = null;
                out_sCopyItemTbl.progressReward = null;
                out_sCopyItemTbl.nFightScore = 0;
                out_sCopyItemTbl.bFightPressMtoH = false;
                out_sCopyItemTbl.bFightPressHtoM = false;
                out_sCopyItemTbl.bFightPressMtoHDiffi = false;
                out_sCopyItemTbl.bFightPressHtoMDiffi = false;
                // The ratio dictionaries and key lists start empty, so Serialize writes 0 for each
                // of the four.
                out_sCopyItemTbl.heroToMonsterRatioKeyList = new List<int>();
                out_sCopyItemTbl.heroToMonsterRatioDict = new Dictionary<int, int>();
                out_sCopyItemTbl.monsterToHeroRatioKeyList = new List<int>();
                out_sCopyItemTbl.monsterToHeroRatioDict = new Dictionary<int, int>();
                out_sCopyItemTbl.maxHtoMRatio = 0;
                out_sCopyItemTbl.maxMtoHRatio = 0;
                out_sCopyItemTbl.nGuildLevelLimit = string.Empty;
                out_sCopyItemTbl.nCopyId = 0;
                out_sCopyItemTbl.strIconPos = string.Empty;
                out_sCopyItemTbl.levelTimeList = null;
                out_sCopyItemTbl.strIsForceGuide = string.Empty;
                out_sCopyItemTbl.nPeachMonsCount = 0;
                // These four strings default to null, unlike the other string fields above, which
                // are set to empty text.
                out_sCopyItemTbl.extraWinCond = null;
                out_sCopyItemTbl.extraLoseCond = null;
                out_sCopyItemTbl.extraWinCondDesc = null;
                out_sCopyItemTbl.extraLoseCondDesc = null;
                // listForbidSkill starts empty and writes a count of 0, while levelTimeList above
                // stays null and writes -1.
                out_sCopyItemTbl.listForbidSkill = new List<int>();
                out_sCopyItemTbl.forbidGateItem = false;
                out_sCopyItemTbl.bCopyOverNotMove = false;
                out_sCopyItemTbl.bossDamageReward = "";
                out_sCopyItemTbl.showPrize = "";
                out_sCopyItemTbl.CbgReward = "";
                out_sCopyItemTbl.sceneManagerEntityBuddyId = 0;
                return out_sCopyItemTbl;
            }
        }
        /// <summary>
        /// Looks up the row keyed by nCopyId in tablemgr.Instance.g_oTblCopy, splits its m_strIndex
        /// on ';', passes each part through languageData.AppendString and joins the results with
        /// '-'. For "a;b;c" the result is AppendString("a") + "-" + AppendString("b") + "-" +
        /// AppendString("c").
        /// </summary>
        private string GetCopyName()
        {
            // Runs on each strIndex access, so the lookup and the string building repeat every
            // time the property is read.
            Tableload.StrucCTblCopy head = tablemgr.Instance.g_oTblCopy.Get(nCopyId);

            // A string with no ';' yields a one-element array, so the result is a single converted
            // part with no dash; an empty m_strIndex gives one empty part.
            string[] str = head.m_strIndex.Split(new char[] { ';' });
            string result = "";

            for (int i = 0, len = str.Length; i < len; i++)
            {
                result += DataLayer.Instance.languageData.AppendString(str[i]);

                // Breaking before the dash on the last part keeps separators only between parts.
                // For two parts the loop appends part 0, '-', part 1, then stops.
                if (i == len - 1)
                    break;
                result += "-";
            }

            return result;
        }
    }
}
