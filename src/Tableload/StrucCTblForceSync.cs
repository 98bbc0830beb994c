/*
 * Holds one row of an int and two doubles; Deserialize reads them in the order Serialize writes
 * them: the int, then X, then Y.
 */
using System;
using System.IO;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblForceSync
	{
		public int m_nping;
		public double m_ddisX;
		public double m_ddisY;
		public StrucCTblForceSync()
		{
			m_nping = 0;
			m_ddisX = 0;
			m_ddisY = 0;
		}
		public void Deserialize(BinaryReader br)
		{
			 m_nping = br. ReadInt32 (); 
			 m_ddisX = br. ReadDouble (); 
			 m_ddisY = br. ReadDouble (); 
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nping);
			bw.Write(m_ddisX);
			bw.Write(m_ddisY);
		}
	}
}
