/*
 * Holds an element type and a map of SectionAttrValue entries keyed by int. Serialize and
 * Deserialize carry both after the base data in a fixed order. Overwrite copies another instance
 * into this one, mirroring nulls, and VerifyOverwrite reports differences through
 * OverwriteManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GFramework;

namespace GameData
{
    public class DamageEx : DataStructure
    {
        [PartialSection("Serialize")]
        public FiveElements eEleType;
        [PartialSection("Serialize")]
        public Dictionary<int, SectionAttrValue> dictAttr;
        
        /// <summary>
        /// Copies the element type, then mirrors other's map: null becomes null, and otherwise the
        /// map is copied into this instance's map, which is created first if missing.
        /// </summary>
        public virtual void Overwrite(DamageEx other)
        {
            if (HasOverwrite(this)) return;
            eEleType = other.eEleType;
            if (other.dictAttr == null)
            {
                dictAttr = null;
            }
            else
            {
                if (dictAttr == null) dictAttr = new Dictionary<int, SectionAttrValue>();
                GameDataExtension.Overwrite(dictAttr, other.dictAttr);
            }
            Overwrite_Custom(other);
        }
        public virtual void VerifyOverwrite(string path, DamageEx other)
        {
            if (!(eEleType == other.eEleType))
            {
                global::OverwriteManager.PushErrorOverwrite($"{path}-eEleType", eEleType.ToString(), other.eEleType.ToString());
            }
            if (dictAttr == null)
            {
                if(other.dictAttr != null) global::OverwriteManager.PushErrorOverwrite($"{path}-dictAttr", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(dictAttr, $"{path}-dictAttr", other.dictAttr);
            }
        }
        /// <summary>
        /// Layout: the element as an int, then the entry count or -1 for a null map, then per entry
        /// the key, a bool presence flag, and the value's own data when present. Null values inside
        /// the map therefore survive a round trip.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write((int)eEleType);
            if (dictAttr != null)
            {
                bw.Write(dictAttr.Count);
                foreach(KeyValuePair<int, SectionAttrValue> kv in dictAttr)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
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
        /// <summary>
        /// Reads in the Serialize order. A count of -1 leaves dictAttr unchanged, which on a new
        /// instance is null because the field has no initializer.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            eEleType = (FiveElements)br.ReadInt32();
            int dictAttrLength = br.ReadInt32();
            if(dictAttrLength != -1)
            {
                dictAttr = new Dictionary<int, SectionAttrValue>(dictAttrLength);
                for (int i = 0; i < dictAttrLength; i++)
                {
                    int key = br.ReadInt32();
                    SectionAttrValue value = null;
                    // False means the entry was null when written, so the key is stored with a
                    // null value.
                    if (br.ReadBoolean())
                    {
                        value = new SectionAttrValue();
                        value.Deserialize(br);
                    }
                    dictAttr.Add(key, value);
                }
            }
            Deserialize_End();
        }
    }
}
