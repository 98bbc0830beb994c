/*
 * Holds one intensify row of eight fields, with constructor defaults of 0 and empty strings. It
 * copies the row to and from a binary stream, writing ints through BinaryReader/BinaryWriter and
 * strings through DataUtil.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable()]
    public class StrucCTblGateItemIntensify
    {
        public int m_nID;    // 技能ID
        public int m_nLevel;    // 等级
        public string m_strTeamBassAttr;    // 队伍基础属性
        public string m_strTeamAddAttr;    // 队伍属性增加
        public string m_strBaseAttr;    // 位置基础属性
        public string m_strAddAttr;    // 位置增加属性
        public int m_nBuffIntensifyAdd;    // 技能强化提升的buff施放强度
        public int m_nBuffBaseDuration;    // 技能强化提升的buff基础持续时间
        public StrucCTblGateItemIntensify()
        {
            m_nID = 0;    // 技能ID
            m_nLevel = 0;    // 等级
            m_strTeamBassAttr = "";    // 队伍基础属性
            m_strTeamAddAttr = "";    // 队伍属性增加
            m_strBaseAttr = "";    // 位置基础属性
            m_strAddAttr = "";    // 位置增加属性
            m_nBuffIntensifyAdd = 0;    // 技能强化提升的buff施放强度
            m_nBuffBaseDuration = 0;    // 技能强化提升的buff基础持续时间
        }
        /// <summary>
        /// Reads the fields in the same order that Serialize writes them: two ints, four strings,
        /// then two ints. Adding or moving a field on only one side misaligns every field read
        /// after it.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strTeamBassAttr = DataUtil.ReadString(br);
            m_strTeamAddAttr = DataUtil.ReadString(br);
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strAddAttr = DataUtil.ReadString(br);
            m_nBuffIntensifyAdd = br.ReadInt32();
            m_nBuffBaseDuration = br.ReadInt32();
        }
        /// <summary>
        /// The write order defines the binary layout that Deserialize expects.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strTeamBassAttr);
            DataUtil.Write(bw, m_strTeamAddAttr);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strAddAttr);
            bw.Write(m_nBuffIntensifyAdd);
            bw.Write(m_nBuffBaseDuration);
        }
    }
}
