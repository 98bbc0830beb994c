/*
 * Holds a prompt's description text plus a list of parameter records, each an index with a begin
 * and end value, and stores both in binary form. stPromptData writes the list with a count (or -1
 * when null) and a per-entry presence flag, and delegates each entry's fields to stDescParam.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    [Serializable]
    public class stDescParam : DataStructure
    {
        [PartialSection("Serialize")]
        public int nIndex;
        [PartialSection("Serialize")]
        public int nBegin;
        [PartialSection("Serialize")]
        public int nEnd;

        /// <summary>
        /// Three ints in a fixed order; Deserialize reads them back in the same order.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nIndex);
            bw.Write(nBegin);
            bw.Write(nEnd);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nIndex = br.ReadInt32();
            nBegin = br.ReadInt32();
            nEnd = br.ReadInt32();
            this.Deserialize_End();
        }
    }

    [Serializable]
    public class stPromptData : DataStructure
    {
        [PartialSection("Serialize")]
        public string strDesc; // 描述
        [PartialSection("Serialize")]
        public List<stDescParam> paramList; // 参数列表


        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strDesc);
            // A null list is written as -1, and null entries get a false flag and no fields.
            if (paramList != null)
            {
                bw.Write(paramList.Count);
                for (int i = 0; i < paramList.Count; i++)
                {
                    if (paramList[i] != null)
                    {
                        bw.Write(true);
                        paramList[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);

            strDesc = DataUtil.ReadString(br);
            int nCount = br.ReadInt32();
            // A -1 count leaves paramList unchanged, which on a fresh instance is null. Otherwise
            // the list is rebuilt with null entries kept in place.
            if (nCount != -1)
            {
                paramList = new List<stDescParam>();
                for (int i = 0; i < nCount; i++)
                {
                    stDescParam value = null;
                    if (br.ReadBoolean())
                    {
                        value = new stDescParam();
                        value.Deserialize(br);
                    }
                    paramList.Add(value);
                }
            }
            this.Deserialize_End();
        }
    }
}
