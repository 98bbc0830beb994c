/*
 * Holds one record of three int fields and two string fields and copies it to and from a binary
 * stream. Deserialize has to read the fields in exactly the order Serialize writes them.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblSign
    {
        /// Export json
        // PropertyName,Type,Rule,TS,LuaClientUse,CSClientUse,LuaServerUeas,CSServerUse,Customer,Comment,
        // MonthId,uint32,,A,TRUE,TRUE,FALSE,FALSE,,月份,
        // DayId,uint32,,A,TRUE,TRUE,FALSE,FALSE,,天数,
        // Reward,string,,A,TRUE,TRUE,FALSE,FALSE,,奖励,
        // DoubleVip,uint32,,A,TRUE,TRUE,FALSE,FALSE,,Vip双倍奖励,
        // TotalReward,string,,A,TRUE,TRUE,FALSE,FALSE,,累积签到奖励,
        

        public int m_nMonthId;
        public int m_nDayId;
        public string m_strReward;
        public int m_nDoubleVip;
        public string m_strTotalReward;

        public StrucCTblSign()
        {
            m_nMonthId = 0;
            m_nDayId = 0;
            m_strReward = "";
            m_nDoubleVip = 0;
            m_strTotalReward = "";
        }

        /// <summary>
        /// Reordering these reads, or Serialize's writes, breaks any stream written under the old
        /// order.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nMonthId = br.ReadInt32();
            m_nDayId = br.ReadInt32();
            m_strReward = GameData.DataUtil.ReadString(br);
            m_nDoubleVip = br.ReadInt32();
            m_strTotalReward = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Each int goes out as four bytes, so a record is twelve bytes plus the two strings as
        /// DataUtil encodes them.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nMonthId);
            bw.Write(m_nDayId);
            GameData.DataUtil.Write(bw, m_strReward);
            bw.Write(m_nDoubleVip);
            GameData.DataUtil.Write(bw, m_strTotalReward);
        }
    }

}
