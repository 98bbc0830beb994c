/*
 * Holds one buddy task row as five Int32 fields, all zero after construction, and writes it to or
 * reads it from a binary stream.
 */
using System;
using System.IO;
using LitJson;


namespace Tableload
{
    [Serializable]
    public class StrucCTblBuddyTask
    {
        public Int32 m_nGridID;
        public Int32 m_nTaskID;
        public Int32 m_nMinLevel;
        public Int32 m_nMaxLevel;
        public Int32 m_nProp;

        public StrucCTblBuddyTask()
        {
            m_nGridID = 0;
            m_nTaskID = 0;
            m_nMinLevel = 0;
            m_nMaxLevel = 0;
            m_nProp = 0;
        }

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them, four bytes each, so one
        /// record takes 20 bytes. Changing either order breaks existing data.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nGridID = br.ReadInt32();
            m_nTaskID = br.ReadInt32();
            m_nMinLevel = br.ReadInt32();
            m_nMaxLevel = br.ReadInt32();
            m_nProp = br.ReadInt32();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nGridID);
            bw.Write(m_nTaskID);
            bw.Write(m_nMinLevel);
            bw.Write(m_nMaxLevel);
            bw.Write(m_nProp);
        }
    }
}
