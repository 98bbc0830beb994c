/*
 * Holds one row of a store-task table and moves it to and from a binary stream. Deserialize reads
 * the fields in exactly the order Serialize writes them: ints as four bytes through BinaryReader
 * and BinaryWriter, and strings through GameData.DataUtil. A field added, removed or moved in one
 * method must be changed the same way in the other.
 */
using System;
using System.IO;

namespace Tableload
{
	[Serializable]
	public class StrucCTblStoreTask
	{
		public int m_nStoreID;
		public string m_strStoreName;
		public int m_nSecStoreID;
		public int m_nSystemID;
		public string m_strRefreshTime;
		public string m_strVipRefreshTime;
		public string m_strMoney;
		public string m_strRefreshCost;
		public int m_nRefreshMax;
		public int m_nIsShowBtn;
		public int m_nIsShowRefeshTime;

		/// <summary>
		/// Starts every string empty instead of null and every number at 0.
		/// </summary>
		public StrucCTblStoreTask()
		{
			m_nStoreID = 0;
			m_strStoreName = "";
			m_nSecStoreID = 0;
			m_nSystemID = 0;
			m_strRefreshTime = "";
			m_strVipRefreshTime = "";
			m_strMoney = "";
			m_strRefreshCost = "";
			m_nRefreshMax = 0;
			m_nIsShowBtn = 0;
			m_nIsShowRefeshTime = 0;
		}

		/// <summary>
		/// Overwrites every field from br; data written in a different field order would read back
		/// shifted.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nStoreID = br.ReadInt32();
			m_strStoreName = GameData.DataUtil.ReadString(br);
			m_nSecStoreID = br.ReadInt32();
			m_nSystemID = br.ReadInt32();
			m_strRefreshTime = GameData.DataUtil.ReadString(br);
			m_strVipRefreshTime = GameData.DataUtil.ReadString(br);
			m_strMoney = GameData.DataUtil.ReadString(br);
			m_strRefreshCost = GameData.DataUtil.ReadString(br);
			m_nRefreshMax = br.ReadInt32();
			m_nIsShowBtn = br.ReadInt32();
			m_nIsShowRefeshTime = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nStoreID);
			GameData.DataUtil.Write(bw, m_strStoreName);
			bw.Write(m_nSecStoreID);
			bw.Write(m_nSystemID);
			GameData.DataUtil.Write(bw, m_strRefreshTime);
			GameData.DataUtil.Write(bw, m_strVipRefreshTime);
			GameData.DataUtil.Write(bw, m_strMoney);
			GameData.DataUtil.Write(bw, m_strRefreshCost);
			bw.Write(m_nRefreshMax);
			bw.Write(m_nIsShowBtn);
			bw.Write(m_nIsShowRefeshTime);
		}
	}
}
