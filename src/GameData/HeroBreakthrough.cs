/*
 * One hero breakthrough level: its level cap, quality, an attribute ID and amount with a
 * conversion ratio, the required items, and a name and icon. The ratio is fetched lazily from the
 * attribute exchange table and cached in _fRatio, and nRealAttrNum and isPercent are derived from
 * it. Items are polymorphic, so each one is stored with its concrete type name.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData
{
    public class HeroBreakthrough : DataStructure
    {
        [PartialSection("Serialize")]
        public int nBreakthroughLevel;
        [PartialSection("Serialize")]
        public int nLevelLimit;
        [PartialSection("Serialize")]
        public int nQuality;
        [PartialSection("Serialize")]
        public int nAttrID;
        [PartialSection("Serialize")]
        public int nAttrNum;
        [PartialSection("Serialize")]
        public float _fRatio;
        [PartialSection("Serialize")]
        public List<ItemData> ItemList = new List<ItemData>();
        [PartialSection("Serialize")]
        public String sName;
        [PartialSection("Serialize")]
        public String sIcon;
        public double nRealAttrNum 
        { 
            get
            {
                // An int times a float gives a float, which is then widened to double; with
                // nAttrNum 150 and a ratio of 0.001 the result is about 0.15.
                return nAttrNum * fRatio;
            }
        }

        public float fRatio
        {
            get
            {
                // Zero means the ratio has not been looked up yet. The table value is cached on
                // first access, but a table value of 0 is looked up again on each access, so
                // DataLayer.Instance must be loaded whenever the stored ratio is 0.
                if(_fRatio == 0)
                    _fRatio = DataLayer.Instance.attrExchangeData.GetItemExchangeRatio(nAttrID);
                return _fRatio;
            }
        }
        public bool isPercent
        {
		    // Uses an exact float comparison, so it is true only when the ratio equals the float
		    // literal 0.001.
		    get { return fRatio == 0.001f; }
	    }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nBreakthroughLevel);
            bw.Write(nLevelLimit);
            bw.Write(nQuality);
            bw.Write(nAttrID);
            bw.Write(nAttrNum);
            // The backing field is written, not the property, so a ratio that was never fetched
            // goes out as 0 and is looked up again after loading.
            bw.Write(_fRatio);
            if (ItemList != null)
            {
                bw.Write(ItemList.Count);
                for (int i = 0; i < ItemList.Count; i++)
                {
                    // Each item gets a presence flag and, when present, its type name ahead of its
                    // data; null items are read back as null.
                    if (ItemList[i] != null)
                    {
                        string strItemDataType = ItemList[i].GetType().FullName;

                        bw.Write(true);
                        DataUtil.Write(bw, strItemDataType);
                        ItemList[i].Serialize(bw);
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
            DataUtil.Write(bw, sName);
            DataUtil.Write(bw, sIcon);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nBreakthroughLevel = br.ReadInt32();
            nLevelLimit = br.ReadInt32();
            nQuality = br.ReadInt32();
            nAttrID = br.ReadInt32();
            nAttrNum = br.ReadInt32();
            _fRatio = br.ReadSingle();
            int count = br.ReadInt32();
            if (count != -1)
            {
                ItemList = new List<ItemData>();
                for (int i = 0; i < count; i++)
                {
                    ItemData m = null;
                    if (br.ReadBoolean())
                    {
                        string strItemDataType = DataUtil.ReadString(br);

                        Type t = Type.GetType(strItemDataType);
                        // The body carries no length, so an unresolved type cannot be skipped.
                        if (t != null)
                        {
                            m = Activator.CreateInstance(t) as ItemData;
                            m.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + strItemDataType);
                        }
                    }
                    ItemList.Add(m);
                }
            }
            sName = DataUtil.ReadString(br);
            sIcon = DataUtil.ReadString(br);

            Deserialize_End();
        }

    }
}
