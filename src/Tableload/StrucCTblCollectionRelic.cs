/*
 * Holds one relic row: ten fields as parsed from the text table, plus a binary form. Deserialize
 * reads the fields back in exactly the order Serialize writes them, with ints as 4-byte Int32 and
 * strings through DataUtil, so both must change together.
 */
using System;
using System.IO;
using GameData;
using Tableload;
 
namespace Tableload {
    [System.Serializable]
    public class StrucCTblCollectionRelic
    {
        public int m_nID;
        public string m_strName;
        public string m_strAicon;
        public int m_nType;
        public int m_nQuality;
        public int m_nPoint;
        public string m_strConsume;
        public string m_strBaseAttr;
        public string m_strSpecialAttr;
        public string m_strDesc;

        /// <summary>
        /// Strings start as "" and ints as 0, so fields missing from a short text row have these
        /// values.
        /// </summary>
        public StrucCTblCollectionRelic()
        {
            m_nID = 0;
            m_strName = "";
            m_strAicon = "";
            m_nType = 0;
            m_nQuality = 0;
            m_nPoint = 0;
            m_strConsume = "";
            m_strBaseAttr = "";
            m_strSpecialAttr = "";
            m_strDesc = "";
        }

        /// <summary>
        /// Reads in the same order Serialize writes; any reordering breaks both directions.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strAicon = DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nQuality = br.ReadInt32();
            m_nPoint = br.ReadInt32();
            m_strConsume = DataUtil.ReadString(br);
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strSpecialAttr = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write((Int32)m_nID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strAicon);
            bw.Write((Int32)m_nType);
            bw.Write((Int32)m_nQuality);
            bw.Write((Int32)m_nPoint);
            DataUtil.Write(bw, m_strConsume);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strSpecialAttr);
            DataUtil.Write(bw, m_strDesc);
        }
    }
}
