/*
 * Holds a jewelry template's static data (item and slot, suit, required level, base and refine
 * attribute maps, refine steps and decomposition materials). It writes or reads this as a
 * positional binary record that starts with the base DataStructure data. Collections are written
 * as a count, or -1 for null, followed by their entries. List entries carry a presence bool, and
 * decomposeList entries also carry their runtime type's full name so Deserialize can recreate the
 * concrete ItemData subclass through reflection. Deserialize must read in exactly the order
 * Serialize writes.
 */
using System.IO;
using System.Collections.Generic;
using Tableload;
namespace GameData
{
    /// <summary>
    /// 装备宝物模板
    /// </summary>
    public class MasterJewelryTemplate : DataStructure
    {
        [PartialSection("Serialize")]
        public int nItemID;
        [PartialSection("Serialize")]
        public string sName;
        /// <summary>
        /// 装备位置
        /// </summary>
        [PartialSection("Serialize")]
        public int nJewelryPos;
        /// <summary>
        /// 套装ID
        /// </summary>
        [PartialSection("Serialize")]
        public int nSuitID;
        /// <summary>
        /// 套装名称
        /// </summary>
        [PartialSection("Serialize")]
        public string sSuitName;
        [PartialSection("Serialize")]
        public int nNeedLevel;
        /// <summary>
        /// 宝石基础属性
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, int> baseAttr;
        [PartialSection("Serialize")]
        public Dictionary<int, int> addAttr;//宝物洗练属性
        // 宝物的精炼等级上限
        [PartialSection("Serialize")]
        public int nJLLevelMax;
        // 精炼信息
        [PartialSection("Serialize")]
        public List<RefineInfo> refineList;
        //宝物分解材料
        [PartialSection("Serialize")]
        public List<ItemData> decomposeList;

        /// <summary>
        /// decomposeList is left null here, so a template that never gets one serializes -1 for it.
        /// </summary>
        public MasterJewelryTemplate()
        {
            baseAttr = new Dictionary<int, int>();
            refineList = new List<RefineInfo>();
            addAttr = new Dictionary<int, int>();
        }


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nItemID);
            DataUtil.Write(bw, sName);
            bw.Write(nJewelryPos);
            bw.Write(nSuitID);
            DataUtil.Write(bw, sSuitName);
            bw.Write(nNeedLevel);
            // Dictionaries are written as a count, then key and value pairs in enumeration order;
            // -1 stands for null.
            if (baseAttr != null)
            {
                bw.Write(baseAttr.Count);
                foreach (KeyValuePair<int, int> kv in baseAttr)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);

                }
            }
            else
            {
                bw.Write(-1);
            }

            if (addAttr != null)
            {
                bw.Write(addAttr.Count);
                foreach (KeyValuePair<int, int> kv in addAttr)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value);

                }
            }
            else
            {
                bw.Write(-1);
            }

            bw.Write(nJLLevelMax);

            if (refineList != null)
            {
                bw.Write(refineList.Count);
                // Each slot gets a presence bool, so null entries keep their index through a round
                // trip.
                for (int i = 0; i < refineList.Count; i++)
                {
                    if (refineList[i] != null)
                    {
                        bw.Write(true);
                        refineList[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (decomposeList != null)
            {
                bw.Write(decomposeList.Count);
                for (int i = 0; i < decomposeList.Count; i++)
                {
                    if (decomposeList[i] != null)
                    {
                        bw.Write(true);
                        // The full type name lets Deserialize build the concrete ItemData subclass
                        // rather than the base type.
                        DataUtil.Write(bw, decomposeList[i].GetType().FullName);
                        decomposeList[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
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
            nItemID = br.ReadInt32();
            sName = DataUtil.ReadString(br);
            nJewelryPos = br.ReadInt32();
            nSuitID = br.ReadInt32();
            sSuitName = DataUtil.ReadString(br);
            nNeedLevel = br.ReadInt32();
            int count = br.ReadInt32();
            // On -1 the field keeps its current value, which on a fresh object is the empty
            // dictionary from the constructor.
            if (count != -1)
            {
                // The count sizes the dictionary up front; Add throws on a repeated key, which a
                // written dictionary cannot contain.
                baseAttr = new Dictionary<int, int>(count);
                for (int i = 0; i < count; i++)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    baseAttr.Add(key, value);
                }
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                addAttr = new Dictionary<int, int>(count);
                for (int i = 0; i < count; i++)
                {
                    int key = br.ReadInt32();
                    int value = br.ReadInt32();
                    addAttr.Add(key, value);
                }
            }
            nJLLevelMax = br.ReadInt32();
            count = br.ReadInt32();
            if (count != -1)
            {
                refineList = new List<RefineInfo>();
                for (int i = 0; i < count; i++)
                {
                    RefineInfo tmp = null;
                    if (br.ReadBoolean())
                    {
                        tmp = new RefineInfo();
                        tmp.Deserialize(br);
                    }
                    refineList.Add(tmp);
                }
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                // Built only when a count was written, so decomposeList stays null on a fresh
                // object when -1 is read.
                decomposeList = new List<ItemData>();
                for (int i = 0; i < count; i++)
                {
                    ItemData ret = null;
                    if (br.ReadBoolean())
                    {
                        string type = DataUtil.ReadString(br);
                        // The element's bytes carry no length, so a type name that does not
                        // resolve, or that is not an ItemData, cannot be skipped.
                        System.Type _t = System.Type.GetType(type);
                        // Type.GetType with a name that has no assembly qualifier resolves only
                        // types in the calling assembly and the core library; any other name comes
                        // back null and reaches the throw.
                        if (_t != null && typeof(ItemData).IsAssignableFrom(_t))
                        {
                            // The assignability check makes the cast non-null;
                            // Activator.CreateInstance needs a public parameterless constructor
                            // and throws otherwise.
                            ret = System.Activator.CreateInstance(_t) as ItemData;
                            ret.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + type);
                        }
                    }
                    decomposeList.Add(ret);
                }
            }
            // Runs only after every field has been read.
            Deserialize_End();
        }
    }
}
