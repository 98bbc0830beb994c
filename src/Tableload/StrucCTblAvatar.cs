/*
 * Holds one avatar table record in fields and moves it to and from a binary stream. The
 * constructor gives every field a default. Deserialize and Serialize then read and write the
 * fields one after another in a single fixed order. The stream has no field names or tags, so that
 * order alone decides which bytes belong to which field.
 */
using System.IO;
using Tableload;
using GameData;
using System;

namespace Tableload
{
    /// <summary>
    /// The attribute only affects .NET serializers; the byte layout used by Deserialize and
    /// Serialize is built by hand below and does not depend on it.
    /// </summary>
    [System.Serializable]
    public class StrucCTblAvatar
    {
        /// <summary>
        /// Eight int fields and twenty-five string fields follow, and their declaration order
        /// matches the read and write order below, which keeps a new field easy to place
        /// consistently.
        /// </summary>
        public int m_nTemplateID;
        public string m_strName;
        public string m_strNameTips;
        public int m_nBuddy;
        public string m_strDescription;
        public string m_strTextureAssetID;
        public string m_strShadowTextureAssetID;
        public string m_strIMLTextureAssetID;
        public string m_strSpecularTextureAssetID;
        public string m_strRealModelID;
        public string m_strAnimatorID;
        public string m_strMainAssetID;
        public string m_strScale;
        public int m_nAvatarType;
        public string m_strModelPoint;
        public string m_strSecondModelPoint;
        public string m_stricon;
        public string m_strCharactHead;
        public string m_strHalfHeadIcon;
        public int m_nmoney;
        public string m_strattr;
        public string m_stract;
        /// <summary>
        /// The recycle prices are kept as strings and are not parsed into numbers anywhere in this
        /// class.
        /// </summary>
        public string m_strForeverRecyclePrice;
        public string m_strDayRecyclePrice;
        public int m_nQuality;
        public string m_strGain;
        public int m_nCharm;
        public string m_strFashionTag;
        public string m_strEffectPoint;
        public string m_strCardEffect;
        public int m_nLicense;
        public int m_nFashionSuit;
        public string m_strFashionList;

        /// <summary>
        /// Strings start as "" rather than null, so a record that is never deserialized still
        /// serializes without passing a null string to DataUtil.Write.
        /// </summary>
        public StrucCTblAvatar()
        {
            m_nTemplateID = 0;
            m_strName = "";
            m_strNameTips = "";
            m_nBuddy = 0;
            m_strDescription = "";
            m_strTextureAssetID = "";
            m_strShadowTextureAssetID = "";
            m_strIMLTextureAssetID = "";
            m_strSpecularTextureAssetID = "";
            m_strRealModelID = "";
            m_strAnimatorID = "";
            m_strMainAssetID = "";
            m_strScale = "";
            m_nAvatarType = 0;
            m_strModelPoint = "";
            m_strSecondModelPoint = "";
            m_stricon = "";
            m_strCharactHead = "";
            m_strHalfHeadIcon = "";
            m_nmoney = 0;
            m_strattr = "";
            m_stract = "";
            m_strForeverRecyclePrice = "";
            m_strDayRecyclePrice = "";
            m_nQuality = 0;
            m_strGain = "";
            m_nCharm = 0;
            m_strFashionTag = "";
            m_strEffectPoint = "";
            m_strCardEffect = "";
            m_nLicense = 0;
            m_nFashionSuit = 0;
            m_strFashionList = "";
        }

        /// <summary>
        /// Reads from the reader's current position and advances it, so several records can be read
        /// back to back from one stream. Each ReadInt32 takes four little-endian bytes and throws
        /// EndOfStreamException if the stream runs short. A missing, extra or swapped read here
        /// shifts every later field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strNameTips = DataUtil.ReadString(br);
            m_nBuddy = br.ReadInt32();
            m_strDescription = DataUtil.ReadString(br);
            m_strTextureAssetID = DataUtil.ReadString(br);
            m_strShadowTextureAssetID = DataUtil.ReadString(br);
            m_strIMLTextureAssetID = DataUtil.ReadString(br);
            m_strSpecularTextureAssetID = DataUtil.ReadString(br);
            m_strRealModelID = DataUtil.ReadString(br);
            m_strAnimatorID = DataUtil.ReadString(br);
            m_strMainAssetID = DataUtil.ReadString(br);
            m_strScale = DataUtil.ReadString(br);
            m_nAvatarType = br.ReadInt32();
            m_strModelPoint = DataUtil.ReadString(br);
            m_strSecondModelPoint = DataUtil.ReadString(br);
            m_stricon = DataUtil.ReadString(br);
            m_strCharactHead = DataUtil.ReadString(br);
            m_strHalfHeadIcon = DataUtil.ReadString(br);
            m_nmoney = br.ReadInt32();
            m_strattr = DataUtil.ReadString(br);
            m_stract = DataUtil.ReadString(br);
            m_strForeverRecyclePrice = DataUtil.ReadString(br);
            m_strDayRecyclePrice = DataUtil.ReadString(br);
            m_nQuality = br.ReadInt32();
            m_strGain = DataUtil.ReadString(br);
            m_nCharm = br.ReadInt32();
            m_strFashionTag = DataUtil.ReadString(br);
            m_strEffectPoint = DataUtil.ReadString(br);
            m_strCardEffect = DataUtil.ReadString(br);
            m_nLicense = br.ReadInt32();
            m_nFashionSuit = br.ReadInt32();
            m_strFashionList = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in exactly the order Deserialize reads them, so a record written here
        /// and read back yields the same values. For example, an m_nTemplateID of 1001 goes out as
        /// four little-endian bytes, followed by m_strName through DataUtil.Write.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strNameTips);
            bw.Write(m_nBuddy);
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strTextureAssetID);
            DataUtil.Write(bw, m_strShadowTextureAssetID);
            DataUtil.Write(bw, m_strIMLTextureAssetID);
            DataUtil.Write(bw, m_strSpecularTextureAssetID);
            DataUtil.Write(bw, m_strRealModelID);
            DataUtil.Write(bw, m_strAnimatorID);
            DataUtil.Write(bw, m_strMainAssetID);
            DataUtil.Write(bw, m_strScale);
            bw.Write(m_nAvatarType);
            DataUtil.Write(bw, m_strModelPoint);
            DataUtil.Write(bw, m_strSecondModelPoint);
            DataUtil.Write(bw, m_stricon);
            DataUtil.Write(bw, m_strCharactHead);
            DataUtil.Write(bw, m_strHalfHeadIcon);
            bw.Write(m_nmoney);
            DataUtil.Write(bw, m_strattr);
            DataUtil.Write(bw, m_stract);
            DataUtil.Write(bw, m_strForeverRecyclePrice);
            DataUtil.Write(bw, m_strDayRecyclePrice);
            bw.Write(m_nQuality);
            DataUtil.Write(bw, m_strGain);
            bw.Write(m_nCharm);
            DataUtil.Write(bw, m_strFashionTag);
            DataUtil.Write(bw, m_strEffectPoint);
            DataUtil.Write(bw, m_strCardEffect);
            bw.Write(m_nLicense);
            bw.Write(m_nFashionSuit);
            DataUtil.Write(bw, m_strFashionList);
        }
    }
}
