/*
 * Holds a list of effect plays and a start flag, and carries them through the binary data format.
 * Serialize writes the list as a count, or -1 when null, with a presence flag per element, and
 * then bStart; Deserialize reads the same sequence.
 */
using System;
using System.Collections.Generic;
using GameData;

namespace GameData
{
    public class OutScreenEff : DataStructure
    {
        /// <summary>
        /// The list starts null, so an instance never given effects writes -1 and, when read into a
        /// new instance, comes back with a null list.
        /// </summary>
        [PartialSection("Serialize")]
        public List<SEffectPlay> listEffect = null;
        /// <summary>
        /// Defaults to true until Deserialize overwrites it.
        /// </summary>
        [PartialSection("Serialize")]
        public bool bStart = true;
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            if (listEffect != null)
            {
                bw.Write(listEffect.Count);
                for (int i = 0; i < listEffect.Count; ++i)
                {
                    if (listEffect[i] != null)
                    {
                        bw.Write(true);
                        listEffect[i].Serialize(bw);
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
            bw.Write(bStart);
        }
        /// <summary>
        /// A -1 count leaves listEffect at its null initializer, and null elements are added as
        /// null entries. bStart is read last, after the list, whatever its length.
        /// </summary>
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            if (count != -1)
            {
                listEffect = new List<SEffectPlay>();
                for (int i = 0; i < count; ++i)
                {
                    SEffectPlay info = null;
                    if (br.ReadBoolean())
                    {
                        info = new SEffectPlay();
                        info.Deserialize(br);
                    }
                    listEffect.Add(info);
                }
            }
            bStart = br.ReadBoolean();
            Deserialize_End();
        }
    }

}
