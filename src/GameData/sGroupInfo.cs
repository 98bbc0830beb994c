/*
 * Holds a group ID and a dictionary of sCopyInfo values keyed by int. The binary layout is the
 * group ID, an Int32 count (-1 for a null dictionary), then per entry the key, a presence flag and
 * the value's payload. Clear builds an empty instance on each read.
 */
using System.IO;


namespace GameData
{
    public class sGroupInfo : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nGroupID = 0;
        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.Dictionary<int, sCopyInfo> dictAllCopy;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(this.nGroupID);
            if (this.dictAllCopy != null)
            {
                bw.Write(this.dictAllCopy.Count);
                foreach (System.Collections.Generic.KeyValuePair<int, sCopyInfo> kv in this.dictAllCopy)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            this.nGroupID = br.ReadInt32();
            int nCountAllCopy = br.ReadInt32();
            // -1 leaves dictAllCopy unchanged, so it stays null on a new instance. Values written
            // as null are kept under their keys.
            if (nCountAllCopy != -1)
            {
                this.dictAllCopy = new System.Collections.Generic.Dictionary<int, sCopyInfo>(nCountAllCopy);
                for (int i = 0; i < nCountAllCopy; i++)
                {
                    int key = br.ReadInt32();
                    sCopyInfo value = null;
                    if (br.ReadBoolean())
                    {
                        value = new sCopyInfo();
                        value.Deserialize(br);
                    }
                    this.dictAllCopy.Add(key, value);
                }
            }
            Deserialize_End();
        }

        /// <summary>
        /// Each access returns a new object with ID 0 and a null dictionary, so no two callers
        /// share it. Serializing it writes the -1 marker for the dictionary.
        /// </summary>
        public static sGroupInfo Clear
        {
            get
            {
                sGroupInfo empty = new sGroupInfo();
                empty.nGroupID = 0;
                empty.dictAllCopy = null;
                return empty;
            }
        }
    }
}
