/*
 * Holds one settings row and round-trips it through a binary stream. Serialize writes the base
 * part first, then id and name through the DataUtil string helpers, then the bool and the three
 * ints. Deserialize reads them back in the same order and then calls Deserialize_End.
 */
namespace GameData
{
	public class SettingData : DataStructure
	{
		[PartialSection("Serialize")]
		public string id;
		[PartialSection("Serialize")]
		public string name;
		[PartialSection("Serialize")]
		public bool in_default;
		[PartialSection("Serialize")]
		public int open_state;
		[PartialSection("Serialize")]
		public int font_size;
		[PartialSection("Serialize")]
		public int spacingX;

		public override void Serialize(System.IO.BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, id);
			DataUtil.Write(bw, name);
			bw.Write(in_default);
			bw.Write(open_state);
			bw.Write(font_size);
			bw.Write(spacingX);
		}

		public override void Deserialize(System.IO.BinaryReader br)
		{
			base.Deserialize(br);
			id = DataUtil.ReadString(br);
			name = DataUtil.ReadString(br);
			in_default = br.ReadBoolean();
			open_state = br.ReadInt32();
			font_size = br.ReadInt32();
			spacingX = br.ReadInt32();
			Deserialize_End();
		}

		/// <summary>
		/// Only the value 1 counts as open; 0, 2, negatives and any other value all count as
		/// closed.
		/// </summary>
		public bool IsOpen()
		{
			return open_state == 1;
		}
	}
}
