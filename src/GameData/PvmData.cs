/*
 * Builds and queries the static dungeon group table. The constructor reads every group table row
 * into a TblGroupData, parsing the copy id and target reward strings. It files each row into a
 * dictionary by group id and into lists for normal, guild, guild challenge and resource groups,
 * and it also collects monster scaling rows by group id. Lookups then search those collections;
 * the next-copy and extra-type queries also consult scene directory data fetched lazily from
 * DataLayer. GetCopyIds and GetGroupIDByTypeID read the raw table instead of the parsed
 * collections.
 */
using protocol;
using System.Collections.Generic;
using System.Linq;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 普通副本数据
    /// </summary>
    public class PvmData : StaticData
    {
        /// <summary>
        /// Groups of type GuildChallengeBossType, in table enumeration order.
        /// </summary>
        public List<TblGroupData> m_tblGuildChallengeGroup;//公會挑战掃蕩數據列表
        /// <summary>
        /// Groups of type GuildBossType, in table enumeration order; every guild lookup below
        /// searches this list linearly.
        /// </summary>
        public List<TblGroupData> m_tblGuildGroup;  //公会副本审请者数据
        /// <summary>
        /// Groups of type ExperienceType, MoneyType or MillionArenaType; GetCopysByType returns the
        /// copies of the first one whose type matches.
        /// </summary>
        public List<TblGroupData> m_tblResourceGroup;//资源副本数据
        /// <summary>
        /// PVE总共有多少个章节
        /// </summary>
        public static byte UIPVMChaptersNum;

        /// <summary>
        /// Monster scaling rows keyed by group id; one group's list can hold several rows that
        /// differ by headCount.
        /// </summary>
        Dictionary<int, List<MonsterGroupAddData>> tblMonsterGroupAddDic = null;

        //以Group为key，tbl数据的映射
        public Dictionary<int, TblGroupData> tblGroupDic = null;
        /// <summary>
        /// Normal-type groups only, returned as is by GetCopyList.
        /// </summary>
        public List<TblGroupData> m_copyList = new List<TblGroupData>();    //负责副本，场景扫塘的数据过滤
        

        public bool returnGuildChallengeView = false;
        /// <summary>
        /// Cache behind the dirInfo property.
        /// </summary>
        SceneDirInfoData m_dirInfo = null;
        /// <summary>
        /// Shared result list that GetGroupIDByTypeID clears and refills on every call.
        /// </summary>
        public List<int> groupIdByTypeId = new List<int>();
        /// <summary>
        /// The collections are created before the two init calls because both of those calls fill
        /// them. initTblCopy also resets the static chapter counter, so constructing another
        /// PvmData recounts it from zero.
        /// </summary>
        public PvmData()
        {
            tblGroupDic = new Dictionary<int, TblGroupData>();
            tblMonsterGroupAddDic = new Dictionary<int, List<MonsterGroupAddData>>();
            m_tblGuildGroup = new List<TblGroupData>();
            m_tblGuildChallengeGroup = new List<TblGroupData>();
            m_tblResourceGroup = new List<TblGroupData>();
            initTblCopy();
            initTblMonsterGroupAdd();
        }

        /// <summary>
        /// 获取关卡类型
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="copyID"></param>
        /// <returns></returns>
        public eCopyExtraType GetCopyExtraType(int groupID, int copyID)
        {
            sCopyInfo copyInfo;
            // Relies on the scene directory having an entry for this group and copy; the extra
            // condition type is read from that entry's copy table row.
            dirInfo.GetPvmCopyInfo(groupID, copyID, out copyInfo);

           sCopyItemTbl copyData = copyInfo.copyTbl;

            return copyData.extraCondData.cond;
        }


        /// <summary>
        /// Returns the id of the first guild group whose copy list contains copyId; 0 when none
        /// does or the guild list is empty.
        /// </summary>
        public int GetGuildGroupIdByCopyId(int copyId) {
            if (m_tblGuildGroup == null || m_tblGuildGroup.Count == 0) {
                return 0;
            }

            for (int i = 0; i < m_tblGuildGroup.Count; i++) {
                TblGroupData data = m_tblGuildGroup[i];
                int[] copyids = data.copyIds;
                if (copyids == null) {
                    continue;
                }
                for (int j = 0; j < copyids.Length; j++) {
                    if (copyId == copyids[j]) {
                        return data.groupId;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 根据总的copyid获取英雄前方战斗传下来的copyid的显示String
        /// </summary>
        /// <param name="copyid">总的copyid,后删除2位的部分</param>
        /// <returns></returns>
        public string GetCopyName(int copyid) {
            // Copy id 0 returns the localized empty-level text without looking up the copy table.
            if (copyid == 0) {
                string value = "";
                DataLayer.Instance.languageData.GetLanguageTextValue("key_ranking_levelEmpty", out value);
                return value;
            }

            StrucCTblCopy copyData = tablemgr.Instance.g_oTblCopy.Get(copyid);
            // m_strIndex holds ';'-separated parts. Each part goes through
            // languageData.AppendString, and the results are joined with '-'. Example: parts a;b;c
            // give textA-textB-textC, with no trailing dash because the loop breaks before
            // appending after the last part.
            string[] infos =  copyData.m_strIndex.Split(';');
            string name = "";
            int count = infos.Length;
            for (int i = 0; i < count; i++) {
               name= name+ DataLayer.Instance.languageData.AppendString(infos[i]);
                if(i == count - 1) {
                    break;
                }
                name += "-";
            }

            return name;
        }

        /// <summary>
        /// 根据groupID获取公会副本第一关id
        /// </summary>
        /// <param name="gId"></param>
        /// <returns></returns>
        public int GetGuildFirstCopyByGroupId(int gId) {
            if (m_tblGuildGroup == null || m_tblGuildGroup.Count == 0) {
                return 0;
            }

            // There is no break after a match, so if several guild groups share gId the last one
            // wins. A match with no copies keeps the previous value, and no match gives 0.
            int leastCopyId = 0;
            for (int i = 0; i < m_tblGuildGroup.Count; i++) {
                TblGroupData data = m_tblGuildGroup[i];
                if (data == null) {
                    continue;
                }
                if (data.groupId == gId) {
                    int[] copyids = data.copyIds;
                    if (copyids != null && copyids.Length != 0) {
                        leastCopyId = copyids[0];
                    }
                }
            }
            return leastCopyId;
        }

        /// <summary>
        /// 获取指定groupid在公会副本数据列表中的位置
        /// </summary>
        /// <returns></returns>
        public int GetGuildGroupIndex(int groupid) {
            // The index is the position in m_tblGuildGroup, which follows table enumeration order;
            // -1 when absent or when the list is empty.
            if (m_tblGuildGroup == null || m_tblGuildGroup.Count == 0) {
                return -1;
            }
            for (int i = 0; i < m_tblGuildGroup.Count; i++) {
                if (m_tblGuildGroup[i].groupId == groupid) return i;
            }
            return -1;
        }


        public TblGroupData GetGuildTblGroupData(int groupId) {
            if (m_tblGuildGroup == null || m_tblGuildGroup.Count == 0) return null;

            for (int i = 0; i < m_tblGuildGroup.Count; i++) {
                if (m_tblGuildGroup[i].groupId == groupId) return m_tblGuildGroup[i];
            }

            return null;
        }

        /// <summary>
        /// Parses every group row into a TblGroupData and files it into tblGroupDic and the type
        /// lists; it also counts NormalType rows into UIPVMChaptersNum.
        /// </summary>
        private void initTblCopy()
        {
            UIPVMChaptersNum = 0;
            int[] copyIds;
            string[] copySrt, objField;
            sGroupTargetReward rewardData = new sGroupTargetReward();
            List<sGroupTargetReward> rewards;
            TblGroupData tblData;
            StrucCTblGroup val;
            // Enumerates the loaded group table directly; the order of every list filled below
            // follows this enumeration.
            Dictionary<int, StrucCTblGroup>.Enumerator enumor = tablemgr.Instance.g_oTblGroup.m_hTblGroup.GetEnumerator();
            int times;
            while(enumor.MoveNext())
            {
                val = enumor.Current.Value;
                if (val.m_nTypeID == (int)eGroupType.NormalType) UIPVMChaptersNum++;
                tblData = new TblGroupData();
                tblData.groupId = val.m_nGroupID;
                tblData.name = val.m_strName;
                tblData.description = val.m_strDescription;
                tblData.typeId = val.m_nTypeID;
                tblData.openCondStr = val.m_strOpenCond;
                // Quotes are stripped first. A '|' marks an inclusive id range, so '20|39' expands
                // to the 20 ids 20 through 39; both bounds must parse as ints.
                string str = val.m_strCopyID.Replace("\"", "");
                if (str.Contains("|"))
                {
                    //20|39
                    string[] bounds = str.Split('|');
                    int firstId = int.Parse(bounds[0]);
                    int lastId = int.Parse(bounds[1]);
                    copySrt = new string[lastId - firstId + 1];
                    for (int k = firstId; k <= lastId; k++)
                    {
                        copySrt[k - firstId] = k.ToString();
                    }
                }
                else
                {
                    // Without '|', the last character is dropped as a trailing separator and the
                    // rest is split on commas: '101,102,' becomes 101 and 102.
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    copySrt = str.Split(',');

                }

                copyIds = new int[copySrt.Length];
                for (int i = 0; i < copySrt.Length; i++)
                {
                    // Empty segments are skipped, but their slot stays 0 in copyIds because the
                    // array is sized to the segment count.
                    if (copySrt[i] == "") continue;
                    copyIds[i] = int.Parse(copySrt[i]);
                }
                tblData.copyIds = copyIds;
                times = 0;
                // '0' means no target rewards and leaves tblData.rewards unset. Otherwise entries
                // are '|'-separated 'stars;rewardId' pairs, and num is the gap from the previous
                // threshold: '3;500|6;501|9;502' gives nums 3, 3 and 3.
                if (val.m_strTargetReward != "0")
                {
                    copySrt = val.m_strTargetReward.Replace("\"", "").Split('|');
                    rewards = new List<sGroupTargetReward>();
                    for (int i = 0; i < copySrt.Length; i++)
                    {
                        objField = copySrt[i].Split(';');
                        rewardData.starNum = int.Parse(objField[0]);
                        rewardData.rewardId = int.Parse(objField[1]);
                        rewardData.num = rewardData.starNum - times;
                        rewards.Add(rewardData);
                        times = rewardData.starNum;
                    }
                    tblData.rewards = rewards;
                }
                // Elite rewards use the same format, but num is the full star threshold rather
                // than the gap: '3;500|6;501' gives nums 3 and 6. Null, empty or '0' leaves
                // elitrewards unset.
                if (!string.IsNullOrEmpty(val.m_strElitTargetReward))
                {
                    if (val.m_strElitTargetReward != "0")
                    {
                        copySrt = val.m_strElitTargetReward.Replace("\"", "").Split('|');
                        rewards = new List<sGroupTargetReward>();
                        for (int i = 0; i < copySrt.Length; i++)
                        {
                            objField = copySrt[i].Split(';');
                            rewardData.starNum = int.Parse(objField[0]);
                            rewardData.rewardId = int.Parse(objField[1]);
                            rewardData.num = rewardData.starNum;
                            rewards.Add(rewardData);
                            times = rewardData.starNum;
                        }
                        tblData.elitrewards = rewards;
                    }
                }
                if (val.m_nTypeID == (int)eGroupType.GuildBossType) m_tblGuildGroup.Add(tblData);

                if (val.m_nTypeID == (int)eGroupType.GuildChallengeBossType) m_tblGuildChallengeGroup.Add(tblData);

                // Every row goes into tblGroupDic whatever its type. Group ids must be unique,
                // because Dictionary.Add throws ArgumentException on a repeated key.
                tblGroupDic.Add(val.m_nGroupID, tblData);

                if (val.m_nTypeID == (int)eGroupType.NormalType)
                    m_copyList.Add(tblData);
                if (val.m_nTypeID == (int)eGroupType.ExperienceType || val.m_nTypeID == (int)eGroupType.MoneyType
                    || val.m_nTypeID == (int)eGroupType.MillionArenaType)
                    m_tblResourceGroup.Add(tblData);
            }
        }

        /// <summary>
        /// 获取普通副本列表
        /// </summary>
        /// <returns></returns>
        public List<TblGroupData> GetCopyList()
        {
            return m_copyList;
        }




        /// <summary>
        /// Copies monster scaling rows into tblMonsterGroupAddDic, skipping null rows and creating
        /// each group's list on first use.
        /// </summary>
        private void initTblMonsterGroupAdd()
        {
            MonsterGroupAddData monsterGroupAddData;
            Dictionary<int, List<StrucCTblMonsterGroupAdd>>.Enumerator enumor = tablemgr.Instance.g_oTblMonsterGroupAdd.m_hTblMonsterGroupAdd.GetEnumerator();
            while (enumor.MoveNext())
            {
                int id = enumor.Current.Key;//组ID                
                List<StrucCTblMonsterGroupAdd> list = enumor.Current.Value;//组里的条目
                for (int i = 0; i < list.Count; i++)
                {
                    StrucCTblMonsterGroupAdd data = list[i];
                    if (data == null)
                    {
                        continue;
                    }
                    monsterGroupAddData = new MonsterGroupAddData();
                    monsterGroupAddData.groupId = id;
                    monsterGroupAddData.headCount = data.m_nHeadCount;
                    monsterGroupAddData.commonAttack = data.m_nAttackParam;
                    monsterGroupAddData.commonDefence = data.m_nDefenceParam;
                    monsterGroupAddData.HpParam = data.m_nHPParam;
                    if (!tblMonsterGroupAddDic.ContainsKey(id)) tblMonsterGroupAddDic.Add(id, new List<MonsterGroupAddData>());
                    tblMonsterGroupAddDic[id].Add(monsterGroupAddData);
                }
            }
        }

        /// <summary>
        /// 获取资源副本的Copy
        /// </summary>
        /// <param name="eType"></param>
        /// <returns></returns>
        public int[] GetCopysByType(eGroupType eType)
        {
            // Returns the stored copy id array of the first resource group with the requested
            // type, or null when none matches.
            for (int i = 0; i < m_tblResourceGroup.Count; i++)
            {
                if (m_tblResourceGroup[i].typeId == (int)eType)
                    return m_tblResourceGroup[i].copyIds;
            }
            return null;
        }


        /// <summary>
        /// Finds the scaling row for a group and head count, which defaults to 1; returns null when
        /// the group or that head count is absent.
        /// </summary>
        public MonsterGroupAddData GetMonsterAddByGroup(int groupId, int headCount = 1)
        {
            if (!tblMonsterGroupAddDic.ContainsKey(groupId)) return null;
            List<MonsterGroupAddData> tmpList = tblMonsterGroupAddDic[groupId];
            foreach (MonsterGroupAddData gData in tmpList)
            {
                if (gData != null && gData.headCount == headCount)
                    return gData;
            }
            return null;
        }

        /// <summary>
        /// 取关卡组类型
        /// </summary>
        /// <param name="gid"></param>
        /// <returns></returns>
        public int GetGroupType(int gid)
        {
            // Rebuilds the parsed table when it is empty. The group id is expected to exist in the
            // table, because the looked-up value's typeId is read directly.
            if (tblGroupDic == null || tblGroupDic.Count == 0)
                initTblCopy();

            TblGroupData gdata;
            tblGroupDic.TryGetValue(gid, out gdata);

            return gdata.typeId;
        }

        public void GetTblGroup(int gid, out TblGroupData outdata)
        {
            if (tblGroupDic == null || tblGroupDic.Count == 0)
                initTblCopy();

            // outdata is null when the group id is absent.
            tblGroupDic.TryGetValue(gid, out outdata);
        }

        /// <summary>
        /// Reads the raw table row instead of the parsed data and expects a comma list with a
        /// trailing separator; empty segments keep 0 in the returned array.
        /// </summary>
        public void GetCopyIds(int gid, out int[] ids)
        {
            StrucCTblGroup tgroup = tablemgr.Instance.g_oTblGroup.Get(gid);
            string ss = tgroup.m_strCopyID.Replace("\"", "");
            if (ss.Length > 0)
                ss = ss.Substring(0, ss.Length - 1); //此处的String的最后一个是逗号
            string[] copySrt = ss.Split(',');
            int[] copyIds = new int[copySrt.Length];
            for (int i = 0; i < copySrt.Length; i++)
            {
                if (copySrt[i] == "")
                    continue;
                copyIds[i] = int.Parse(copySrt[i]);
            }

            ids = copyIds;
        }

        /// <summary>
        /// 获取所有的副本id
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="idlist"></param>
        public void GetCopyIds(int gid, out List<int> idlist)
        {
            // List version of the same parsing. It uses TryParse and leaves out ids that are 0 or
            // fail to parse, so the list can be shorter than the segment count.
            StrucCTblGroup tgroup = tablemgr.Instance.g_oTblGroup.Get(gid);
            string ss = tgroup.m_strCopyID.Replace("\"", "");
            if (ss.Length > 0)
                ss = ss.Substring(0, ss.Length - 1); //此处的String的最后一个是逗号
            string[] copySrt = ss.Split(',');
            List<int> copyIds = new List<int>();
            for (int i = 0; i < copySrt.Length; i++)
            {
                if (copySrt[i] == "")
                    continue;
                int copyid = 0;
                int.TryParse(copySrt[i], out copyid);
                if (copyid != 0)
                {
                    copyIds.Add(copyid);
                }
            }

            idlist = copyIds;
        }
        
        /// <summary>
        /// Given the copy just played, returns the next copy id and puts its group in newGid; 0
        /// means there is no next copy. Elite and nightmare groups stop at their last copy. Other
        /// groups continue into gid + 1 when that group is in the table and the scene directory
        /// reports it.
        /// </summary>
        public int GetNextCopyId(int gid, int copyid, out int newGid)
        {
            newGid = gid;
            TblGroupData tdata;
            tblGroupDic.TryGetValue(gid, out tdata);
            if (tdata == null) return 0;

            int type = GetGroupType(gid);

            // Example: group 5 has copies [501, 502, 503]. Copy 503 is last, so a normal group
            // moves on to group 6, if it exists and is reported, and returns its first copy with
            // newGid set to 6.
            if (copyid == tdata.copyIds[tdata.copyIds.Length - 1])
            {
                if (type == (int)eGroupType.Elite || type == (int)eGroupType.NightmareType) //精英类型的到最后了
                {
                    return 0;
                }
                else
                {
                    tblGroupDic.TryGetValue(gid + 1, out tdata);
                    if (tdata == null) return 0;
                    else if (!dirInfo.GetHasPvmGroup(gid + 1))
                        return 0;
                    else
                    {
                        newGid = gid + 1;
                        return tdata.copyIds[0];
                    }
                }              
            }
            //寻找下一个要打的副本，由于副本不是顺序打所以才这样
            int nextCopyID = 0;
            // Searches every position except the last, which was handled above; copy 502 gives
            // 503. A copyid that is not in the group leaves 0.
            for (int i = 0, max = tdata.copyIds.Length; i < max-1; i++)
            {
                if (tdata.copyIds[i] == copyid)
                {
                    nextCopyID = tdata.copyIds[i+1];
                    break;
                }
            }
            
            // A next id is returned only when the scene directory has copy info for it; otherwise
            // the result is 0.
            if (nextCopyID != 0)
            {
                sCopyInfo copyData = null;
                dirInfo.GetPvmCopyInfo(gid, nextCopyID, out copyData);
                if (copyData == null)
                {
                    return 0;
                }
            }
            return nextCopyID;
        }
        /// <summary>
        /// True when copyid is the group's last copy or when the group is missing; gdata receives
        /// the table row, or null.
        /// </summary>
        public bool IsCurrentGroupFinallyCopy(int gid, int copyid,ref TblGroupData gdata)
        {
            tblGroupDic.TryGetValue(gid, out gdata);
            if (gdata == null)
            {
                return true;
            }
            int type = GetGroupType(gid);
            if (copyid == gdata.copyIds[gdata.copyIds.Length - 1])
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取布阵副本组id
        /// </summary>
        /// <returns></returns>
        public int GetLevelTeamGrounpID()
        {
            // Returns the first ArrayType group in dictionary enumeration order, or
            // GlobleDefine.Invaild when there is none.
            if(tblGroupDic != null)
            {
                  Dictionary<int, TblGroupData>.Enumerator enumor = tblGroupDic.GetEnumerator();
                   while(enumor.MoveNext())
                {
                      TblGroupData gdata = enumor.Current.Value;
                      if(gdata.typeId == (int)eGroupType.ArrayType)
                      {
                          return gdata.groupId;
                      }
                  }
             }
            return GlobleDefine.Invaild;
        }
        /// <summary>
        /// 获取离线PK副本id和副本组id
        /// </summary>
        public void GetOfflinePkCopyID(out int CopyID, out int GroupID)
        {
            // Both outputs default to 0, so a missing OfflinePK group, or one without copies,
            // yields 0 and 0.
            CopyID = 0;
            GroupID = 0;
            if (tblGroupDic != null)
            {
                Dictionary<int, TblGroupData>.Enumerator enumor = tblGroupDic.GetEnumerator();
                while (enumor.MoveNext())
                {
                    TblGroupData gdata = enumor.Current.Value;
                    if (gdata.typeId == (int)eGroupType.OfflinePK)
                    {
                        if (gdata.copyIds != null && gdata.copyIds.Length > 0)
                        {
                            CopyID = gdata.copyIds[0];//只有一个copy
                            GroupID = gdata.groupId;
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取离线PK英雄战副本id和副本组id
        /// </summary>
        public void GetOfflinePkHeroWarCopyID(out int CopyID, out int GroupID)
        {
            // Same search as GetOfflinePkCopyID, but for OfflinePkHeroWar groups.
            CopyID = 0;
            GroupID = 0;
            if (tblGroupDic != null)
            {
                Dictionary<int, TblGroupData>.Enumerator enumor = tblGroupDic.GetEnumerator();
                while (enumor.MoveNext())
                {
                    TblGroupData gdata = enumor.Current.Value;
                    if (gdata.typeId == (int)eGroupType.OfflinePkHeroWar)
                    {
                        if (gdata.copyIds != null && gdata.copyIds.Length > 0)
                        {
                            CopyID = gdata.copyIds[0];//只有一个copy
                            GroupID = gdata.groupId;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Number of configured copies for the group; 0 when the group or its copy list is missing.
        /// </summary>
        public int GetTblCopyCountByGroupId(int gid)
        {
            TblGroupData gdata = GetGroupData(gid);
            if (gdata == null)
                return 0;
            if (gdata.copyIds == null)
                return 0;
            return gdata.copyIds.Length;
        }

        public int[] GetTblCopyByGroupId(int gid)
        {
            TblGroupData gdata = GetGroupData(gid);
            if (gdata == null)
                return null;
            if (gdata.copyIds == null)
                return null;
            return gdata.copyIds;
        }

        /// <summary>
        /// Returns null for an unknown group id; unlike GetGroupType, it does not rebuild an empty
        /// table.
        /// </summary>
        public TblGroupData GetGroupData(int gid)
        {
            TblGroupData gdata;
            tblGroupDic.TryGetValue(gid, out gdata);
            return gdata;
        }

        /// <summary>
        /// Fetches DataLayer.Instance.sceneDirInfo on first use and caches it; a null result is
        /// fetched again on the next access.
        /// </summary>
        private SceneDirInfoData dirInfo
        {
            get
            {
                if (m_dirInfo != null) return m_dirInfo;
                return m_dirInfo = DataLayer.Instance.sceneDirInfo;
            }
        }



        /// <summary>
        /// 根据副本分类（精英，噩梦）获取详细的副本
        /// </summary>
        /// <param name="typeID">Tbl_Group typeID这个字段</param>
        /// <returns></returns>
        public List<int> GetGroupIDByTypeID(int typeID)
        {
            // Reads the raw table rather than tblGroupDic, and refills the shared groupIdByTypeId
            // list. The returned list is that same instance, so a later call replaces what an
            // earlier caller still holds.
            groupIdByTypeId.Clear();
            Dictionary<int, StrucCTblGroup>.Enumerator enumor = tablemgr.Instance.g_oTblGroup.m_hTblGroup.GetEnumerator();
            while (enumor.MoveNext())
            {
                if (enumor.Current.Value.m_nTypeID == typeID)
                {
                    groupIdByTypeId.Add(enumor.Current.Value.m_nGroupID);
                }
            }

            return groupIdByTypeId;
        }
    }
}
