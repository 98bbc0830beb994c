/*
 * Defines the record for one row of the commander table: forty public fields of int, double and
 * string type. The constructor gives every field 0, 0.0 or an empty string. Deserialize and
 * Serialize read and write all forty fields in one fixed order, using BinaryReader and
 * BinaryWriter for numbers and DataUtil for strings. No text parsing, keying or lookup happens
 * here.
 */
#region useheads
using System;
using System.IO;
using GameData;

#pragma warning disable 169
#endregion

namespace Tableload
{
#region StrucCTblCommander

/// <summary>
/// A plain data holder whose only behaviour is the binary round trip below. The attribute marks it
/// for serializers that honour SerializableAttribute.
/// </summary>
[System.Serializable]
public class StrucCTblCommander
{
    public int    m_nCommanderTplID;   //召唤物ID
    public string m_strKind;   //召唤物类型
    public string m_strMainAssetID;   //召唤物资源ID
    public int    m_nSummonType;   //召唤类型
    public int    m_nFirstSummon;   //首次召唤
    public int    m_nSummonPointKind;   //召唤点类型
    public int    m_nKindParam;   //召唤类型参数
    /// <summary>
    /// A double, so it takes eight bytes in the binary form where each int field takes four.
    /// m_dMonsterLifeTime is the same.
    /// </summary>
    public double m_dSummonTime;   //召唤时间秒
    public int    m_nSummonCount;   //召唤个数
    public int    m_nSummonWeight;   //召唤权重
    public int    m_nTemplateType;   //召唤物模板类型
    public int    m_nTemplateID;   //召唤物模板ID
    public string m_strDescription;   //描述
    public int    m_nMonsterMaxCount;   //最大数量限制
    public double m_dMonsterLifeTime;   //存活时间限制
    public string m_strMonsterFollowMaster;   //是否跟随英雄
    public string m_strBornEffect;   //出生特效
    public int    m_nActType;   //运动类型
    public string m_strActParam;   //运动参数
    public int    m_nBornPosType;   //出生坐标类型
    public string m_strBornPos;   //出生坐标
    public string m_strBornRandPos;   //出生随机坐标
    public int    m_nBornOutBound;   //是否出生在外部
    public int    m_nEndPosType;   //结束坐标类型
    public string m_strEndPos;   //结束坐标
    public string m_strDelayTime;   //持续时间
    public string m_strVelocity;   //移动速度
    public int    m_nDirection;   //面朝方向
    public string m_strMonsterFollowMasterFace;   //是否跟随英雄朝向
    public string m_strNeedKill;   //需要杀死的怪
    public string m_strLeaveAction;   //离开时行为
    public int    m_nSummonAttrExtendRatio;   //召唤物属性扩展比例
    public int    m_nMoveLockAxis;   //运动锁轴
    public string m_strMoveEndCastSkill;   //运动结束释放技能
    public int    m_nLockPathSpeed;   //路线锁速
    public int    m_nIsAdsorb;   //是否吸附
    public string m_strDeadEventType;   //死亡事件类型
    public int    m_nFirstPass;   //首次通关
    public int    m_nRemoveBuffID;   //移除的buffID
    public int    m_nColorSeq;   //召唤物色板序列

    /// <summary>
    /// With these starting values, no string field of a record built without Deserialize is null,
    /// and every number is zero.
    /// </summary>
    public StrucCTblCommander()
    {
        m_nCommanderTplID = 0;
        m_strKind = "";
        m_strMainAssetID = "";
        m_nSummonType = 0;
        m_nFirstSummon = 0;
        m_nSummonPointKind = 0;
        m_nKindParam = 0;
        m_dSummonTime = 0.0;
        m_nSummonCount = 0;
        m_nSummonWeight = 0;
        m_nTemplateType = 0;
        m_nTemplateID = 0;
        m_strDescription = "";
        m_nMonsterMaxCount = 0;
        m_dMonsterLifeTime = 0.0;
        m_strMonsterFollowMaster = "";
        m_strBornEffect = "";
        m_nActType = 0;
        m_strActParam = "";
        m_nBornPosType = 0;
        m_strBornPos = "";
        m_strBornRandPos = "";
        m_nBornOutBound = 0;
        m_nEndPosType = 0;
        m_strEndPos = "";
        m_strDelayTime = "";
        m_strVelocity = "";
        m_nDirection = 0;
        m_strMonsterFollowMasterFace = "";
        m_strNeedKill = "";
        m_strLeaveAction = "";
        m_nSummonAttrExtendRatio = 0;
        m_nMoveLockAxis = 0;
        m_strMoveEndCastSkill = "";
        m_nLockPathSpeed = 0;
        m_nIsAdsorb = 0;
        m_strDeadEventType = "";
        m_nFirstPass = 0;
        m_nRemoveBuffID = 0;
        m_nColorSeq = 0;
    }

