/*
 * Builds and serves per-scene stage configuration grouped by copy. ParseCopyStageData and
 * ParseStageDoorInfo turn the copy, placement, entity-group and door tables into CopyStageData
 * entries in m_dictCopyData. LoadStageInfo layers per-part XML files onto a scene, and
 * LoadCopyData can instead fill that dictionary from a CopyStageData binary. Initialize must run
 * before any of these because it creates m_dictCopyData, and every stage lookup scans all copies
 * and returns the first hit. Serialize and Deserialize move only the NPC lists in
 * m_dictStageNpcInfo through the DataLayer stream, while SerializeSingle writes each copy to its
 * own binary.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Tableload;
using System.IO;
using GameData;

namespace GameData
{
    /// <summary>
    /// Overrides the StaticData lifecycle hooks. LoadGameData and the parse methods it calls depend
    /// on Initialize having run first, because they add to m_dictCopyData without ever creating it.
    /// </summary>
    public class SceneConfigData : StaticData
    {
        //关卡配置数据
        //关卡批次数据 + 数量
        //预加载数据
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, List<ObjInfo>> m_dictStageNpcInfo; //每个场景所对应的NPC数据
        public static string strCombinName = "Static";

        /// <summary>
        /// Backing field for HeroInCityPos; in this class only that property's setter assigns it.
        /// </summary>
        LVector3 m_vecHeroInCityPos; //主角在大厅所在位置
        /// <summary>
        /// Copy ID to CopyStageData. Initialize creates it, and ParseCopyStageData,
        /// ParseStageDoorInfo and LoadStageInfo add to it. LoadCopyData may clear it so that only
        /// one loaded copy remains. The lookups stop at the first copy whose tables contain a
        /// stage, so a stage ID is expected to belong to a single copy.
        /// </summary>
        public Dictionary<int, CopyStageData> m_dictCopyData;

        public static readonly string PVP_Offline_Pos = "OffLine_Pos";
        public static readonly string PVP_Default_Pos = "DefaultPos";

    #region Serial and Deserialize Function
        /// <summary>
        /// Writes m_dictStageNpcInfo in this layout: an Int32 entry count, or -1 for a null
        /// dictionary. Each entry then gets its Int32 key and an Int32 list count, or -1 for a null
        /// list. Each list slot gets a bool presence flag, and when true the element's runtime type
        /// full name followed by the element's own Serialize output. For example {5: [a, null]}
        /// writes 1, 5, 2, true, a's type name, a's payload, false. Deserialize reads exactly this
        /// layout, so the two must change together.
        /// </summary>
        public override void Serialize()
        {
            System.IO.BinaryWriter stream = DataLayer.Instance.GetStreamWriter();
            // With no writer available nothing is written at all, not even the -1 marker for a
            // null dictionary.
            if (stream == null)
                return;


            if (m_dictStageNpcInfo != null)//NPC information 
            {
                stream.Write(m_dictStageNpcInfo.Count);
                foreach (KeyValuePair<int, List<ObjInfo>> info in m_dictStageNpcInfo)
                {
                    stream.Write(info.Key);
                    if (info.Value != null)
                    {
                        stream.Write(info.Value.Count);
                        for (int i = 0; i < info.Value.Count; i++)
                        {
                            if (info.Value[i] != null)
                            {
                                stream.Write(true);
                                // The concrete type name is stored so Deserialize can recreate
                                // subclasses of ObjInfo through Type.GetType and
                                // Activator.CreateInstance.
                                DataUtil.Write(stream, info.Value[i].GetType().FullName);
                                info.Value[i].Serialize(stream);
                            }
                            else
                            {
                                stream.Write(false);
                            }
                        }
                    }
                    else
                    {
                        // -1 marks a null list, while an empty list writes a count of 0, so the
                        // two stay distinct after a round trip.
                        stream.Write(-1);
                    }
                }
            }
            else
            {
                stream.Write(-1);
            }

        }

        /// <summary>
        /// Reads the layout written by Serialize from the DataLayer reader. A top-level count of -1
        /// leaves m_dictStageNpcInfo as it was. Any other count replaces it with a new dictionary
        /// presized to that count. A list count of -1 stores a null list under the key, and a false
        /// presence flag stores a null element, so both shapes survive the round trip.
        /// </summary>
        public override void Deserialize()
        {
            System.IO.BinaryReader stream = DataLayer.Instance.GetStreamReader();
            // NPC information
            int npcListCount = stream.ReadInt32();
            if (npcListCount != -1)
            {
                m_dictStageNpcInfo = new Dictionary<int, List<ObjInfo>>(npcListCount);
                for (int i = 0; i < npcListCount; i++)
                {
                    int dictKey = stream.ReadInt32();

                    List<ObjInfo> objInfoList = null;
                    int CountObjInfo = stream.ReadInt32();
                    if (CountObjInfo != -1)
                    {
                        objInfoList = new List<ObjInfo>();
                        for (int j = 0; j < CountObjInfo; j++)
                        {
                            ObjInfo getObjInfo = null;
                            if (stream.ReadBoolean() == true)
                            {
                                string strObjType = DataUtil.ReadString(stream);
                                // Type.GetType with a full name and no assembly only finds types
                                // in the calling assembly or mscorlib. The payload carries no
                                // length, so a type name that no longer resolves cannot be
                                // skipped.
                                Type getType = Type.GetType(strObjType);
                                if (getType != null)
                                {
                                    getObjInfo = Activator.CreateInstance(getType) as ObjInfo;
                                    // The new instance reads its payload straight from the shared
                                    // reader. It must consume exactly the bytes its own Serialize
                                    // wrote, or every field read after it is misaligned.
                                    getObjInfo.Deserialize(stream);
                                }
                                else
                                {
                                    throw new InvalidDataException("Unknown object type: " + strObjType);
                                }
                            }
                            objInfoList.Add(getObjInfo);
                        }
                    }

                    // Add throws if the stream holds the same key twice. Serialize never writes
                    // such a stream because it enumerates a dictionary.
                    m_dictStageNpcInfo.Add(dictKey, objInfoList);
                }
            }

            // Reached on both paths, including when the top-level count was -1 and nothing else
            // was read.
            Deserialize_End();
        }
#endregion
#region attribute
        public int CurMonsterNum { get; set; }

        public int CurBigBossNum { get; set; }

        public int CurLittleBossNum { get; set; }

        public LVector3 HeroInCityPos { get { return m_vecHeroInCityPos; } set { m_vecHeroInCityPos = value; } }
#endregion

        /// <summary>
        /// Only creates the empty copy dictionary and always reports success. It must run before
        /// LoadGameData, LoadCopyData or any lookup, because all of them use m_dictCopyData without
        /// a null check.
        /// </summary>
        public override bool Initialize()
        {
            m_dictCopyData = new Dictionary<int, CopyStageData>();
            return true;
        }

        /// <summary>
        /// Rebuilds everything from the tables: a fresh NPC dictionary, then copy scenes, then
        /// doors and entry vehicles, then NPCs. The two parse methods attach data to CopyStageData
        /// entries that either already exist or that they create. LoadStageNpcInfo needs the
        /// dictionary created just above it.
        /// </summary>
        public override void LoadGameData()
        {
            m_dictStageNpcInfo = new Dictionary<int, List<ObjInfo>>();
            ParseCopyStageData();

            ParseStageDoorInfo();
            LoadStageNpcInfo();
        }

        /// <summary>
        /// Ignores the shared stream used by Serialize and instead writes one binary per copy
        /// through CreateCopyStageData.
        /// </summary>
        public override void SerializeSingle(string bineryDir)
        {
            CreateCopyStageData(bineryDir);
        }

        /// <summary>
        /// For every copy, in this order: bind the output file under bineryDir, run the copy's own
        /// Initialize and LoadGameData, serialize, then save the stream. The CopyStageData object
        /// already holds dictStage and door data from the table parse; what its own LoadGameData
        /// adds is decided in that class.
        /// </summary>
        private void CreateCopyStageData(string bineryDir)
        {
            foreach (KeyValuePair<int, CopyStageData> pair in m_dictCopyData)
            {
                CopyStageData copyStageData = pair.Value;
                copyStageData.CreateBinery(bineryDir);
                copyStageData.Initialize();
                copyStageData.LoadGameData();
                copyStageData.Serialize();
                copyStageData.SaveStreamData();
            }
        }



        /// <summary>
        /// Loads one copy from its binary on demand, and does nothing if the ID is already present.
        /// On a successful load the whole dictionary is cleared first, so afterwards it holds only
        /// this copy, and stage lookups for any other copy return null. On a failed load the
        /// dictionary is left untouched.
        /// </summary>
        public void LoadCopyData(int CopyID)
        {
            if (m_dictCopyData.ContainsKey(CopyID))
                return;

            CopyStageData copyStageData = new CopyStageData(CopyID);
            var isSuccess = copyStageData.LoadBinery(true);
            if (isSuccess)
            {
                m_dictCopyData.Clear();
                m_dictCopyData.Add(CopyID, copyStageData);
            }
        }

        public override void Finalized()
        {
            // Only forwards to the base implementation; no state of this class is released here.
            base.Finalized();
        }

        /// <summary>
        /// Re-parses only the copy table into scene data after a table reload. Doors, entry
        /// vehicles and NPC lists are not rebuilt. A copy that receives a new dictStage loses any
        /// scene data LoadStageInfo had merged into its old one.
        /// </summary>
        public void OnReloadTbl()
        {
            ParseCopyStageData();
        }

        /// <summary>
        /// 预加载配置资源
        /// </summary>
        public void PreLoad(int nSceneID, int nLastSceneID, IPreLoad preload, eUseEnvir envir, MatchType matchType)
        {
            // Preloads in this order: the scene's own resources, the vehicles on the previous
            // scene's doors, the current scene's door templates and their vehicles, the vehicles
            // used to enter the scene, and the NPC templates. Every step skips a missing record,
            // but only missing door and NPC templates are logged. An unknown scene does not stop
            // the later steps.
            SceneInfo curStageInfo = GetStageInfo(nSceneID);
            if (curStageInfo != null)
            {
                curStageInfo.PreLoad(preload, envir, matchType);
            }

            // Door and vehicle templates are looked up with GetEntityTempByID, while NPCs go
            // through GetMonsterBuddyData on the same EntityTempData.
            EntityTempData entityTemp = DataLayer.Instance.entityTempData;

            List<ObjInfo> door;
            List<int> vehicleData;
            List<ObjInfo> npc;


            //上一个场景传送门交通工具
            if (nLastSceneID != 0)
            {
                // Only the vehicles of the previous scene's doors are preloaded, not the door
                // templates themselves. A nLastSceneID of 0 skips this step entirely.
                var lastDoorObjList = GetJumpPoint(nLastSceneID);
                if (lastDoorObjList != null)
                {
                    int count = lastDoorObjList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var doorObj = lastDoorObjList[i];
                        if (doorObj.jumpPointParam != null && doorObj.jumpPointParam.vehicleID != 0)
                        {
                            EntityTplData tpl = entityTemp.GetEntityTempByID(doorObj.jumpPointParam.vehicleID);
                            if (tpl != null)
                            {
                                tpl.PreLoad(preload, envir, matchType);
                            }
                        }
                    }
                }
            }


            //当前场景传送门交通工具
            door = GetJumpPoint(nSceneID);
            if (door != null)
            {
                int count = door.Count;
                int id = 0;
                for (int i = 0; i < count; i++)
                {
                    id = door[i].nTemplateID;
                    // A door whose template ID has no record is logged and skipped, so its vehicle
                    // is not preloaded either.
                    if (entityTemp.GetEntityTempByID(id) == null)
                    {
                        LSLog.LogError("door配置了不存在的模板ID:" + id);
                        continue;
                    }
                    entityTemp.GetEntityTempByID(id).PreLoad(preload, envir, matchType);

                    //预加载交通工具资源
                    if (door[i].jumpPointParam != null && door[i].jumpPointParam.vehicleID != 0)
                    {
                        EntityTplData tpl = entityTemp.GetEntityTempByID(door[i].jumpPointParam.vehicleID);
                        if (tpl != null)
                        {
                            tpl.PreLoad(preload, envir, matchType);
                        }
                    }
                }
            }

            // Entry vehicles come from door-table rows with door ID 0, which ParseStageDoorInfo
            // collects per stage.
            vehicleData = GetEnterCopyVehicleData(nSceneID);
            if (vehicleData != null)
            {
                for (int i = 0; i < vehicleData.Count; i++)
                {
                    EntityTplData tpl = entityTemp.GetEntityTempByID(vehicleData[i]);
                    if (tpl != null)
                    {
                        tpl.PreLoad(preload, envir, matchType);
                    }
                }
            }

            // GetStageNpcInfo always returns a list, possibly empty, so the loop needs no null
            // check. It rescans the whole NPC table on every call.
            npc = GetStageNpcInfo(nSceneID);
            int nCountNpc = 0;
            int npcId = 0;
            while (nCountNpc < npc.Count)
            {
                npcId = npc[nCountNpc].nTemplateID;
                if (entityTemp.GetMonsterBuddyData(npcId) == null)
                {
                    LSLog.LogError("Npc配置了不存在的模板ID:" + npcId);
                }
                else entityTemp.GetMonsterBuddyData(npcId).PreLoad(preload, envir, matchType);

                ++nCountNpc;
            }
        }

        /// <summary>
        /// Walks every part, batch and placement of the stage and returns the template ID of the
        /// first object whose nNetID equals m_pid. It returns 0 both for an unknown stage and for
        /// an unmatched PID, so a caller cannot tell either case from a real template ID of 0. If
        /// the same PID appears in several batches, dictionary enumeration order decides which one
        /// wins.
        /// </summary>
        public int GetTempIDByStageIDANDPID(int m_stageid, int m_pid)
        {
            SceneInfo m_stage = GetStageFromCopyData(m_stageid);

            if (m_stage == null)
                return 0;
            else
            {
                foreach (KeyValuePair<int, PartInfo> kvPart in m_stage.dictPart)
                {
                    foreach (KeyValuePair<int, StageBatch> kvBatch in kvPart.Value.dictStageBatch)
                    {
                        foreach (KeyValuePair<int, ObjInfo> kvObj in kvBatch.Value.dictEntityInfo)
                        {
                            if (kvObj.Value.nNetID == m_pid)
                            {
                                return kvObj.Value.nTemplateID;
                            }
                        }
                    }
                }
                return 0;
            }

        }

        /// <summary>
        /// Uses the same traversal as GetTempIDByStageIDANDPID but returns the placement itself. It
        /// returns null for an unknown stage or PID.
        /// </summary>
        public ObjInfo GetPlaceEntityObjInfo(int sceneId, int m_pid)
        {
            SceneInfo m_stage = GetStageFromCopyData(sceneId);
            if (m_stage == null)
                return null;
            else
            {
                foreach (KeyValuePair<int, PartInfo> kvPart in m_stage.dictPart)
                {
                    foreach (KeyValuePair<int, StageBatch> kvBatch in kvPart.Value.dictStageBatch)
                    {
                        foreach (KeyValuePair<int, ObjInfo> kvObj in kvBatch.Value.dictEntityInfo)
                        {
                            if (kvObj.Value.nNetID == m_pid)
                            {
                                return kvObj.Value;
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Sums the max life of every placement whose template's NPC type is NT_MainBoss or
        /// NT_Boss. Each placement counts separately, so a boss placed twice adds its life twice.
        /// For example, bosses with 5000 and 12000 life give 17000. An unknown stage or a missing
        /// EntityTempData gives 0.
        /// </summary>
        public long GetBossAllHpByStageID(int nStageID)
        {
            long nBossAllHp = 0;
            SceneInfo m_stage = GetStageFromCopyData(nStageID);

            if (m_stage == null)
                return 0;
            else
            {
                var entityTempData = DataLayer.Instance.entityTempData;
                if (entityTempData != null)
                {
                    int template = 0;
                    foreach (KeyValuePair<int, PartInfo> kvPart in m_stage.dictPart)
                    {
                        foreach (KeyValuePair<int, StageBatch> kvBatch in kvPart.Value.dictStageBatch)
                        {
                            foreach (KeyValuePair<int, ObjInfo> kvObj in kvBatch.Value.dictEntityInfo)
                            {
                                template = kvObj.Value.nTemplateID;
                                var entityType = entityTempData.GetHeroNpcType(template);
                                if (entityType == (int)NpcType.NT_MainBoss || entityType == (int)NpcType.NT_Boss)
                                {
                                    nBossAllHp += entityTempData.GetHeroMaxLife(template);
                                }
                            }
                        }
                    }
                }
                return nBossAllHp;
            }
        }

        #region 解析各表的数据
        /// 解析Copy表
        private void ParseCopyStageData()
        {
            // Builds scene data for every copy row. m_strAllRoom lists the copy's scene IDs
            // separated by ';'. Each scene gets a SceneInfo whose placements come from that
            // scene's PlaceEntity rows, grouped first by m_nPart into PartInfo and then by
            // m_nBatch into StageBatch. The collected scenes are then assigned to the copy's
            // CopyStageData, which is created when absent.
            Dictionary<int, StrucCTblCopy> dictCopyTbl = tablemgr.Instance.g_oTblCopy.m_hTblCopy;
            Dictionary<int, List<StrucCTblPlaceEntity>> dictStagePlaceEntity = tablemgr.Instance.g_oTblPlaceEntity.m_hTblPlaceEntity;
            Dictionary<int, List<StrucCTblEntityGroup>> dictEntityGroupTb1 = tablemgr.Instance.g_oTblEntityGroup.m_hTblEntityGroup;
            int nPlaceEntityNum = 0;
            PartInfo partInfo = null;
            StageBatch stageBatch = null;
            Dictionary<int, SceneInfo> dictSceneInfo = new Dictionary<int, SceneInfo>();


            foreach (KeyValuePair<int, StrucCTblCopy> kv in dictCopyTbl)
            {
                dictSceneInfo.Clear();
                int nCopyID = kv.Key;
                string[] maps = kv.Value.m_strAllRoom.Split(new char[] { ';' });
                for (int i = 0; i < maps.Length; i++)
                {
                    // Convert.ToInt32 throws FormatException on a non-numeric entry, including the
                    // empty entry produced by a trailing ';'. That exception aborts the whole
                    // parse.
                    int nSceneID = Convert.ToInt32(maps[i]);
                    SceneInfo sceneInfo = new SceneInfo();
                    sceneInfo.nStageID = nSceneID;

                    var stage = tablemgr.Instance.g_oTblStage.Get(sceneInfo.nStageID);
                    // isSecretScene is set true only for a Stage row whose m_nIsSecret is above 0.
                    // A scene missing from the Stage table keeps the SceneInfo default.
                    if (stage != null)
                        sceneInfo.isSecretScene = stage.m_nIsSecret > 0;

                    if (dictStagePlaceEntity.ContainsKey(nSceneID))
                    {
                        List<StrucCTblPlaceEntity> listStagePlaceEntity = dictStagePlaceEntity[nSceneID];
                        nPlaceEntityNum = listStagePlaceEntity.Count;
                        StrucCTblPlaceEntity oStagePlaceEntity;

                        for (int j = 0; j < nPlaceEntityNum; j++)
                        {
                            oStagePlaceEntity = listStagePlaceEntity[j];
                            // Parts and batches are created lazily on the first row that names
                            // them, so row order does not affect grouping.
                            if (sceneInfo.dictPart.ContainsKey(oStagePlaceEntity.m_nPart))
                            {
                                partInfo = sceneInfo.dictPart[oStagePlaceEntity.m_nPart];
                            }
                            else
                            {
                                partInfo = new PartInfo();
                                sceneInfo.dictPart.Add(oStagePlaceEntity.m_nPart, partInfo);
                            }

                            if (partInfo.dictStageBatch.ContainsKey(oStagePlaceEntity.m_nBatch))
                            {
                                stageBatch = partInfo.dictStageBatch[oStagePlaceEntity.m_nBatch];
                            }
                            else
                            {
                                // A batch takes its kill requirement and trigger parameters from
                                // the row that creates it. Those columns on later rows of the same
                                // batch are ignored.
                                stageBatch = new StageBatch();
                                stageBatch.nIndex = oStagePlaceEntity.m_nBatch;
                                stageBatch.bNeedKill = IntToBool(oStagePlaceEntity.m_nRequired.ToString());
                                stageBatch.paramBat.ParseParam(oStagePlaceEntity.m_nCondType, oStagePlaceEntity.m_nLastBatch, oStagePlaceEntity.m_strCondParam);
                                partInfo.dictStageBatch.Add(oStagePlaceEntity.m_nBatch, stageBatch);
                            }

                            ObjInfo objInfo = new ObjInfo();
                            objInfo.nNetID = oStagePlaceEntity.m_nPID;
                            objInfo.nTemplateID = oStagePlaceEntity.m_nTemplateID;
                            objInfo.colorSeq = oStagePlaceEntity.m_nColorSeq;
                            //解析常驻组相关的信息

                            if (oStagePlaceEntity.m_nSurviveGroupId > 0)
                            {
                                // Searches the named entity group for this PID and copies the
                                // revive settings of the first matching member. If the group
                                // exists but lacks the PID, cEntityGroupData stays unset without a
                                // log entry; only a missing group is logged.
                                if (dictEntityGroupTb1.ContainsKey(oStagePlaceEntity.m_nSurviveGroupId))
                                {
                                    for (int n = 0; n < dictEntityGroupTb1[oStagePlaceEntity.m_nSurviveGroupId].Count; n++)
                                    {
                                        if (dictEntityGroupTb1[oStagePlaceEntity.m_nSurviveGroupId][n].m_npid == oStagePlaceEntity.m_nPID)
                                        {
                                            objInfo.cEntityGroupData = new EntityGroup();
                                            objInfo.cEntityGroupData.SurviveGroupId = oStagePlaceEntity.m_nSurviveGroupId;
                                            objInfo.cEntityGroupData.SurviveSkillId = dictEntityGroupTb1[oStagePlaceEntity.m_nSurviveGroupId][n].m_nReviveSkillId;
                                            objInfo.cEntityGroupData.GroupType = dictEntityGroupTb1[oStagePlaceEntity.m_nSurviveGroupId][n].m_nGroupType;
                                            // The table wait time is scaled by
                                            // LSDefine.LS_FRAME_RATE. The born delays below use
                                            // the same rate for FrameCast.
                                            objInfo.cEntityGroupData.WaitReviveTime = dictEntityGroupTb1[oStagePlaceEntity.m_nSurviveGroupId][n].m_nWaitReviveTime * LSDefine.LS_FRAME_RATE;
                                            break;
                                        }

                                    }
                                }
                                else
                                {
                                    LSLog.LogError("StrucCTblSurviveGroup not find Entity Group Id" + oStagePlaceEntity.m_nSurviveGroupId);
                                }

                            }



                            objInfo.nType = oStagePlaceEntity.m_nType;
                            objInfo.nMinDiff = oStagePlaceEntity.m_nMINDiff;
                            objInfo.nMaxDiff = oStagePlaceEntity.m_nMAXDiff;
                            objInfo.bNeedKilled = IntToBool(oStagePlaceEntity.m_nRequiredDead.ToString());
                            // int.Parse throws on an empty or non-numeric m_strKeepWhilePartNum,
                            // so this column must always hold a number.
                            objInfo.nKeepWhileSwitchPartNum = int.Parse(oStagePlaceEntity.m_strKeepWhilePartNum);
                            objInfo.vecPos = LSDataHelper.U3DVector2LSVector(ParseVec(oStagePlaceEntity.m_strStartPos, ','));
                            objInfo.bFaceRight = IntToBool(oStagePlaceEntity.m_nDirection.ToString());


                            // The extend action comes from the Buddy table when the template ID
                            // has a row there. Otherwise strExtenAction keeps its default.
                            if (tablemgr.Instance.g_oTblBuddy.m_hTblBuddy.ContainsKey(oStagePlaceEntity.m_nTemplateID))
                                objInfo.strExtenAction = tablemgr.Instance.g_oTblBuddy.m_hTblBuddy[oStagePlaceEntity.m_nTemplateID].m_strExtendAction;
                            //出生位置配置
                            string[] actParams = oStagePlaceEntity.m_strActParam.Split(new char[] { '|' });
                            // ActParam, EndPos and DelayTime are parallel '|'-separated lists.
                            // Entry k of each list forms one BornParam.
                            string[] ssEndPos = oStagePlaceEntity.m_strEndPos.Split(new char[] { '|' });
                            string[] delayTimes = oStagePlaceEntity.m_strDelayTime.Split(new char[] { '|' });

                            // A length mismatch is only logged. The loop below still runs to the
                            // ActParam length and indexes the other two arrays with the same k, so
                            // both must be at least that long.
                            if (actParams.Length != ssEndPos.Length || actParams.Length != delayTimes.Length)
                            {
                                LSLog.LogError("StrucCTblPlaceEntity SceneID:" + nSceneID + " PID:" + objInfo.nNetID + " 配置参数个数不统一" + "ActParam :" + actParams.Length + "EndPos" + ssEndPos.Length + "DelayTime" + delayTimes.Length);
                            }

                            int nLen = actParams.Length;
                            for (int k = 0; k < nLen; k++)
                            {
                                string sTemp = actParams[k];
                                BornParam mBornParam = new BornParam();
                                // Every BornParam of the object shares the same born type from
                                // m_nActType. Only the action, end position and delay vary per
                                // entry.
                                mBornParam.typeBorn = BornParam.ParseType(oStagePlaceEntity.m_nActType);
                                mBornParam.actBorn = mBornParam.ParseCommonAction(sTemp);

                                sTemp = ssEndPos[k];
                                mBornParam.VecEndPos = LSDataHelper.ParseVec(sTemp, ',');

                                sTemp = delayTimes[k];
                                // Delays are configured in milliseconds and converted to seconds
                                // before FrameCast, so "500" becomes 0.5f. float.Parse uses the
                                // current culture, so the decimal separator follows the machine
                                // setting.
                                float fDelayTime = float.Parse(sTemp) / 1000f;
                                mBornParam.fDelayTime = new FrameCast(fDelayTime, LSDefine.LS_FRAME_RATE);

                                objInfo.listBornParam.Add(mBornParam);
                            }


                            //唤醒
                            objInfo.awakeParam.ParseParam(oStagePlaceEntity.m_nAwarkType, oStagePlaceEntity.m_strAwarkTypeParam);


                            //死亡
                            objInfo.deadParam.ParseParam(oStagePlaceEntity.m_nDeadType, oStagePlaceEntity.m_strDeadTypeParam);


                            // 阵营
                            objInfo.eMyCamp = (eCampKind)oStagePlaceEntity.m_nCamp;


                            // 落点
                            if (!string.IsNullOrEmpty(oStagePlaceEntity.m_strLocationDrop))
                            {
                                // A drop location is created only when the column is non-empty.
                                // Otherwise locationDropParam keeps its default.
                                objInfo.locationDropParam = new LocationDropParam();
                                objInfo.locationDropParam.ParseParam(oStagePlaceEntity.m_strLocationDrop);
                            }
                            //进度条产生的事件
                            objInfo.mBornParamEventStr = oStagePlaceEntity.m_strEvent;
                            // The raw event text is kept on the object as well as being parsed
                            // into a fresh collection.
                            objInfo.eventCollection = new BornParamEventCollection();
                            objInfo.eventCollection.ParseBornEvent(objInfo.mBornParamEventStr);

                            // Leaves the push limits at their defaults when the column is empty.
                            ParsePushMoveLimit(objInfo, oStagePlaceEntity.m_strPushMoveLimit);

                            // A PID repeated within the same batch keeps the first row and only
                            // logs the second. The same PID in different batches is allowed and
                            // stored in each.
                            if (partInfo.dictStageBatch[oStagePlaceEntity.m_nBatch].dictEntityInfo.ContainsKey((int)objInfo.nNetID))
                            {
                                LSLog.Log(LSLogTag.Config, "placeentity表 重复ID：" + objInfo.nNetID);
                            }
                            else
                                partInfo.dictStageBatch[oStagePlaceEntity.m_nBatch].dictEntityInfo.Add((int)objInfo.nNetID, objInfo);

                        }
                    }
                    // A stage ID listed twice in one copy keeps the first SceneInfo. The second
                    // one, already filled with placements, is dropped with a warning.
                    if (dictSceneInfo.ContainsKey(sceneInfo.nStageID) == true)
                    {
                        LSLog.LogWarning("配置了相同的StageID: " + sceneInfo.nStageID);
                        continue;
                    }
                    else
                    {
                        dictSceneInfo.Add(sceneInfo.nStageID, sceneInfo);
                    }
                }

                // An entry created earlier keeps its door and vehicle data; only its dictStage is
                // replaced.
                if (dictSceneInfo.Count > 0)
                {
                    CopyStageData copyStageData;
                    if (m_dictCopyData.TryGetValue(nCopyID, out copyStageData))
                    {
                        copyStageData.dictStage = dictSceneInfo;
                    }
                    else
                    {
                        copyStageData = new CopyStageData(nCopyID);
                        copyStageData.dictStage = dictSceneInfo;
                        m_dictCopyData.Add(nCopyID, copyStageData);
                    }
                }
            }
        }

        /// <summary>
        /// Parses "xMin,xMax|zMin,zMax" into fixed-point limits scaled by 10000 and truncated
        /// toward zero. For "-1,2|-5,0" this gives pushMoveLimitMin x -10000, z -50000 and
        /// pushMoveLimitMax x 20000, z 0. A segment without exactly two comma parts leaves that
        /// axis at 0. A value that fails float.TryParse also leaves its field at 0.
        /// </summary>
        private void ParsePushMoveLimit(ObjInfo objInfo, string str)
        {
            if (string.IsNullOrEmpty(str))
                return;
            //"-1,2|-5,0"
            objInfo.pushMoveLimitMin = default(LSVector);
            objInfo.pushMoveLimitMax = default(LSVector);
            // Quotes are stripped so a table cell written as a quoted string parses the same as a
            // bare one.
            str = str.Replace("\"", "");
            string[] txts = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries makes an input such as "|" produce no parts, which returns here
            // with the limits already reset.
            if (txts.Length == 0)
                return;
            if (txts.Length >= 1)
            {
                string[] rets = txts[0].Split(new char[] { ',' });
                if (rets.Length == 2)
                {
                    float val = 0f;
                    if (float.TryParse(rets[0], out val))
                    {
                        objInfo.pushMoveLimitMin.x = (long)(val * 10000);
                    }
                    if (float.TryParse(rets[1], out val))
                    {
                        objInfo.pushMoveLimitMax.x = (long)(val * 10000);
                    }
                }

            }

            if (txts.Length >= 2)
            {
                //z
                string[] rets = txts[1].Split(new char[] { ',' });
                if (rets.Length == 2)
                {
                    float val = 0f;
                    if (float.TryParse(rets[0], out val))
                    {
                        objInfo.pushMoveLimitMin.z = (long)(val * 10000);
                    }
                    if (float.TryParse(rets[1], out val))
                    {
                        objInfo.pushMoveLimitMax.z = (long)(val * 10000);
                    }
                }

            }

        }

        /// <summary>
        /// Thin wrapper around GetStageFromCopyData that returns null for a stage found in no copy.
        /// </summary>
        public SceneInfo GetStageInfo(int nStageID)
        {
            SceneInfo sceneInfo = GetStageFromCopyData(nStageID);
            if (sceneInfo != null)
            {
                return sceneInfo;
            }
            return null;
        }

        /// <summary>
        /// Returns null when either the stage or the part index is missing.
        /// </summary>
        public PartInfo GetPartInfo(int nStageID, int nPartIndex)
        {
            SceneInfo sceneInfo = GetStageInfo(nStageID);
            if (sceneInfo != null)
            {
                if (sceneInfo.dictPart.ContainsKey(nPartIndex))
                {
                    return sceneInfo.dictPart[nPartIndex];
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Merges a set of per-part XML files into one scene. The values of dict are file names
        /// loaded as strRootDir + value + ".xml"; its keys are not used. If the scene has no
        /// SceneInfo yet, one is created and registered under the copy that GetCopyByStageID
        /// reports, and that copy entry is created if needed. The method always returns true.
        /// Malformed XML or a failing numeric parse throws out of it and leaves the earlier files
        /// already applied.
        /// </summary>
        public bool LoadStageInfo(int nSceneID, string strRootDir, ref Dictionary<int, string> dict)
        {
            SceneInfo sceneInfo = GetStageInfo(nSceneID);
            if (sceneInfo == null)
            {
                //改Scene用的是编辑器
                int nCopyID = GetCopyByStageID(nSceneID);

                // GetCopyByStageID returns -1 when no copy lists the scene. In that case the new
                // SceneInfo is stored under a copy entry with ID -1.
                CopyStageData copyScene;
                if (!m_dictCopyData.TryGetValue(nCopyID, out copyScene))
                {
                    copyScene = new CopyStageData(nCopyID);
                    m_dictCopyData.Add(nCopyID, copyScene);
                }

                sceneInfo = new SceneInfo();
                if (copyScene.dictStage == null)
                    copyScene.dictStage = new Dictionary<int, SceneInfo>();
                // No copy held this scene ID, as GetStageInfo has just shown, so this Add cannot
                // meet a duplicate key.
                copyScene.dictStage.Add(nSceneID, sceneInfo);
            }

            #region 分段
            foreach (KeyValuePair<int, string> pair in dict)
            {
                string strTmp = ManagerLayer.Instance.dataLoader.LoadXmlFile(strRootDir + pair.Value + ".xml");
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strTmp);

                // Only a root element named Stage is processed. A file without one is skipped with
                // no log entry.
                XmlElement root = doc.SelectSingleNode("Stage") as XmlElement;
                PartInfo partInfo = null;
                if (root != null)
                {
                    // PartID selects the PartInfo to update. An existing part, for example one
                    // built from the PlaceEntity table, is updated in place so its batches
                    // survive; otherwise a new part is created.
                    int partID = int.Parse(root.GetAttribute("PartID"));
                    partInfo = GetPartInfo(nSceneID, partID);
                    if (partInfo == null)
                    {
                        partInfo = new PartInfo();
                        sceneInfo.dictPart.Add(partID, partInfo);
                    }

                    //基础
                    partInfo.nCopyID = int.Parse(root.GetAttribute("CopyID"));
                    // These three attributes are required. GetAttribute returns an empty string
                    // when an attribute is absent, and int.Parse then throws.
                    partInfo.nStageID = int.Parse(root.GetAttribute("StageID"));
                    partInfo.nPartID = int.Parse(root.GetAttribute("PartID"));
                    if (root.HasAttribute("MonsterSpeed"))
                    {
                        partInfo.nMonsterSpeed = int.Parse(root.GetAttribute("MonsterSpeed"));
                    }
                    // Attributes read without HasAttribute, such as BGM, become an empty string
                    // when absent instead of keeping the previous value.
                    partInfo.strBGMID = root.GetAttribute("BGM");
                    partInfo.strScene3DAudio = root.GetAttribute("Scene3DAudio");
                    partInfo.heroFootEffect = root.GetAttribute("HeroFootEffect");
                    partInfo.strBaseAssetID = root.GetAttribute("BaseAssetID");
                    partInfo.strPickAssetID = root.GetAttribute("PickDataAssetID");
                    partInfo.strCameraAssetID = root.GetAttribute("CameraAssetID");
                    if (root.HasAttribute("BossBGM"))
                    {
                        partInfo.strBossBGM = root.GetAttribute("BossBGM");
                    }
                    if (root.HasAttribute("AwarzBGM"))
                    {
                        partInfo.strAwardBGM = root.GetAttribute("AwarzBGM");
                    }
                    // LoseBGM has a fixed default that the LoseBGM attribute overrides. The other
                    // optional attributes keep whatever value the PartInfo already had.
                    partInfo.strLoseBGM = "RAU_ui_lose";
                    if (root.HasAttribute("LoseBGM"))
                    {
                        partInfo.strLoseBGM = root.GetAttribute("LoseBGM");
                    }
                    if (root.HasAttribute("SoundAmb"))
                    {
                        partInfo.strSoundAmb = root.GetAttribute("SoundAmb");
                    }
                    if (root.HasAttribute("NeedReadyUI"))
                    {
                        partInfo.bNeedReadyUI = IntToBool(root.GetAttribute("NeedReadyUI"));
                    }
                    if (root.HasAttribute("NeedCopyName"))
                    {
                        partInfo.bNeedCopyName = IntToBool(root.GetAttribute("NeedCopyName"));
                    }
                    if (root.HasAttribute("BossDropPoint"))
                    {
                        partInfo.vecBossDropPoint = ParseVec(root.GetAttribute("BossDropPoint"), ',');
                    }
                    if (root.HasAttribute("CanAttack"))
                    {
                        partInfo.bCanAttack = IntToBool(root.GetAttribute("CanAttack"));
                    }
                    if (root.HasAttribute("CanRunAndJump"))
                    {
                        partInfo.bCanFreeMove = IntToBool(root.GetAttribute("CanRunAndJump"));
                    }
                    if (root.HasAttribute("Buddy_Skill_Volume_Ratio"))
                    {
                        partInfo.buddy_skill_volume_ratio = float.Parse(root.GetAttribute("Buddy_Skill_Volume_Ratio"));
                    }
                    if (root.HasAttribute("CameraParamConfigID"))
                    {
                        partInfo.nCameraParamConfigId = int.Parse(root.GetAttribute("CameraParamConfigID"));
                    }
                    if (root.HasAttribute("OpenPush"))
                    {
                        partInfo.nOpenPush = int.Parse(root.GetAttribute("OpenPush"));
                    }

                    //主角流血闪烁
                    XmlElement 流血闪烁 = root.SelectSingleNode("HeroHurtColor") as XmlElement;
                    // Each hurt-colour node needs both TwinkleID and DurationTime, because the
                    // parse throws on the empty string returned for a missing attribute.
                    if (流血闪烁 != null)
                    {
                        partInfo.nHeroHurtTwinkleID = int.Parse(流血闪烁.GetAttribute("TwinkleID"));
                        partInfo.fHeroHurtTwinkleTime = float.Parse(流血闪烁.GetAttribute("DurationTime"));
                    }
                    XmlElement 怪物流血闪烁 = root.SelectSingleNode("MonsHurtColor") as XmlElement;
                    if (怪物流血闪烁 != null)
                    {
                        partInfo.nMonsHurtTwinkleID = int.Parse(怪物流血闪烁.GetAttribute("TwinkleID"));
                        partInfo.fMonsHurtTwinkleTime = float.Parse(怪物流血闪烁.GetAttribute("DurationTime"));
                    }
                    XmlElement xml_node_heroSpeed = root.SelectSingleNode("HeroMoveSpeed") as XmlElement;
                    if (xml_node_heroSpeed != null)
                    {
                        // Each speed is multiplied by the integer quotient of
                        // LSDefine.LS_TEN_THOUSAND_RATE and LSDefine.LS_THOUSAND_RATE. The walk
                        // bounds and camera bounds below use the same factor, so all of them stay
                        // on one scale.
                        partInfo.fHeroSpeedLeft = int.Parse(xml_node_heroSpeed.GetAttribute("Left")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.fHeroSpeedRight = int.Parse(xml_node_heroSpeed.GetAttribute("Right")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.fHeroSpeedUp = int.Parse(xml_node_heroSpeed.GetAttribute("Up")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.fHeroSpeedDown = int.Parse(xml_node_heroSpeed.GetAttribute("Down")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                    }
                    XmlElement xml_node_heroWalkBound = root.SelectSingleNode("CanWalkBound") as XmlElement;
                    if (xml_node_heroWalkBound != null)
                    {
                        partInfo.nWalkBoundLeft = int.Parse(xml_node_heroWalkBound.GetAttribute("left")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.nWalkBoundRight = int.Parse(xml_node_heroWalkBound.GetAttribute("right")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);

                        if (xml_node_heroWalkBound.HasAttribute("PushMapGap"))
                        {
                            string[] retValue = xml_node_heroWalkBound.GetAttribute("PushMapGap").Split(new char[] { ';' });
                            // PushMapGap separates its two numbers with ';', unlike the
                            // ','-separated vectors elsewhere. Any other part count resets the gap
                            // to zero.
                            if (retValue != null && retValue.Length == 2)
                            {
                                partInfo.vecPushMapGap.x = float.Parse(retValue[0]);
                                partInfo.vecPushMapGap.y = float.Parse(retValue[1]);
                            }
                            else
                            {
                                partInfo.vecPushMapGap = LVector2.zero;
                            }
                        }
                    }
                    XmlNodeList xml_node_list = root.SelectNodes("Animation") as XmlNodeList;
                    // The animation dictionary is replaced for each file of this part. An id
                    // repeated within one file keeps its first element.
                    partInfo.sceneAnimDatas = new Dictionary<int, SceneAnimData>(xml_node_list.Count);
                    foreach (XmlElement xml_node in xml_node_list)
                    {
                        SceneAnimData sceneAnimData = new SceneAnimData(xml_node);
                        if (!partInfo.sceneAnimDatas.ContainsKey(sceneAnimData.id))
                        {
                            partInfo.sceneAnimDatas.Add(sceneAnimData.id, sceneAnimData);
                        }
                    }

                    XmlElement xml_node_CameraBound = root.SelectSingleNode("CameraBound") as XmlElement;
                    if (xml_node_CameraBound != null)
                    {
                        partInfo.nCameraBoundLeft = Convert.ToInt32(xml_node_CameraBound.GetAttribute("left")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.nCameraBoundRight = Convert.ToInt32(xml_node_CameraBound.GetAttribute("right")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                    }
                    XmlElement xml_node_CameraOffset = root.SelectSingleNode("CameraOffset") as XmlElement;
                    if (xml_node_CameraOffset != null)
                    {
                        partInfo.nCameraLeftOffset = Convert.ToInt32(xml_node_CameraOffset.GetAttribute("left")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                        partInfo.nCameraRightOffset = Convert.ToInt32(xml_node_CameraOffset.GetAttribute("right")) * (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                    }
                    XmlElement xml_node_CameraInitPos = root.SelectSingleNode("CameraInitPos") as XmlElement;
                    if (xml_node_CameraInitPos != null)
                    {
                        partInfo.vecCameraInitPos = ParseVec(xml_node_CameraInitPos.GetAttribute("pos"), ',');

                    }
                    XmlElement xml_node_PassConditions = root.SelectSingleNode("PassConditions") as XmlElement;
                    if (xml_node_PassConditions != null)
                    {
                        XmlNodeList xml_node_Conditions = xml_node_PassConditions.SelectNodes("Condition");
                        if (xml_node_Conditions != null)
                        {
                            // A repeated condition key overwrites the earlier value through the
                            // indexer instead of throwing.
                            partInfo.PassConditions = new Dictionary<int, int>(xml_node_Conditions.Count);
                            foreach (XmlElement xml_node_Condition in xml_node_Conditions)
                            {
                                int key = Convert.ToInt32(xml_node_Condition.GetAttribute("key"));
                                int value = Convert.ToInt32(xml_node_Condition.GetAttribute("value"));
                                partInfo.PassConditions[key] = value;
                            }
                        }
                    }

                    XmlElement xml_SceneObjects = root.SelectSingleNode("SceneObjects") as XmlElement;
                    if (xml_SceneObjects != null)
                    {
                        // The show and hide list is replaced by each file that has a SceneObjects
                        // node, so the last such file decides it for this part.
                        partInfo.sceneObjectShowList = new List<SceneObjectShowOrHide>();
                        XmlNode objectResNode = xml_SceneObjects.SelectSingleNode("ObjectRes");
                        // Walks siblings from the first ObjectRes. Every following element is read
                        // as an ObjectRes, whatever its name. Siblings that are not elements,
                        // such as comments, are skipped.
                        for (; objectResNode != null; objectResNode = objectResNode.NextSibling)
                        {
                            XmlElement xml_node = objectResNode as XmlElement;
                            if (xml_node == null)
                                continue;
                            SceneObjectShowOrHide getObj = new SceneObjectShowOrHide();
                            getObj.strObjectRes = xml_node.GetAttribute("name");
                            getObj.bIsShow = IntToBool(xml_node.GetAttribute("show"));
                            partInfo.sceneObjectShowList.Add(getObj);
                        }
                    }



                    XmlElement xml_node_dynamicBg = root.SelectSingleNode("DynamicBg") as XmlElement;
                    if (xml_node_dynamicBg != null)
                    {
                        // DyBgData belongs to the scene, not the part. When several part files
                        // contain DynamicBg, the last one processed replaces the others.
                        sceneInfo.DyBgData = new DyBg_Data();
                        XmlElement LoopObj = xml_node_dynamicBg.SelectSingleNode("loopObject") as XmlElement;
                        if (LoopObj != null)
                        {
                            XmlNode loopObjNode = LoopObj.SelectSingleNode("object");
                            // Uses the same sibling walk as ObjectRes: every element after the
                            // first object is read as a loop object, whatever its name.
                            // MaxDistance, MoveEndPos, Speed and DelayTime are required, because
                            // float.Parse throws on the empty string returned for a missing
                            // attribute.
                            for (; loopObjNode != null; loopObjNode = loopObjNode.NextSibling)
                            {
                                XmlElement loopChildNode = loopObjNode as XmlElement;
                                if (loopChildNode == null)
                                    continue;
                                DyBgLoopObject loopObject = new DyBgLoopObject();

                                loopObject.fMaxMoveDis = float.Parse(loopChildNode.GetAttribute("MaxDistance"));

                                loopObject.fMoveEndPos = float.Parse(loopChildNode.GetAttribute("MoveEndPos"));

                                loopObject.fSpeed = float.Parse(loopChildNode.GetAttribute("Speed"));

                                loopObject.fDelayTime = float.Parse(loopChildNode.GetAttribute("DelayTime"));

                                if (loopChildNode.HasAttribute("UnitHeight"))
                                    loopObject.fUnitHeight = float.Parse(loopChildNode.GetAttribute("UnitHeight"));

                                if (loopChildNode.HasAttribute("IsMoveEndHide"))
                                {
                                    loopObject.bIsMoveEndHide = IntToBool(loopChildNode.GetAttribute("IsMoveEndHide"));
                                }

                                if (loopChildNode.HasAttribute("UnitHeightTimes"))
                                {
                                    loopObject.fUnitHeightTimes = float.Parse(loopChildNode.GetAttribute("UnitHeightTimes"));
                                }
                                if (loopChildNode.HasAttribute("IsInver"))
                                {
                                    loopObject.bIsInver = IntToBool(loopChildNode.GetAttribute("IsInver"));
                                }


                                loopObject.strMoveDir = loopChildNode.GetAttribute("MoveDir");


                                loopObject.strMesh = loopChildNode.GetAttribute("Mesh");

                                loopObject.bIsLoop = IntToBool(loopChildNode.GetAttribute("IsLoop"));

                                // Each element child adds its ObjectName attribute to
                                // listCommonRes. Non-element children such as text or comments are
                                // skipped.
                                XmlNode loopResNode = loopChildNode.FirstChild;
                                for (; loopResNode != null; loopResNode = loopResNode.NextSibling)
                                {
                                    XmlElement loopChildNode_ResChild = loopResNode as XmlElement;
                                    if (loopChildNode_ResChild == null)
                                        continue;
                                    string strRes = loopChildNode_ResChild.GetAttribute("ObjectName");
                                    loopObject.listCommonRes.Add(strRes);
                                }

                                sceneInfo.DyBgData.loopObject.Add(loopObject);
                            }
                        }

                        XmlElement NotLoopObj = xml_node_dynamicBg.SelectSingleNode("NotloopObject") as XmlElement;
                        if (NotLoopObj != null)
                        {
                            // Non-loop objects are read the same way but without MaxDistance,
                            // UnitHeight, UnitHeightTimes, IsLoop or IsMoveEndHide.
                            XmlNode notLoopObjNode = NotLoopObj.SelectSingleNode("object");
                            for (; notLoopObjNode != null; notLoopObjNode = notLoopObjNode.NextSibling)
                            {
                                XmlElement NotLoopObj_ChildNode = notLoopObjNode as XmlElement;
                                if (NotLoopObj_ChildNode == null)
                                    continue;
                                DyBgNotLoopObject notLoopObject = new DyBgNotLoopObject();

                                notLoopObject.fMoveEndPos = float.Parse(NotLoopObj_ChildNode.GetAttribute("MoveEndPos"));


                                notLoopObject.fSpeed = float.Parse(NotLoopObj_ChildNode.GetAttribute("Speed"));

                                notLoopObject.fDelayTime = float.Parse(NotLoopObj_ChildNode.GetAttribute("DelayTime"));

                                notLoopObject.strMoveDir = NotLoopObj_ChildNode.GetAttribute("MoveDir");

                                notLoopObject.strMesh = NotLoopObj_ChildNode.GetAttribute("Mesh");

                                if (NotLoopObj_ChildNode.HasAttribute("IsInver"))
                                {
                                    notLoopObject.bIsInver = IntToBool(NotLoopObj_ChildNode.GetAttribute("IsInver"));
                                }



                                XmlNode notLoopResNode = NotLoopObj_ChildNode.FirstChild;
                                for (; notLoopResNode != null; notLoopResNode = notLoopResNode.NextSibling)
                                {
                                    XmlElement NotLoopObj_ChildNode_ResChild = notLoopResNode as XmlElement;
                                    if (NotLoopObj_ChildNode_ResChild == null)
                                        continue;
                                    string strRes = NotLoopObj_ChildNode_ResChild.GetAttribute("ObjectName");
                                    notLoopObject.listCommonRes.Add(strRes);
                                }

                                sceneInfo.DyBgData.notloopObject.Add(notLoopObject);
                            }
                        }
                    }

                    //Entity信息
                    XmlElement xml_node_entity = root.SelectSingleNode("Entity") as XmlElement;
                    if (xml_node_entity != null)
                    {
                        XmlElement xml_node_PVPPosition = xml_node_entity.SelectSingleNode("PVPPosition") as XmlElement;
                        if (xml_node_PVPPosition != null)
                        {
                            // ClearNamePosition is called before the PVPPosition children are
                            // added, so each file with this node refills the named positions.
                            sceneInfo.PositionInfo.ClearNamePosition();
                            XmlNode positionInfoNode = xml_node_PVPPosition.FirstChild;
                            for (; positionInfoNode != null; positionInfoNode = positionInfoNode.NextSibling)
                            {
                                XmlElement xml_node_PositionInfo = positionInfoNode as XmlElement;
                                if (xml_node_PositionInfo == null)
                                    continue;
                                NamePositionInfo namePositionInfo = new NamePositionInfo();
                                namePositionInfo.strPositionName = xml_node_PositionInfo.GetAttribute("Name");
                                // vecPos and the born end position both come from BornPosEnd.
                                // BornPos feeds only the born start position.
                                namePositionInfo.vecPos = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("BornPosEnd"), ',');

                                namePositionInfo.poseJumpSpeed = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("PoseJumpSpeed"), ',');

                                namePositionInfo.bFaceRight = (xml_node_PositionInfo.GetAttribute("FaceRight").Equals("1")) ? true : false;
                                namePositionInfo.vecScale = LSDataHelper.ParseVec(xml_node_PositionInfo.GetAttribute("Scale"), ',');
                                namePositionInfo.param = new BornParam();
                                namePositionInfo.param.typeBorn = BornParam.ParseType(xml_node_PositionInfo.GetAttribute("BornType"));
                                namePositionInfo.param.actBorn = BornParam.ParseAction(int.Parse(xml_node_PositionInfo.GetAttribute("BornAction")));
                                namePositionInfo.param.VecStartPos = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("BornPos"), ',');
                                namePositionInfo.param.VecEndPos = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("BornPosEnd"), ',');
                                namePositionInfo.param.jumpSpeed = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("JumpSpeed"), ',');
                                namePositionInfo.param.bFaceRight = IntToBool(xml_node_PositionInfo.GetAttribute("FaceRight"));
                                if (xml_node_PositionInfo.HasAttribute("WaitPos1"))
                                    namePositionInfo.vecWaitPos1 = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("WaitPos1"), ',');
                                if (xml_node_PositionInfo.HasAttribute("WaitPos2"))
                                    namePositionInfo.vecWaitPos2 = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("WaitPos2"), ',');
                                if (xml_node_PositionInfo.HasAttribute("FootHalo"))//脚下图片特效
                                    namePositionInfo.strFootHaloAss = xml_node_PositionInfo.GetAttribute("FootHalo");
                                if (xml_node_PositionInfo.HasAttribute("BloodSpr"))//血条
                                    namePositionInfo.strBloodSpr = xml_node_PositionInfo.GetAttribute("BloodSpr");

                                if (xml_node_PositionInfo.HasAttribute("LocalFootHalo"))//local脚下图片特效
                                    namePositionInfo.localFootHalo = xml_node_PositionInfo.GetAttribute("LocalFootHalo");
                                if (xml_node_PositionInfo.HasAttribute("AllyFootHalo"))//ally脚下图片特效
                                    namePositionInfo.allyFootHalo = xml_node_PositionInfo.GetAttribute("AllyFootHalo");
                                if (xml_node_PositionInfo.HasAttribute("EnemyFootHalo"))//enemy脚下图片特效
                                    namePositionInfo.enemyFootHalo = xml_node_PositionInfo.GetAttribute("EnemyFootHalo");

                                if (xml_node_PositionInfo.HasAttribute("LocalBloodSpr"))//local血条
                                    namePositionInfo.localBloodSpr = xml_node_PositionInfo.GetAttribute("LocalBloodSpr");
                                if (xml_node_PositionInfo.HasAttribute("AllyBloodSpr"))//ally血条
                                    namePositionInfo.allyBloodSpr = xml_node_PositionInfo.GetAttribute("AllyBloodSpr");
                                if (xml_node_PositionInfo.HasAttribute("EnemyBloodSpr"))//enemy血条
                                    namePositionInfo.enemyBloodSpr = xml_node_PositionInfo.GetAttribute("EnemyBloodSpr");

                                if (xml_node_PositionInfo.HasAttribute("LocalNameColor"))
                                {
                                    // A name colour needs exactly four ';'-separated byte values,
                                    // such as "255;0;0;255". Any other count leaves the colour
                                    // unset, and a value outside 0 to 255 makes byte.Parse throw.
                                    string[] color2 = xml_node_PositionInfo.GetAttribute("LocalNameColor").Split(new char[] { ';' });
                                    if (color2.Length == 4)
                                    {
                                        namePositionInfo.localNameColor = new LColor32(byte.Parse(color2[0]), byte.Parse(color2[1]), byte.Parse(color2[2]), byte.Parse(color2[3]));
                                    }
                                }
                                if (xml_node_PositionInfo.HasAttribute("AllyNameColor"))
                                {
                                    string[] color2 = xml_node_PositionInfo.GetAttribute("AllyNameColor").Split(new char[] { ';' });
                                    if (color2.Length == 4)
                                    {
                                        namePositionInfo.allyNameColor = new LColor32(byte.Parse(color2[0]), byte.Parse(color2[1]), byte.Parse(color2[2]), byte.Parse(color2[3]));
                                    }
                                }

                                if (xml_node_PositionInfo.HasAttribute("EnemyNameColor"))
                                {
                                    string[] color2 = xml_node_PositionInfo.GetAttribute("EnemyNameColor").Split(new char[] { ';' });
                                    if (color2.Length == 4)
                                    {
                                        namePositionInfo.enemyNameColor = new LColor32(byte.Parse(color2[0]), byte.Parse(color2[1]), byte.Parse(color2[2]), byte.Parse(color2[3]));
                                    }
                                }

                                if (xml_node_PositionInfo.HasAttribute("WatchedNameColor"))
                                {
                                    string[] color2 = xml_node_PositionInfo.GetAttribute("WatchedNameColor").Split(new char[] { ';' });
                                    if (color2.Length == 4)
                                    {
                                        namePositionInfo.watchedNameColor = new LColor32(byte.Parse(color2[0]), byte.Parse(color2[1]), byte.Parse(color2[2]), byte.Parse(color2[3]));
                                    }
                                }

                                sceneInfo.PositionInfo.AddNamePosition(namePositionInfo);
                            }
                        }

                        xml_node_PVPPosition = xml_node_entity.SelectSingleNode("WatchPosition") as XmlElement;
                        if (xml_node_PVPPosition != null)
                        {
                            // Watch positions are cleared and refilled in element order.
                            // GetWatchPosByIndex serves them by that order.
                            sceneInfo.watchPosList.Clear();
                            XmlNode watchPosNode = xml_node_PVPPosition.FirstChild;
                            for (; watchPosNode != null; watchPosNode = watchPosNode.NextSibling)
                            {
                                XmlElement xml_node_watchPos = watchPosNode as XmlElement;
                                if (xml_node_watchPos == null)
                                    continue;
                                LSVector pos = LSDataHelper.ParseLSVector(xml_node_watchPos.GetAttribute("Pos"), ',');
                                sceneInfo.watchPosList.Add(pos);
                            }
                        }

                        #region 大厅所用位置

                        xml_node_PVPPosition = xml_node_entity.SelectSingleNode("Position") as XmlElement;
                        if (xml_node_PVPPosition != null)
                        {
                            // Lobby positions are appended without clearing. Several files with a
                            // Position node, or a repeated call, therefore accumulate entries and
                            // shift the indices GetLobbyScenePosInfo serves.
                            XmlNode positionInfoNode = xml_node_PVPPosition.FirstChild;
                            for (; positionInfoNode != null; positionInfoNode = positionInfoNode.NextSibling)
                            {
                                XmlElement xml_node_PositionInfo = positionInfoNode as XmlElement;
                                if (xml_node_PositionInfo == null)
                                    continue;
                                NamePositionInfo namePositionInfo = new NamePositionInfo();
                                namePositionInfo.vecPos = LSDataHelper.ParseLSVector(xml_node_PositionInfo.GetAttribute("BornPos"), ',');
                                namePositionInfo.bFaceRight = (xml_node_PositionInfo.GetAttribute("FaceRight").Equals("1")) ? true : false;
                                namePositionInfo.vecScale = LSDataHelper.ParseVec(xml_node_PositionInfo.GetAttribute("Scale"), ',');
                                sceneInfo.LobbyScene_HeroPos.Add(namePositionInfo);
                            }
                        }

                        #endregion

                        //放置实体配置
                        xml_node_PVPPosition = xml_node_entity.SelectSingleNode("PlaceEntity") as XmlElement;
                        if (xml_node_PVPPosition != null)
                        {
                            // Placement display settings are cleared before this node's children
                            // are read.
                            sceneInfo.dictPlaceEntityInfo.Clear();
                            XmlNode placeObjNode = xml_node_PVPPosition.FirstChild;
                            for (; placeObjNode != null; placeObjNode = placeObjNode.NextSibling)
                            {
                                XmlElement xml_node_PlaceObj = placeObjNode as XmlElement;
                                if (xml_node_PlaceObj == null)
                                    continue;
                                PlaceEntityInfo getPlaceEntity = null;

                                // Pid is either a single value or an inclusive range "first;last".
                                // For example, "3;5" creates three entries for PIDs 3, 4 and 5
                                // that share the same attributes. A range whose last value is
                                // below its first creates none. PIDs must be unique across
                                // elements, because each is added under its own key.
                                string[] strPids = xml_node_PlaceObj.GetAttribute("Pid").Split(new char[] { ';' });

                                if (strPids.Length > 0)
                                {
                                    int iBeginPid = int.Parse(strPids[0]);
                                    int iEndPid = (strPids.Length > 1 ? int.Parse(strPids[1]) : iBeginPid);

                                    for (int ipid = iBeginPid; ipid <= iEndPid; ipid++)
                                    {
                                        getPlaceEntity = new PlaceEntityInfo();
                                        getPlaceEntity.pid = ipid;

                                        getPlaceEntity.allyBloodSpr = xml_node_PlaceObj.GetAttribute("AllyBloodSpr");
                                        getPlaceEntity.enemyBloodSpr = xml_node_PlaceObj.GetAttribute("EnemyBloodSpr");
                                        getPlaceEntity.allyMainTexture = xml_node_PlaceObj.GetAttribute("AllyMainTexture");
                                        getPlaceEntity.enemyMainTexture = xml_node_PlaceObj.GetAttribute("EnemyMainTexture");
                                        getPlaceEntity.allyIcon = xml_node_PlaceObj.GetAttribute("AllyIcon");
                                        getPlaceEntity.enemyIcon = xml_node_PlaceObj.GetAttribute("EnnemyIcon");

                                        if (xml_node_PlaceObj.HasAttribute("AllyEnnemyAltas"))
                                            getPlaceEntity.allyEnemyAltas = xml_node_PlaceObj.GetAttribute("AllyEnnemyAltas");
                                        if (xml_node_PlaceObj.HasAttribute("child_mother_entitys"))
                                            getPlaceEntity.child_monter_entitys = xml_node_PlaceObj.GetAttribute("child_mother_entitys");
                                        //ally头像和包内贴图特例
                                        if (xml_node_PlaceObj.HasAttribute("AllyTextureExcept"))
                                        {
                                            getPlaceEntity.lstAllyExceptTextures = new List<ObjectMainTexture>();
                                            string[] exceptTextureAryTwo = xml_node_PlaceObj.GetAttribute("AllyTextureExcept").Split(new char[] { '|' });
                                            // Exception textures are '|'-separated "name;texture"
                                            // pairs. A pair without exactly two parts is skipped,
                                            // and the enemy list below uses the same format.
                                            for (int itm = 0; itm < exceptTextureAryTwo.Length; itm++)
                                            {
                                                string[] exceptTextureArySec = exceptTextureAryTwo[itm].Split(new char[] { ';' });
                                                if (exceptTextureArySec.Length == 2)
                                                {
                                                    ObjectMainTexture objTexture = new ObjectMainTexture();
                                                    objTexture.name = exceptTextureArySec[0];
                                                    objTexture.texture = exceptTextureArySec[1];
                                                    getPlaceEntity.lstAllyExceptTextures.Add(objTexture);
                                                }
                                            }
                                        }
                                        //eney头像和包内贴图特例
                                        if (xml_node_PlaceObj.HasAttribute("EnemyTextureExcept"))
                                        {
                                            getPlaceEntity.lstEnemyExceptTextures = new List<ObjectMainTexture>();
                                            string[] exceptTextureAryTwo = xml_node_PlaceObj.GetAttribute("EnemyTextureExcept").Split(new char[] { '|' });
                                            for (int itm = 0; itm < exceptTextureAryTwo.Length; itm++)
                                            {
                                                string[] exceptTextureArySec = exceptTextureAryTwo[itm].Split(new char[] { ';' });
                                                if (exceptTextureArySec.Length == 2)
                                                {
                                                    ObjectMainTexture objTexture = new ObjectMainTexture();
                                                    objTexture.name = exceptTextureArySec[0];
                                                    objTexture.texture = exceptTextureArySec[1];
                                                    getPlaceEntity.lstEnemyExceptTextures.Add(objTexture);
                                                }
                                            }
                                        }

                                        //local脚下提示特效
                                        if (xml_node_PlaceObj.HasAttribute("LocalWarningEffect") && !string.IsNullOrEmpty(xml_node_PlaceObj.GetAttribute("LocalWarningEffect")))
                                        {
                                            getPlaceEntity.lstLocalEffectWarningItems = new List<effectWarningItem>();
                                            string[] customeData = xml_node_PlaceObj.GetAttribute("LocalWarningEffect").Split(new char[] { '|' });
                                            // Each '|' entry is split on ';'. The first part is
                                            // passed on as a string, the second goes through
                                            // float.Parse, and an optional third is parsed as a
                                            // vector, otherwise LVector3.zero is used. Entries
                                            // with fewer than two parts are skipped, and more than
                                            // three parts leave the vector at zero. The ally and
                                            // enemy skill effects below follow the same format.
                                            for (int t = 0; t < customeData.Length; t++)
                                            {
                                                string[] str = customeData[t].Split(new char[] { ';' });
                                                if (str.Length < 2)
                                                    continue;
                                                LVector3 vecPos = LVector3.zero;
                                                if (str.Length == 3)
                                                {
                                                    vecPos = ParseVec(str[2], ',');
                                                }
                                                getPlaceEntity.lstLocalEffectWarningItems.Add(new effectWarningItem(str[0], float.Parse(str[1]), vecPos));
                                            }

                                        }
                                        //ally 技能 播放特效(属性*技能*效果类型)
                                        if (xml_node_PlaceObj.HasAttribute("AllySkillEffect") && !string.IsNullOrEmpty(xml_node_PlaceObj.GetAttribute("AllySkillEffect")))
                                        {
                                            getPlaceEntity.lstAllySkillEffectWarningItems = new List<effectWarningItem>();
                                            string[] customeData = xml_node_PlaceObj.GetAttribute("AllySkillEffect").Split(new char[] { '|' });
                                            for (int t = 0; t < customeData.Length; t++)
                                            {
                                                string[] str = customeData[t].Split(new char[] { ';' });
                                                if (str.Length < 2)
                                                    continue;
                                                LVector3 vecPos = LVector3.zero;
                                                if (str.Length == 3)
                                                {
                                                    vecPos = ParseVec(str[2], ',');
                                                }
                                                getPlaceEntity.lstAllySkillEffectWarningItems.Add(new effectWarningItem(str[0], float.Parse(str[1]), vecPos));
                                            }
                                        }
                                        //enemy 技能 播放特效(属性*技能*效果类型)
                                        if (xml_node_PlaceObj.HasAttribute("EnemySkillEffect") && !string.IsNullOrEmpty(xml_node_PlaceObj.GetAttribute("EnemySkillEffect")))
                                        {
                                            getPlaceEntity.lstEnemySkillEffectWarningItems = new List<effectWarningItem>();
                                            string[] customeData = xml_node_PlaceObj.GetAttribute("EnemySkillEffect").Split(new char[] { '|' });
                                            for (int t = 0; t < customeData.Length; t++)
                                            {
                                                string[] str = customeData[t].Split(new char[] { ';' });
                                                if (str.Length < 2)
                                                    continue;
                                                LVector3 vecPos = LVector3.zero;
                                                if (str.Length == 3)
                                                {
                                                    vecPos = ParseVec(str[2], ',');
                                                }
                                                getPlaceEntity.lstEnemySkillEffectWarningItems.Add(new effectWarningItem(str[0], float.Parse(str[1]), vecPos));
                                            }
                                        }

                                        sceneInfo.dictPlaceEntityInfo.Add(getPlaceEntity.pid, getPlaceEntity);
                                    }
                                }
                            }
                        }

                        XmlElement xml_node_LoginCreatHero = xml_node_entity.SelectSingleNode("LoginCreatHero") as XmlElement;
                        if (xml_node_LoginCreatHero != null)
                        {
                            XmlNode heroInfoNode = xml_node_LoginCreatHero.FirstChild;
                            // The hero list is replaced by each file with a LoginCreatHero node,
                            // so only the last one counts for this part.
                            partInfo.m_CreatHero = new BatchCreatHero();
                            for (; heroInfoNode != null; heroInfoNode = heroInfoNode.NextSibling)
                            {
                                XmlElement xml_node_HeroInfo = heroInfoNode as XmlElement;
                                if (xml_node_HeroInfo == null)
                                    continue;
                                ObjInfo objHero = null;

                                objHero = new ObjInfo();
                                objHero.nObjID = int.Parse(xml_node_HeroInfo.GetAttribute("ObjID"));
                                objHero.nTemplateID = int.Parse(xml_node_HeroInfo.GetAttribute("TemplateID"));
                                objHero.vecPos = LSDataHelper.U3DVector2LSVector(ParseVec(xml_node_HeroInfo.GetAttribute("BornPos"), ','));
                                objHero.vecScale = LSDataHelper.U3DVector2LSVector(ParseVec(xml_node_HeroInfo.GetAttribute("Scale"), ','));
                                objHero.bFaceRight = (xml_node_HeroInfo.GetAttribute("FaceRight").Equals("1")) ? true : false;
                                partInfo.m_CreatHero.m_listCreatHero.Add(objHero);
                            }
                        }
                    }

                    //Hero 信息
                    XmlElement xml_node_Hero = root.SelectSingleNode("HeroData") as XmlElement;
                    if (xml_node_Hero != null)
                    {
                        // Both lookups are rebuilt from this file. A TemplateID repeated with the
                        // same attribute makes Dictionary.Add throw.
                        partInfo.dictBoatHitHeroForce = new Dictionary<int, LVector3>();
                        partInfo.dictBoatHitHeroAudio = new Dictionary<int, string>();
                        XmlNodeList xml_node_AllHero = xml_node_Hero.SelectNodes("Hero");
                        for (int i = 0; i < xml_node_AllHero.Count; i++)
                        {
                            XmlElement xml_node_OneHero = xml_node_AllHero[i] as XmlElement;
                            int id = int.Parse(xml_node_OneHero.GetAttribute("TemplateID"));
                            if (xml_node_OneHero.HasAttribute("Force")) partInfo.dictBoatHitHeroForce.Add(id, ParseVec(xml_node_OneHero.GetAttribute("Force"), ','));
                            if (xml_node_OneHero.HasAttribute("Audio")) partInfo.dictBoatHitHeroAudio.Add(id, xml_node_OneHero.GetAttribute("Audio"));
                        }
                    }

                    XmlElement xml_node_Game = root.SelectSingleNode("Game") as XmlElement;
                    if (xml_node_Game != null)
                    {
                        // Each element child that has attributes becomes one list of its attribute
                        // values in document order, with the names dropped. Children without
                        // attributes add nothing.
                        sceneInfo.lstGameEvents = new List<List<string>>();
                        XmlNode eventNode = xml_node_Game.FirstChild;
                        for (; eventNode != null; eventNode = eventNode.NextSibling)
                        {
                            XmlElement event_child = eventNode as XmlElement;
                            if (event_child == null)
                                continue;
                            if (event_child.HasAttributes)
                            {
                                List<string> values = new List<string>();
                                for (int i = 0; i < event_child.Attributes.Count; i++)
                                {
                                    values.Add(event_child.Attributes[i].Value);
                                }
                                sceneInfo.lstGameEvents.Add(values);
                            }
                        }
                    }

                }
                root = null;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 是否有传送门 两个同等位置的Map
        /// </summary>
        /// <returns>The same scene.</returns>
        public List<ObjInfo> GetJumpPoint(int nStageID)
        {
            // Returns the door list from the first copy that has one for the stage, or null.
            // Callers receive the stored list itself.
            List<ObjInfo> door = GetDoorFromCopyData(nStageID);
            if (door != null)
            {
                return door;
            }
            return null;
        }

        /// <summary>
        /// Collects boss names for a copy, keyed by template ID, so a boss placed several times
        /// appears once. The scene list comes from SceneDirInfoData's copy record rather than the
        /// copy table. Scenes not loaded into m_dictCopyData are skipped. Returns null when
        /// SceneDirInfoData does not know the copy.
        /// </summary>
        public Dictionary<int, string> GetAllBossName(int copyId)
        {
            SceneDirInfoData sceneDirInfoData = DataLayer.Instance.sceneDirInfo;
            sCopyInfo tblCopy = null;
            sceneDirInfoData.GetPvmCopyInfo(copyId, out tblCopy);
            if (tblCopy == null)
            {
                return null;
            }
            EntityTempData entityTempData = DataLayer.Instance.entityTempData;

            var dicBossInfo = new Dictionary<int, string>();

            var allRoom = tblCopy.copyTbl.allRoom;
            var strArray = allRoom.Split(new char[] { ';' });

            for (int i = 0, len = strArray.Length; i < len; i++)
            {
                // int.Parse throws on an empty or non-numeric entry in the room list.
                int nSceneID = int.Parse(strArray[i]);
                var curStageInfo = GetStageInfo(nSceneID);
                if (curStageInfo == null)
                {
                    continue;
                }

                foreach (var part in curStageInfo.dictPart)
                {
                    foreach (var bat in part.Value.dictStageBatch)
                    {
                        foreach (var objinfo in bat.Value.dictEntityInfo)
                        {
                            var npcType = entityTempData.GetHeroNpcType(objinfo.Value.nTemplateID);
                            if (npcType == (int)NpcType.NT_MainBoss || npcType == (int)NpcType.NT_Boss)
                            {
                                // The indexer makes later duplicates overwrite earlier ones. The
                                // name stored is always the one for the same template ID.
                                dicBossInfo[objinfo.Value.nTemplateID] = entityTempData.GetHeroName(objinfo.Value.nTemplateID);
                            }
                        }
                    }
                }
            }

            return dicBossInfo;
        }

        /// <summary>
        /// Maps the lower-case names exactly as written. Any other string, including a different
        /// casing, gives AssetType_None.
        /// </summary>
        private AssetType StringToType(string strType)
        {
            AssetType eType = AssetType.AssetType_None;
            switch (strType)
            {
                case "level":
                    eType = AssetType.AssetType_Level;
                    break;
                case "hero":
                    eType = AssetType.AssetType_Hero;
                    break;
                case "monster":
                    eType = AssetType.AssetType_Monster;
                    break;
                case "audio":
                    eType = AssetType.AssetType_Audio;
                    break;
                case "obj":
                    eType = AssetType.AssetType_Obj;
                    break;
                case "effect":
                    eType = AssetType.AssetType_Effect;
                    break;
                case "missile":
                    eType = AssetType.AssetType_Missile;
                    break;
            }

            return eType;
        }

        /// <summary>
        /// Reads the door-table rows for every scene of every copy. Rows with door ID 0 do not
        /// describe doors; they register the stage in the entry-vehicle map and add their vehicle
        /// ID when it is non-zero. All other rows become door ObjInfo entries. Both maps are keyed
        /// by the row's own m_nStageID, not by the scene ID used to find the row.
        /// </summary>
        public void ParseStageDoorInfo()
        {
            Dictionary<int, StrucCTblCopy> dictCopyTbl = tablemgr.Instance.g_oTblCopy.m_hTblCopy;
            Dictionary<int, List<StrucCTblDoor>> dictStageDoorTbl = tablemgr.Instance.g_oTblDoor.m_hTblDoor;
            Dictionary<int, List<ObjInfo>> dictStageDoor = new Dictionary<int, List<ObjInfo>>();
            Dictionary<int, List<int>> dictEnterVehicleInfo = new Dictionary<int, List<int>>();
            foreach (KeyValuePair<int, StrucCTblCopy> kv in dictCopyTbl)
            {
                dictStageDoor.Clear();
                dictEnterVehicleInfo.Clear();

                int nCopyID = kv.Key;
                string[] maps = kv.Value.m_strAllRoom.Split(new char[] { ';' });
                for (int i = 0; i < maps.Length; i++)
                {
                    int nSceneID = Convert.ToInt32(maps[i]);
                    if (dictStageDoorTbl.ContainsKey(nSceneID))
                    {
                        List<StrucCTblDoor> listStageDoor = dictStageDoorTbl[nSceneID];
                        foreach (StrucCTblDoor stageDoorInfo in listStageDoor)
                        {
                            if (stageDoorInfo.m_nDoorID == 0)
                            {
                                // A stage whose entry rows all have vehicle 0 still gets an empty
                                // list. GetEnterCopyVehicleData then returns an empty list rather
                                // than null for it.
                                if (!dictEnterVehicleInfo.ContainsKey(stageDoorInfo.m_nStageID))
                                {
                                    List<int> vehicleList = new List<int>();
                                    dictEnterVehicleInfo.Add(stageDoorInfo.m_nStageID, vehicleList);
                                }

                                if (stageDoorInfo.m_nVehicleID != 0)
                                {
                                    dictEnterVehicleInfo[stageDoorInfo.m_nStageID].Add(stageDoorInfo.m_nVehicleID);
                                }
                            }
                            else
                            {
                                if (!dictStageDoor.ContainsKey(stageDoorInfo.m_nStageID))
                                {
                                    List<ObjInfo> doorList = new List<ObjInfo>();
                                    dictStageDoor.Add(stageDoorInfo.m_nStageID, doorList);
                                }

                                ObjInfo objInfo = new ObjInfo();
                                objInfo.nTemplateID = stageDoorInfo.m_nTemplateID;
                                objInfo.nObjID = stageDoorInfo.m_nDoorID;

                                string strPos = stageDoorInfo.m_strDoorPos.Replace("\"", "");
                                string[] spilt = strPos.Split(new char[] { ',' });

                                // Positions are fixed point at 10000 per unit, truncated toward
                                // zero, so "1.5,0,-2" gives (15000, 0, -20000). A value with fewer
                                // than three parts makes the indexing throw.
                                objInfo.vecPos.x = (long)((float.Parse(spilt[0])) * 10000f);
                                objInfo.vecPos.y = (long)((float.Parse(spilt[1])) * 10000f);
                                objInfo.vecPos.z = (long)((float.Parse(spilt[2])) * 10000f);

                                objInfo.jumpPointParam.nStageID = stageDoorInfo.m_nDestStageID;
                                // m_strMode must be numeric, otherwise int.Parse throws.
                                objInfo.jumpPointParam.nSceneType = int.Parse(stageDoorInfo.m_strMode);
                                objInfo.jumpPointParam.sOpenAni = stageDoorInfo.m_strOpenAni;
                                objInfo.jumpPointParam.iOpenTime = stageDoorInfo.m_nOpenTime;
                                objInfo.jumpPointParam.iOpenType = stageDoorInfo.m_nOpenType;
                                objInfo.jumpPointParam.bIsSecretDoor = IntToBool(stageDoorInfo.m_nIsSecretDoor.ToString());
                                objInfo.jumpPointParam.vehicleID = stageDoorInfo.m_nVehicleID;
                                // GoDir has the form "position|direction". goPos and goDir are set
                                // only when there are exactly two parts.
                                string[] arguments = stageDoorInfo.m_strGoDir.Replace("\"", "").Split(new char[] { '|' });
                                if (arguments != null && arguments.Length == 2)
                                {
                                    objInfo.jumpPointParam.goPos = ParseVec(arguments[0], ',');
                                    objInfo.jumpPointParam.goDir = arguments[1];
                                }

                                //客户端打开条件
                                objInfo.cDoorCheckOpen = new DoorCheckOpen();
                                objInfo.cDoorCheckOpen.CheckType = stageDoorInfo.m_nClientCondType;
                                objInfo.cDoorCheckOpen.MonsterId = stageDoorInfo.m_nMonsterId;
                                objInfo.cDoorCheckOpen.RudderValue = stageDoorInfo.m_nRudderValue;
                                objInfo.cDoorCheckOpen.PlayerOnCount = stageDoorInfo.m_nPlayerCount;
                                
                                string strScale = stageDoorInfo.m_strScale.Replace("\"", "");
                                string[] arrScale = strScale.Split(new char[] { ',' });
                                // The scale is applied only when there are exactly three parts.
                                // Otherwise vScale keeps its default.
                                if (arrScale.Length == 3)
                                {
                                    objInfo.jumpPointParam.vScale.x = float.Parse(arrScale[0]);
                                    objInfo.jumpPointParam.vScale.y = float.Parse(arrScale[1]);
                                    objInfo.jumpPointParam.vScale.z = float.Parse(arrScale[2]);
                                }
                                dictStageDoor[stageDoorInfo.m_nStageID].Add(objInfo);


                            }
                        }
                    }
                }


                // Doors and entry vehicles are attached separately, and each can create the copy
                // entry if ParseCopyStageData did not.
                if (dictStageDoor.Count > 0)
                {
                    CopyStageData copyStageData;
                    if (m_dictCopyData.TryGetValue(nCopyID, out copyStageData))
                    {
                        copyStageData.dictStageDoorInfo = dictStageDoor;
                    }
                    else
                    {
                        copyStageData = new CopyStageData(nCopyID);
                        copyStageData.dictStageDoorInfo = dictStageDoor;
                        m_dictCopyData.Add(nCopyID, copyStageData);
                    }
                }

                if (dictEnterVehicleInfo.Count > 0)
                {
                    CopyStageData copyStageData;
                    if (m_dictCopyData.TryGetValue(nCopyID, out copyStageData))
                    {
                        copyStageData.dictEnterStageVehicle = dictEnterVehicleInfo;
                    }
                    else
                    {
                        copyStageData = new CopyStageData(nCopyID);
                        copyStageData.dictEnterStageVehicle = dictEnterVehicleInfo;
                        m_dictCopyData.Add(nCopyID, copyStageData);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one ObjInfo per NPC table row to the list for its m_nCity, creating each list on
        /// first use. Lists are never cleared, so calling this again on the same dictionary would
        /// add every NPC twice. LoadGameData creates a fresh dictionary before calling it.
        /// </summary>
        public void LoadStageNpcInfo()
        {
            Dictionary<int, StrucCTblNpc> dictStageNpcTbl = tablemgr.Instance.g_oTblNpc.m_hTblNpc;
            foreach (KeyValuePair<int, StrucCTblNpc> kv in dictStageNpcTbl)
            {
                StrucCTblNpc stageNpcInfo = kv.Value;

                if (!m_dictStageNpcInfo.ContainsKey(stageNpcInfo.m_nCity))
                {
                    List<ObjInfo> npcList = new List<ObjInfo>();
                    m_dictStageNpcInfo.Add(stageNpcInfo.m_nCity, npcList);
                }

                ObjInfo objInfo = new ObjInfo();
                objInfo.nTemplateID = stageNpcInfo.m_nTemplateID;
                objInfo.nObjID = stageNpcInfo.m_nID;

                string strPos = stageNpcInfo.m_strXYZ.Replace("\"", "");
                string[] spilt = strPos.Split(new char[] { ',' });

                // Uses the same fixed-point conversion as door positions, 10000 per unit, and
                // needs three comma-separated parts.
                objInfo.vecPos.x = (long)((float.Parse(spilt[0])) * 10000f);
                objInfo.vecPos.y = (long)((float.Parse(spilt[1])) * 10000f);
                objInfo.vecPos.z = (long)((float.Parse(spilt[2])) * 10000f);

                m_dictStageNpcInfo[stageNpcInfo.m_nCity].Add(objInfo);
            }
        }

        /// <summary>
        /// Builds a new list on every call by scanning the whole NPC table for rows whose m_nCity
        /// equals the stage. Unlike LoadStageNpcInfo, it also fills facing, camp and AssetType_Npc.
        /// It returns an empty list, never null, when no row matches.
        /// </summary>
        public List<ObjInfo> GetStageNpcInfo(int nStageID)
        {
            Dictionary<int, StrucCTblNpc> dictStageNpcTbl = tablemgr.Instance.g_oTblNpc.m_hTblNpc;
            List<ObjInfo> listObj = new List<ObjInfo>();
            foreach (KeyValuePair<int, StrucCTblNpc> kv in dictStageNpcTbl)
            {
                StrucCTblNpc stageNpcInfo = kv.Value;
                if (stageNpcInfo.m_nCity == nStageID)
                {
                    ObjInfo objInfo = new ObjInfo();
                    objInfo.nTemplateID = stageNpcInfo.m_nTemplateID;
                    objInfo.nObjID = stageNpcInfo.m_nID;
                    objInfo.bFaceRight = IntToBool(stageNpcInfo.m_nDirection.ToString());
                    objInfo.eMyCamp = (eCampKind)stageNpcInfo.m_nCamp;
                    objInfo.type = AssetType.AssetType_Npc;

                    string strPos = stageNpcInfo.m_strXYZ.Replace("\"", "");
                    string[] spilt = strPos.Split(new char[] { ',' });

                    objInfo.vecPos.x = (long)((float.Parse(spilt[0])) * 10000f);
                    objInfo.vecPos.y = (long)((float.Parse(spilt[1])) * 10000f);
                    objInfo.vecPos.z = (long)((float.Parse(spilt[2])) * 10000f);
                    listObj.Add(objInfo);
                }
            }

            return listObj;
        }

        #endregion
        #region public access

        /// <summary>
        /// Returns null for an unknown stage. Otherwise it returns whatever DynamicBg data the last
        /// LoadStageInfo file set, which may itself be null.
        /// </summary>
        public DyBg_Data GetDynamicData(int nSatgeID)
        {
            SceneInfo sceneInfo = GetStageFromCopyData(nSatgeID);

            if (sceneInfo != null)
            {
                return sceneInfo.DyBgData;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the stage is unknown or the PID has no PlaceEntity display entry.
        /// </summary>
        public PlaceEntityInfo GetPlaceEntityInfo(int sceneID, int Pid)
        {
            SceneInfo sceneInfo = GetStageFromCopyData(sceneID);
            if (sceneInfo != null)
            {
                if (sceneInfo.dictPlaceEntityInfo.ContainsKey(Pid))
                {
                    return sceneInfo.dictPlaceEntityInfo[Pid];
                }
            }
            return null;

        }
        public NamePositionInfo GetNamePositionInfo(int nStageID, string strPositionName)
        {
            SceneInfo sceneInfo = GetStageFromCopyData(nStageID);
            if (sceneInfo != null)
            {
                NamePositionDict positionInfo = sceneInfo.PositionInfo;
                // The lookup by name, and the result for an unknown name, are decided by
                // NamePositionDict.
                return positionInfo.GetNamePositionInfo(strPositionName);
            }

            return null;
        }



        /// <summary>
        ///  大厅中的大地图中英雄的 初始位置和其他其他数据存储在StrucCTblLifeMap 中，因为会根据玩法类型的变化而变化，且USES=4,不利于使用 故此采用 stage中的 Position节点 下的position数据
        /// </summary>
        /// <returns>The lobby scene position info.</returns>
        /// <param name="nStageID">N stage I.</param>
        /// <param name="nIndex">N index.</param>
        public NamePositionInfo GetLobbyScenePosInfo(int nStageID, int nIndex)
        {
            // nIndex follows the element order of the Position node's children. An out-of-range
            // index or an unknown stage returns null.
            SceneInfo sceneInfo = GetStageFromCopyData(nStageID);
            if (sceneInfo != null)
            {
                List<NamePositionInfo> LobbyScene_HeroPos = sceneInfo.LobbyScene_HeroPos;
                if (nIndex >= 0 && nIndex < LobbyScene_HeroPos.Count)
                {
                    return LobbyScene_HeroPos[nIndex];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns LSVector.Zero for an unknown stage or an out-of-range index, so a real zero
        /// position cannot be told apart from a miss.
        /// </summary>
        public LSVector GetWatchPosByIndex(int nStageID, int nIndex)
        {
            SceneInfo sceneInfo = GetStageFromCopyData(nStageID);
            if (sceneInfo != null)
            {
                List<LSVector> LobbyScene_HeroPos = sceneInfo.watchPosList;
                if (nIndex >= 0 && nIndex < LobbyScene_HeroPos.Count)
                {
                    return LobbyScene_HeroPos[nIndex];
                }
            }

            return LSVector.Zero;
        }
        /// <summary>
        /// Linear scan over all copies that returns the first one whose dictStage holds the stage;
        /// copies without a dictStage are skipped. If two copies list the same stage, the
        /// enumeration order of m_dictCopyData decides which one wins.
        /// </summary>
        public SceneInfo GetStageFromCopyData(int nStageID)
        {
            foreach (KeyValuePair<int, CopyStageData> copyData in m_dictCopyData)
            {
                CopyStageData getCopyData = copyData.Value;

                SceneInfo retSceneInfo;
                if (getCopyData.dictStage != null && getCopyData.dictStage.TryGetValue(nStageID, out retSceneInfo))
                {
                    return retSceneInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match scan, over dictEnterStageVehicle. Returns null when no copy has an
        /// entry for the stage.
        /// </summary>
        public List<int> GetEnterCopyVehicleData(int nStageID)
        {
            foreach (KeyValuePair<int, CopyStageData> copyData in m_dictCopyData)
            {
                CopyStageData getCopyData = copyData.Value;
                List<int> retSceneDoorInfoList;
                if (getCopyData.dictEnterStageVehicle != null && getCopyData.dictEnterStageVehicle.TryGetValue(nStageID, out retSceneDoorInfoList))
                {
                    return retSceneDoorInfoList;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match scan, over dictStageDoorInfo. GetJumpPoint simply forwards to it.
        /// </summary>
        public List<ObjInfo> GetDoorFromCopyData(int nStageID)
        {
            foreach (KeyValuePair<int, CopyStageData> copyData in m_dictCopyData)
            {
                CopyStageData getCopyData = copyData.Value;
                List<ObjInfo> retSceneDoorInfoList;
                if (getCopyData.dictStageDoorInfo != null && getCopyData.dictStageDoorInfo.TryGetValue(nStageID, out retSceneDoorInfoList))
                {
                    return retSceneDoorInfoList;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the copy whose m_strAllRoom lists the stage by re-splitting every copy row, and
        /// returns -1 when none does. Unlike the lookups above it reads the table, so it also works
        /// for stages not yet loaded into m_dictCopyData.
        /// </summary>
        public int GetCopyByStageID(int nStageID)
        {
            Dictionary<int, StrucCTblCopy> dictCopyTbl = tablemgr.Instance.g_oTblCopy.m_hTblCopy;
            Dictionary<int, SceneInfo> dictSceneInfo = new Dictionary<int, SceneInfo>();
            foreach (KeyValuePair<int, StrucCTblCopy> kv in dictCopyTbl)
            {
                dictSceneInfo.Clear();
                int nCopyID = kv.Key;
                string[] maps = kv.Value.m_strAllRoom.Split(new char[] { ';' });
                for (int i = 0; i < maps.Length; i++)
                {
                    // Convert.ToInt32 throws on a non-numeric or empty entry here, just as it does
                    // in ParseCopyStageData.
                    int nSceneID = Convert.ToInt32(maps[i]);
                    if (nStageID == nSceneID)
                    {
                        return nCopyID;
                    }
                }
            }
            return -1;
        }

        #endregion

    }

}
