/*
 * One row of the task activation table, made of three ints and two strings that default to 0 and
 * empty text, with a binary form whose read order mirrors the write order.
 */
using System;

namespace Tableload
{
    /// <summary>
    /// 表格结构定义类
    /// </summary>
    [System.Serializable]
    public class StrucCTblTaskActivation
    {
        public int m_nID;
        public int m_nActivation;
        public int m_nType;
        public string m_strReward;
        public string m_strTitle;

        public StrucCTblTaskActivation()
        {
        m_nID= 0;
        m_nActivation= 0;
        m_nType= 0;
        m_strReward= "";
        m_strTitle= "";
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them: ID, Activation, Type, Reward,
        /// Title.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
        m_nID = br.ReadInt32();
        m_nActivation = br.ReadInt32();
        m_nType = br.ReadInt32();
        m_strReward = GameData.DataUtil.ReadString(br);
        m_strTitle = GameData.DataUtil.ReadString(br);
        }
        public void Serialize(System.IO.BinaryWriter bw)
        {
        bw.Write(m_nID);
        bw.Write(m_nActivation);
        bw.Write(m_nType);
        GameData.DataUtil.Write(bw, m_strReward);
        GameData.DataUtil.Write(bw, m_strTitle);
        }

    }


}
