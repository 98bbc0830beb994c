/*
 * Holds one demon row of three fields, which default to 0, 0 and "". Serialize writes them and
 * Deserialize reads them back in the same order: two Int32 values, then the string through
 * DataUtil.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable()]
    public class StrucCTblDemon
    {
        public int m_nID; //DemonID	
        public int m_nElements; //Element	
        public string m_strRefineCost; //RefineCost	

        public StrucCTblDemon()
        {
        m_nID= 0;
        m_nElements= 0;
        m_strRefineCost ="";
        }

        #region I/O
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nID  =  br.ReadInt32();
            m_nElements  =  br.ReadInt32();
            m_strRefineCost  =  DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nElements);
            DataUtil.Write(bw, m_strRefineCost);
        }
        #endregion
    }
}
