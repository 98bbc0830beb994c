/*
 * Defines plain data for runes, master-equipment upgrade costs and fight souls, plus a master
 * equipment record that writes and reads itself as binary. MasterEquipTemplate's Serialize and
 * Deserialize walk the same fields in the same order after letting the base class handle its own
 * part. The two must therefore be edited together: adding, removing or reordering a field on one
 * side shifts every later read. Deserialize finishes by calling Deserialize_End.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class RuneTemplate
    {
        public int nRuneId;
        public string strName;
        public Dictionary<int, int> baseAttr;
    }

    public class MasterEquipQHConsume
    {
        public int nLevel;
        public List<List<DoubleIntClass>> consumeList = new List<List<DoubleIntClass>>();
    }
    
    public class MasterEquipTemplate : DataStructure
    {
        [PartialSection("Serialize")]
        public int ID;

        [PartialSection("Serialize")]
        public string Name;

        [PartialSection("Serialize")]
        public string Icon;

        [PartialSection("Serialize")]
        public string Atals;

        [PartialSection("Serialize")]
        public string Desc;

        [PartialSection("Serialize")]
        public int EquipPos;

        [PartialSection("Serialize")]
        public int Quality;

        [PartialSection("Serialize")]
        public int PJLevel;

        [PartialSection("Serialize")]
        public int MaxLevel;

        [PartialSection("Serialize")]
        public Dictionary<int, double> baseAttr;

        [PartialSection("Serialize")]
        public Dictionary<int, double> qhAttr;

        [PartialSection("Serialize")]
        public Dictionary<int, int> consumeMataril;

        [PartialSection("Serialize")]
        public int DownLevel;

        [PartialSection("Serialize")]
        public int NewEquipID;

        /// <summary>
        /// Writes the base data first, then the scalars, then each dictionary as a count followed
        /// by key/value pairs, then the two trailing ints. Strings go through DataUtil.Write,
        /// paired with DataUtil.ReadString on the read side.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(this.ID);
            DataUtil.Write(bw, this.Name);
            DataUtil.Write(bw, this.Icon);
            DataUtil.Write(bw, this.Atals);
            DataUtil.Write(bw, this.Desc);
            bw.Write(this.EquipPos);
            bw.Write(this.Quality);
            bw.Write(this.PJLevel);
            bw.Write(this.MaxLevel);

            // A null dictionary is written as count -1, while an empty one is written as 0, so the
            // reader can restore null and empty distinctly. Example: two baseAttr entries take 4
            // bytes of count plus 2 × (4-byte key + 8-byte double) = 28 bytes.
            if (this.baseAttr != null)
            {
                bw.Write(this.baseAttr.Count);
                foreach (var pair in this.baseAttr)
                {
                    bw.Write(pair.Key);
                    bw.Write(pair.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            
            if (this.qhAttr != null)
            {
                bw.Write(this.qhAttr.Count);
                foreach (var pair in this.qhAttr)
                {
                    bw.Write(pair.Key);
                    bw.Write(pair.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }

            // consumeMataril values are ints, so each pair here is 8 bytes instead of 12.
            if (this.consumeMataril != null)
            {
                bw.Write(this.consumeMataril.Count);
                foreach (var pair in this.consumeMataril)
                {
                    bw.Write(pair.Key);
                    bw.Write(pair.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(this.DownLevel);
            bw.Write(this.NewEquipID);
        }

        /// <summary>
        /// Mirrors Serialize field for field; a stream written with another layout misreads every
        /// value after the first difference.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            this.ID = br.ReadInt32();
            this.Name = DataUtil.ReadString(br);
            this.Icon = DataUtil.ReadString(br);
            this.Atals = DataUtil.ReadString(br);
            this.Desc = DataUtil.ReadString(br);
            this.EquipPos = br.ReadInt32();
            this.Quality = br.ReadInt32();
            this.PJLevel = br.ReadInt32();
            this.MaxLevel = br.ReadInt32();

            int baseAttrCount = br.ReadInt32();
            // Only -1 means null, and on -1 the field is left as it was rather than set to null. A
            // count below -1 makes the Dictionary capacity constructor throw
            // ArgumentOutOfRangeException.
            if (baseAttrCount != -1)
            {
                this.baseAttr = new Dictionary<int, double>(baseAttrCount);

                for (int i = 0; i < baseAttrCount; ++i)
                {
                    int key = br.ReadInt32();
                    double value = br.ReadDouble();
                    // Add throws on a repeated key, which a stream written from a dictionary by
                    // Serialize cannot contain.
                    this.baseAttr.Add(key, value);
                }
            }

            int qhAttrCount = br.ReadInt32();
            if (qhAttrCount != -1)
            {
                this.qhAttr = new Dictionary<int, double>(qhAttrCount);
                for (int i = 0; i < qhAttrCount; ++i)
                {
                    int key = br.ReadInt32();
                    double value = br.ReadDouble();
                    this.qhAttr.Add(key, value);
                }
            }
            
            int consumeMatarilCount = br.ReadInt32();
            if (consumeMatarilCount != -1)
            {
                this.consumeMataril = new Dictionary<int, int>(consumeMatarilCount);
                for (int i = 0; i < consumeMatarilCount; ++i)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    this.consumeMataril.Add(key, value);
                }
            }

            this.DownLevel = br.ReadInt32();
            this.NewEquipID = br.ReadInt32();

            // Runs after every field has been read, so whatever it does sees the complete record.
            this.Deserialize_End();
        }
    }

    public class MasterFightSoulTemplate
    {
        public int ID;
        public string strTypeName;
        public int nType;
        public int Exp;
        public int DecomposeFrag;
        /// <summary>
        /// Created empty, unlike the MasterEquipTemplate dictionaries, so callers can add entries
        /// without a null check.
        /// </summary>
        public Dictionary<int, int> baseAttr = new Dictionary<int, int>();
        public Dictionary<int,int> addAttr = new Dictionary<int,int>();
    }

    public class MasterFightSoulExpTemplate
    {
        public int nQuality;
        public Dictionary<int,int> dicLevelExp = new Dictionary<int,int>();
        public Dictionary<int,int> dicExp = new Dictionary<int,int>();
        public Dictionary<int, int> dicAttrPercent = new Dictionary<int, int>();
    }    
}
