/*
 * Defines one suit record of four integers and three strings and its binary form, in which
 * Serialize writes the fields in declaration order and Deserialize reads them back in that same
 * order.
 */
namespace Tableload
{
    using GameData;

    using System;
    using System.IO;
    [System.Serializable]
    public class StrucCTblTopstoneSuit
    {
        public Int32 m_nId;
        public Int32 m_nSuit;
        public string m_strName;
        public string m_strDesc;
        public Int32 m_nSuitPartCount;
        public string m_strEffect;
        public Int32 m_nEffectScore;
        

		public StrucCTblTopstoneSuit()
		{
            m_nId=0;
            m_nSuit=0;
            m_strName="";
            m_strDesc="";
            m_nSuitPartCount=0;
            m_strEffect="";
            m_nEffectScore=0;
        }

        /// <summary>
        /// Integers go through BinaryReader and strings through DataUtil, so the stream must follow
        /// Serialize's exact order; moving one field misaligns every later read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nId = br.ReadInt32();
            m_nSuit = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_nSuitPartCount = br.ReadInt32();
            m_strEffect = DataUtil.ReadString(br);
            m_nEffectScore = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            bw.Write(m_nSuit);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nSuitPartCount);
            DataUtil.Write(bw, m_strEffect);
            bw.Write(m_nEffectScore);
        }
    }
}
