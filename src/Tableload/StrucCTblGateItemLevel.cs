/*
 * Holds one gate item level row as six integers and converts it to and from a binary stream.
 * Deserialize reads the fields in the same order Serialize writes them.
 */
using GameData;
using System;
using System.IO;
namespace Tableload
{
	[Serializable]public class StrucCTblGateItemLevel
	{
		public int m_nTemplateID;

		public int m_nLevel;

		public int m_nExp;

		public int m_nSpercent;

		public int m_nSvalue;

		public int m_nPower;

		public StrucCTblGateItemLevel()
		{
			this.m_nTemplateID = 0;
			this.m_nLevel = 0;
			this.m_nExp = 0;
			this.m_nSpercent = 0;
			this.m_nSvalue = 0;
			this.m_nPower = 0;
		}

		/// <summary>
		/// Reads six consecutive 32-bit ints, so a change to the field order must be made in both
		/// methods.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nTemplateID = br.ReadInt32();
			this.m_nLevel = br.ReadInt32();
			this.m_nExp = br.ReadInt32();
			this.m_nSpercent = br.ReadInt32();
			this.m_nSvalue = br.ReadInt32();
			this.m_nPower = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nTemplateID);
			bw.Write(this.m_nLevel);
			bw.Write(this.m_nExp);
			bw.Write(this.m_nSpercent);
			bw.Write(this.m_nSvalue);
			bw.Write(this.m_nPower);
		}
	}
}