    /// <summary>
    /// Reads the fields in the same order Serialize writes them. Ints and doubles carry no tags, so
    /// a stream written with a different order or field count fills fields with the wrong bytes.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
        m_nCommanderTplID = br.ReadInt32();
        m_strKind = DataUtil.ReadString(br);
        m_strMainAssetID = DataUtil.ReadString(br);
        m_nSummonType = br.ReadInt32();
        m_nFirstSummon = br.ReadInt32();
        m_nSummonPointKind = br.ReadInt32();
        m_nKindParam = br.ReadInt32();
        // Must match the double written in Serialize. Reading these eight bytes as an int would
        // shift every later field by four bytes.
        m_dSummonTime = br.ReadDouble();
        m_nSummonCount = br.ReadInt32();
        m_nSummonWeight = br.ReadInt32();
        m_nTemplateType = br.ReadInt32();
        m_nTemplateID = br.ReadInt32();
        m_strDescription = DataUtil.ReadString(br);
        m_nMonsterMaxCount = br.ReadInt32();
        m_dMonsterLifeTime = br.ReadDouble();
        m_strMonsterFollowMaster = DataUtil.ReadString(br);
        m_strBornEffect = DataUtil.ReadString(br);
        m_nActType = br.ReadInt32();
        m_strActParam = DataUtil.ReadString(br);
        m_nBornPosType = br.ReadInt32();
        m_strBornPos = DataUtil.ReadString(br);
        m_strBornRandPos = DataUtil.ReadString(br);
        m_nBornOutBound = br.ReadInt32();
        m_nEndPosType = br.ReadInt32();
        m_strEndPos = DataUtil.ReadString(br);
        m_strDelayTime = DataUtil.ReadString(br);
        m_strVelocity = DataUtil.ReadString(br);
        m_nDirection = br.ReadInt32();
        m_strMonsterFollowMasterFace = DataUtil.ReadString(br);
        m_strNeedKill = DataUtil.ReadString(br);
        m_strLeaveAction = DataUtil.ReadString(br);
        m_nSummonAttrExtendRatio = br.ReadInt32();
        m_nMoveLockAxis = br.ReadInt32();
        m_strMoveEndCastSkill = DataUtil.ReadString(br);
        m_nLockPathSpeed = br.ReadInt32();
        m_nIsAdsorb = br.ReadInt32();
        m_strDeadEventType = DataUtil.ReadString(br);
        m_nFirstPass = br.ReadInt32();
        m_nRemoveBuffID = br.ReadInt32();
        // The last field read, so the reader is left positioned just after m_nColorSeq.
        m_nColorSeq = br.ReadInt32();
    }

    /// <summary>
    /// Writes the same forty fields in the same order as Deserialize. A new field must be added at
    /// the matching position in both methods, and data written with the old layout no longer reads
    /// correctly.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        bw.Write(m_nCommanderTplID);
        DataUtil.Write(bw, m_strKind);
        DataUtil.Write(bw, m_strMainAssetID);
        bw.Write(m_nSummonType);
        bw.Write(m_nFirstSummon);
        bw.Write(m_nSummonPointKind);
        bw.Write(m_nKindParam);
        // The double overload is chosen by the field's type. Changing m_dSummonTime to int would
        // switch the overload and the byte count without any other change here.
        bw.Write(m_dSummonTime);
        bw.Write(m_nSummonCount);
        bw.Write(m_nSummonWeight);
        bw.Write(m_nTemplateType);
        bw.Write(m_nTemplateID);
        DataUtil.Write(bw, m_strDescription);
        bw.Write(m_nMonsterMaxCount);
        bw.Write(m_dMonsterLifeTime);
        DataUtil.Write(bw, m_strMonsterFollowMaster);
        DataUtil.Write(bw, m_strBornEffect);
        bw.Write(m_nActType);
        DataUtil.Write(bw, m_strActParam);
        bw.Write(m_nBornPosType);
        DataUtil.Write(bw, m_strBornPos);
        DataUtil.Write(bw, m_strBornRandPos);
        bw.Write(m_nBornOutBound);
        bw.Write(m_nEndPosType);
        DataUtil.Write(bw, m_strEndPos);
        DataUtil.Write(bw, m_strDelayTime);
        DataUtil.Write(bw, m_strVelocity);
        bw.Write(m_nDirection);
        DataUtil.Write(bw, m_strMonsterFollowMasterFace);
        DataUtil.Write(bw, m_strNeedKill);
        DataUtil.Write(bw, m_strLeaveAction);
        bw.Write(m_nSummonAttrExtendRatio);
        bw.Write(m_nMoveLockAxis);
        DataUtil.Write(bw, m_strMoveEndCastSkill);
        bw.Write(m_nLockPathSpeed);
        bw.Write(m_nIsAdsorb);
        DataUtil.Write(bw, m_strDeadEventType);
        bw.Write(m_nFirstPass);
        bw.Write(m_nRemoveBuffID);
        bw.Write(m_nColorSeq);
    }
}
#endregion
}
