/*
 * Subtitle entry pairing an id with its text, read back in the same order it is written: base
 * data, nTitleID, then strContext.
 */
using System;

namespace GameData
{
    [Serializable]
    public class SubTitle : DataStructure
    {
        [PartialSection("Serialize")]
        public int nTitleID;
        [PartialSection("Serialize")]
        public string strContext;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTitleID);
            DataUtil.Write(bw, strContext);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nTitleID = br.ReadInt32();
            strContext = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
