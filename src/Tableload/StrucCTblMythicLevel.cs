/**
 * auto generate, don't edit it!!
 **/
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of a level table with six int fields and five string fields. The strings are kept as
    /// plain text, and this class does no parsing of them.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMythicLevel
    {
        public int m_nLevel = 0;                      //层次
        public string m_strMonsterAttrRatio = "";     //每次挑战成功的时候属性加成比例
        public string m_strWordsIndex = "";           //大富大贵     血海深仇     权倾朝野     宗师气度     飞鹰走狗     超凡入圣     世间君王   希望   500   1000   100000   10000   10000   999999    神的孩子
        public string m_strWeekRewardShow = "";       //每周奖励描述
        public string m_strWeekReward = "";           //每周奖励掉落
        public string m_strReviveTimesAndCost = "";   //每周复活次数和花费,超过1万，复活花费不够支付的时候，使用钻石支付
        public int m_nTimeScore = 0;                  //秒杀奖励时间
        public int m_nTimeScoreTotal = 0;             //总贡献奖励时间
        public int m_nHpScore = 0;                    //剩余血量系数
        public int m_nRecommendFightScore = 0;        //推荐战力
        public int m_nFightScoreLimit = 0;            //限制战力
        /// <summary>
        /// The read order must match Serialize field for field; any mismatch makes later reads take
        /// bytes meant for other fields.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_strMonsterAttrRatio = DataUtil.ReadString(br);
            m_strWordsIndex = DataUtil.ReadString(br);
            m_strWeekRewardShow = DataUtil.ReadString(br);
            m_strWeekReward = DataUtil.ReadString(br);
            m_strReviveTimesAndCost = DataUtil.ReadString(br);
            m_nTimeScore = br.ReadInt32();
            m_nTimeScoreTotal = br.ReadInt32();
            m_nHpScore = br.ReadInt32();
            m_nRecommendFightScore = br.ReadInt32();
            m_nFightScoreLimit = br.ReadInt32();
        }
        /// <summary>
        /// Writes in declaration order: the level, then the five strings through DataUtil.Write,
        /// then five ints, each written by BinaryWriter as four bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strMonsterAttrRatio);
            DataUtil.Write(bw, m_strWordsIndex);
            DataUtil.Write(bw, m_strWeekRewardShow);
            DataUtil.Write(bw, m_strWeekReward);
            DataUtil.Write(bw, m_strReviveTimesAndCost);
            bw.Write(m_nTimeScore);
            bw.Write(m_nTimeScoreTotal);
            bw.Write(m_nHpScore);
            bw.Write(m_nRecommendFightScore);
            bw.Write(m_nFightScoreLimit);
        }
    }
}
