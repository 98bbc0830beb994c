/*
 * Describes one effect with its asset reference, playback time, mirroring flags and an optional
 * list of random alternatives, and stores it in binary form. Clear builds a fresh default
 * instance. Serialize and Deserialize must keep the same field order, with bScaleMirror written
 * last after the variable-length list.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    [Serializable]
    public class sEffectBase : DataStructure
    {
        [PartialSection("Serialize")]
        public string uiEffectID; // 特效ID
        [PartialSection("Serialize")]
        public bool bRandom; // 资源id是否为随机资源组
        [PartialSection("Serialize")]
        public string strAssetID; // 特效资源指向，随机资源组，或者单个资源id
        [PartialSection("Serialize")]
        public float fTime; // 特效播放时间
        [PartialSection("Serialize")]
        public string strName; // 特效名称
        [PartialSection("Serialize")]
        public bool bMirror; // true:镜像
        [PartialSection("Serialize")]
        public List<sRandomEffect> listRand;
        [PartialSection("Serialize")]
        public bool bScaleMirror;

        /// <summary>
        /// Each access returns a new instance, so callers can modify it without affecting later
        /// defaults. listRand is left null, which Serialize writes as a count of -1.
        /// </summary>
        public static sEffectBase Clear
        {
            get
            {
                sEffectBase data = new sEffectBase();
                data.uiEffectID = "";
                data.bRandom = false;
                data.strAssetID = "";
                data.strName = "";
                data.fTime = 1.0f;
                data.listRand = null;
                data.bMirror = true;
                data.bScaleMirror = false;
                return data;
            }
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, uiEffectID);
            bw.Write(bRandom);
            DataUtil.Write(bw, strAssetID);
            bw.Write(fTime);
            DataUtil.Write(bw, strName);
            bw.Write(bMirror);
            // The list is written as its count, or -1 when null, then a presence flag per entry
            // followed by that entry's fields. No type name is stored, so entries are always read
            // back as sRandomEffect.
            if (listRand != null)
            {
                bw.Write(listRand.Count);
                for (int i = 0; i < listRand.Count; i++)
                {
                    if (listRand[i] != null)
                    {
                        bw.Write(true);
                        listRand[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
            bw.Write(bScaleMirror);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            uiEffectID = DataUtil.ReadString(br);
            bRandom = br.ReadBoolean();
            strAssetID = DataUtil.ReadString(br);
            fTime = br.ReadSingle();
            strName = DataUtil.ReadString(br);
            bMirror = br.ReadBoolean();
            // A -1 count leaves listRand unchanged, which on a new instance is null since the
            // class sets no default. Null entries are kept as null in the list.
            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                listRand = new List<sRandomEffect>();
                for (int i = 0; i < nCount; i++)
                {
                    sRandomEffect value = null;
                    if (br.ReadBoolean())
                    {
                        value = new sRandomEffect();
                        value.Deserialize(br);
                    }
                    listRand.Add(value);
                }
            }
            // Read only after the whole list is consumed, matching its position in Serialize.
            bScaleMirror = br.ReadBoolean();
            this.Deserialize_End();
        }
    }
}
