/*
 * One weighted alternative in an effect's random list, stored as a flat record. sEffectBase writes
 * these without type names and always reads them back as this class.
 */
using System;

namespace GameData
{
    [Serializable]
    public class sRandomEffect : DataStructure
    {
        [PartialSection("Serialize")]
        public string uiEffectID; // 特效ID
        [PartialSection("Serialize")]
        public string strAssetID;
        [PartialSection("Serialize")]
        public string strName; // 特效名称
        [PartialSection("Serialize")]
        public float fTime; // 特效播放时间
        [PartialSection("Serialize")]
        public bool bMirror; // true:镜像
        [PartialSection("Serialize")]
        public float fWeight; // 随机权值

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, uiEffectID);
            DataUtil.Write(bw, strAssetID);
            DataUtil.Write(bw, strName);
            bw.Write(fTime);
            bw.Write(bMirror);
            bw.Write(fWeight);
        }

        /// <summary>
        /// Reads the three strings first, then time, mirror flag and weight, the exact order
        /// Serialize uses.
        /// </summary>
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            uiEffectID = DataUtil.ReadString(br);
            strAssetID = DataUtil.ReadString(br);
            strName = DataUtil.ReadString(br);
            fTime = br.ReadSingle();
            bMirror = br.ReadBoolean();
            fWeight = br.ReadSingle();
            this.Deserialize_End();
        }

        /// <summary>
        /// Each access builds a new instance whose defaults are empty strings, time 1, mirroring on
        /// and weight 10.
        /// </summary>
        public static sRandomEffect Clear
        {
            get
            {
                sRandomEffect data = new sRandomEffect();
                data.uiEffectID = "";
                data.strAssetID = "";
                data.strName = "";
                data.fTime = 1.0f;
                data.bMirror = true;
                data.fWeight = 10f;
                return data;
            }
        }
    }
}
