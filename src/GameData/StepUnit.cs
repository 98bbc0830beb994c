/*
 * Holds a list of ActorUnit objects and stores it in a binary stream after the base class data. A
 * null list is written as -1; otherwise the count comes first, then for each element a presence
 * flag followed by that element's own bytes when the flag is true.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class StepUnit : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public List<ActorUnit> listActorUnit;

        public StepUnit()
        {
            // Starts non-null. Deserialize assigns the list only when the count is not -1, so
            // reading -1 into a fresh instance leaves this empty list in place.
            listActorUnit = new List<ActorUnit>();
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (listActorUnit != null)
            {
                bw.Write(listActorUnit.Count);
                for (int i = 0; i < listActorUnit.Count; ++i)
                {
                    if (listActorUnit[i] != null)
                    {
                        bw.Write(true);
                        listActorUnit[i].Serialize(bw);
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
            int size = br.ReadInt32();
            if (size != -1)
            {
                listActorUnit = new List<ActorUnit>();
                for (int i = 0; i < size; ++i)
                {
                    ActorUnit actorUnit = null;
                    if (br.ReadBoolean())
                    {
                        actorUnit = new ActorUnit();
                        actorUnit.Deserialize(br);
                    }
                    // Null entries are kept so positions match the written list.
                    listActorUnit.Add(actorUnit);
                }
            }
            Deserialize_End();
        }
    }
}
