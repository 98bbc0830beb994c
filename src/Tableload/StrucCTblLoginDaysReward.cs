/*
 * Defines one row of the login days reward table and its binary form, in which the two ints and
 * two strings are written and read in one fixed order.
 */
using System;
using System.IO;


namespace Tableload
{
    [Serializable]
    public class StrucCTblLoginDaysReward 
    {
        public int m_nID;
        public string m_strReward;
        public int m_nRewardIsUseSprite;
        public string m_strItemDesc;


        public StrucCTblLoginDaysReward () 
        {
            m_nID = 0;
            m_strReward = "";
            m_nRewardIsUseSprite = 0;
            m_strItemDesc = "";
         }
        /// <summary>
        /// Must mirror Serialize's order exactly, or every field after the first mismatch is
        /// misread.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strReward = GameData.DataUtil.ReadString(br);
            m_nRewardIsUseSprite = br.ReadInt32();
            m_strItemDesc = GameData.DataUtil.ReadString(br);

        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            GameData.DataUtil.Write(bw, m_strReward);
            bw.Write(m_nRewardIsUseSprite);
            GameData.DataUtil.Write(bw, m_strItemDesc);

        }

    }

}
