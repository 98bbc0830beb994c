/*
 * Holds one row of the topstone pool table and copies its seven fields to and from a binary stream
 * in a fixed order.
 */
using System;
using System.IO;
using GameData;

//该文件由工具生成，请不要手动修改该文件
namespace Tableload
{
	[Serializable]//用于试图模式
	public class StrucCTblTopstonePool
	{
		/// <summary>
		/// PoolId
		/// </summary>
		public int m_nPoolId ;
		/// <summary>
		/// PoolDes
		/// </summary>
		public string m_strPoolDes ;
		/// <summary>
		/// 属性
		/// </summary>
		public int m_nAttr ;
		/// <summary>
		/// Name
		/// </summary>
		public string m_strName ;
		/// <summary>
		/// Weight
		/// </summary>
		public int m_nWeight ;
		/// <summary>
		/// Quality
		/// </summary>
		public int m_nQuality ;
		/// <summary>
		/// Value
		/// </summary>
		public int m_nValue ;

		/// <summary>
		/// Fields start as 0 and "", so a new row has no null strings.
		/// </summary>
		public StrucCTblTopstonePool()
		{
			m_nPoolId = 0;
			m_strPoolDes = "";
			m_nAttr = 0;
			m_strName = "";
			m_nWeight = 0;
			m_nQuality = 0;
			m_nValue = 0;
		}

		/// <summary>
		/// Reads in the same order Serialize writes; ints are 4-byte values and strings go through
		/// DataUtil, so both methods must change together.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nPoolId = br.ReadInt32();
			m_strPoolDes = DataUtil.ReadString(br);
			m_nAttr = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nWeight = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nValue = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nPoolId);
			DataUtil.Write(bw , m_strPoolDes);
			bw.Write(m_nAttr);
			DataUtil.Write(bw , m_strName);
			bw.Write(m_nWeight);
			bw.Write(m_nQuality);
			bw.Write(m_nValue);
		}
	}
}
