/*
 * Holds one guide-step row as public fields and moves it to and from a binary stream. Serialize
 * writes the seventeen fields in declaration order, numbers through BinaryWriter and strings
 * through GameData.DataUtil, and Deserialize reads them back in that same order.
 */
using System;
using System.IO;
using Tableload;

namespace Tableload
{
    [Serializable]
    public class StrucCTblGuideStep
    {
        public int m_nid;
        public int m_nSerialId;
        public string m_strname;
        public string m_streventid;
        public int m_nguidetype;
        public string m_strhandletype;
        public string m_struichild;
        public string m_struichildpos;
        public string m_strUIContent;
        public string m_strSoundGuide;
        public string m_strdyuiscrollviewevent;
        public string m_strdyuikey;
        public string m_strdyuichild;
        public int m_nchildUIType;
        public string m_strduration;
        public int m_nwaitTime;
        public string m_strUnlockNewFuncParam;
        /// <summary>
        /// Strings start empty and numbers at zero, so every field has a defined value before any
        /// read or write.
        /// </summary>
        public StrucCTblGuideStep()
        {
            m_nid = 0;
            m_nSerialId = 0;
            m_strname = "";
            m_streventid = "";
            m_nguidetype = 0;
            m_strhandletype = "";
            m_struichild = "";
            m_struichildpos = "";
            m_strUIContent = "";
            m_strSoundGuide = "";
            m_strdyuiscrollviewevent = "";
            m_strdyuikey = "";
            m_strdyuichild = "";
            m_nchildUIType = 0;
            m_strduration = "";
            m_nwaitTime = 0;
            m_strUnlockNewFuncParam = "";
         }

		/// <summary>
		/// No length, tag or version comes before the fields, so the reader must be at the record's
		/// first byte and the order must match Serialize exactly. Afterwards the reader sits at the
		/// next record.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid = br.ReadInt32();
			m_nSerialId = br.ReadInt32();
			m_strname = GameData.DataUtil.ReadString(br);
			m_streventid = GameData.DataUtil.ReadString(br);
			m_nguidetype = br.ReadInt32();
			m_strhandletype = GameData.DataUtil.ReadString(br);
			m_struichild = GameData.DataUtil.ReadString(br);
			m_struichildpos = GameData.DataUtil.ReadString(br);
			m_strUIContent = GameData.DataUtil.ReadString(br);
			m_strSoundGuide = GameData.DataUtil.ReadString(br);
			m_strdyuiscrollviewevent = GameData.DataUtil.ReadString(br);
			m_strdyuikey = GameData.DataUtil.ReadString(br);
			m_strdyuichild = GameData.DataUtil.ReadString(br);
			m_nchildUIType = br.ReadInt32();
			m_strduration = GameData.DataUtil.ReadString(br);
			m_nwaitTime = br.ReadInt32();
			m_strUnlockNewFuncParam = GameData.DataUtil.ReadString(br);
		}

		/// <summary>
		/// Changing the order or set of fields here needs the same change in Deserialize; binary
		/// data written in the old layout will then misread.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			bw.Write(m_nSerialId);
			GameData.DataUtil.Write(bw, m_strname);
			GameData.DataUtil.Write(bw, m_streventid);
			bw.Write(m_nguidetype);
			GameData.DataUtil.Write(bw, m_strhandletype);
			GameData.DataUtil.Write(bw, m_struichild);
			GameData.DataUtil.Write(bw, m_struichildpos);
			GameData.DataUtil.Write(bw, m_strUIContent);
			GameData.DataUtil.Write(bw, m_strSoundGuide);
			GameData.DataUtil.Write(bw, m_strdyuiscrollviewevent);
			GameData.DataUtil.Write(bw, m_strdyuikey);
			GameData.DataUtil.Write(bw, m_strdyuichild);
			bw.Write(m_nchildUIType);
			GameData.DataUtil.Write(bw, m_strduration);
			bw.Write(m_nwaitTime);
			GameData.DataUtil.Write(bw, m_strUnlockNewFuncParam);
        }
    }
}
