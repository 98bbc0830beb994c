/*
 * Holds one daily-task row: the loader fills its public fields from text, and Serialize and
 * Deserialize move the same fields through a binary stream. Both methods visit the sixteen fields
 * in one fixed order, ints through the Int32 reader and writer calls and strings through DataUtil.
 * Data written by Serialize therefore reads back only with this same Deserialize, and adding,
 * removing or reordering a field needs both methods changed together.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// Declares no Equals or GetHashCode, so the loader's spaceList and cellList dictionaries key
    /// rows by object identity.
    /// </summary>
    [Serializable()]
    public class StrucCTblDailyTask
    {
        public int m_nTaskID;
        public string m_strTaskName;    // 任务 中文名字
        public string m_strTaskDescription;
        public int m_nTaskType;
        public int m_nRandGroup;    // 任务 所属随机分组
        public int m_nRandWeight;   // 任务 随机权重
        public int m_nminLevelLimit;
        public int m_nmaxLevelLimit;
        public string m_strStage;
        public string m_strFinishCondition;
        public string m_strAwardID; // 物品ID
        public int m_nActivation;   // 活跃度
        public string m_strTaskDetail;  // 任务 详细描述
        public string m_strPlaceHolder;
        public string m_strTaskJump;    // 任务 跳转位置 (位置)
        public string m_strDesc;

        /// <summary>
        /// Strings start as "" rather than null, so the table's SaveToFile can call ToString on any
        /// field the text left unset, such as missing trailing cells.
        /// </summary>
        public StrucCTblDailyTask()
        {
        m_nTaskID= 0;
        m_strTaskName ="";
        m_strTaskDescription ="";
        m_nTaskType= 0;
        m_nRandGroup= 0;
        m_nRandWeight= 0;
        m_nminLevelLimit= 0;
        m_nmaxLevelLimit= 0;
        m_strStage ="";
        m_strFinishCondition ="";
        m_strAwardID ="";
        m_nActivation= 0;
        m_strTaskDetail ="";
        m_strPlaceHolder ="";
        m_strTaskJump ="";
        m_strDesc ="";
        }

        #region I/O
        /// <summary>
        /// Reads the fields from the stream's current position in the order Serialize writes them,
        /// so rows can be read back to back.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nTaskID  =  br.ReadInt32();
            m_strTaskName  =  DataUtil.ReadString(br);
            m_strTaskDescription  =  DataUtil.ReadString(br);
            m_nTaskType  =  br.ReadInt32();
            m_nRandGroup  =  br.ReadInt32();
            m_nRandWeight  =  br.ReadInt32();
            m_nminLevelLimit  =  br.ReadInt32();
            m_nmaxLevelLimit  =  br.ReadInt32();
            m_strStage  =  DataUtil.ReadString(br);
            m_strFinishCondition  =  DataUtil.ReadString(br);
            m_strAwardID  =  DataUtil.ReadString(br);
            m_nActivation  =  br.ReadInt32();
            m_strTaskDetail  =  DataUtil.ReadString(br);
            m_strPlaceHolder  =  DataUtil.ReadString(br);
            m_strTaskJump  =  DataUtil.ReadString(br);
            m_strDesc  =  DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nTaskID);
            DataUtil.Write(bw, m_strTaskName);
            DataUtil.Write(bw, m_strTaskDescription);
            bw.Write(m_nTaskType);
            bw.Write(m_nRandGroup);
            bw.Write(m_nRandWeight);
            bw.Write(m_nminLevelLimit);
            bw.Write(m_nmaxLevelLimit);
            DataUtil.Write(bw, m_strStage);
            DataUtil.Write(bw, m_strFinishCondition);
            DataUtil.Write(bw, m_strAwardID);
            bw.Write(m_nActivation);
            DataUtil.Write(bw, m_strTaskDetail);
            DataUtil.Write(bw, m_strPlaceHolder);
            DataUtil.Write(bw, m_strTaskJump);
            DataUtil.Write(bw, m_strDesc); 
        }
        #endregion
    }
}
