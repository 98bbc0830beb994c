/*
 * Stores long attribute values in a dictionary keyed by int ID, and keeps that dictionary in step
 * with another instance through Overwrite and VerifyOverwrite. Single entries are read, replaced,
 * adjusted or removed through the int overloads. The AttrID overloads cast the ID to int and do
 * the same work. The + and - operators fold the right operand's entries into the left operand and
 * return that same object, so the left instance is changed.
 */
using System.Collections.Generic;
using GFramework;

namespace GameData
{
    public class AttrDict : ISnapshotData
    {
        Dictionary<int, long> dictAttr = new Dictionary<int, long>();

        public virtual void Overwrite(AttrDict other)
        {
            if (OverwriteManager.HasOverwrite(this)) { return; }
            if (other.dictAttr == null)
            {
                dictAttr = null;
            }
            else
            {
                // The existing dictionary is kept and filled by GameDataExtension.Overwrite; a new
                // one is made only when this side was null.
                if (dictAttr == null) { dictAttr = new Dictionary<int, long>(); }
                GameDataExtension.Overwrite(dictAttr, other.dictAttr);
            }
            Overwrite_Custom(other);
        }

        public virtual void VerifyOverwrite(string path, AttrDict other)
        {
            if (dictAttr == null)
            {
                if (other.dictAttr != null) { OverwriteManager.PushErrorOverwrite($"{path}-dictAttr", "null", "not null"); }
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(dictAttr, $"{path}-dictAttr", other.dictAttr);
            }
        }

        public static AttrDict operator + (AttrDict a, AttrDict b)
        {
            AttrDict c = a;
            // Example: a holds {1:10} and b holds {1:5, 2:3}; a ends as {1:15, 2:3}.
            foreach(var kv in b.dictAttr)
            {
                if(c.dictAttr.ContainsKey(kv.Key))
                {
                    c.dictAttr[kv.Key] += kv.Value;
                }
                else
                {
                    c.dictAttr.Add(kv.Key, kv.Value);
                }
            }
            return c;
        }

        public static AttrDict operator -(AttrDict a, AttrDict b)
        {
            AttrDict c = a;
            // Keys absent from a are skipped and results are clamped at zero: with a {1:10} and b
            // {1:15, 2:4}, a ends as {1:0}.
            foreach (var kv in b.dictAttr)
            {
                if (c.dictAttr.ContainsKey(kv.Key))
                {
                    c.dictAttr[kv.Key] -= kv.Value;
                    if (c.dictAttr[kv.Key] < 0) c.dictAttr[kv.Key] = 0;
                }
            }
            return c;
        }

        public long GetAttr(int attrID)
        {
            long tmp;
            // An ID with no entry reads as 0.
            if (dictAttr.TryGetValue(attrID, out tmp))
            {
                return tmp;
            }
            return 0;
        }

        public long GetAttr(AttrID attrID)
        {
            return GetAttr((int)attrID);
        }

        public void OverwriteAttr(int attrID, long deltaValue)
        {
            // Replaces the stored value outright; ModifyAttr adds to it instead.
            dictAttr[attrID] = deltaValue;
        }

        public void OverwriteAttr(AttrID attrID, long deltaValue)
        {
            dictAttr[(int)attrID] = deltaValue;
        }

        public void ModifyAttr(int attrID, long deltaValue)
        {
            if (dictAttr.ContainsKey(attrID))
                dictAttr[attrID] += deltaValue;
            else dictAttr[attrID] = deltaValue;
        }

        public void ModifyAttr(AttrID attrID, long deltaValue)
        {
            ModifyAttr((int)attrID, deltaValue);
        }

        public void RemoveAttr(int attrID)
        {
            dictAttr.Remove(attrID);
        }

        public void Clear()
        {
            dictAttr.Clear();
        }

        public Dictionary<int, long> GetDict()
        {
            // Returns the live dictionary, so edits made by the caller change this instance.
            return dictAttr;
        }
    }
}
