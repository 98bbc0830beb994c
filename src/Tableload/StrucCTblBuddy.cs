/*
 * Holds one buddy table row as typed fields and converts it to and from a binary stream.
 * Deserialize reads and Serialize writes the same fields in the same fixed order, ints through
 * BinaryReader/BinaryWriter and strings through DataUtil. The two methods must therefore stay in
 * lockstep with each other and with the data they exchange. The constructor gives each int 0 and
 * each string an empty string before any read.
 */
using System;
using System.IO;

using GameData;


namespace Tableload
{
    /// <summary>
    /// [Serializable] marks the type for .NET runtime serialization; the table's own binary layout
    /// is the one produced by Serialize.
    /// </summary>
    [Serializable]
    public class StrucCTblBuddy
    {
        /// <summary>
        /// Fields are declared in stream order. Adding or moving a field therefore means editing
        /// three places: this list, Deserialize and Serialize.
        /// </summary>
        public int m_nTemplateID;
        public string m_strName;
        public string m_strDescription;
        public string m_strRemark;
        public string m_strElementSupport;
        public int m_nFiveElements;
        public int m_nReceiveFiveElementsInPVE;
        public string m_strRemark2;
        public string m_strKind;
        public string m_strDevilBoss;
        public int m_nJob;
        public int m_nModelID;
        public int m_nNPCtype;
        public string m_strFootHalo;
        public int m_nScale;
        public string m_strHeadHPAssetID;
        public int m_nMaxHitCount;
        public string m_strSteady;
        public string m_strShockOrCounterID;
        public string m_strBerserkEffID;
        public int m_nBerserkSkillID;
        public string m_strSight;
        public string m_strPVEAI;
        public string m_strAIScript;
        public string m_strAIbehavior;
        public string m_strBehaviorTree;
        public int m_nBTParamId;
        public string m_strRecoverValue;
        public string m_strSkillMap;
        public string m_strSecondSkillMap;
        public int m_nBody;
        public int m_nNotCatch;
        public int m_nNotBeatOff;
        public int m_nNotHitFly;
        public string m_strStageAction;
        public int m_nScore;
        public string m_strBeHitDropItem;
        public string m_strSteadyShieldData;
        public string m_strSteadyShieldSkill;
        public int m_nBrokenAdsorb;
        public string m_strIgnoreGroundBlock;
        public string m_strExtendAction;
        public int m_nKillScore;
        public int m_nCommonSkillVoiceId;
        public int m_nMaxProtectPoint;
        public int m_nModelSizeLevel;
        public string m_strMass;
        public int m_nMassTriggerHpPercent;
        public int m_nComboAim;
        public string m_strFallShakeCamera;
        public int m_nHightModelID;
        public string m_strTimeAddEnergyValue;
        public string m_strFiveEleShieldData;


        /// <summary>
        /// With these defaults no string field is null before Deserialize fills it.
        /// </summary>
        public StrucCTblBuddy()
        {
            m_nTemplateID = 0;
            m_strName = "";
            m_strDescription = "";
            m_strRemark = "";
            m_strElementSupport = "";
            m_nFiveElements = 0;
            m_nReceiveFiveElementsInPVE = 0;
            m_strRemark2 = "";
            m_strKind = "";
            m_strDevilBoss = "";
            m_nJob = 0;
            m_nModelID = 0;
            m_nNPCtype = 0;
            m_strFootHalo = "";
            m_nScale = 0;
            m_strHeadHPAssetID = "";
            m_nMaxHitCount = 0;
            m_strSteady = "";
            m_strShockOrCounterID = "";
            m_strBerserkEffID = "";
            m_nBerserkSkillID = 0;
            m_strSight = "";
            m_strPVEAI = "";
            m_strAIScript = "";
            m_strAIbehavior = "";
            m_strBehaviorTree = "";
            m_nBTParamId = 0;
            m_strRecoverValue = "";
            m_strSkillMap = "";
            m_strSecondSkillMap = "";
            m_nBody = 0;
            m_nNotCatch = 0;
            m_nNotBeatOff = 0;
            m_nNotHitFly = 0;
            m_strStageAction = "";
            m_nScore = 0;
            m_strBeHitDropItem = "";
            m_strSteadyShieldData = "";
            m_strSteadyShieldSkill = "";
            m_nBrokenAdsorb = 0;
            m_strIgnoreGroundBlock = "";
            m_strExtendAction = "";
            m_nKillScore = 0;
            m_nCommonSkillVoiceId = 0;
            m_nMaxProtectPoint = 0;
            m_nModelSizeLevel = 0;
            m_strMass = "";
            m_nMassTriggerHpPercent = 0;
            m_nComboAim = 0;
            m_strFallShakeCamera = "";
            m_nHightModelID = 0;
            m_strTimeAddEnergyValue = "";
            m_strFiveEleShieldData = "";
        }

