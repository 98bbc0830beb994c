/*
 * Carries an actor type and ID, two flags, a sentence string and a sound ID string. It writes them
 * to a binary stream or reads them back, each time after the base class's own data and in one
 * fixed field order.
 */
using System.IO;
using Tableload;

namespace GameData
{
    public class Sentence : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int eActorType;
        [PartialSectionAttribute("Serialize")]
        public int nActorID;
        [PartialSectionAttribute("Serialize")]
        public bool bLeft;
        [PartialSectionAttribute("Serialize")]
        public bool bCamFollow;
        [PartialSectionAttribute("Serialize")]
        public string strSentence;
        [PartialSectionAttribute("Serialize")]
        public string strSoundID;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(eActorType);
            bw.Write(nActorID);
            bw.Write(bLeft);
            bw.Write(bCamFollow);
            DataUtil.Write(bw, strSentence);
            DataUtil.Write(bw, strSoundID);
        }

        public override void Deserialize(BinaryReader br)
        {
            // Reads must mirror Serialize exactly: base data, two Int32s, two Booleans, two
            // strings. Swapping any pair shifts every later field.
            base.Deserialize(br);
            eActorType = br.ReadInt32();
            nActorID = br.ReadInt32();
            bLeft = br.ReadBoolean();
            bCamFollow = br.ReadBoolean();
            strSentence = DataUtil.ReadString(br);
            strSoundID = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
