/*
 * Holds one record of nine fields and reads or writes it as a binary sequence in one fixed order,
 * with integers going through BinaryReader and BinaryWriter and strings through DataUtil.
 */
using System.IO;
using System;
using GameData;


namespace Tableload
{
    #region record
    [System.Serializable]
    public class StrucCTblAsyncCopy
    {
        //副本ID
        public int m_nCopyID;
        //副本名
        public string m_strName;
        //怪物等级系数
        public int m_nAttackParam;
        //防御系数
        public int m_nDefenseParam;
        //生命系数
        public int m_nHPParam;
        //通关时间
        public int m_nPassTime;
        //重置消耗体力
        public int m_nResetCost;
        //胜利额外奖励
        public string m_strVictoryReward;
        //失败额外奖励
        public string m_strDefeatReward;

        /// <summary>
        /// Every integer starts at 0 and every string empty, so a record that is never deserialized
        /// still has non-null strings.
        /// </summary>
        public StrucCTblAsyncCopy()
        {
				m_nCopyID = 0;
				m_strName = "";
				m_nAttackParam = 0;
				m_nDefenseParam = 0;
				m_nHPParam = 0;
				m_nPassTime = 0;
				m_nResetCost = 0;
				m_strVictoryReward = "";
				m_strDefeatReward = "";
        }
        //传入值的class
        public void Deserialize(BinaryReader br)
        {
            // Must stay in the same order as Serialize, because the stream has no field markers
            // and one swapped field shifts every field after it.
            m_nCopyID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nAttackParam = br.ReadInt32();
            m_nDefenseParam = br.ReadInt32();
            m_nHPParam = br.ReadInt32();
            m_nPassTime = br.ReadInt32();
            m_nResetCost = br.ReadInt32();
            m_strVictoryReward = DataUtil.ReadString(br);
            m_strDefeatReward = DataUtil.ReadString(br);
        }
        //序列化全部内容 该函数只用于生成data文件
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nCopyID);
            DataUtil.Write(bw,m_strName);
            bw.Write(m_nAttackParam);
            bw.Write(m_nDefenseParam);
            bw.Write(m_nHPParam);
            bw.Write(m_nPassTime);
            bw.Write(m_nResetCost);
            DataUtil.Write(bw,m_strVictoryReward);
            DataUtil.Write(bw,m_strDefeatReward);
        }
    }
    #endregion
}
