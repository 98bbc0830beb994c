/*
 * Holds the current and next level, the current level's maximum experience and an attribute
 * string. The three integers precede the string on the stream, and Deserialize reads them in that
 * same order before calling Deserialize_End.
 */
using System.IO;

namespace GameData
{
	public class BuddyAssistanceData : DataStructure
	{
		[PartialSection("Serialize")]
		public int curLevel;

		[PartialSection("Serialize")]
		public int nextLevel;

		[PartialSection("Serialize")]
		public int curLvMaxEXP;
		
		[PartialSection("Serialize")]
		public string strAttr;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
            bw.Write(curLevel);
            bw.Write(nextLevel);
            bw.Write(curLvMaxEXP);
            DataUtil.Write(bw, strAttr);
        }

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			curLevel = br.ReadInt32();
			nextLevel = br.ReadInt32();
            curLvMaxEXP = br.ReadInt32();
            strAttr = DataUtil.ReadString(br);
            Deserialize_End();
		}
	}
}
