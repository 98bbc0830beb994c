/*
 * Describes a dead-monster spawn entry: born-position settings, a template ID and a list of
 * BornParam actions whose concrete types vary. Serialize records each action's full type name
 * before its data. Deserialize creates an instance of that type by name and lets it read its own
 * fields, so the list keeps its subclasses across a round trip.
 */
using System.Collections.Generic;
using System.IO;
namespace GameData
{
    public class DeadMonsUnit : CommanderUnit
    {
        [PartialSection("Serialize")]
        public int	minRandBornPos = -1;
        [PartialSection("Serialize")]
        public int maxRandBornPos = -1;
        [PartialSection("Serialize")]
        public int	bornPosType;
        [PartialSection("Serialize")]
        public LSVector BornPos;
        [PartialSection("Serialize")]
        public int TemplateID;
        [PartialSection("Serialize")]
        public List<BornParam> listAction;

        public DeadMonsUnit()
        {
            listAction = new List<BornParam>();
        }
        /// <summary>
        /// Each non-null action is written as true, then its type's FullName, then its own data. A
        /// null action is written as false, and a null list as -1.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(minRandBornPos);
            bw.Write(maxRandBornPos);
            bw.Write(bornPosType);
            DataUtil.Write(bw, BornPos);
            bw.Write(TemplateID);
            if (listAction != null)
            {
                bw.Write(listAction.Count);
                for (int i = 0; i < listAction.Count; i++)
                {
                    if (listAction[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, listAction[i].GetType().FullName);
                        listAction[i].Serialize(bw);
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
            minRandBornPos = br.ReadInt32();
            maxRandBornPos = br.ReadInt32();
            bornPosType = br.ReadInt32();
            BornPos = DataUtil.ReadLSVector(br);
            TemplateID = br.ReadInt32();
            // A -1 count leaves the list created by the constructor in place.
            int length = br.ReadInt32();
            if (length != -1)
            {
                listAction = new List<BornParam>();
                for (int i = 0; i < length; i++)
                {
                    BornParam item = null;
                    if (br.ReadBoolean())
                    {
                        string type = DataUtil.ReadString(br);
                        // FullName carries no assembly name, and Type.GetType resolves such a name
                        // only in the calling assembly or the core library, so BornParam
                        // subclasses must live there to be read back.
                        System.Type _t = System.Type.GetType(type);
                        // The entry's data carries no length, so a type that is not found cannot be
                        // skipped.
                        if (_t != null)
                        {
                            item = System.Activator.CreateInstance(_t) as BornParam;
                            item.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown born param type: " + type);
                        }
                    }
                    listAction.Add(item);
                }
            }
            Deserialize_End();
        }
    }
}
