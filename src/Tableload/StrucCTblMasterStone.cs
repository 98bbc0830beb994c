/*
 * Holds one row of table data, integers and strings, and moves it to and from a binary stream
 * through Deserialize and Serialize, which must handle the fields in the same order.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblMasterStone
    {
        public int m_nItemID;
        public string m_strName;
        public int m_nType;
        public string m_strTypeName;
        public int m_nLevel;
        public string m_strAttr;
        public string m_strConsume;
        public int m_nNextID;
        public int m_nPreID;

        /// <summary>
        /// Strings start empty and integers at 0, so a newly made row holds no nulls.
        /// </summary>
        public StrucCTblMasterStone()
        {
			m_nItemID = 0;
			m_strName         = "";
			m_nType   = 0;
			m_strTypeName     = "";
			m_nLevel  = 0;
			m_strAttr         = "";
			m_strConsume      = "";
			m_nNextID = 0;
			m_nPreID  = 0;
        }

		/// <summary>
		/// Reads the nine fields in declaration order: integers as four little-endian bytes through
		/// BinaryReader, strings through DataUtil. The stream must follow Serialize's layout, and
		/// one that ends early makes ReadInt32 throw EndOfStreamException.
		/// </summary>
		public void Deserialize( BinaryReader br )
		{
            m_nItemID                                                 = br.ReadInt32();
            m_strName                                                 = DataUtil.ReadString( br );
            m_nType                                                   = br.ReadInt32();
            m_strTypeName                                             = DataUtil.ReadString( br );
            m_nLevel                                                  = br.ReadInt32();
            m_strAttr                                                 = DataUtil.ReadString( br );
            m_strConsume                                              = DataUtil.ReadString( br );
            m_nNextID                                                 = br.ReadInt32();
            m_nPreID                                                  = br.ReadInt32();
		}

		/// <summary>
		/// Writes in the same order Deserialize reads; adding or moving a field means changing
		/// both, and data written before the change will no longer read back.
		/// </summary>
		public void Serialize( BinaryWriter bw )
		{
            bw.Write( m_nItemID                                       );
            DataUtil.Write( bw, m_strName                             );
            bw.Write( m_nType                                         );
            DataUtil.Write( bw, m_strTypeName                         );
            bw.Write( m_nLevel                                        );
            DataUtil.Write( bw, m_strAttr                             );
            DataUtil.Write( bw, m_strConsume                          );
            bw.Write( m_nNextID                                       );
            bw.Write( m_nPreID                                        );
		}
    }
}
