/*
 * Base data for one audio entry: its ID, display name, loop and other flags, and a dictionary from
 * lowercased region name to that region's asset ID and volume. The XML loader fills the region
 * dictionary through AddResInfo and GetAudioResInfo. Serialize and Deserialize write and read
 * every field in one fixed order. Subclasses such as AudioRandom call the base first and append
 * their own fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 播放声音资源数据基类
    /// </summary>
    public class AudioResBase : DataStructure
    {
        #region 属性

        /// <summary>
        /// These underscore properties read and write the public fields directly, so both names
        /// refer to the same value.
        /// </summary>
        public bool _bLoop
        {
            get { return bLoop; }
            set { bLoop = value; }
        }
        public string _strName
        {
            get { return strName; }
            set { strName = value; }
        }
        public string _strAudioID
        {
            get { return strAudioID; }
            set { strAudioID = value; }
        }

        #endregion
        [PartialSectionAttribute("Serialize")]
        public bool m_bInPlaying = false;                           // 是否在播放中 

        [PartialSectionAttribute("Serialize")]
        public bool bLoop = false;                                  //是否循环
        [PartialSectionAttribute("Serialize")]
        public bool m_bHitCrack = false;                            //是否打断

        public AudioResBase()
        {
            // Created here so region lookups work on a fresh instance. Deserialize replaces it
            // unless the stream holds -1.
            m_resInfoDict = new Dictionary<string, AudioResInfo>();
        }

        #region 国家语言的存取

        /// <summary>
        /// Works as get-or-create. An unknown region gets a new empty entry that is added to the
        /// dictionary and returned, so even a read adds an entry. The name is lowercased first, so
        /// FR and fr share one entry.
        /// </summary>
        public AudioResInfo GetAudioResInfo(string languageName)
        {
            string strlanguageName = languageName.ToLower();
            if (m_resInfoDict.ContainsKey(strlanguageName))
            {
                return m_resInfoDict[strlanguageName];
            }
            else
            {
                return m_resInfoDict[strlanguageName] = new AudioResInfo();
            }
        }
        #endregion

        /// <summary>
        /// Replaces any existing entry for the region with a new one holding the given asset ID and
        /// volume.
        /// </summary>
        public void AddResInfo(string strAudioRegion,string assetID,float voluem)
        {
            // This key is lowercased, as in GetAudioResInfo, so a region name
            // containing capitals shares the same entry.
            m_resInfoDict[strAudioRegion.ToLower()] = new AudioResInfo(assetID,voluem);
        }

        public void Print()
        {
            LSLog.Log(LSLogTag.COMMON, "------Audio Data-----id="+strAudioID);
            foreach (KeyValuePair<string, AudioResInfo> kv in m_resInfoDict)
            {
                LSLog.Log(LSLogTag.COMMON, "Region " + kv.Key + " AssetID" + kv.Value.strAssetID + " volume " +kv.Value.fVolume);
            }
        }

        #region 序列化

        [PartialSectionAttribute("Serialize")]
        public string strAudioID;                                   
        [PartialSectionAttribute("Serialize")]
        public string strName;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<string,AudioResInfo> m_resInfoDict;
        /// <summary>
        /// After the base data come the ID, the name, and the three flags in field order. Then
        /// comes an Int32 count (-1 for a null dictionary) and, per region, the key, a presence
        /// flag and the entry payload. Deserialize must read in exactly this order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strAudioID);
            DataUtil.Write(bw, strName);
            bw.Write(this.m_bInPlaying);
            bw.Write(this.bLoop);
            bw.Write(this.m_bHitCrack);
            if (m_resInfoDict != null)
            {
                bw.Write(m_resInfoDict.Count);
                foreach (KeyValuePair<string, AudioResInfo> kv in m_resInfoDict)
                {
                    DataUtil.Write(bw, kv.Key);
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

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strAudioID = DataUtil.ReadString(br);
            strName = DataUtil.ReadString(br);
            m_bInPlaying = br.ReadBoolean();
            bLoop = br.ReadBoolean();
            m_bHitCrack = br.ReadBoolean();
            int nCountRes = br.ReadInt32();
            if (nCountRes != -1)
            {
                m_resInfoDict = new Dictionary<string, AudioResInfo>(nCountRes);
                for (int i = 0; i < nCountRes; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    AudioResInfo value = null;
                    if (br.ReadBoolean())
                    {
                        value = new AudioResInfo();
                        value.Deserialize(br);
                    }
                    // Keys are added as they were read, without lowercasing them again.
                    m_resInfoDict.Add(key, value);
                }
            }
            Deserialize_End();
        }

        #endregion

    }


}
