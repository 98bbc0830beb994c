/*
 * Stores two optional physical effects and a map of blood-sucking stages keyed by int, and streams
 * them after the base data. Each optional object is preceded by a bool flag, and the map by its
 * count or by -1 when it is null. Deserialize reads the same sequence and creates new objects only
 * where a flag is true.
 */
using System.IO;
using System.Collections.Generic;
using System;
using static GameData.XplCommon;
namespace GameData
{
    public class SuckBloodData : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public AttackPhysEffect breakPhysicalEffect;
        [PartialSection("Serialize")]
        public AttackPhysEffect endPhysicalEffect;
        [PartialSection("Serialize")]
        public Dictionary<int, SuckBloodStage> suckStageList;

        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            // A false flag writes no effect bytes. Reading then leaves the field untouched, which
            // is null on a fresh instance.
            if (breakPhysicalEffect != null)
            {
                bw.Write(true);
                breakPhysicalEffect.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (endPhysicalEffect != null)
            {
                bw.Write(true);
                endPhysicalEffect.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }

            if (suckStageList != null)
            {
                // Entries follow the dictionary's enumeration order. Each is the int key, a flag,
                // and the stage's bytes when the flag is true. Example: {1: s, 2: null} gives 2,
                // 1, true, s's data, 2, false.
                bw.Write(suckStageList.Count);
                foreach (KeyValuePair<int, SuckBloodStage> item in suckStageList)
                {
                    bw.Write(item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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

            if (br.ReadBoolean())
            {
                breakPhysicalEffect = new AttackPhysEffect();
                breakPhysicalEffect.Deserialize(br);
            }

            if (br.ReadBoolean())
            {
                endPhysicalEffect = new AttackPhysEffect();
                endPhysicalEffect.Deserialize(br);
            }

            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                // Capacity is preset from the count. A repeated key in the stream makes Add throw.
                suckStageList = new Dictionary<int, SuckBloodStage>(nCount);
                SuckBloodStage value = null;
                for (int i = 0; i < nCount; ++i)
                {
                    int key = br.ReadInt32();
                    value = null;
                    if (br.ReadBoolean())
                    {
                        value = new SuckBloodStage();
                        value.Deserialize(br);
                    }
                    // Null stages are kept under their keys, so the map holds every key that was
                    // written.
                    suckStageList.Add(key, value);
                }
            }
            Deserialize_End();
        }
    }
}
