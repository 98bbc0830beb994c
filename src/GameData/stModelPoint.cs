/*
 * Pairs an int key with a resource string and streams them after the base data as an int then a
 * string. Deserialize reads them in the same order.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class stModelPoint : DataStructure
    {
        #region serializable
        [PartialSection("Serialize")]
        public int nKey;
        [PartialSection("Serialize")]
        public string strRes;
        #endregion
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nKey);
            DataUtil.Write(bw, strRes);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nKey = br.ReadInt32();
            strRes = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
