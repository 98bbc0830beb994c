/*
 * Describes one avatar or skin template: texture, model, animator and icon asset ids, shop and
 * quality values, per-bone model points, attribute bonuses, and fashion tag and suit data.
 * Serialize writes the base data and then each serialized field in a fixed order. A count of -1
 * marks a null collection, and a true/false byte before each object element marks a null entry.
 * Deserialize reads the same layout back. PreLoad walks the asset ids and every model and effect
 * point so their resources can be loaded ahead of use.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class AvatarTemplate : DataStructure
    {
        [Serialize]
        public int nTemplateID = 0;
        [Serialize]
        public string strName = null;
        [Serialize]
        public string strDescription = null;
        [Serialize]
        public string strMainTexture = null;
        [Serialize]
        public string strShadowTexture = null;
        [Serialize]
        public string strILMTexture = null;
        [Serialize]
        public string strSpecularTexture = null;
        [Serialize]
        public string strRealModelID = null;
        [Serialize]
        public string strAnimatorID = null;
        [Serialize]
        public string strMainAssetID = null;
        [Serialize]
        public float fScale = 1;
        [Serialize]
        public int nAvatarType = 1;
        [Serialize]
        public string stricon;
        [Serialize]
        public string strIconAtlas;
        [Serialize]
        public string strIdleAct;
        [Serialize]
        public int nMoney;
        [Serialize]
        public int HeroTplId;
        [Serialize]
        public int nQuality;
        [Serialize]
        public string strGain;
        [Serialize]
        public string nCharactHead;
        [Serialize]
        public string headIcon;
        [Serialize]
        public string headIconAtlas;
        /// <summary>
        /// After deserialization each list may hold null entries, because a false presence byte in
        /// the stream is kept as a null slot.
        /// </summary>
        [Serialize]
        /// <summary>
        /// key:0 第0条骨骼信息 
        /// </summary>
        public Dictionary<int, List<stModelPoint>> dicListModelPoint = null;
        /// <summary>
        /// Has no [Serialize] attribute and is not written by Serialize, so a deserialized object
        /// keeps whatever value it already had, which is false for a new instance.
        /// </summary>
        public bool bIsDefautl = false;  // 这个只给服务器UpdateFashionTag使用
        /// <summary>
        /// Attribute bonuses keyed by AttrID; each key is stored as a 32-bit int in the stream.
        /// </summary>
        [Serialize]
        public Dictionary<AttrID, double> dicAttr;
        [Serialize]
        public int nCharm;
        [Serialize]
        public string strCardEffect;
        /// <summary>
        /// Stored as a 32-bit int, matched by ReadInt32 in Deserialize.
        /// </summary>
        [Serialize]
        public int bLicense;
        [Serialize]
        public List<bool> fashionTags = new List<bool>();
        [Serialize]
        public List<stModelPoint> listEffectPoint = new List<stModelPoint>();
        [Serialize]
        public int nfashionSuit = 0;
        [Serialize]
        public List<int> fashionSuitList = new List<int>();  // 装备的总套装id

        /// <summary>
        /// Neither this nor bIsDress has [Serialize] or appears in Serialize and Deserialize, so
        /// the binary stream never carries them.
        /// </summary>
        public string foreverRecyclePrice;  // 永久回收多少钟挂价,描述用  皮肤回收加成 = (挂价-1钟)/挂价
        public bool bIsDress = false;   // 是不是皮肤


        /// <summary>
        /// Creates both dictionaries empty so PreLoad can iterate them on a fresh object.
        /// Deserialize replaces them only when the stream holds a real count, and leaves these
        /// empty ones in place when it reads -1.
        /// </summary>
        public AvatarTemplate()
        {
            dicListModelPoint = new Dictionary<int, List<stModelPoint>>();
            dicAttr = new Dictionary<AttrID, double>();
        }
        /// <summary>
        /// Returns the list stored under key 0. The dictionary indexer throws KeyNotFoundException
        /// if that key is absent, which is the case for a freshly constructed object.
        /// </summary>
        public List<stModelPoint> listModelPoint
        {
            get
            {
                return dicListModelPoint[0];
            }
        }
        /// <summary>
        /// The write order here must match Deserialize field for field; the stream holds no names
        /// or lengths to resynchronise on.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nTemplateID);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strDescription);
            DataUtil.Write(bw, strMainTexture);
            DataUtil.Write(bw, strShadowTexture);
            DataUtil.Write(bw, strILMTexture);
            DataUtil.Write(bw, strSpecularTexture);
            DataUtil.Write(bw, strRealModelID);
            DataUtil.Write(bw, strAnimatorID);
            DataUtil.Write(bw, strMainAssetID);
            bw.Write(fScale);
            bw.Write(nAvatarType);
            DataUtil.Write(bw, stricon);
            DataUtil.Write(bw, strIconAtlas);
            DataUtil.Write(bw, strIdleAct);
            bw.Write(nMoney);
            bw.Write(HeroTplId);
            bw.Write(nQuality);
            DataUtil.Write(bw, strGain);
            DataUtil.Write(bw, nCharactHead);
            DataUtil.Write(bw, headIcon);
            DataUtil.Write(bw, headIconAtlas);
            // Layout: the entry count, then for each entry its key, then the list count (or -1 for
            // a null list), and for each element a presence byte followed by the point's own data.
            // Example: {0: [p, null]} writes 1, 0, 2, true, p's bytes, false.
            if (dicListModelPoint != null)
            {
                bw.Write(dicListModelPoint.Count);
                foreach (KeyValuePair<int,List<stModelPoint>> kv in dicListModelPoint)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(kv.Value.Count);
                        for (int i = 0; i < kv.Value.Count; i++)
                        {
                            if (kv.Value[i] != null)
                            {
                                bw.Write(true);
                                kv.Value[i].Serialize(bw);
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
                // -1 marks the whole dictionary as null, which is distinct from an empty one,
                // written as 0.
                bw.Write(-1);
            }
            if (dicAttr != null)
            {
                // Each pair is written as an int key (the AttrID cast) followed by an 8-byte
                // double.
                bw.Write(dicAttr.Count);
                foreach (KeyValuePair<AttrID, double> kv in dicAttr)
                {
                    bw.Write((int)kv.Key);
                    bw.Write(kv.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(nCharm);
            DataUtil.Write(bw, strCardEffect);
            bw.Write(bLicense);
            // fashionTags, listEffectPoint and fashionSuitList use the same count-or-minus-one
            // prefix. Only listEffectPoint, whose elements are objects, adds a presence byte per
            // element.
            if (fashionTags != null)
            {
                bw.Write(fashionTags.Count);
                for (int i = 0; i < fashionTags.Count; i++)
                {
                    bw.Write(fashionTags[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (listEffectPoint != null)
            {
                bw.Write(listEffectPoint.Count);
                for (int i = 0; i < listEffectPoint.Count; i++)
                {
                    if (listEffectPoint[i] != null)
                    {
                        bw.Write(true);
                        listEffectPoint[i].Serialize(bw);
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
            bw.Write(nfashionSuit);
            if (fashionSuitList != null)
            {
                bw.Write(fashionSuitList.Count);
                for (int i = 0; i < fashionSuitList.Count; i++)
                {
                    bw.Write(fashionSuitList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }
        /// <summary>
        /// Scalar and string fields come first, then the collections. A count of -1 leaves the
        /// matching field at its current value instead of setting it to null.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nTemplateID = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            strDescription = DataUtil.ReadString(br);
            strMainTexture = DataUtil.ReadString(br);
            strShadowTexture = DataUtil.ReadString(br);
            strILMTexture = DataUtil.ReadString(br);
            strSpecularTexture = DataUtil.ReadString(br);
            strRealModelID = DataUtil.ReadString(br);
            strAnimatorID = DataUtil.ReadString(br);
            strMainAssetID = DataUtil.ReadString(br);
            fScale = br.ReadSingle();
            nAvatarType = br.ReadInt32();
            stricon = DataUtil.ReadString(br);
            strIconAtlas = DataUtil.ReadString(br);
            strIdleAct = DataUtil.ReadString(br);
            nMoney = br.ReadInt32();
            HeroTplId = br.ReadInt32();
            nQuality = br.ReadInt32();
            strGain = DataUtil.ReadString(br);
            nCharactHead = DataUtil.ReadString(br);
            headIcon = DataUtil.ReadString(br);
            headIconAtlas = DataUtil.ReadString(br);
            int nModelPoint = br.ReadInt32();
            if (nModelPoint != -1)
            {
                // The dictionary is pre-sized to the stored count. A repeated key in the stream
                // makes Add throw ArgumentException.
                dicListModelPoint = new Dictionary<int, List<stModelPoint>>(nModelPoint);
                for (int i = 0; i < nModelPoint; i++)
                {
                    int _key = br.ReadInt32();
                    // A list count of -1 stores a null list under the key rather than an empty
                    // one.
                    List<stModelPoint> _value = null;
                    int _count = br.ReadInt32();
                    if (_count != -1)
                    {
                        _value = new List<stModelPoint>();
                        for (int j = 0; j < _count; j++)
                        {
                            stModelPoint modelPoint = null;
                            // A false presence byte leaves modelPoint null, and the null is still
                            // added so element positions match the writer's.
                            if (br.ReadBoolean())
                            {
                                modelPoint = new stModelPoint();
                                modelPoint.Deserialize(br);
                            }
                            _value.Add(modelPoint);
                        }
                    }
                    dicListModelPoint.Add(_key, _value);
                }
            }
            int nDicAttr = br.ReadInt32();
            if (nDicAttr != -1)
            {
                // Keys come back through an int-to-AttrID cast, so numbers not named in the enum
                // are kept as they are.
                dicAttr = new Dictionary<AttrID, double>(nDicAttr);
                for (int i = 0; i < nDicAttr; i++)
                {
                    AttrID _key = (AttrID)br.ReadInt32();
                    double _value = br.ReadDouble();
                    dicAttr.Add(_key, _value);
                }
            }
            nCharm = br.ReadInt32();
            strCardEffect = DataUtil.ReadString(br);
            bLicense = br.ReadInt32();
            int nTagsCount = br.ReadInt32();
            if (nTagsCount != -1)
            {
                // A new list is built here rather than reusing the one set by the field
                // initializer.
                fashionTags = new List<bool>();
                for (int i = 0; i < nTagsCount; i++)
                {
                    fashionTags.Add(br.ReadBoolean());
                }
            }
            int nEffectPointCount = br.ReadInt32();
            if (nEffectPointCount != -1)
            {
                listEffectPoint = new List<stModelPoint>();
                for (int i = 0; i < nEffectPointCount; i++)
                {
                    stModelPoint _stModelPoint = null;
                    if (br.ReadBoolean())
                    {
                        _stModelPoint = new stModelPoint();
                        _stModelPoint.Deserialize(br);
                    }
                    listEffectPoint.Add(_stModelPoint);
                }
            }
            nfashionSuit = br.ReadInt32();
            int nfashionSuitListCount = br.ReadInt32();
            if (nfashionSuitListCount != -1)
            {
                fashionSuitList = new List<int>();
                for (int i = 0; i < nfashionSuitListCount; i++)
                {
                    int nTeamID = br.ReadInt32();
                    fashionSuitList.Add(nTeamID);
                }
            }
            Deserialize_End();
        }
        /// <summary>
        /// Queues the seven asset ids first, then the strRes of every point in every model-point
        /// group, then the strRes of every effect point. Because the method is virtual, derived
        /// templates can add their own assets.
        /// </summary>
        public virtual void PreLoad(IPreLoad preLoad)
        {
            preLoad.AddPreLoadAsset(strMainTexture);
            preLoad.AddPreLoadAsset(strShadowTexture);
            preLoad.AddPreLoadAsset(strILMTexture);
            preLoad.AddPreLoadAsset(strSpecularTexture);
            preLoad.AddPreLoadAsset(strRealModelID);
            preLoad.AddPreLoadAsset(strAnimatorID);
            preLoad.AddPreLoadAsset(strMainAssetID);
            // The dictionary and lists are iterated directly, so each group list and each point in
            // it must be non-null when this runs.
            foreach (KeyValuePair<int, List<stModelPoint>> kv in dicListModelPoint)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    preLoad.AddPreLoadAsset(kv.Value[i].strRes);
                }
            }
            foreach (var item in listEffectPoint)
            {
                preLoad.AddPreLoadAsset(item.strRes);
            }
        }
    }
}
