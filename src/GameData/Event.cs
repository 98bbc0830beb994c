/*
 * Event record of an integer ID and a string parameter, written and read after the base data in
 * that order.
 */
using System.IO;

namespace GameData
{
	public class Event : DataStructure
	{
		[PartialSection("Serialize")]
		public int m_iD;
		[PartialSection("Serialize")]
		public string m_param;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			bw.Write(m_iD);
			DataUtil.Write(bw, m_param);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			m_iD = br.ReadInt32();
			m_param = DataUtil.ReadString(br);

			Deserialize_End();
		}

		/// <summary>
		/// Builds a fresh instance on each access, with ID 0 and an empty parameter.
		/// </summary>
		public static Event Clear
		{
			get
			{
				Event e = new Event();
				e.m_param = "";
				e.m_iD = 0;
				return e;
			}
		}
	}
}
