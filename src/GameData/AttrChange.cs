/*
 * Holds one attribute's display settings: two float ratios, decimal places, a percent flag, a
 * ratio base, a type, a sort order and an icon name.
 */
using GameData; 
using protocol;

namespace GameData {
public class AttrChange : DataStructure{
		[PartialSection("Serialize")]
		public float fRatio = 1f;
		[PartialSection("Serialize")]
		public float fFightRatio = 1f;
		[PartialSection("Serialize")]
		public int decimals = 0;
		[PartialSection("Serialize")]
		public bool isPercent = false;
		[PartialSection("Serialize")]
		public int ratioBase = 1;
		[PartialSection("Serialize")]
		public int type = 0;
		[PartialSection("Serialize")]
		public int sort = 999;
		[PartialSection("Serialize")]
		public string icon = "";

		/// <summary>
		/// Deserialize must read these eight values in the same order: two floats, an int, a bool,
		/// three ints and a DataUtil string.
		/// </summary>
		public override void Serialize(System.IO.BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(fRatio);
			bw.Write(fFightRatio);
			bw.Write(decimals);
			bw.Write(isPercent);
			bw.Write(ratioBase);
			bw.Write(type);
			bw.Write(sort);
			DataUtil.Write(bw, icon);

		}

		public override void Deserialize(System.IO.BinaryReader br)
		{
			base.Deserialize(br);
			fRatio = br.ReadSingle();
			fFightRatio = br.ReadSingle();
			decimals = br.ReadInt32();
			isPercent = br.ReadBoolean();
			ratioBase = br.ReadInt32();
			type = br.ReadInt32();
			sort = br.ReadInt32();
			icon = DataUtil.ReadString(br);

			Deserialize_End();
		}
}
        
}
