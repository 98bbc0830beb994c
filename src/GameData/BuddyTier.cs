/*
 * Holds one tier row: four ints, an int-to-int dictionary, and a dictionary from FiveElements to
 * lists of ItemDataClass. All of these are written after the base class's fields and read back in
 * the same order. The second dictionary nests three levels of markers: the dictionary count, then
 * for each key the enum as an int, the list's count or -1 for null, and a bool flag before each
 * element. Deserialize rebuilds every list and ends with Deserialize_End.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace GameData
{
public class BuddyTier : DataStructure
{//class_data_template_1v1v_模板
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nTierId;//对应表格变量:(*int)TierID
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nMaxLevel;//对应表格变量:(*int)MaxLevel
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nNeedMoney;//对应表格变量:(*int)NeedMoney
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public int nNeedLevel;//对应表格变量:(*int)NeedLevel

    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public Dictionary<int, int> dictAttr = new Dictionary<int, int>();//对应表格变量:(Dict)AddType|AddValue
    [GeneratorCSClass, PartialSectionAttribute("Serialize")]
    public Dictionary<FiveElements, List<ItemDataClass>> dictNeedItem = new Dictionary<FiveElements, List<ItemDataClass>>();//对应表格变量:(Dict)BeBuddyWuXing|NeedItem

    public override void Serialize(System.IO.BinaryWriter bw)
    {
        base.Serialize(bw);
        bw.Write(nTierId);
        bw.Write(nMaxLevel);
        bw.Write(nNeedMoney);
        bw.Write(nNeedLevel);
        if (dictAttr != null)
        {
            bw.Write(dictAttr.Count); //dict
            foreach (var kv in dictAttr)
            {
                bw.Write(kv.Key);
                bw.Write(kv.Value);

            }

        }
        else
        {
            bw.Write(-1);
        }
        if (dictNeedItem != null)
        {
            bw.Write(dictNeedItem.Count); //dict
            foreach (var kv in dictNeedItem)
            {
                // The enum key is written as its int value, and Deserialize casts it back.
                bw.Write((int)kv.Key);
                // A null list under a key is written as -1, so it comes back as a null entry under
                // that key. Example: {k: [x, null]} writes 1, k, 2, true, x's bytes, false.
                if (kv.Value != null)
                {
                    bw.Write(kv.Value.Count);
                    for (int valueIdx = 0; valueIdx < kv.Value.Count; valueIdx++)
                    {
                        if (kv.Value[valueIdx] != null)
                        {
                            bw.Write(true);
                            kv.Value[valueIdx].Serialize(bw);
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

        }
        else
        {
            bw.Write(-1);
        }


    }
    public override void Deserialize(System.IO.BinaryReader br)
    {
        base.Deserialize(br);
        nTierId = br.ReadInt32();
        nMaxLevel = br.ReadInt32();
        nNeedMoney = br.ReadInt32();
        nNeedLevel = br.ReadInt32();
        // A -1 count keeps the field as it was, which on a fresh instance is the initializer's
        // empty dictionary.
        int dictAttrCount = br.ReadInt32();
        if (dictAttrCount != -1)
        {
            dictAttr = new Dictionary<int, int>(dictAttrCount);
            int v_key;
            int v_value;
            for (int i = 0; i < dictAttrCount; i++)
            {
                v_key = br.ReadInt32();
                v_value = br.ReadInt32();
                dictAttr.Add(v_key, v_value);
            }

        }
        // As with dictAttr, -1 leaves the old dictionary in place; any other count replaces it
        // with one sized by the count.
        int dictNeedItemCount = br.ReadInt32();
        if (dictNeedItemCount != -1)
        {
            dictNeedItem = new Dictionary<FiveElements, List<ItemDataClass>>(dictNeedItemCount);
            FiveElements v_key;
            List<ItemDataClass> v_value = null;
            for (int i = 0; i < dictNeedItemCount; i++)
            {
                v_key = (FiveElements)br.ReadInt32();
                // Reset for every key, so a -1 list count stores null and not the list read for
                // the previous key.
                v_value = null;
                int v_valueCnt = br.ReadInt32();
                if (v_valueCnt != -1)
                {
                    v_value = new List<ItemDataClass>();
                    for (int j = 0; j < v_valueCnt; j++)
                    {
                        ItemDataClass __array_v_value__ = null;
                        // A false flag adds a null element, so positions in the list match the
                        // written order.
                        if (br.ReadBoolean())
                        {
                            __array_v_value__ = new ItemDataClass();
                            __array_v_value__.Deserialize(br);
                        }

                        v_value.Add(__array_v_value__);
                    }

                }
                // Dictionary.Add throws on a repeated key; keys written by Serialize come from a
                // dictionary, so they are distinct.
                dictNeedItem.Add(v_key, v_value);
            }

        }

        Deserialize_End();
    }
}
}
