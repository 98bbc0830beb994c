/*
 * Holds one plot dialog as an id, a max unit count and a dictionary of dialog units keyed by int,
 * serialized in that order after the base fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CityPlotDialogInfo : DataStructure
	{
        [PartialSection("Serialize")]
        public int nDialogID;

        [PartialSection("Serialize")]
        public int nMaxUnit;

        [PartialSection("Serialize")]
        public Dictionary<int, CityPlotDialogUnit> dictDialogUnit = new Dictionary<int, CityPlotDialogUnit>();

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nDialogID);
        bw.Write(nMaxUnit);
            // Dictionary layout: the entry count, or -1 when null, then for each entry its key, a
            // presence flag and, if true, the unit's data. Entries are written in the dictionary's
            // enumeration order.
            if (dictDialogUnit != null)
        {
        bw.Write(dictDialogUnit.Count);
        foreach (KeyValuePair<int, CityPlotDialogUnit> dictDialogUnit_dictitem in dictDialogUnit)
        {
        bw.Write(dictDialogUnit_dictitem.Key);
        if (dictDialogUnit_dictitem.Value != null)
        {
        bw.Write(true);
        dictDialogUnit_dictitem.Value.Serialize(bw);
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
                nDialogID = br.ReadInt32();
                nMaxUnit = br.ReadInt32();
            var dictDialogUnitLength = br.ReadInt32();
            // A count of -1 leaves dictDialogUnit as it was, which on a new instance is the empty
            // initializer dictionary.
            if (dictDialogUnitLength != -1)
                {
                    dictDialogUnit = new Dictionary<int, CityPlotDialogUnit>(dictDialogUnitLength);
            for (int i = 0; i < dictDialogUnitLength; i++ )
            {
            // Dictionary.Add throws ArgumentException if the stream holds the same key twice. A
            // false flag stores the key with a null unit.
            Int32 key = br.ReadInt32();
            CityPlotDialogUnit value = null;
            if (br.ReadBoolean())
                    {
                        value = new CityPlotDialogUnit();
                        value.Deserialize(br);
                    }
                    dictDialogUnit.Add(key, value);
            }
            }

            Deserialize_End();
        }
    }
}
