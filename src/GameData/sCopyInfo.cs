/*
 * Describes one copy: its display asset names, its stage dictionaries, and tables built from a
 * StrucCTblCopy row, and writes and reads all of it as one binary record. UpdateCopyTbl builds the
 * tables by parsing the row's delimited strings, usually '|' between entries and ';' between
 * fields. While doing so it reads misc table entries and registers copy limits with DataLayer.
 * Serialize and Deserialize must keep the same field order, writing -1 for a null dictionary and a
 * leading bool before each nullable object. GetStageInfo, FirstStage and GetCopyStageOfBoss read
 * dictStage and copyTbl, so one of those two paths must have filled them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    /// <summary>
    /// Every field below is written by Serialize and read back by Deserialize in exactly this
    /// declaration order, so a new field must be added to both methods at the same position.
    /// </summary>
    public class sCopyInfo : DataStructure
	{
		[PartialSectionAttribute("Serialize")]
		public int				nGroupID        = 0;
		[PartialSectionAttribute("Serialize")]
		public int				nCopyID         = 0;
		[PartialSectionAttribute("Serialize")]
		public bool				bAllSceneLoad	= false;
		[PartialSectionAttribute("Serialize")]
		public string			strCopyName		= null;
        [PartialSectionAttribute("Serialize")]
        public string           copyBgAtlas     = "";
        [PartialSectionAttribute("Serialize")]
        public string           copyBg          = "";
        [PartialSectionAttribute("Serialize")]
        public string           CopyBgUGUI      = "";//副本关卡景-UGUI
        [PartialSectionAttribute("Serialize")]
        public string           CopyBigBgUGUI   = "";//副本关卡背景-UGUI
        [PartialSectionAttribute("Serialize")]
        public int              nBloodID        = 0;
        [PartialSectionAttribute("Serialize")]
        public string           bossBsxAtlas    = "";
        [PartialSectionAttribute("Serialize")]
        public string           bossBsx         = "";
        [PartialSectionAttribute("Serialize")]
        public string           bossBsxUGUI     = "";//boss血条-UGUI
        [PartialSectionAttribute("Serialize")]
        public string           bossIcon        = "";
        [PartialSectionAttribute("Serialize")]
        public string           UIatlas         = "";
        [PartialSectionAttribute("Serialize")]
        public string           copyBigBg       = "";
        [PartialSectionAttribute("Serialize")]
        public int              nCopyBigBgIndex = 0;
        [PartialSectionAttribute("Serialize")]
        public string copyBigBg2 = string.Empty;
        [PartialSectionAttribute("Serialize")]
        public int nCopyBigBgIndex2 = 0;
        [PartialSectionAttribute("Serialize")]
        public int copyAndSceneType = 0;

        /// <summary>
        /// Keyed by stage ID. A null dictionary is written as count -1 and comes back null, while
        /// an empty one comes back as an empty dictionary, so the two states survive a round trip.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, sStageInfo> dictStage;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, sMapStageInfo> dictMapStage;
        #region sCopyItemTbl
        /// <summary>
        /// Built from the table row by UpdateCopyTbl. GetCopyStageOfBoss reads its allRoom string,
        /// so it must be set before that call.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public sCopyItemTbl copyTbl;
        #endregion
        #region sCopyDiffParamTbl
        [PartialSectionAttribute("Serialize")]
        public sCopyDiffParamTbl copyDiffParamTbl;
        #endregion

        #region 副本属性加成
        /// <summary>
        /// Left null when the row's buddy extra string is empty or "0". That null survives
        /// serialization through the presence flag written for it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public CopyBuddyPropExtra copyBuddyPropExtra;
        [PartialSectionAttribute("Serialize")]
        public CopyTeamPropExtra copyTeamPropExtra;

        #endregion

        #region 序列化

        /// <summary>
        /// The write order must mirror Deserialize field for field, because the reader has no tags
        /// and consumes values purely by position. Strings go through DataUtil so that the matching
        /// DataUtil.ReadString can restore them.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
		{
			// 由Pod处理序列化
			base.Serialize(bw);

			bw.Write(nGroupID);
			bw.Write(nCopyID);
			bw.Write(bAllSceneLoad);
			DataUtil.Write(bw, strCopyName);
			DataUtil.Write(bw, copyBgAtlas);
			DataUtil.Write(bw, copyBg);
            DataUtil.Write(bw, CopyBgUGUI);
            DataUtil.Write(bw, CopyBigBgUGUI);
            bw.Write(nBloodID);
            DataUtil.Write(bw, bossBsxAtlas);
            DataUtil.Write(bw, bossBsx);
            DataUtil.Write(bw, bossBsxUGUI);
            DataUtil.Write(bw, bossIcon);
            DataUtil.Write(bw, UIatlas);
            DataUtil.Write(bw, copyBigBg);
            bw.Write(nCopyBigBgIndex);
            DataUtil.Write(bw, copyBigBg2);
            bw.Write(nCopyBigBgIndex2);
            bw.Write(copyAndSceneType);

			// sStageInfo
			if (dictStage != null)
			{
				bw.Write(dictStage.Count);
				foreach (KeyValuePair<int, sStageInfo> info in dictStage)
				{
					bw.Write(info.Key);
				    if (info.Value != null)
				    {
				        bw.Write(true);
				        info.Value.Serialize(bw);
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

			// sMapStageInfo
			if (dictMapStage != null)
			{
				bw.Write(dictMapStage.Count);
				foreach (KeyValuePair<int, sMapStageInfo> info in dictMapStage)
				{
					bw.Write(info.Key);
                    if (info.Value != null)
                    {
                        bw.Write(true);
                        info.Value.Serialize(bw);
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

			// Each nested object gets a bool prefix, so the reader knows whether to construct and
			// deserialize one or leave the field null.
			if (copyTbl != null)
			{
				bw.Write(true);
				copyTbl.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}

			if (copyDiffParamTbl != null)
			{
				bw.Write(true);
				copyDiffParamTbl.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
            if (copyBuddyPropExtra != null)
            {
                bw.Write(true);
                copyBuddyPropExtra.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (copyTeamPropExtra != null)
            {
                bw.Write(true);
                copyTeamPropExtra.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }
		/// <summary>
		/// Reads values in the same order Serialize wrote them. Any mismatch shifts every later
		/// read and corrupts the rest of the record.
		/// </summary>
		public override void Deserialize(BinaryReader br)
		{
			// 由Pod处理序列化
			base.Deserialize(br);

			nGroupID		= br.ReadInt32();
			nCopyID			= br.ReadInt32();
			bAllSceneLoad	= br.ReadBoolean();
			strCopyName		= DataUtil.ReadString(br);
			copyBgAtlas		= DataUtil.ReadString(br);
			copyBg			= DataUtil.ReadString(br);
            CopyBgUGUI      = DataUtil.ReadString(br);
            CopyBigBgUGUI   = DataUtil.ReadString(br);
            nBloodID        = br.ReadInt32();
            bossBsxAtlas    = DataUtil.ReadString(br);
            bossBsx         = DataUtil.ReadString(br);
            bossBsxUGUI     = DataUtil.ReadString(br);
            bossIcon        = DataUtil.ReadString(br);
            UIatlas			= DataUtil.ReadString(br);
            copyBigBg       = DataUtil.ReadString(br);
            nCopyBigBgIndex = br.ReadInt32();
            copyBigBg2      = DataUtil.ReadString(br);
            nCopyBigBgIndex2 = br.ReadInt32();
            copyAndSceneType = br.ReadInt32();

			// sStageInfo
			int nCount = br.ReadInt32();
			if (nCount != -1)
			{
				// The count is used as the initial capacity. Entries whose presence flag is false
				// are stored with a null value, so lookups can return null even for keys that
				// exist.
				dictStage = new Dictionary<int, sStageInfo>(nCount);
				for (int i = 0; i < nCount; ++i)
				{
					int nKey = br.ReadInt32();
					sStageInfo info = null;
                    if (br.ReadBoolean())
                    {
                        info = new sStageInfo();
                        info.Deserialize(br);
                    }
					// Dictionary.Add throws ArgumentException on a duplicate key. Data written by
					// Serialize comes from a dictionary and so holds no duplicates.
					dictStage.Add(nKey, info);
				}
			}

			// sMapStageInfo
			nCount = br.ReadInt32();
			if (nCount != -1)
			{
				dictMapStage = new Dictionary<int, sMapStageInfo>(nCount);
				for (int i = 0; i < nCount; ++i)
				{
					int nKey = br.ReadInt32();
					sMapStageInfo info = null;
                    if (br.ReadBoolean())
                    {
                        info = new sMapStageInfo();
                        info.Deserialize(br);
                    }
					dictMapStage.Add(nKey, info);
				}
			}

			// When the flag is false the field is not reset, so a reused instance keeps its
			// previous table.
			if (br.ReadBoolean())
			{
				copyTbl = new sCopyItemTbl();
				copyTbl.Deserialize(br);
			}

			if (br.ReadBoolean())
			{
				copyDiffParamTbl = new sCopyDiffParamTbl();
				copyDiffParamTbl.Deserialize(br);
			}
            if (br.ReadBoolean())
            {
                copyBuddyPropExtra = new CopyBuddyPropExtra();
                copyBuddyPropExtra.Deserialize(br);
            }
            if (br.ReadBoolean())
            {
                copyTeamPropExtra = new CopyTeamPropExtra();
                copyTeamPropExtra.Deserialize(br);
            }

			// Called only after every field has been read, so it sees the fully loaded object.
			Deserialize_End();
		}
		#endregion

		/// <summary>
		/// Returns the last ';'-separated entry of copyTbl.allRoom as an integer. For example,
		/// "101;102;105" gives 105. int.Parse throws FormatException if that last entry is not an
		/// integer, for instance when the string ends with ';'.
		/// </summary>
		public int GetCopyStageOfBoss()
		{
			int nStage = 0;

			string[] lis = copyTbl.allRoom.Split(';');
			if (lis != null)
			{
				int nLen = lis.Length;
				if (nLen > 0)
				{
					nStage = int.Parse(lis[nLen - 1]);
				}
			}

			return nStage;
		}

        /// <summary>
        /// All four derived objects are replaced first, so when oVecItem is null the copy is left
        /// with fresh empty tables rather than stale ones. Otherwise each is rebuilt from the row.
        /// </summary>
        public void UpdateCopyTbl(StrucCTblCopy oVecItem, int nGrouopID)
        {
            copyDiffParamTbl = new sCopyDiffParamTbl();
            copyTbl = new sCopyItemTbl();
            copyBuddyPropExtra = new CopyBuddyPropExtra();
            copyTeamPropExtra = new CopyTeamPropExtra();

            if (oVecItem == null)
                return;

            GetCopyDiffParamTbl(oVecItem, out copyDiffParamTbl);
            // The copyTbl field itself is passed as the out argument. Until GetCopyItemTbl assigns
            // it at the end, the field still holds the empty table created just above.
            GetCopyItemTbl(oVecItem, nGrouopID, out copyTbl);
            // These two may return null, replacing the empty objects created above. Serialize then
            // writes a false flag for them.
            copyBuddyPropExtra = InitCopyBuddyPropExtra(oVecItem);
            copyTeamPropExtra = InitCopyTeamPropExtra(oVecItem);
            copyAndSceneType = oVecItem.m_nCopyAndSceneType;
        }

        /// <summary>
        /// Parses entries of the form "flag;attr;val" separated by '|' into a two-level map,
        /// summing values when a flag and attribute pair repeats. For example, "1;5;10|1;5;3|2;7;4"
        /// gives {1: {5: 13}, 2: {7: 4}}.
        /// </summary>
        private CopyBuddyPropExtra InitCopyBuddyPropExtra(StrucCTblCopy itemTbl)
        {
            if (string.IsNullOrEmpty(itemTbl.m_strBuddyPropExtra) || itemTbl.m_strBuddyPropExtra.Equals("0"))
                return null;
            CopyBuddyPropExtra extra = new CopyBuddyPropExtra();
            extra.buddyPropExtra = new Dictionary<int, Dictionary<int, int>>();
            int _flag = 0, _attr = 0, _val = 0;
            string[] s = itemTbl.m_strBuddyPropExtra.Split('|');
            if (s != null)
            {
                for (int i = 0, imax = s.Length; i < imax; i++)
                {
                    string[] s2 = s[i].Split(';');
                    // Entries with fewer than three fields are skipped silently. Extra fields
                    // beyond the third are ignored.
                    if (s2 != null && s2.Length >= 3)
                    {
                        _flag = int.Parse(s2[0]);
                        _attr = int.Parse(s2[1]);
                        _val = int.Parse(s2[2]);

                        if (extra.buddyPropExtra.ContainsKey(_flag))
                        {
                            if (extra.buddyPropExtra[_flag].ContainsKey(_attr))
                            {
                                // Repeated pairs are added together rather than overwritten. Very
                                // large sums can overflow int without an error, since the code
                                // runs unchecked by default.
                                extra.buddyPropExtra[_flag][_attr] += _val;
                            }
                            else
                            {
                                extra.buddyPropExtra[_flag].Add(_attr, _val);
                            }
                        }
                        else
                        {
                            Dictionary<int, int> buddyPropExtra = new Dictionary<int, int>();
                            buddyPropExtra.Add(_attr, _val);
                            extra.buddyPropExtra.Add(_flag, buddyPropExtra);
                        }
                    
                    }
                }
            }

            return extra;
        }

        /// <summary>
        /// Same scheme as the buddy version, but flat: "flag;val" entries separated by '|', summed
        /// per flag. For example, "3;20|3;5" gives {3: 25}. An empty string or "0" returns null.
        /// </summary>
        private CopyTeamPropExtra InitCopyTeamPropExtra(StrucCTblCopy itemTbl)
        {
            if (string.IsNullOrEmpty(itemTbl.m_strTeamPropExtra) || itemTbl.m_strTeamPropExtra.Equals("0"))
                return null;
            CopyTeamPropExtra extra = new CopyTeamPropExtra();
            extra.teamPropExtra = new Dictionary<int, int>();
            int _flag = 0, _val = 0;
            string[] s = itemTbl.m_strTeamPropExtra.Split('|');
            if (s != null)
            {
                for (int i = 0, imax = s.Length; i < imax; i++)
                {
                    string[] s2 = s[i].Split(';');
                    if (s2 != null && s2.Length >= 2)
                    {
                        _flag = int.Parse(s2[0]);
                        _val = int.Parse(s2[1]);

                        if (extra.teamPropExtra.ContainsKey(_flag))
                        {
                            extra.teamPropExtra[_flag] += _val;
                        }
                        else
                        {
                            extra.teamPropExtra.Add(_flag, _val);
                        }
                    }
                }
            }

            return extra;
        }

        /// <summary>
        /// Copies the difficulty parameters from the row. The first block holds doubles that the
        /// (int) cast truncates toward zero, so 1.9 becomes 1 and -1.9 becomes -1. The rest are
        /// already ints and are copied as they are.
        /// </summary>
        private void GetCopyDiffParamTbl(StrucCTblCopy itemTbl, out sCopyDiffParamTbl copyDiffParamTbl)
		{
			sCopyDiffParamTbl tbl = sCopyDiffParamTbl.Clear;
			tbl.name                         = itemTbl.m_strName;
            tbl.normalAttackParam            = (int)itemTbl.m_dNormalAttackParam;
            tbl.normalDefenseParam           = (int)itemTbl.m_dNormalDefenseParam;
            tbl.HPParam                      = (int)itemTbl.m_dHPParam;
            tbl.baojiLevelParam              = (int)itemTbl.m_dBaojiLevelParam;
            tbl.renxingLevelParam            = (int)itemTbl.m_dRenxingLevelParam;
            tbl.mingzhongLevelParam          = (int)itemTbl.m_dMingzhongLevelParam;
            tbl.shanbiLevelParam             = (int)itemTbl.m_dShanbiLevelParam;
            tbl.baojihurtParam               = (int)itemTbl.m_dBaojiHurtParam;
            tbl.baojihurtignoreParam         = (int)itemTbl.m_dBaojiHurtIgnoreParam;
            tbl.definitelyhurtParam          = (int)itemTbl.m_dDefinitelyHurtParam;
            tbl.definitelyhurtignoreParam    = (int)itemTbl.m_dDefinitelyHurtIgnoreParam;
            tbl.twoLevelParam                = (int)itemTbl.m_dTwoLevelParam;
            
            tbl.advantageAttrHurtParam       = itemTbl.m_nAdvantageAttrHurtParam;
            tbl.weakAttrHurtParam            = itemTbl.m_nWeakAttrHurtParam;
            tbl.otherAttrHurtParam           = itemTbl.m_nOtherAttrHurtParam;
            tbl.advantageAttrDefenceParam    = itemTbl.m_nAdvantageAttrDefenceParam;
            tbl.weakAttrDefenceParam         = itemTbl.m_nWeakAttrDefenceParam;
            tbl.otherAttrDefenceParam        = itemTbl.m_nOtherAttrDefenceParam;
            tbl.advantageAttrHurtRateParam   = itemTbl.m_nAdvantageAttrHurtRateParam;
            tbl.weakAttrHurtRateParam        = itemTbl.m_nWeakAttrHurtRateParam;
            tbl.otherAttrHurtRateParam       = itemTbl.m_nOtherAttrHurtRateParam;
            tbl.advantageAttrIgnoreRateParam = itemTbl.m_nAdvantageAttrIgnoreRateParam;
            tbl.weakAttrIgnoreRateParam      = itemTbl.m_nWeakAttrIgnoreRateParam;
            tbl.otherAttrIgnoreRateParam     = itemTbl.m_nOtherAttrIgnoreRateParam;

			copyDiffParamTbl = tbl;
		}

		/// <summary>
		/// Builds the item table in a fixed order. ParseProgressReward, ParseStarCondition and
		/// ParseExtraCond each read the row, and the copy-limit step registers entries with
		/// DataLayer every time this runs.
		/// </summary>
		private void GetCopyItemTbl(StrucCTblCopy itemTbl, int nGrouopID, out sCopyItemTbl copyItemTbl)
		{
			// Two misc table entries supply the hero-to-monster and monster-to-hero ratio configs.
			// Both are used without a null check on the returned rows.
			StrucCTblMisc heroToMonsterRatio = tablemgr.Instance.g_oTblMisc.Get(12911);
			StrucCTblMisc monsterToHeroRatio = tablemgr.Instance.g_oTblMisc.Get(12912);

			sCopyItemTbl tbl = sCopyItemTbl.Clear;

            tbl.name = itemTbl.m_strName;
			tbl.copyType = (eGroupType)itemTbl.m_nTypeID;
			tbl.reqLevel = itemTbl.m_nLevelReq;
			tbl.reqGold = itemTbl.m_nGoldReq;
			tbl.reqYB = itemTbl.m_nYBReq;
			tbl.reqThew = itemTbl.m_nThewReq;
            tbl.reqVigor = itemTbl.m_nVigorReq;
			tbl.reqItem = itemTbl.m_strItemReq;
			tbl.nFightScore = itemTbl.m_nFightScore;
			tbl.sceneManagerEntityBuddyId = itemTbl.m_nSceneManagerBuddyId;
			tbl.bFightPressMtoH = itemTbl.m_strFightSuppress_MonsterToHero == "1";
			tbl.bFightPressHtoM = itemTbl.m_strFightSuppress_HeroToMonster == "1";

			tbl.heroToMonsterRatioKeyList = new List<int>();
			tbl.heroToMonsterRatioDict = new Dictionary<int, int>();
			// Config format "lv;ratio|lv;ratio|...". The first entry's ratio becomes the max ratio
			// and its level goes only into the key list, not the dictionary. For example,
			// "10;50|20;30|5;80" gives max 50, dict {20: 30, 5: 80}, and after sort and reverse
			// the keys [20, 10, 5].
			if (!string.IsNullOrEmpty(heroToMonsterRatio.m_strValue))
			{
				var configList = heroToMonsterRatio.m_strValue.Split('|');
				tbl.maxHtoMRatio = int.Parse(configList[0].Split(';')[1]);
				tbl.heroToMonsterRatioKeyList.Add(int.Parse(configList[0].Split(';')[0]));
				for(int i = 1;i<configList.Length;i++)
				{
					var config = configList[i].Split(';');
					var lv = int.Parse(config[0]);
					var ratio = int.Parse(config[1]);
					// Dictionary.Add throws ArgumentException if a level repeats among the entries
					// after the first.
					tbl.heroToMonsterRatioDict.Add(lv, ratio);
					tbl.heroToMonsterRatioKeyList.Add(lv);
				}
				// Sorting and then reversing leaves the keys in descending order, largest level
				// first.
				tbl.heroToMonsterRatioKeyList.Sort();
				tbl.heroToMonsterRatioKeyList.Reverse();
			}

			tbl.monsterToHeroRatioKeyList = new List<int>();
			tbl.monsterToHeroRatioDict = new Dictionary<int, int>();
			if (!string.IsNullOrEmpty(monsterToHeroRatio.m_strValue))
			{
				var configList = monsterToHeroRatio.m_strValue.Split('|');
				tbl.maxMtoHRatio = int.Parse(configList[0].Split(';')[1]);
				tbl.monsterToHeroRatioKeyList.Add(int.Parse(configList[0].Split(';')[0]));
				for (int i = 1; i < configList.Length; i++)
				{
					var config = configList[i].Split(';');
					var lv = int.Parse(config[0]);
					var ratio = int.Parse(config[1]);
					tbl.monsterToHeroRatioDict.Add(lv, ratio);
					tbl.monsterToHeroRatioKeyList.Add(lv);
				}
				tbl.monsterToHeroRatioKeyList.Sort();
				tbl.monsterToHeroRatioKeyList.Reverse();
			}

            tbl.nCopyId = itemTbl.m_nCopyID;
			// Only the exact value 1 counts as true. Every other number, including 2, gives false.
			tbl.isTeam = itemTbl.m_nTeam == 1 ? true : false;
			tbl.visible = itemTbl.m_strVisible;
			tbl.allRoom = itemTbl.m_strAllRoom ;
			tbl.passHits = itemTbl.m_nPassHits;
			tbl.passTime = itemTbl.m_nPassTime;
			tbl.title = itemTbl.m_strLanguageTitle;
			tbl.desc = itemTbl.m_strLanguageTitle_Note;
			tbl.battleMax = itemTbl.m_nBattleMax;
			tbl.buyBattleMax = itemTbl.m_nBuyBattleTimes;
			tbl.bWipeout = itemTbl.m_nCanWipeout == 1 ? true : false;
			tbl.nWipeoutNeedStar = itemTbl.m_nWipeoutNeedStar;
			tbl.nWipeoutNeedPassCopy = itemTbl.m_nWipeoutNeedPassCopy;
			tbl.unLockMagicWeapon = itemTbl.m_nFaBao;
			tbl.resetCost = itemTbl.m_nResetCost;
            tbl.firstStageClearBonus = RewardData.GetShowListItems_New(itemTbl.m_strFirstStageClearBonus);
            tbl.stageClearBonus = RewardData.GetShowListItems_New(itemTbl.m_strStageClearBonus);
            tbl.teamPrize = RewardData.GetShowListItems_New(itemTbl.m_strTeamBonus);
            tbl.showPrizes = RewardData.GetShowListItems_New(itemTbl.m_strShowPrize);
            // Type ID 13 parses its first-clear prize with GetShowListItems, while every other
            // type uses GetShowListItems_New.
            if (itemTbl.m_nTypeID == 13)
                tbl.firstPrize = RewardData.GetShowListItems(itemTbl.m_strFirstFreePrize);
            else
			    tbl.firstPrize = RewardData.GetShowListItems_New(itemTbl.m_strFirstFreePrize);
            tbl.firstShowPrize = RewardData.GetShowListItems_New(itemTbl.m_strFirstFreeShowPrize);
            tbl.threeStarRewardPrizes = RewardData.GetShowListItems_New(itemTbl.m_strThreeStarReward);

			ParseProgressReward(ref tbl, ref itemTbl);

			tbl.shopPrize = itemTbl.m_nShopScore;
			tbl.starStr = itemTbl.m_strStar;
			// ParseStarCondition reads copyTbl.passTime from the field, which at this point is
			// still the table that existed before this method assigned its result.
			tbl.starCondition = ParseStarCondition(itemTbl.m_strStar);

			ParseExtraCond(ref tbl,ref itemTbl);
			
			tbl.extraWinCond = itemTbl.m_strExtraWinCond;
			tbl.extraLoseCond = itemTbl.m_strExtraLoseCond;
			tbl.extraWinCondDesc = itemTbl.m_strExtraWinCondDesc;
			tbl.extraLoseCondDesc = itemTbl.m_strExtraLoseCondDesc;

            //多语言处理   "PE_TXT_OT;PE_TXT_HOT;PE_TXT_EPIC",
		    string strDestIndex = "";
            // Each ';'-separated key is resolved through the language data and joined with "-".
            // For example, "A;B;C" gives text(A)-text(B)-text(C), with no trailing dash because
            // the loop breaks after the last key.
            string[] _strIndex = itemTbl.m_strIndex.Split(';');
		    int _strIndexLength = _strIndex.Length;
            for (int i = 0; i < _strIndexLength; i++)
		    {
		        strDestIndex += DataLayer.Instance.languageData.AppendString(_strIndex[i]);;
		        if (i == _strIndexLength - 1)
		        {
		            break;
		        }
                strDestIndex += "-";
		    }
		    tbl._strIndex = strDestIndex;

            // Limit entries are "type;param[;limitDesc[;dialogDesc]]" separated by '|'. Each needs
            // at least two fields, or indexing config[1] throws. Missing descriptions default to
            // empty strings.
            if (itemTbl.m_strcopylimit != "0" && itemTbl.m_strcopylimit != "")
            {
                var configList = itemTbl.m_strcopylimit.Split('|');
                _strIndexLength = configList.Length;
                for (int i = 0; i < _strIndexLength; i++)
                {
                    var config = configList[i].Split(';');
                    int length = config.Length;

                    var temp = new CopylimitTemplate();
                    temp.nCopyId = itemTbl.m_nCopyID;
                    temp.nlimitParam = int.Parse(config[1]);
                    temp.nlimitType = int.Parse(config[0]);
                    temp.slimitDesc = "";
                    temp.sDialogDesc = "";
                    if (length >= 3)
                        temp.slimitDesc = config[2];
                    if (length >= 4)
                        temp.sDialogDesc = config[3];
                    // Registered as a side effect, so calling UpdateCopyTbl again on the same row
                    // hands the same limits to copyLimitData again.
                    DataLayer.Instance.copyLimitData.AddCopyLimitTemp(temp);
                }
            }
            tbl.strIconPos = itemTbl.m_strIconPosition;
            // Stores the raw limit string, not a parsed level.
            tbl.nGuildLevelLimit = itemTbl.m_strcopylimit;
            tbl.nCopyId = itemTbl.m_nCopyID;

            tbl.levelTimeList = DataUtil.GetDoubleIntList(itemTbl.m_strLevelScore);
            tbl.strIsForceGuide = itemTbl.m_strIsForceGuide;

            tbl.nPeachMonsCount = itemTbl.m_nPeachMonsCount;
            // Each ';'-separated entry must be an integer, otherwise int.Parse throws
            // FormatException. The list is added to, never replaced, so it must already exist on
            // the table.
            if (!string.IsNullOrEmpty(itemTbl.m_strForbidSkill))
            {
                string[] s = itemTbl.m_strForbidSkill.Split(';');
                for (int i = 0, imax = s.Length; i < imax; i++)
                {
                    tbl.listForbidSkill.Add(int.Parse(s[i]));
                }
            }
            tbl.forbidGateItem = (itemTbl.m_nForbidGateItem == 1);

            tbl.bCopyOverNotMove = (itemTbl.m_nCopyOverNotMove == 1);

		    tbl.bossDamageReward = itemTbl.m_strBossHurtReward;

		    tbl.showPrize = itemTbl.m_strShowPrize;
            tbl.CbgReward = itemTbl.m_strCBGReward;
			copyItemTbl = tbl;
		}

		/// <summary>
		/// Entries are "index;progress;prizeId;prizeId;..." separated by '|'. Each prize ID is
		/// expanded into its items and appended in order. Entries with fewer than three fields are
		/// skipped, so an entry needs at least one prize ID.
		/// </summary>
		private void ParseProgressReward(ref sCopyItemTbl customTbl, ref StrucCTblCopy itemTbl)
		{
			// Reuses an existing list by clearing it, so the result never mixes in rewards from an
			// earlier call.
			if (customTbl.progressReward == null)
				customTbl.progressReward = new List<ProgressRewardData>();
			else
				customTbl.progressReward.Clear();

			var tempArr = itemTbl.m_strProgressReward.Split('|');
			ProgressRewardData tempData = null;

			for (int i = 0; i < tempArr.Length; i++)
			{
				var arrRes = tempArr[i].Split(';');
				int tempLen = arrRes.Length;
				if (tempLen < 3)
					continue;

				int tempIndex = int.Parse(arrRes[0]);
				int tempProgress = int.Parse(arrRes[1]);

				tempData = new ProgressRewardData();
				tempData.nIndex = tempIndex;
				tempData.nProgress = tempProgress;
				tempData.itemList = new List<ItemData>();

				int iPrizeTemp;
				List<ItemData> tempList;
				int j = 2;

				while(j < tempLen)
				{
					iPrizeTemp = int.Parse(arrRes[j]);
                    tempList = RewardData.GetShowListItemByPrizeId(iPrizeTemp);

					// A null lookup result is skipped, so an unknown prize ID just adds no items
					// to that entry.
					if (tempList != null)
						tempData.itemList.AddRange(tempList);
					j++;
				}

				customTbl.progressReward.Add(tempData);
			}

		}

		/// <summary>
		/// Groups split on '|', then on '&amp;', then each condition on ';'. Only two-field
		/// conditions whose type is the time type are used. The first such condition among the win
		/// conditions sets a timed win and returns, so lose conditions are read only when no win
		/// timer exists.
		/// </summary>
		private void ParseExtraCond(ref sCopyItemTbl customTbl,ref StrucCTblCopy  itemTbl)
		{
			var splitWinCond = itemTbl.m_strExtraWinCond.Split('|');
			for(int i = 0 ;i<splitWinCond.Length;i++)
			{
				var tempWinCondArr = splitWinCond[i].Split('&');
				for(int j = 0 ;j<tempWinCondArr.Length;j++)
				{
					var tempEachCond = tempWinCondArr[j].Split(';');
					int _nType = 0;
					int _lenTemp = tempEachCond.Length;
					if (_lenTemp == 2)
					{
						_nType = int.Parse(tempEachCond[0]);
						if(_nType == (int)eCopyExtraCondType.CECT_Time)
						{
							customTbl.extraCondData.cond = eCopyExtraType.CET_TimeWin;
							customTbl.extraCondData.nTimeValue = int.Parse(tempEachCond[1]);
							// Returning here means a row with both a win timer and a lose timer
							// records only the win timer.
							return;
						}
					}
					
				}
			}

			var splitLoseCond = itemTbl.m_strExtraLoseCond.Split('|');
			for (int i = 0; i < splitLoseCond.Length; i++)
			{
				var tempLoseCondArr = splitLoseCond[i].Split('&');
				for (int j = 0; j < tempLoseCondArr.Length; j++)
				{
					var tempEachCond = tempLoseCondArr[j].Split(';');
					int _nType = 0;
					int _lenTemp = tempEachCond.Length;
					if (_lenTemp == 2)
					{
						_nType = int.Parse(tempEachCond[0]);
						if (_nType == (int)eCopyExtraCondType.CECT_Time)
						{
							// If neither string holds a two-field time condition, extraCondData is
							// left exactly as it was before.
							customTbl.extraCondData.cond = eCopyExtraType.CET_TimeLose;
							customTbl.extraCondData.nTimeValue = int.Parse(tempEachCond[1]);
							return;
						}
					}
				}
			}

		}

		/// <summary>
		/// Each '|' entry's first ';' field is the star type. TryParse turns non-numeric text into
		/// 0, and only types 1 to 13 become conditions, so other entries are dropped.
		/// </summary>
		private List<string> ParseStarCondition(string starStr)
		{
			List<string> conditionList = new List<string>();

			var starStrSplit1 = starStr.Split('|');

			foreach (var item in starStrSplit1)
			{
				var starStrSplit2 = item.Split(';');
				int typeTemp = 0;
				int.TryParse(starStrSplit2[0], out typeTemp);
				if (typeTemp > 0 && typeTemp < 14)
				{
					SwitchConditionType(typeTemp, copyTbl.passTime, starStrSplit2, ref conditionList);
				}
				
			}

			return conditionList;
		}


		/// <summary>
		/// Fills a title and description from prompt templates according to the star type, then
		/// appends the two joined without a separator. temp holds the entry's fields, with temp[0]
		/// as the type and the meaning of later fields depending on the case.
		/// </summary>
		private void SwitchConditionType(int type,int passtime, string[] temp, ref List<string> conditionList)
		{

			int heroID = 0;
			int floor = 0;
			int pId = 0;
			int id = 0;

			StarCondition condition = new StarCondition();
			string tempTitle = string.Empty;
			string tempDescription = string.Empty;

			switch ((StarGrade)type)
			{
				case StarGrade.Time:
					{
                        PromptData.MakePormpt("LimitTime", out tempTitle);
                        PromptData.MakePormpt("PassTime", out tempDescription);
						condition.title = tempTitle;

						int limitTime = 0;
						// For example, a limit of 125 seconds gives minute 2 and remainder 5. The
						// remainder below 10 is padded, producing "2:05", while 120 gives "2:00".
						int.TryParse(temp[1],out limitTime);

						int minute = (int)Math.Floor((double)(limitTime / 60));
						var modu = (limitTime % 60);
						if (modu == 0)
						{
							condition.description = string.Format(tempDescription, minute.ToString() + ":00");
						}
						else if (modu < 10)
						{
							condition.description = string.Format(tempDescription, minute.ToString() + ":0" + modu.ToString());
						}
						else
						{
							condition.description = string.Format(tempDescription, minute.ToString() + ":" + modu.ToString());
						}

						
					}
					break;
				case StarGrade.PassCopy:
					{
                        PromptData.MakePormpt("CopyOver", out tempTitle);
                        PromptData.MakePormpt("CopyPass", out tempDescription);
                        condition.title = tempTitle;
                        condition.description = tempDescription;
					}
					break;
				case StarGrade.BloodVolume:
					{
                        PromptData.MakePormpt("CurLife", out tempDescription);
						// Formats the entry's second field into the CurLife prompt as written,
						// without converting it to a number.
						if (temp[1] != null)
						{
							condition.description = string.Format(tempDescription, temp[1]);
						}
						else
						{
							condition.description = "50%";
						}
                        PromptData.MakePormpt("LeavingHP", out tempTitle);
						condition.title = tempTitle;
					}
					break;
				// Fields are [type, itemId, floor, placementId]. Floor and placement resolve a
				// template ID through the scene config. The description is set only when both the
				// item and the buddy row are found; otherwise it stays at its default.
				case StarGrade.PropertyKill:
					{
                        PromptData.MakePormpt("Special", out tempTitle);
						condition.title = tempTitle;

						heroID = 0;
						int.TryParse(temp[1], out heroID);
						StrucCTblItem tblItem = tablemgr.Instance.g_oTblItem.Get(heroID);

						floor = 0;
						int.TryParse(temp[2], out floor);

						pId = 0;
						int.TryParse(temp[3], out pId);
						id = DataLayer.Instance.sceneConfigData.GetTempIDByStageIDANDPID(floor, pId);

						if (tblItem != null && id != 0)
						{
							StrucCTblBuddy npcData = tablemgr.Instance.g_oTblBuddy.Get(id);

							if (npcData != null)
							{
                                PromptData.MakePormpt("KillType", out tempDescription);
								condition.description = string.Format(tempDescription, 
									tblItem.m_strName, 
                                    npcData.m_strDescription
									);
							}

						}

					}
					break;
				// Same field layout as the property kill case, but the first name shown is always
				// the NewbiSkill prompt, and temp[1] is not read.
				case StarGrade.SkillTypeKill:
					{
                        PromptData.MakePormpt("Special", out tempTitle);
						condition.title = tempTitle;

						string skillName = PromptData.GetPrompt("NewbiSkill");

						floor = 0;
						int.TryParse(temp[2], out floor);

						pId = 0;
						int.TryParse(temp[3], out pId);
						id = DataLayer.Instance.sceneConfigData.GetTempIDByStageIDANDPID(floor, pId);
						if (id != 0)
						{
							StrucCTblBuddy npcData = tablemgr.Instance.g_oTblBuddy.Get(id);

							if (npcData != null)
							{
                                PromptData.MakePormpt("KillType", out tempDescription);
								condition.description = string.Format(tempDescription, 
									skillName, 
									npcData.m_strDescription
									);
							}
						}

					}
					break;
				// Here temp[1] is an entity template ID rather than an item ID. Its description is
				// paired with the buddy resolved from floor and placement.
				case StarGrade.GeneralKill:
					{
                        PromptData.MakePormpt("Special", out tempTitle);
						condition.title = tempTitle;

						heroID = 0;
						int.TryParse(temp[1], out heroID);

						var npcModelData = DataLayer.Instance.entityTempData.GetEntityTempByID(heroID);

						floor = 0;
						int.TryParse(temp[2], out floor);

						pId = 0;
						int.TryParse(temp[3], out pId);
						id = DataLayer.Instance.sceneConfigData.GetTempIDByStageIDANDPID(floor, pId);

						if (id != 0 && npcModelData != null)
						{
							StrucCTblBuddy npcData = tablemgr.Instance.g_oTblBuddy.Get(id);

							if (npcData != null)
							{
                                PromptData.MakePormpt("KillType", out tempDescription);
								condition.description = string.Format(tempDescription, 
										npcModelData.strDescription,
										npcData.m_strDescription
									);
							}
						}
						
					}
					break;
				// Shows the name of the entity template in temp[1] in the HaveOver prompt.
				case StarGrade.GeneralPassCopy:
					{
                        PromptData.MakePormpt("Special", out tempTitle);
						condition.title = tempTitle;
						heroID = 0;
						int.TryParse(temp[1], out heroID);
						var curHeroName = DataLayer.Instance.entityTempData.GetEntityTempByID(heroID);
                        PromptData.MakePormpt("HaveOver", out tempDescription);
                        condition.description = string.Format(tempDescription, curHeroName.strDescription);
					}
					break;
				// Fields are [type, itemId, count]. The count is formatted before the item name in
				// the GetItem prompt.
				case StarGrade.GetProperty:
					{
                        PromptData.MakePormpt("Special", out tempTitle);
                        condition.title = tempTitle;

						heroID = 0;
						int.TryParse(temp[1], out heroID);
						var tbl = tablemgr.Instance.g_oTblItem.Get(heroID);

						int heroCount = 0;
						int.TryParse(temp[2], out heroCount);
                        PromptData.MakePormpt("GetItem", out tempDescription);
                        condition.description = string.Format(tempDescription, heroCount, tbl.m_strName);
					}
					break;
				case StarGrade.NoBuddyDeadPass:
					{
                        PromptData.MakePormpt("NoBuddyDeadPass", out tempDescription);
                        condition.description = tempDescription;
					}
					break;
                case StarGrade.KillAllEnimy:
                    {
                        condition.description = PromptData.GetPrompt("KillAllEnimy");
                    }
                    break;
                case StarGrade.KillBoss:
                    {
                        condition.description = PromptData.GetPrompt("KillBoss");
                    }
                    break;
                case StarGrade.ProtectNpcHp:
                    {

                    }
                    break;
                // A non-numeric score parses as 0 and is shown as 0.
                case StarGrade.BattleScore:
                    {
                        var score = 0;
                        int.TryParse(temp[1], out score);
                        condition.description = string.Format(PromptData.GetPrompt("BattleScore"), score);
                    }
                    break;
                    //战场总分
			}
			// Runs for every handled type, so even a case that sets nothing still adds an entry to
			// the list.
			conditionList.Add(condition.title + condition.description);
		}

        /// <summary>
        /// Returns null both for a missing key and for a key stored with a null value, since
        /// Deserialize keeps null entries. dictStage must be non-null.
        /// </summary>
        public sStageInfo GetStageInfo(int nStageID)
        {
            if (dictStage.ContainsKey(nStageID))
            {
                return dictStage[nStageID];
            }

            return null;
        }

        /// <summary>
        /// Returns the first value the dictionary enumerates, or null when it is empty. That is not
        /// necessarily the lowest stage ID.
        /// </summary>
        public sStageInfo FirstStage()
        {
            foreach (var data in dictStage)
            {
                return data.Value;
            }
            return null;
        }
    };
}
