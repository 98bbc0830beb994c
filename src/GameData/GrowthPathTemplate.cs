/*
 * Describes one growth path with integer IDs and levels plus display strings. Serialize writes the
 * fields after the base data and Deserialize reads them in the same order: an int, four strings,
 * then two ints. Clear returns every field to its initializer value, so an instance can be reused.
 */
using System.IO;

namespace GameData
{
	public class GrowthPathTemplate : DataStructure
	{
		[PartialSection("Serialize")]
		public int nPathID = 0;					// 路线ID

		[PartialSection("Serialize")]
		public string strIcon = string.Empty;				// 图标

		[PartialSection("Serialize")]
		public string strAtlas = string.Empty;				// 图集

		[PartialSection("Serialize")]
		public string strPathName = string.Empty;			// 路线名称

		[PartialSection("Serialize")]
		public string strDescription = string.Empty;		// 描述

		[PartialSection("Serialize")]
		public int nStarLevel = 0;				// 解锁星级

		[PartialSection("Serialize")]
		public int nPathSystemID = 0;			// 系统ID

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			// The stream has no field tags, so changing this order or a field's type requires the
			// same change in Deserialize.
			bw.Write(nPathID);
			DataUtil.Write(bw, strIcon);
			DataUtil.Write(bw, strAtlas);
			DataUtil.Write(bw, strPathName);
			DataUtil.Write(bw, strDescription);
			bw.Write(nStarLevel);
			bw.Write(nPathSystemID);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			nPathID = br.ReadInt32();
			strIcon = DataUtil.ReadString(br);
			strAtlas = DataUtil.ReadString(br);
			strPathName = DataUtil.ReadString(br);
			strDescription = DataUtil.ReadString(br);
			nStarLevel = br.ReadInt32();
			nPathSystemID = br.ReadInt32();

			Deserialize_End();
		}

		public void Clear()
		{
			nPathID = 0;
			strIcon = string.Empty;
			strAtlas = string.Empty;
			strPathName = string.Empty;
			strDescription = string.Empty;
			nStarLevel = 0;
			nPathSystemID = 0;
		}
	}
}
