/*
 * Stores extra property values per buddy entity template as a dictionary of template ID to a
 * dictionary of property ID to value. It round-trips this through a binary stream after the base
 * class's data.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class CopyBuddyPropExtra : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<int, Dictionary<int, int>> buddyPropExtra;//<entityTplId<PropID,值>>

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // Layout is the outer count or -1 for null, then per entry the template ID, the inner
            // count or -1 for a null inner dictionary, and that many ID and value pairs. For
            // example, one template 5 with two props writes 1, 5, 2, id, value, id, value.
            if (buddyPropExtra != null)
            {
                bw.Write(buddyPropExtra.Count);
                foreach (var iter in buddyPropExtra)
                {
                    bw.Write(iter.Key);
                    if(iter.Value != null)
                    {
                        bw.Write(iter.Value.Count);
                        foreach (var prop in iter.Value)
                        {
                            bw.Write(prop.Key);
                            bw.Write(prop.Value);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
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
            // Dictionaries are created with the stored count as their capacity. Add throws on a
            // repeated key, and an inner -1 stores a null value for that template.
            int length = br.ReadInt32();
            if (length != -1)
            {
                buddyPropExtra = new Dictionary<int, Dictionary<int, int>>(length);
                for (int i = 0; i < length; i++)
                {
                    int buddyTempID = br.ReadInt32();
                    Dictionary<int, int> prop = null;
                    int propLength = br.ReadInt32();
                    if (propLength != -1)
                    {
                        prop = new Dictionary<int, int>(propLength);
                        for (int k = 0; k < propLength; k++)
                        {
                            int propID = br.ReadInt32();
                            int propValue = br.ReadInt32();
                            prop.Add(propID, propValue);
                        }
                    }
                    buddyPropExtra.Add(buddyTempID, prop);
                }
            }
            Deserialize_End();
        }
    }
}
