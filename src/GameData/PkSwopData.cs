/*
 * Holds the switch-partner AI thresholds and writes them to the binary stream in one fixed order:
 * the base fields, TimeInteval, the two ints, the Hp and Mp threshold lists, then the two rage
 * ints. Deserialize must read exactly that order back. Each reference field has a leading bool
 * that tells whether it is null. Each list has a count before it, where -1 means the list is null.
 * Deserialize_End is called only after the last field has been read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 切将AI参数（PkSwopAI表）：switch-partner AI thresholds, filled by AIParamData.ParsePkSwopParam.
    /// </summary>
    public class PkSwopData : DataStructure
    {
        /// <summary>
        /// Starts null, so a new record writes only a false flag for it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        //检测间隔
        public FrameCast TimeInteval = null;

        [PartialSectionAttribute("Serialize")]
        public int AttrRelativeAcc;

        [PartialSectionAttribute("Serialize")]
        public int HpPreRefuseSwop;

        [PartialSectionAttribute("Serialize")]
        //血量阈值，从大到小
        public List<stAccSwopPro> HpAccSwop = null;

        [PartialSectionAttribute("Serialize")]
        //能量阈值，从大到小
        public List<stAccSwopPro> MpAccSwop = null;

        [PartialSectionAttribute("Serialize")]
        public int RageEnoughValue;

        [PartialSectionAttribute("Serialize")]
        public int RageEnoughProp;

        public PkSwopData()
        {
            // Both lists start empty rather than null, so a new record writes a count of 0, not
            // -1.
            HpAccSwop = new List<stAccSwopPro>();
            MpAccSwop = new List<stAccSwopPro>();
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // A true flag comes before the FrameCast's own data; a lone false flag stands for
            // null.
            if(TimeInteval != null)
            {
                bw.Write(true);
                TimeInteval.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(AttrRelativeAcc);
            bw.Write(HpPreRefuseSwop);
            // Writing -1 for null and Count otherwise keeps an empty list (0) and a null list
            // apart after a round trip.
            if(HpAccSwop != null)
            {
                bw.Write(HpAccSwop.Count);
                for(int i = 0; i < HpAccSwop.Count;i++)
                {
                	// Each element gets its own flag, so null entries keep their positions when
                	// read back.
                	if(HpAccSwop[i] != null)
                	{
                	    bw.Write(true);
                	    HpAccSwop[i].Serialize(bw);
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
            if(MpAccSwop != null)
            {
                bw.Write(MpAccSwop.Count);
                for(int i = 0; i < MpAccSwop.Count;i++)
                {
                	if(MpAccSwop[i] != null)
                	{
                	    bw.Write(true);
                	    MpAccSwop[i].Serialize(bw);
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
            bw.Write(RageEnoughValue);
            bw.Write(RageEnoughProp);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            // The flag must be read before the field's own data, or every later read goes out of
            // step.
            if(br.ReadBoolean())
            {
                TimeInteval = new FrameCast();
                TimeInteval.Deserialize(br);
            }
            else
            {
                TimeInteval = null;
            }
            AttrRelativeAcc = br.ReadInt32();
            HpPreRefuseSwop = br.ReadInt32();
            // For example, a count of 2 reads two flag-and-element pairs. A count of -1 sets
            // HpAccSwop to null, which replaces the empty list the constructor made.
            int nHpAccSwopCount = br.ReadInt32();
            if(nHpAccSwopCount != -1)
            {
                HpAccSwop = new List<stAccSwopPro>();
                for(int i = 0; i < nHpAccSwopCount;i++)
                {
                    // A false flag adds null, so the list length and the indexes match what was
                    // written.
                    stAccSwopPro item = null;
                    if(br.ReadBoolean())
                    {
                        item = new stAccSwopPro();
                        item.Deserialize(br);
                    }
                    HpAccSwop.Add(item);
                }
            }
            else
            {
                HpAccSwop = null;
            }
            int nMpAccSwopCount = br.ReadInt32();
            if(nMpAccSwopCount != -1)
            {
                MpAccSwop = new List<stAccSwopPro>();
                for(int i = 0; i < nMpAccSwopCount;i++)
                {
                    stAccSwopPro item = null;
                    if(br.ReadBoolean())
                    {
                        item = new stAccSwopPro();
                        item.Deserialize(br);
                    }
                    MpAccSwop.Add(item);
                }
            }
            else
            {
                MpAccSwop = null;
            }
            RageEnoughValue = br.ReadInt32();
            RageEnoughProp = br.ReadInt32();
            // Runs only once every field has been restored.
            Deserialize_End();
        }
    }
}
