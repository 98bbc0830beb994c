/*
 * Holds one NPC table row and converts it to and from a binary stream. Deserialize and Serialize
 * walk the fourteen fields in the same declared order, integers through BinaryReader and
 * BinaryWriter as 4-byte values and strings through DataUtil. The two methods must therefore
 * change together, or every later field is read from the wrong bytes.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblNpc
    {
        public int m_nID;//序号
        public int m_nTemplateID;			//模板ID
        public string m_strName;			//npc名称
        public int m_nCity;			//场景ID
        public string m_strXYZ;			//X|Y|Z坐标
        public int m_nFunctionID;			//功能ID
        public int m_nNpcshopID;			//NPCshopID
        public string m_strNpcdialog;			//NPC对话
        public string m_strCloseTalk;			//关闭面板后NPC对话
        public string m_strClickTalk;			//点击npc说话
        public string m_strClickAction;			//点击后NPC动作
        public string m_strBubbleParam;			//心情泡泡的区域内百分比
        public int m_nDirection;			//朝向角度（0视为无朝向）
        public int m_nCamp;			// 0：npc;1:seer, 2:enemynpc, 3:companynpc


        /// <summary>
        /// Empty strings rather than null give every string field a value before any read.
        /// </summary>
        public StrucCTblNpc()
        {
            m_nID = 0;
            m_nTemplateID = 0;
            m_strName = "";
            m_nCity = 0;
            m_strXYZ = "";
            m_nFunctionID = 0;
            m_nNpcshopID = 0;
            m_strNpcdialog = "";
            m_strCloseTalk = "";
            m_strClickTalk = "";
            m_strClickAction = "";
            m_strBubbleParam = "";
            m_nDirection = 0;
            m_nCamp = 0;
        }

        /// <summary>
        /// Reads in the stream's field order; a stream written in another order, or missing a
        /// field, shifts every later value.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nID = br.ReadInt32();

            m_nTemplateID = br.ReadInt32();

            m_strName = DataUtil.ReadString(br);

            m_nCity = br.ReadInt32();

            m_strXYZ = DataUtil.ReadString(br);

            m_nFunctionID = br.ReadInt32();

            m_nNpcshopID = br.ReadInt32();

            m_strNpcdialog = DataUtil.ReadString(br);

            m_strCloseTalk = DataUtil.ReadString(br);

            m_strClickTalk = DataUtil.ReadString(br);

            m_strClickAction = DataUtil.ReadString(br);

            m_strBubbleParam = DataUtil.ReadString(br);

            m_nDirection = br.ReadInt32();

            m_nCamp = br.ReadInt32();

        }

        /// <summary>
        /// Writes in the same order Deserialize reads, so a written row reads back field for field.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nID);

            bw.Write(m_nTemplateID);

            DataUtil.Write(bw, m_strName);

            bw.Write(m_nCity);

            DataUtil.Write(bw, m_strXYZ);

            bw.Write(m_nFunctionID);

            bw.Write(m_nNpcshopID);

            DataUtil.Write(bw, m_strNpcdialog);

            DataUtil.Write(bw, m_strCloseTalk);

            DataUtil.Write(bw, m_strClickTalk);

            DataUtil.Write(bw, m_strClickAction);

            DataUtil.Write(bw, m_strBubbleParam);

            bw.Write(m_nDirection);

            bw.Write(m_nCamp);

        }

    };


}