        /// <summary>
        /// Reads one record from the current stream position and leaves the reader just past it, so
        /// consecutive calls read consecutive rows. Each ReadInt32 takes four bytes, and
        /// BinaryReader throws EndOfStreamException if the stream ends inside a record.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            // The ID is read first, so a caller filling a map can key on it right after this call
            // returns.
            m_nTemplateID = br.ReadInt32();
            // A read in the wrong order does not fail at once. For example, reading an int where a
            // string was written consumes four bytes of that string and shifts every later field.
            m_strName = DataUtil.ReadString(br);
            m_strDescription = DataUtil.ReadString(br);
            m_strRemark = DataUtil.ReadString(br);
            m_strElementSupport = DataUtil.ReadString(br);
            m_nFiveElements = br.ReadInt32();
            m_nReceiveFiveElementsInPVE = br.ReadInt32();
            m_strRemark2 = DataUtil.ReadString(br);
            m_strKind = DataUtil.ReadString(br);
            m_strDevilBoss = DataUtil.ReadString(br);
            m_nJob = br.ReadInt32();
            m_nModelID = br.ReadInt32();
            m_nNPCtype = br.ReadInt32();
            m_strFootHalo = DataUtil.ReadString(br);
            m_nScale = br.ReadInt32();
            m_strHeadHPAssetID = DataUtil.ReadString(br);
            m_nMaxHitCount = br.ReadInt32();
            m_strSteady = DataUtil.ReadString(br);
            m_strShockOrCounterID = DataUtil.ReadString(br);
            m_strBerserkEffID = DataUtil.ReadString(br);
            m_nBerserkSkillID = br.ReadInt32();
            m_strSight = DataUtil.ReadString(br);
            m_strPVEAI = DataUtil.ReadString(br);
            m_strAIScript = DataUtil.ReadString(br);
            m_strAIbehavior = DataUtil.ReadString(br);
            m_strBehaviorTree = DataUtil.ReadString(br);
            m_nBTParamId = br.ReadInt32();
            m_strRecoverValue = DataUtil.ReadString(br);
            m_strSkillMap = DataUtil.ReadString(br);
            m_strSecondSkillMap = DataUtil.ReadString(br);
            m_nBody = br.ReadInt32();
            m_nNotCatch = br.ReadInt32();
            m_nNotBeatOff = br.ReadInt32();
            m_nNotHitFly = br.ReadInt32();
            m_strStageAction = DataUtil.ReadString(br);
            m_nScore = br.ReadInt32();
            m_strBeHitDropItem = DataUtil.ReadString(br);
            m_strSteadyShieldData = DataUtil.ReadString(br);
            m_strSteadyShieldSkill = DataUtil.ReadString(br);
            m_nBrokenAdsorb = br.ReadInt32();
            m_strIgnoreGroundBlock = DataUtil.ReadString(br);
            m_strExtendAction = DataUtil.ReadString(br);
            m_nKillScore = br.ReadInt32();
            m_nCommonSkillVoiceId = br.ReadInt32();
            m_nMaxProtectPoint = br.ReadInt32();
            m_nModelSizeLevel = br.ReadInt32();
            m_strMass = DataUtil.ReadString(br);
            m_nMassTriggerHpPercent = br.ReadInt32();
            m_nComboAim = br.ReadInt32();
            m_strFallShakeCamera = DataUtil.ReadString(br);
            m_nHightModelID = br.ReadInt32();
            m_strTimeAddEnergyValue = DataUtil.ReadString(br);
            // This is the last field; a field added to the format goes after it both here and in
            // Serialize.
            m_strFiveEleShieldData = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in exactly the order Deserialize reads them, so the output reads back
        /// with the same layout.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            // BinaryWriter writes each int field as four little-endian bytes.
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strRemark);
            DataUtil.Write(bw, m_strElementSupport);
            bw.Write(m_nFiveElements);
            bw.Write(m_nReceiveFiveElementsInPVE);
            DataUtil.Write(bw, m_strRemark2);
            DataUtil.Write(bw, m_strKind);
            DataUtil.Write(bw, m_strDevilBoss);
            bw.Write(m_nJob);
            bw.Write(m_nModelID);
            bw.Write(m_nNPCtype);
            DataUtil.Write(bw, m_strFootHalo);
            bw.Write(m_nScale);
            DataUtil.Write(bw, m_strHeadHPAssetID);
            bw.Write(m_nMaxHitCount);
            DataUtil.Write(bw, m_strSteady);
            DataUtil.Write(bw, m_strShockOrCounterID);
            DataUtil.Write(bw, m_strBerserkEffID);
            bw.Write(m_nBerserkSkillID);
            DataUtil.Write(bw, m_strSight);
            DataUtil.Write(bw, m_strPVEAI);
            DataUtil.Write(bw, m_strAIScript);
            DataUtil.Write(bw, m_strAIbehavior);
            DataUtil.Write(bw, m_strBehaviorTree);
            bw.Write(m_nBTParamId);
            DataUtil.Write(bw, m_strRecoverValue);
            DataUtil.Write(bw, m_strSkillMap);
            DataUtil.Write(bw, m_strSecondSkillMap);
            bw.Write(m_nBody);
            bw.Write(m_nNotCatch);
            bw.Write(m_nNotBeatOff);
            bw.Write(m_nNotHitFly);
            DataUtil.Write(bw, m_strStageAction);
            bw.Write(m_nScore);
            DataUtil.Write(bw, m_strBeHitDropItem);
            DataUtil.Write(bw, m_strSteadyShieldData);
            DataUtil.Write(bw, m_strSteadyShieldSkill);
            bw.Write(m_nBrokenAdsorb);
            DataUtil.Write(bw, m_strIgnoreGroundBlock);
            DataUtil.Write(bw, m_strExtendAction);
            bw.Write(m_nKillScore);
            bw.Write(m_nCommonSkillVoiceId);
            bw.Write(m_nMaxProtectPoint);
            bw.Write(m_nModelSizeLevel);
            DataUtil.Write(bw, m_strMass);
            bw.Write(m_nMassTriggerHpPercent);
            bw.Write(m_nComboAim);
            DataUtil.Write(bw, m_strFallShakeCamera);
            bw.Write(m_nHightModelID);
            DataUtil.Write(bw, m_strTimeAddEnergyValue);
            // This must stay the last write to match the last read in Deserialize.
            DataUtil.Write(bw, m_strFiveEleShieldData);
        }
    }
}
