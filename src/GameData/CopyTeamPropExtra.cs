/*
 * Stores extra property values for a team as property ID to value pairs and round-trips them
 * through a binary stream.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class CopyTeamPropExtra : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<int, int> teamPropExtra;//<PropID,值>

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // Writes the pair count, or -1 for a null dictionary, followed by each key and value
            // as ints.
            if (teamPropExtra != null)
            {
                bw.Write(teamPropExtra.Count);
                foreach (var iter in teamPropExtra)
                {
                    bw.Write(iter.Key);
                    bw.Write(iter.Value);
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
            // A -1 count leaves the field unchanged. Otherwise a new dictionary sized to the count
            // replaces it, and a repeated key makes Add throw.
            int length = br.ReadInt32();
            if (length != -1)
            {
                teamPropExtra = new Dictionary<int, int>(length);
                for (int k = 0; k < length; k++)
                {
                    int propID = br.ReadInt32();
                    int propValue = br.ReadInt32();
                    teamPropExtra.Add(propID, propValue);
                }
            }
            Deserialize_End();
        }
    }

}
