/*
 * Holds one tower-defense tip record and copies it to and from a binary stream. Serialize writes
 * the base data and then the five fields, and Deserialize must read them back in exactly that
 * order and with the same widths before it calls Deserialize_End.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class Mobalanguage_TowerDefenseTips : DataStructure
    {
        [PartialSection("Serialize")]
        public float releaseWarning_lasttime;
        [PartialSection("Serialize")]
        public float lastTime;
        [PartialSection("Serialize")]
        public int templateid;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public string voice;
        public override void Serialize(BinaryWriter bw)
        {
			base.Serialize(bw);

            // Both floats are written as 4-byte singles, so the reader must use ReadSingle for
            // both before it reads the int.
            bw.Write(releaseWarning_lasttime);
            bw.Write(lastTime);
            bw.Write(templateid);
            DataUtil.Write(bw, desc);
            DataUtil.Write(bw, voice);
        }

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

            releaseWarning_lasttime = br.ReadSingle();
            lastTime = br.ReadSingle();
            templateid = br.ReadInt32();
            desc = DataUtil.ReadString(br);
            voice = DataUtil.ReadString(br);
            Deserialize_End();
        }
	}
}
