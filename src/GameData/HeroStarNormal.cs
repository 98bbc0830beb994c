/*
 * Star data for a hero: big and small star numbers, a map of int keys to int values for the small
 * star's attributes, a star name and a description. The map is written as a count followed by key
 * and value pairs.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class HeroStarNormal : DataStructure
    {
        [PartialSection("Serialize")]
        public int bigStar;
        [PartialSection("Serialize")]
        public int smallStar;
        [PartialSection("Serialize")]
        public Dictionary<int, int> smallStarAttr = new Dictionary<int, int>();
        [PartialSection("Serialize")]
        public string starName;
        [PartialSection("Serialize")]
        public string smallStarDes;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(bigStar);
            bw.Write(smallStar);
            // A null map is written as -1; for example, {101: 50} becomes 1, 101, 50. The order of
            // the pairs follows dictionary enumeration.
            if (smallStarAttr != null)
            {
                bw.Write(smallStarAttr.Count);
                foreach (KeyValuePair<int, int> kv in smallStarAttr)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            DataUtil.Write(bw, starName);
            DataUtil.Write(bw, smallStarDes);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            bigStar = br.ReadInt32();
            smallStar = br.ReadInt32();
            int lookUp_count = br.ReadInt32();
            if (lookUp_count != -1)
            {
                // The count presizes the dictionary. Add throws on a repeated key, which a stream
                // written from a dictionary never contains, and reading -1 keeps the existing map.
                smallStarAttr = new Dictionary<int, int>(lookUp_count);
                for (int i = 0; i < lookUp_count; i++)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    smallStarAttr.Add(key, value);
                }
            }
            starName = DataUtil.ReadString(br);
            smallStarDes = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }
}
