/*
 * Holds a dictionary of DoorInfo keyed by door ID for each stage ID. It is built from the door
 * table rows and can also round-trip through the DataLayer binary stream. Initialize creates the
 * outer dictionary. LoadGameData and OnReloadTbl call ParseDoorInfo, which clears and refills it,
 * turning delimited text columns into positions, open conditions, entry and exit parameters and a
 * fixed-point scale. The query methods read this shared dictionary by stage and door ID, or find
 * the nearest AI door, the first AI door or the first world-switch door. Initialize or Deserialize
 * has to run before ParseDoorInfo or any query, since each of them dereferences the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    public class DoorData : StaticData
    {
        #region Serialize

        [PartialSectionAttribute("Serialize")]
        private Dictionary<int, Dictionary<int, DoorInfo>> m_dictStageDoorInfo;

        /// <summary>
        /// Layout is the outer count (-1 if null). For each stage it writes the key and an inner
        /// count (-1 if that inner dictionary is null). For each door it then writes the key, a
        /// presence flag and the DoorInfo payload.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
                return;

            if (m_dictStageDoorInfo != null)
            {
                writer.Write(m_dictStageDoorInfo.Count);
                foreach (var item in m_dictStageDoorInfo)
                {
                    writer.Write(item.Key);

                    if (item.Value != null)
                    {
                        writer.Write(item.Value.Count);
                        foreach (var itemItem in item.Value)
                        {
                            writer.Write(itemItem.Key);
                            if (itemItem.Value != null)
                            {
                                writer.Write(true);
                                itemItem.Value.Serialize(writer);
                            }
                            else
                                writer.Write(false);
                        }
                    }
                    else
                        writer.Write(-1);
                }
            }
            else
                writer.Write(-1);
        }

        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            
            // An outer count of -1 leaves the current dictionary as it was. Dictionaries are
            // pre-sized with the stored counts. An inner count of -1 stores null for that stage,
            // and a false flag stores null for that door, so a key can be present while its value
            // is null.
            int nCountA = reader.ReadInt32();
            if (nCountA != -1)
            {
                m_dictStageDoorInfo = new Dictionary<int, Dictionary<int, DoorInfo>>(nCountA);
                for (int i = 0; i < nCountA; ++i)
                {        
                    int keyA = reader.ReadInt32();

                    Dictionary<int, DoorInfo> v = null;
                    int nCountB = reader.ReadInt32();
                    if (nCountB != -1)
                    {
                        v = new Dictionary<int, DoorInfo>(nCountB);
                        for (int j = 0; j < nCountB; ++j)
                        {
                            int key = reader.ReadInt32();

                            DoorInfo elemVal = null;
                            if (reader.ReadBoolean())
                            {
                                elemVal = new DoorInfo();
                                    elemVal.Deserialize(reader);
                            }

                            v.Add(key, elemVal);
                        }
                    }

                    m_dictStageDoorInfo.Add(keyA, v);
                }
            }

            Deserialize_End();
        }
        #endregion

        #region Interface

        /// <summary>
        /// Exposes the live dictionary, not a copy. Changes made through it are seen by every query
        /// here and are lost on the next ParseDoorInfo.
        /// </summary>
        public Dictionary<int, Dictionary<int, DoorInfo>>  dictStageDoorInfo
        {
            get {
                return m_dictStageDoorInfo;
            }
        }

        #endregion

        #region Override

        public override bool Initialize()
        {
            m_dictStageDoorInfo = new Dictionary<int, Dictionary<int, DoorInfo>>();
            return true;
        }

        public override void LoadGameData()
        {
            base.LoadGameData();
            ParseDoorInfo();
        }

        /// <summary>
        /// Rebuilds from the current table contents. ParseDoorInfo clears first, so a reload does
        /// not duplicate entries.
        /// </summary>
        public void OnReloadTbl()
        {
            ParseDoorInfo();
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        #endregion
      

        #region Interface

        /// <summary>
        /// Does two lookups, stage then door, and returns null when either key is missing. The
        /// argument order is stage then door, the reverse of GetDoorUIInfo and
        /// GetDoorShowRemindEffectDis.
        /// </summary>
        public DoorInfo GetDoorInfo(int nStageId,int nDoorId)
        {
            DoorInfo info = null;
            Dictionary<int, DoorInfo> dict;
            m_dictStageDoorInfo.TryGetValue(nStageId, out dict);

            if (dict == null)
                return info;

            dict.TryGetValue(nDoorId,out info);

            return info;
        }

        public void GetDoorUIInfo(int nDoorId, int nStageId, out LSVector pos, out string strDoorDir)
        {
            // The out values default to LSVector.Zero and an empty string. A missing door
            // therefore looks the same as a door whose go-direction column did not split into two
            // parts.
            pos = LSVector.Zero;
            strDoorDir = "";
            DoorInfo info = GetDoorInfo(nStageId, nDoorId);
            if (null != info)
            {
                pos = info.vecGogoPos;
                strDoorDir = info.strGogoDir;
            }
        }

 
        public float GetDoorShowRemindEffectDis(int nDoorId, int nStageId)
        {
            // Returns 0 when the door is not found.
            float fRetValue = 0;
            DoorInfo info = GetDoorInfo(nStageId, nDoorId);
            if (info != null)
                fRetValue = info.withinDisShowRemindEffect;

            return fRetValue;
        }


        /// <summary>
        /// Picks the AI door closest to vecPos. A fDis of 0 stands for "no candidate yet", and
        /// &gt;= lets a later door at an equal distance replace an earlier one. Example: AI doors
        /// at distances 5 then 3 set fDis to 5, then 3, and the second door's position is returned.
        /// Returns LSVector.Zero when the stage is unknown or has no AI door.
        /// </summary>
        public LSVector GetAutoFightFindPathDoorDestPos(int nStageId, LSVector vecPos)
        {
            LSVector vecDest = LSVector.Zero;
            
            if (m_dictStageDoorInfo.ContainsKey(nStageId))
            {
                float fDis = 0;
                float fTmpDis = 0;

                Dictionary<int, DoorInfo> tmpHash = m_dictStageDoorInfo[nStageId];
                foreach (var item in tmpHash.Values)
                {
                    if (item.bIsAIDoor == false)
                        continue;

                    fTmpDis = LSVector.Magnitude(item.vecDoorPos - vecPos);

                    if (fDis == 0 || fDis >= fTmpDis)
                    {
                        fDis = fTmpDis;
                        vecDest = item.vecDoorPos;
                    }
                }
            }

            return vecDest;
        }


        /// <summary>
        /// Returns the first AI door met while enumerating the stage's dictionary. With several AI
        /// doors, which one is returned depends on the dictionary's enumeration order.
        /// </summary>
        public bool IsAIDoor(int nStageId,out DoorInfo info)
        {
            info = null;
            if (m_dictStageDoorInfo.ContainsKey(nStageId))
            {
                Dictionary<int, DoorInfo> tmpHash = m_dictStageDoorInfo[nStageId];
                foreach (var item in tmpHash.Values)
                {
                    if (item.bIsAIDoor == false)
                        continue;
                    info = item;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the position of the first door whose nMode equals EDMWorldSwitch, else
        /// LSVector.Zero. A caller cannot tell that result apart from a matching door placed at
        /// zero.
        /// </summary>
        public LSVector GetWorldMapDoorDestPos(int nStageId)
        {
            if (m_dictStageDoorInfo.ContainsKey(nStageId))
            {
                Dictionary<int, DoorInfo> tmpHash = m_dictStageDoorInfo[nStageId];
                foreach (var item in tmpHash.Values)
                {
                    if (item.nMode == (int)DoorMode.EDMWorldSwitch)
                    {
                        return item.vecDoorPos;
                    }
                }
            }
            return LSVector.Zero;
        }


        #endregion

        #region Data ToDictionary

        public void ParseDoorInfo()
        {
            // The Clear keeps reloads from duplicating entries. It also needs the dictionary that
            // Initialize creates.
            m_dictStageDoorInfo.Clear();
            Dictionary<int, List<StrucCTblDoor>> tblDictinary = tablemgr.Instance.g_oTblDoor.m_hTblDoor;
            // The outer key is the stage ID, and its value is the list of door rows for that
            // stage; each row becomes one DoorInfo.
            foreach (KeyValuePair<int, List<StrucCTblDoor>> tmpKV in tblDictinary)
            {
                List<StrucCTblDoor> tmpTblList = tmpKV.Value;
                for (int i = 0; i < tmpTblList.Count; ++i)
                {
                    StrucCTblDoor strucTblDoor = tmpTblList[i];

                    if (!m_dictStageDoorInfo.ContainsKey(tmpKV.Key))
                    {
                        Dictionary<int, DoorInfo> tmpDict = new Dictionary<int, DoorInfo>();
                        m_dictStageDoorInfo.Add(tmpKV.Key, tmpDict);
                    }

                    DoorInfo tmpInfo = new DoorInfo();
                    tmpInfo.nDoorId = strucTblDoor.m_nDoorID;
                    tmpInfo.nDestStageId = strucTblDoor.m_nDestStageID;
                    tmpInfo.vecDoorPos = LSDataHelper.ParseVec(strucTblDoor.m_strDoorPos, ',');
                    // int.Parse throws on a non-numeric mode, which aborts the whole parse.
                    tmpInfo.nMode = int.Parse(strucTblDoor.m_strMode);

                    tmpInfo.ListDoorOpenCondition = new List<DoorOpenCondition>();
                    // Condition types and parameters are parallel '|' lists. "1|3" with "100|abc"
                    // gives two conditions, (1,"100") and (3,"abc"). The parameter list needs at
                    // least as many entries as the type list, or the index goes out of range.
                    string[] tmpEventArray = strucTblDoor.m_strCondType.Split('|');
                    string[] tmpParamArray = strucTblDoor.m_strCondParam.Split('|');
                    for (int w = 0; w< tmpEventArray.Length;w++)
                    {
                        DoorOpenCondition info = new DoorOpenCondition();
                        info.eConditionType = (DoorOpenCond)int.Parse(tmpEventArray[w]);
                        info.sConditionParam = tmpParamArray[w];
                        tmpInfo.ListDoorOpenCondition.Add(info);
                    }

                    // Format is "part|key1;key2", so "2|a;b" gives nShowPart 2 and keys [a, b].
                    // Without a '|' the description stays unset, and segments after the second are
                    // ignored.
                    string[] szDoorOpenCondition = strucTblDoor.m_strCondDescShow.Split('|');
                    if(szDoorOpenCondition.Length>1)
                    {
                        tmpInfo.doorOpenConditionDesc = new DoorOpenConditionDesc();
                        tmpInfo.doorOpenConditionDesc.nShowPart = int.Parse(szDoorOpenCondition[0]);

                        string[] sListConditionDesc = szDoorOpenCondition[1].Split(';');
                        tmpInfo.doorOpenConditionDesc.sListConditionDescKey = new List<string>();
                        for (int w = 0; w < sListConditionDesc.Length; w++)
                        {
                            tmpInfo.doorOpenConditionDesc.sListConditionDescKey.Add( sListConditionDesc[w]);
                        }
                    }


                    tmpInfo.bIsAIDoor = IntToBool(strucTblDoor.m_nIsAIDoor.ToString());
                    tmpInfo.bIsSecretDoor = IntToBool(strucTblDoor.m_nIsSecretDoor.ToString());
                    tmpInfo.vecDestPosition = LSDataHelper.ParseVec(strucTblDoor.m_strDestPosition, ',');
                    tmpInfo.bIsPositionDoor = IntToBool(strucTblDoor.m_nIsPositionDoor.ToString());
                    tmpInfo.withinDisShowRemindEffect = (float)strucTblDoor.m_dWithinDisShowRemindEffect;
                    tmpInfo.openSceneAnimID = strucTblDoor.m_nSceneAnimID;
                    tmpInfo.enterDoorScenarioID = strucTblDoor.m_nScenarioID;
                    tmpInfo.enterDoorAnimProcess = strucTblDoor.m_strEnterDoorAnimProcess;
                    // Scales the wait time by the frame rate over 1000. With 500 and a rate of 30,
                    // the result is 500*30/1000 = 15.
                    tmpInfo.WaitOpenFrame = strucTblDoor.m_nWaitOpenTime * LSDefine.LS_FRAME_RATE / 1000;
                    if(!string.IsNullOrEmpty(strucTblDoor.m_strEnterNextAngle))
                    {
                        // "30;150" gives a min angle of 30 and a max of 150; both parts must be
                        // present.
                        string[] arr = strucTblDoor.m_strEnterNextAngle.Split(';');
                        tmpInfo.enterNextCopyMinAngle = int.Parse(arr[0]);
                        tmpInfo.enterNextCopyMaxAngle = int.Parse(arr[1]);
                    }
                    // Quotes are stripped, then "x,y,z|dir" must split into exactly two parts: a
                    // position and the direction text. Any other count leaves both at their
                    // defaults.
                    string[] arrayGo = strucTblDoor.m_strGoDir.Replace("\"", "").Split('|');
                    if (arrayGo != null && arrayGo.Length == 2)
                    {
                        tmpInfo.vecGogoPos = LSDataHelper.ParseVec(arrayGo[0], ',');
                        tmpInfo.strGogoDir = arrayGo[1];
                    }


                    //--- door enter ----
                    tmpInfo.enter = new BornParam();

                    tmpInfo.enter.typeBorn = BornParam.ParseType(strucTblDoor.m_nEnterType);
                    tmpInfo.enter.actBorn = BornParam.ParseAction(strucTblDoor.m_nEnterAction);


                    tmpInfo.enter.vecStartPosList = new List<LSVector>();
                    // Every '|'-separated position goes into vecStartPosList, and the first one is
                    // also stored as VecStartPos. The end positions below follow the same rule.
                    arrayGo = strucTblDoor.m_strEnterBornPos.Replace("\"", "").Split('|');
                    if (arrayGo != null)
                    {
                        for (int c = 0; c < arrayGo.Length; c++)
                        {
                            if(c == 0)
                                tmpInfo.enter.VecStartPos = LSDataHelper.ParseVec(arrayGo[c], ',');
                            tmpInfo.enter.vecStartPosList.Add( LSDataHelper.ParseVec(arrayGo[c], ','));
                        }
                    }
                    tmpInfo.enter.vecEndPosList = new List<LSVector>();
                    arrayGo = strucTblDoor.m_strEnterBornEnd.Replace("\"", "").Split('|');
                    if (arrayGo != null)
                    {
                        for (int c = 0; c < arrayGo.Length; c++)
                        {
                            if (c == 0)
                                tmpInfo.enter.VecEndPos = LSDataHelper.ParseVec(arrayGo[c], ',');
                            tmpInfo.enter.vecEndPosList.Add(LSDataHelper.ParseVec(arrayGo[c], ','));
                        }
                    }
                    tmpInfo.enter.jumpSpeed = LSDataHelper.ParseVec(strucTblDoor.m_strEnterJumpSpeed, ',');
                    tmpInfo.enter.bFaceRight = IntToBool(strucTblDoor.m_nEnterFaceRight.ToString());

                    //--- door exit ----
                    tmpInfo.exit = new BornParam();

                    tmpInfo.exit.typeBorn = BornParam.ParseType(strucTblDoor.m_nLeaveType);
                    tmpInfo.exit.actBorn = BornParam.ParseAction(strucTblDoor.m_nLeaveAction);

                    // The exit uses single positions rather than lists.
                    tmpInfo.exit.VecStartPos = LSDataHelper.ParseVec(strucTblDoor.m_strLeaveBornPos, ',');
                    tmpInfo.exit.VecEndPos = LSDataHelper.ParseVec(strucTblDoor.m_strLeaveBornEnd, ',');
                    tmpInfo.exit.jumpSpeed = LSDataHelper.ParseVec(strucTblDoor.m_strLeaveJumpSpeed, ',');
                    tmpInfo.exit.bFaceRight = IntToBool(strucTblDoor.m_nLeaveFaceRight.ToString());
                    tmpInfo.exit.leaveEffectParam = BornParam.ParseLeaveEffect(strucTblDoor.m_strLeaveEffect);

                    // Entry and exit both get the same vehicle ID.
                    tmpInfo.enter.vehicleID = strucTblDoor.m_nVehicleID;
                    tmpInfo.exit.vehicleID = strucTblDoor.m_nVehicleID;


                    // For a repeated door ID within a stage, the first row is kept and an error
                    // naming the stage and door is only logged.
                    if (!m_dictStageDoorInfo[tmpKV.Key].ContainsKey(tmpTblList[i].m_nDoorID))
                        m_dictStageDoorInfo[tmpKV.Key].Add(tmpTblList[i].m_nDoorID, tmpInfo);
                    else
                        LSLog.LogError("door.xml same door id error sceneid:" + strucTblDoor.m_nStageID + "doorid:" + strucTblDoor.m_nDoorID );

                    // These assignments come after insertion but still reach the stored object,
                    // since DoorInfo is a class held by reference.
                    tmpInfo.cDoorCheckOpen = new DoorCheckOpen();
                    tmpInfo.cDoorCheckOpen.CheckType = strucTblDoor.m_nClientCondType;
                    tmpInfo.cDoorCheckOpen.MonsterId = strucTblDoor.m_nMonsterId;
                    tmpInfo.cDoorCheckOpen.RudderValue = strucTblDoor.m_nRudderValue;
                    tmpInfo.cDoorCheckOpen.PlayerOnCount = strucTblDoor.m_nPlayerCount;
                    tmpInfo.sOpenAni= strucTblDoor.m_strOpenAni;
                    tmpInfo.iOpenTime = strucTblDoor.m_nOpenTime;
                    tmpInfo.iOpenType = strucTblDoor.m_nOpenType;
                    // Scale becomes fixed point times 10000, so "1,2,0.5" gives 10000, 20000 and
                    // 5000. Any count other than three parts leaves vScale unchanged.
                    string szScale = strucTblDoor.m_strScale.Replace("\"", "");
                    string[] szArrayScale = szScale.Split(',');
                    if(szArrayScale.Length==3)
                    {
                        tmpInfo.vScale.x = (Int32)(float.Parse(szArrayScale[0]) * 10000);
                        tmpInfo.vScale.y = (Int32)(float.Parse(szArrayScale[1]) * 10000);
                        tmpInfo.vScale.z = (Int32)(float.Parse(szArrayScale[2]) * 10000);
                    }
                }
            }
        }
        #endregion
    }
}
