/*
 * Keeps an item's attributes in two maps keyed by the int form of AttrID, one holding int values
 * and one holding strings, plus an attrs list that SetAttrDouble and SetAttrStr append to whenever
 * they add a new key. Serialize and Deserialize carry the three collections after the base class
 * data in a fixed order, each as a count followed by its entries, with -1 standing for null. Clone
 * round-trips the item through that format. Overwrite copies another item's collections into this
 * one, mirroring nulls, and VerifyOverwrite reports each collection that differs through
 * OverwriteManager.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace GameData
{
    public class BaseItem : DataStructure
    {
        /// <summary>
        /// Int values by attribute id; read by both GetAttrDouble overloads and used as a fallback
        /// by GetAttrStr.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, int> m_dictAttrDouble = new Dictionary<int, int>(0);
        [PartialSection("Serialize")]
        public Dictionary<int, string> m_dictAttrStr = new Dictionary<int, string>(0);
        /// <summary>
        /// Ids in the order they were first added through SetAttrDouble or SetAttrStr; an id set
        /// through both setters appears twice.
        /// </summary>
        [PartialSection("Serialize")]
        public List<AttrID> attrs = new List<AttrID>(0);

        /// <summary>
        /// Returns at once when HasOverwrite(this) is true. For each collection, a null source
        /// makes this field null, and a non-null source is copied into this item's existing
        /// container, which is created first if null, so a container already held here is reused
        /// rather than replaced. Overwrite_Custom runs last, after all three fields are set.
        /// </summary>
        public virtual void Overwrite(BaseItem other)
        {
            if (HasOverwrite(this)) return;
            if (other.m_dictAttrDouble == null)
            {
                m_dictAttrDouble = null;
            }
            else
            {
                if (m_dictAttrDouble == null) m_dictAttrDouble = new Dictionary<int, int>();
                GameDataExtension.Overwrite(m_dictAttrDouble, other.m_dictAttrDouble);
            }
            if (other.m_dictAttrStr == null)
            {
                m_dictAttrStr = null;
            }
            else
            {
                if (m_dictAttrStr == null) m_dictAttrStr = new Dictionary<int, string>();
                GameDataExtension.Overwrite(m_dictAttrStr, other.m_dictAttrStr);
            }
            if (other.attrs == null)
            {
                attrs = null;
            }
            else
            {
                if (attrs == null) attrs = new List<AttrID>();
                GameDataExtension.Overwrite(attrs, other.attrs);
            }
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Reports under path plus the field name. A null field here with a non-null field in other
        /// is reported directly, a null field in both is not reported, and a non-null field is
        /// handed to GameDataEx_Verify along with other's field.
        /// </summary>
        public virtual void VerifyOverwrite(string path, BaseItem other)
        {
            if (m_dictAttrDouble == null)
            {
                if (other.m_dictAttrDouble != null) global::OverwriteManager.PushErrorOverwrite($"{path}-m_dictAttrDouble", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(m_dictAttrDouble, $"{path}-m_dictAttrDouble", other.m_dictAttrDouble);
            }
            if (m_dictAttrStr == null)
            {
                if (other.m_dictAttrStr != null) global::OverwriteManager.PushErrorOverwrite($"{path}-m_dictAttrStr", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(m_dictAttrStr, $"{path}-m_dictAttrStr", other.m_dictAttrStr);
            }
            if (attrs == null)
            {
                if (other.attrs != null) global::OverwriteManager.PushErrorOverwrite($"{path}-attrs", "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(attrs, $"{path}-attrs", other.attrs);
            }
        }
        /// <summary>
        /// Layout after the base data: the int-map count, then key and value per entry; the
        /// string-map count, then key and string per entry; the list count, then each id. A null
        /// collection is written as the single count -1, while an empty one writes 0 and reads back
        /// empty. Deserialize reads the same order, so the two must change together.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (m_dictAttrDouble != null)
            {
                bw.Write(m_dictAttrDouble.Count);
                foreach(KeyValuePair<int, int> kv in m_dictAttrDouble)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictAttrStr != null)
            {
                bw.Write(m_dictAttrStr.Count);
                foreach(KeyValuePair<int, string> kv in m_dictAttrStr)
                {
                    bw.Write(kv.Key);
                    DataUtil.Write(bw, kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (attrs != null)
            {
                bw.Write(attrs.Count);
                for (int i = 0; i < attrs.Count; i++)
                {
                    // AttrID is written as its int value, matching the cast back in Deserialize.
                    bw.Write((int)attrs[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }
        /// <summary>
        /// A count of -1 leaves the field as it was before the call rather than setting it to null,
        /// so on a new instance it keeps its empty initializer.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            int length = br.ReadInt32();
            if(length != -1)
            {
                m_dictAttrDouble = new Dictionary<int, int>(length);
                for (int i = 0; i < length; i++)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    // Add would throw on a key read twice; a stream written by Serialize cannot
                    // hold one because it comes from a dictionary.
                    m_dictAttrDouble.Add(key, value);
                }
            }
            length = br.ReadInt32();
            if(length != -1)
            {
                m_dictAttrStr = new Dictionary<int, string>(length);
                for(int i = 0; i < length; i++)
                {
                    int key = br.ReadInt32();
                    string value = DataUtil.ReadString(br);
                    m_dictAttrStr.Add(key, value);
                }
            }
            length = br.ReadInt32();
            if(length != -1)
            {
                attrs = new List<AttrID>();
                for(int i = 0; i < length; i++)
                {
                    AttrID value = (AttrID)br.ReadInt32();
                    attrs.Add(value);
                }
            }
            Deserialize_End();
        }

        /// <summary>
        /// Replaces all three collections with new empty ones, including any that were null.
        /// </summary>
        public void Clear()
        {
            m_dictAttrDouble = new Dictionary<int, int>();
            m_dictAttrStr = new Dictionary<int, string>();
            attrs = new List<AttrID>();
        }

        /// <summary>
        /// TryGetValue sets v to 0 when the id is missing, so an absent attribute reads as 0. The
        /// catch runs only when the map itself is null; it logs a warning and also returns 0.
        /// </summary>
        public int GetAttrDouble(AttrID id)
        {
            try
            {
                int v = 0 ;
                m_dictAttrDouble.TryGetValue((int)id,out v);
                return v;
            }
            catch (System.Exception ex)
            {
                LSLog.LogWarning(ex.Message + " the ItemID:"+ id.ToString() + "not exist!");
            }
            return 0;
        }
        /// <summary>
        /// Same lookup by raw int id; the stored int is widened to double, e.g. 150 returns 150.0.
        /// </summary>
        public double GetAttrDouble(int id)
        {
            try
            {
                int v = 0;
                m_dictAttrDouble.TryGetValue(id, out v);
                return v;
            }
            catch (System.Exception ex)
            {
                LSLog.LogWarning(ex.Message + " the ItemID:" + id.ToString() + "not exist!");
            }
            return 0;
        }
        
        /// <summary>
        /// Updating an existing id leaves attrs alone; only a new id is appended to attrs. A null
        /// map throws here, unlike the getters.
        /// </summary>
        public void SetAttrDouble(AttrID id,int value)
        {
            if (m_dictAttrDouble.ContainsKey((int)id))
            {
                m_dictAttrDouble[(int)id] = value;
            }
            else
            {
                m_dictAttrDouble.Add((int)id, value);
                attrs.Add(id);
            }
        }

        /// <summary>
        /// A missing id is ignored.
        /// </summary>
        public void RemoveAttrDouble(AttrID id)
        {
            if (m_dictAttrDouble.ContainsKey((int)id))
            {
                m_dictAttrDouble.Remove((int)id);
            }
        }

        /// <summary>
        /// The string map wins when an id is in both. Otherwise an int value is turned into text,
        /// e.g. 120 gives "120", and an id in neither map gives null.
        /// </summary>
        public string GetAttrStr(AttrID id)
        {
            if (m_dictAttrStr.ContainsKey((int)id))
            {
                return m_dictAttrStr[(int)id];
            }
            else if (m_dictAttrDouble.ContainsKey((int)id))
            {
                return m_dictAttrDouble[(int)id].ToString();
            }
            return null;
        }

        /// <summary>
        /// Same rule as SetAttrDouble for the string map: a new id is appended to attrs even if
        /// SetAttrDouble already added it there.
        /// </summary>
        public void SetAttrStr(AttrID id, string value)
        {
            if (m_dictAttrStr.ContainsKey((int)id))
            {
                m_dictAttrStr[(int)id] = value;
            }
            else
            {
                m_dictAttrStr.Add((int)id, value);
                attrs.Add(id);
            }
        }

        /// <summary>
        /// Always 0, so any two items compare equal unless a subclass overrides this.
        /// </summary>
        public virtual int CompareTo(object data)
        {
            return 0;
        }

        /// <summary>
        /// Writes this item with Serialize into a memory stream, rewinds it, and reads it into a
        /// new instance of the runtime type, so a subclass is cloned through its own Serialize and
        /// Deserialize overrides. That type needs a public parameterless constructor for
        /// Activator.CreateInstance. Because Deserialize leaves a field at its initializer on a -1
        /// count, a null collection here comes back as an empty one in the clone.
        /// </summary>
        public virtual object Clone()
        {
            using (System.IO.MemoryStream buffer = new System.IO.MemoryStream(1000))
            {
                BinaryWriter bw = new BinaryWriter(buffer);
                Serialize(bw);
                // Pushes any buffered bytes into the stream before it is rewound and read.
                bw.Flush();
                buffer.Seek(0, System.IO.SeekOrigin.Begin);
                BaseItem temp = (BaseItem)Activator.CreateInstance(GetType());
                temp.Deserialize(new BinaryReader(buffer));
                return temp;
            }
        }
    }
}
