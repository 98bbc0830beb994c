/*
 * Holds one row of the item get table as two integers; Serialize writes eight bytes, id then
 * itemid, in the order Deserialize reads them.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblItemGet
    {
        public StrucCTblItemGet()
        {
            m_nid = 0;
            m_nitemid = 0;
        }

        public void Deserialize(BinaryReader br)
        {
            m_nid = br.ReadInt32();
            m_nitemid = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nid);
            bw.Write(m_nitemid);
        }

        public int m_nid;
        public int m_nitemid;
    }
}
