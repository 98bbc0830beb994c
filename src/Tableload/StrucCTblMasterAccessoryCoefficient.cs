/*
 * Holds one row of four integer values, with no table loader in this file. Deserialize and
 * Serialize move the values through a binary stream as four consecutive Int32 values in
 * declaration order, so the two methods must keep the same order.
 */
using System;
using System.IO;
namespace Tableload
{
    [System.Serializable]
    public class StrucCTblMasterAccessoryCoefficient
    {
        public Int32	m_nGrade;
        public Int32	m_nLevel;
        public Int32	m_nIntensifyCoefficient;
        public Int32	m_nJLCoefficient;
        public StrucCTblMasterAccessoryCoefficient( )
        {
            m_nGrade = 0;
            m_nLevel = 0;
            m_nIntensifyCoefficient = 0;
            m_nJLCoefficient = 0;
        }
        public void Deserialize( BinaryReader br )
        {
            m_nGrade = br.ReadInt32( );
            m_nLevel = br.ReadInt32( );
            m_nIntensifyCoefficient = br.ReadInt32( );
            m_nJLCoefficient = br.ReadInt32( );
        }
        public void Serialize( BinaryWriter bw )
        {
            bw.Write( m_nGrade );
            bw.Write( m_nLevel );
            bw.Write( m_nIntensifyCoefficient );
            bw.Write( m_nJLCoefficient );
        }
    };
}
