/*
 * Turns the AI, berserk, armor, explode and PkSwop configuration tables from tablemgr into lookup
 * dictionaries and one PkSwopData object, and writes the last four to the DataLayer stream and
 * reads them back. Initialize creates every container, fills the AI-kind map and builds the
 * state-name map. LoadGameData then runs the base load and the berserk, armor, explode and PkSwop
 * parsers; ParsePkSwopParam writes into the PkSwopData that Initialize or Deserialize created. The
 * Get methods are lookups over these containers, and each parser except ParseAIParam sets its
 * table reference on tablemgr to null once read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using protocol;
using Tableload;

namespace GameData
{
    public class AIParamData : StaticData
    {
        #region dataConfig
        /// <summary>
        /// Only the fields marked for the Serialize section travel through Serialize and
        /// Deserialize, in this order: berserk, armor, explode, then PkSwop.
        /// </summary>
        [PartialSection("Serialize")]
        private Dictionary<int, BerserkData> m_dictBerserkParam;
        [PartialSection("Serialize")]   
        private Dictionary<string, ArmorData> m_dictArmorParam;

        [PartialSection("Serialize")]
        private Dictionary<int, CExplodeData> m_dictExplodeParam;

        [PartialSection("Serialize")]
        private PkSwopData m_PkSwopParam;
        #endregion

        /// <summary>
        /// Keyed by the AI row's kind string; it is not in the serialized stream, so only
        /// ParseAIParam fills it.
        /// </summary>
        private Dictionary<string, StrucCTblAI> m_dictAIParam;

        /// <summary>
        /// Maps state name strings to LSAI_State values; it is built by InitIntentionStateIDMap and
        /// is also not serialized.
        /// </summary>
        Dictionary<string, LSAI_State> m_dictMapStateID ;
    
        /// <summary>
        /// ------------序列化，反序列化------------------
        /// </summary>
        #region serialize

        public override void Serialize()
        {
            BinaryWriter binWriter = DataLayer.Instance.GetStreamWriter();

            // With no writer the method returns before writing anything, so none of the four
            // sections reach the stream.
            if (binWriter == null)
                return;

            #region serialize function

            // Each dictionary is written as an Int32 count, or -1 when it is null, then per entry
            // the key, a bool saying whether a value follows, and the value's own bytes; a map {3:
            // data, 4: null} writes 2, 3, true, data's bytes, 4, false.
            if (m_dictBerserkParam != null)
            {
                binWriter.Write(m_dictBerserkParam.Count);

                foreach (var kv in m_dictBerserkParam)
                {
                    binWriter.Write(kv.Key);

                    if (kv.Value != null)
                    {
                        binWriter.Write(true);

                        kv.Value.Serialize(binWriter);
                    }
                    else
                    {
                        binWriter.Write(false);
                    }
                }
            }
            else
            {
                binWriter.Write(-1);
            }

            if (m_dictArmorParam != null)
            {
                binWriter.Write(m_dictArmorParam.Count);

                foreach (var kv in m_dictArmorParam)
                {
                    // String keys go through DataUtil.Write so that Deserialize can read them back
                    // with DataUtil.ReadString.
                    DataUtil.Write(binWriter, kv.Key);

                    if (kv.Value != null)
                    {
                        binWriter.Write(true);

                        kv.Value.Serialize(binWriter);
                    }
                    else
                    {
                        binWriter.Write(false);
                    }
                }
            }
            else
            {
                binWriter.Write(-1);
            }


            if (m_dictExplodeParam != null)
            {
                binWriter.Write(m_dictExplodeParam.Count);

                foreach (var kv in m_dictExplodeParam)
                {
                    binWriter.Write(kv.Key);

                    if (kv.Value != null)
                    {
                        binWriter.Write(true);

                        kv.Value.Serialize(binWriter);
                    }
                    else
                    {
                        binWriter.Write(false);
                    }
                }
            }
            else
            {
                binWriter.Write(-1);
            }

            // The single PkSwop object has no count, only the presence flag in front of its body.
            if (m_PkSwopParam != null)
            {
                binWriter.Write(true);

                m_PkSwopParam.Serialize(binWriter);
            }
            else
            {
                binWriter.Write(false);
            }


            #endregion
        }

        public override void Deserialize()
        {
            BinaryReader binReader = DataLayer.Instance.GetStreamReader();

            #region deserialize function

            int berserkCount = binReader.ReadInt32();
            // Reads must follow the exact order Serialize wrote. A count of -1 skips the section
            // and leaves the field holding whatever it held before rather than null, while null
            // values come back as null entries under their keys.
            if (berserkCount != -1)
            {
                m_dictBerserkParam = new Dictionary<int, BerserkData>(berserkCount);
                for (int i = 0; i < berserkCount; i++)
                {
                    int key = binReader.ReadInt32();

                    BerserkData mBerserkData = null;

                    if (binReader.ReadBoolean())
                    {
                        mBerserkData = new BerserkData();
                        mBerserkData.Deserialize(binReader);
                    }

                    m_dictBerserkParam.Add(key, mBerserkData);
                }
            }

            int armorCount = binReader.ReadInt32();
            if (armorCount != -1)
            {
                m_dictArmorParam = new Dictionary<string, ArmorData>(armorCount);
                for (int i = 0; i < armorCount; i++)
                {
                    string key = DataUtil.ReadString(binReader);
                    ArmorData mArmorData = null;

                    if (binReader.ReadBoolean())
                    {
                        mArmorData = new ArmorData();
                        mArmorData.Deserialize(binReader);
                    }

                    m_dictArmorParam.Add(key, mArmorData);
                }
            }

            int explodeCount = binReader.ReadInt32();
            if (explodeCount != -1)
            {
                m_dictExplodeParam = new Dictionary<int, CExplodeData>(explodeCount);
                for (int i = 0; i < explodeCount; i++)
                {
                    int key = binReader.ReadInt32();

                    CExplodeData mExplodeData = null;

                    if (binReader.ReadBoolean())
                    {
                        mExplodeData = new CExplodeData();
                        mExplodeData.Deserialize(binReader);
                    }

                    m_dictExplodeParam.Add(key, mExplodeData);
                }
            }

            // A false flag leaves m_PkSwopParam as it was.
            bool isHave = binReader.ReadBoolean();
            if (isHave == true)
            {
                m_PkSwopParam = new PkSwopData();
                m_PkSwopParam.Deserialize(binReader);
            }

            #endregion

            Deserialize_End();
        }

        #endregion

        public override bool Initialize()
        {
            // Every container is created here, so the lookups find empty maps rather than null
            // before LoadGameData fills them, and ParsePkSwopParam has an object to write into.
            m_dictAIParam = new Dictionary<string, StrucCTblAI>();
            m_dictBerserkParam = new Dictionary<int, BerserkData>();
            m_dictArmorParam = new Dictionary<string, ArmorData>();
            m_dictMapStateID = new Dictionary<string, LSAI_State>();
            m_dictExplodeParam = new Dictionary<int, CExplodeData>();
            m_PkSwopParam = new PkSwopData();

            ParseAIParam();

            InitIntentionStateIDMap();
            return true;
        }

        public override void LoadGameData()
        {
            // base.LoadGameData runs first; the berserk, armor and explode parsers then each
            // replace their dictionary, while ParsePkSwopParam adds to the existing PkSwopData.
            base.LoadGameData();
            ParseBerserkParam();
            ParseArmorParam();
            ParseExplodeParam();
            ParsePkSwopParam();
        }

        public void ParseAIParam()
        {
            Dictionary<int, StrucCTblAI> dictT = tablemgr.Instance.g_oTblAI.m_hTblAI;

            m_dictAIParam = new Dictionary<string, StrucCTblAI>(dictT.Count);
            foreach (KeyValuePair<int, StrucCTblAI> kvp in dictT)
            {
                StrucCTblAI AI = kvp.Value;
                // Rows are taken in the table's enumeration order and the first row for a kind
                // wins; later rows with the same kind are skipped. This parser leaves its table on
                // tablemgr.
                if (m_dictAIParam.ContainsKey(AI.m_strKind))
                    continue;
                m_dictAIParam.Add(AI.m_strKind, AI);
            }
        }


        public void ParseBerserkParam()
        {
            Dictionary<int, List<StrucCTblBerserk>> dictT = tablemgr.Instance.g_oTblBerserk.m_hTblBerserk;
            m_dictBerserkParam = new Dictionary<int, BerserkData>(dictT.Count);
            foreach (KeyValuePair<int, List<StrucCTblBerserk>> kvp in dictT)
            {
                // Each table entry holds the level rows of one template. Every row adds one level
                // in list order, while TemplateID and strName are overwritten on each row, so the
                // last row's values remain.
                BerserkData mData = new BerserkData();
                List<StrucCTblBerserk> mListLevelData = kvp.Value;
                mData.Level.Capacity = mListLevelData.Count;
                for (int i = 0; i < mListLevelData.Count; i++)
                {
                    mData.TemplateID = mListLevelData[i].m_nTemplateID;
                    mData.strName = mListLevelData[i].m_strDesc;
                    BerserkLevelData mLevelData = new BerserkLevelData();

                    mLevelData.UpdateCount = mListLevelData[i].m_nUpdateCount;
                    mLevelData.KeepTime = new FrameCast(mListLevelData[i].m_nKeepTime, 0);
                    mLevelData.ComboAccumulate = mListLevelData[i].m_nComboAccumulate;
                    mLevelData.HitAccumulate = mListLevelData[i].m_nHitAccumulate;
                    mLevelData.SpecialAccumulate = mListLevelData[i].m_nSpecialAccumulate;
                    mLevelData.TimeAccumulate = mListLevelData[i].m_nTimeAccumulate;
                    // Ratios are stored as thousandths and truncated toward zero when cast, so 1.5
                    // becomes 1500 and 0.25 becomes 250.
                    mLevelData.MoveSpeedRatio = (int)(mListLevelData[i].m_dMoveSpeedRatio * 1000);
                    mLevelData.ActionSpeedRatio = (int)(mListLevelData[i].m_dActionSpeedRatio * 1000);
                    mLevelData.UpperLimit = mListLevelData[i].m_nUpperLimit;
                    mLevelData.AccumulateAfterComboCount = mListLevelData[i].m_nAccumulateAfterComboCount;
                    mLevelData.AccumulateByHitExceed = mListLevelData[i].m_nAccumulateByHitExceed;
                    mLevelData.AccumulateByLastTime = new FrameCast(mListLevelData[i].m_nAccumulateByLastTime, 0);
                    mLevelData.AbilityID = mListLevelData[i].m_nBuffID;
                    mData.Level.Add(mLevelData);
                }

                // The dictionary is keyed by the last row's TemplateID, not by the table key; when
                // two entries end with the same TemplateID, the first one added stays.
                if(!m_dictBerserkParam.ContainsKey(mData.TemplateID))
                    m_dictBerserkParam.Add(mData.TemplateID, mData);
            }

            // tabload 的测试表释放掉
            tablemgr.Instance.g_oTblBerserk = null;

        }

        public void ParseExplodeParam()
        {
            Dictionary<int, StrucCTblExplode> dictT = tablemgr.Instance.g_oTblExplode.m_hTblExplode;
            m_dictExplodeParam = new Dictionary<int, CExplodeData>(dictT.Count);
            foreach (var kv in dictT)
            {
                StrucCTblExplode t = kv.Value;
                CExplodeData eData = new CExplodeData();
                eData.Index = t.m_nIndex;
                eData.buffID = t.m_nBuffID;
                eData.nWalkSpeedRation = (int)(t.m_dWalkSpeedRatio * 1000);
                eData.nJumpSpeedRation = (int)(t.m_dJumpSpeedRatio * 1000);
                eData.keepTime = new FrameCast(t.m_nKeepTime, 0);
                // These two columns are integers, so they are multiplied by 1000 without any
                // truncation: 2 becomes 2000.
                eData.commonAckAddRation = t.m_nCommonAckAddRatio*1000;
                eData.skillAckAddRation = t.m_nSkillAckAddRation*1000;
                eData.nSlowDownTimeRatio = (int)(t.m_dSlowDownTime*1000);
                eData.nSlowDownTime_TargetRatio = (int)(t.m_dSlowDownTime_Target*1000);
                // A repeated Index keeps the first row read; the later row's CExplodeData is built
                // and then dropped.
                if (m_dictExplodeParam.ContainsKey(eData.Index))
                    continue;
                m_dictExplodeParam.Add(eData.Index, eData);
            }
            // tabload 的测试表释放掉
            tablemgr.Instance.g_oTblExplode = null;
        }

        public void ParseArmorParam()
        {
            Dictionary<int, List<StrucCTblArmor>> dictT = tablemgr.Instance.g_oTblArmor.m_hTblArmor;
            m_dictArmorParam = new Dictionary<string, ArmorData>(dictT.Count);
            foreach (KeyValuePair<int, List<StrucCTblArmor>> kvp in dictT)
            {
                ArmorData mData = new ArmorData();
                List<StrucCTblArmor> mListLevelData = kvp.Value;

                // As with berserk, each row adds one ArmorLevelData in order, while strName and
                // both speed ratios are overwritten on each row, so the last row's values describe
                // the armor.
                for (int i = 0; i < mListLevelData.Count; i++)
                {
                    mData.strName = mListLevelData[i].m_strName;
                    mData.MoveSpeedRatio = (int)(mListLevelData[i].m_dMoveSpeedRatio * 1000);
                    mData.ActionSpeedRatio = (int)(mListLevelData[i].m_dActionSpeedRatio * 1000);

                    ArmorLevelData mLevelData = new ArmorLevelData();
                    mLevelData.Armor = mListLevelData[i].m_nArmor;
                    mLevelData.WeakTime = new FrameCast(mListLevelData[i].m_nWeakTime, 0);
                    mData.Level.Add(mLevelData);
                }
                // Armor is keyed by that last row's name, and a name already present keeps its
                // first entry.
                if(!m_dictArmorParam.ContainsKey(mData.strName))
                    m_dictArmorParam.Add(mData.strName , mData);
            }
            // tabload 的测试表释放掉
            tablemgr.Instance.g_oTblArmor = null;
        }

        public void ParsePkSwopParam()
        {
            Dictionary<int, StrucCTblPkSwopAI> dictT = tablemgr.Instance.g_oTblPkSwopAI.m_hTblPkSwopAI;

            // Every row writes into the same PkSwopData: the scalar fields end with the last row's
            // values, while the HP and MP lists gain entries from every row and are re-sorted
            // after each one.
            foreach (KeyValuePair<int, StrucCTblPkSwopAI> kvp in dictT)
            {
                StrucCTblPkSwopAI mData = kvp.Value;

                m_PkSwopParam.TimeInteval = new FrameCast(mData.m_dTimeInteval, LSDefine.LS_FRAME_RATE);
                // These double values are cast to int, which truncates toward zero, with no
                // scaling.
                m_PkSwopParam.AttrRelativeAcc = (int)mData.m_dAttrRelativeAcc;
                m_PkSwopParam.HpPreRefuseSwop = (int)mData.m_dHpPreRefuseSwop;

                string[] m_singleProValue;
                // The HP string holds pairs separated by '|', each written as 'threshold;value'
                // and parsed with int.Parse; '80;10|30;50' adds (80, 10) and (30, 50), and after
                // the sort the 80 entry comes first.
                string[] HpTemp = mData.m_strHpPreAcc.Split('|');
                for (int i = 0; i < HpTemp.Length; i++)
                {
                    m_singleProValue = HpTemp[i].Split(';');
                    stAccSwopPro stHp = new stAccSwopPro();
                    stHp.fPreValue = int.Parse(m_singleProValue[0]);
                    stHp.fAccValue = int.Parse(m_singleProValue[1]);
                    m_PkSwopParam.HpAccSwop.Add(stHp);
                }
                LSUtils.Sort<stAccSwopPro>(m_PkSwopParam.HpAccSwop, (stAccSwopPro p1, stAccSwopPro p2) =>
                {
                    //大的放在前边
                    return -p1.fPreValue.CompareTo(p2.fPreValue);
                });

                // The MP string uses the same pair format and the same sort as the HP string, and
                // the HpTemp array is reused for it.
                HpTemp = mData.m_strMpPreAcc.Split('|');
                for (int i = 0; i < HpTemp.Length; i++)
                {
                    m_singleProValue = HpTemp[i].Split(';');
                    stAccSwopPro stMp = new stAccSwopPro();
                    stMp.fPreValue =int.Parse(m_singleProValue[0]);
                    stMp.fAccValue =int.Parse(m_singleProValue[1]);
                    m_PkSwopParam.MpAccSwop.Add(stMp);
                }
                LSUtils.Sort<stAccSwopPro>(m_PkSwopParam.MpAccSwop, (stAccSwopPro p1, stAccSwopPro p2) =>
                {
                    //大的放在前边
                    return -p1.fPreValue.CompareTo(p2.fPreValue);
                });


                // This string is a single pair split on ';', with the rage value first and the
                // probability second, so '100;30' sets 100 and 30.
                HpTemp = mData.m_strRageEnoughAndSKillCDAcc.Split(';');
                if ((null == HpTemp) || (2 != HpTemp.Length))
                {
                    LSLog.LogError("切将AI Excel表配置错误 ID：" + mData.m_nID.ToString());
                }
                m_PkSwopParam.RageEnoughValue = int.Parse(HpTemp[0]);
                m_PkSwopParam.RageEnoughProp = int.Parse(HpTemp[1]);

            }
            // tabload 的测试表释放掉
            tablemgr.Instance.g_oTblPkSwopAI = null;
        }


        /// <summary>
        /// ------------params parse-------------
        /// </summary>
        #region parse

        /// <summary>
        /// 获取AI参数
        /// </summary>
        /// <param name="strKind">String kind.</param>
        public StrucCTblAI GetAIParam(string strKind)
        {
            // Null or empty kinds return null before the dictionary is touched, since the
            // dictionary rejects a null key.
            if (string.IsNullOrEmpty(strKind))
                return null;

            if (m_dictAIParam.ContainsKey(strKind))
            {
                return m_dictAIParam[strKind];
            }

            return null;
        }

        public PkSwopData GetPkSwopData()
        {
            return m_PkSwopParam;
        }

        public BerserkData GetBerserkParam(int TplID)
        {
            if (m_dictBerserkParam.ContainsKey(TplID))
            {
                return m_dictBerserkParam[TplID];
            }

            // A missing template falls back to template 1: asking for 7 when only 1 and 2 exist
            // returns template 1's data, and the result is null only if 1 is also absent.
            if(m_dictBerserkParam.ContainsKey(1))
            {
                return m_dictBerserkParam[1];
            }

            return null;
        }

        public ArmorData GetArmorParam(string strKind)
        {
            // strKind must not be null, because Dictionary.ContainsKey throws on a null key; an
            // unknown kind returns null.
            if (m_dictArmorParam.ContainsKey(strKind))
            {
                return m_dictArmorParam[strKind];
            }
            return null;
        }

        public CExplodeData GetExplodeParam()
        {
            // Returns the value of the first entry the dictionary enumerates, whatever its Index,
            // or null when the dictionary is empty.
            foreach (var kv in m_dictExplodeParam)
            {
                return kv.Value;
            }
            return null;
        }
        #endregion 

        /// <summary>
        /// mapType状态id初始化
        /// </summary>
        private void InitIntentionStateIDMap()
        {
            // Indexer assignment is used, so a repeated name overwrites instead of throwing; names
            // are matched case-sensitively by the default string comparer.
            m_dictMapStateID = new Dictionary<string, LSAI_State>(5);
            m_dictMapStateID["passive"] = LSAI_State.Pit_Passive;
            m_dictMapStateID["loop"] = LSAI_State.Pit_Loop;
            m_dictMapStateID["rolling"] = LSAI_State.Pit_Rolling;
            m_dictMapStateID["notloop"] = LSAI_State.Pit_NotLoop;
            m_dictMapStateID["passive_notloop"] = LSAI_State.Pit_Passive_NotLoop;
            m_dictMapStateID["passive_camp"] = LSAI_State.Pit_Passive_SwitchCamp;
            m_dictMapStateID["passive_tranform"] = LSAI_State.Pit_Passive_Transform;
        }

        public int GetStateIDByString(string stateID)
        {
            // Known names return their LSAI_State as an int; any other name returns -1.
            if (m_dictMapStateID.ContainsKey(stateID)) return (int) m_dictMapStateID[stateID];
            return -1;
        }
        public override void Finalized()
        {

        }
    }
}
