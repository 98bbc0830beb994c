/*
 * Holds one row of a buddy break-state task table as eight public fields and carries it to and
 * from a binary stream. Serialize writes the ints with BinaryWriter and the strings through
 * DataUtil, and Deserialize reads them back in the same field order.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using GameData;

namespace Tableload
{
	[Serializable()]
	public class StrucCTblBuddyBreakStateTask
	{
		public int m_nQuality						= 0;

		public int m_nTaskId						= 0;

		public string m_strName					= "";

		public string m_strDescribe				= "";

		public string m_strICON					= "";

		public int m_nTaskType					= 0;

		public string m_strTaskCond					= "";

		public string m_strTaskReward				= "";


		public StrucCTblBuddyBreakStateTask()
		{
			m_nQuality = 0;
			m_nTaskId = 0;
			m_strName = "";
			m_strDescribe = "";
			m_strICON = "";
			m_nTaskType = 0;
			m_strTaskCond = "";
			m_strTaskReward = "";
		}
		/// <summary>
		/// Reads each field in exactly the order Serialize writes it, so changing, adding or
		/// reordering a field must be done in both methods, or every later field is read from the
		/// wrong bytes.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nQuality = br.ReadInt32();
			m_nTaskId = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strDescribe = DataUtil.ReadString(br);
			m_strICON = DataUtil.ReadString(br);
			m_nTaskType = br.ReadInt32();
			m_strTaskCond = DataUtil.ReadString(br);
			m_strTaskReward = DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			bw.Write(m_nTaskId);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strDescribe);
			DataUtil.Write(bw, m_strICON);
			bw.Write(m_nTaskType);
			DataUtil.Write(bw, m_strTaskCond);
			DataUtil.Write(bw, m_strTaskReward);
		}

		
	}
}
