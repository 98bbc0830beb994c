/**
 * auto generate, don't edit it!!
 **/
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the score table; a field keeps 0 or an empty string when a loaded row has no cell
    /// for it.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMonsterScore
    {
        public int m_nTemplateID = 0;                 //怪物ID，必须为表2里有的！
        public string m_strName = "";                 //名称，仅供查看用！
        public int m_nScore = 0;                      //积分
        /// <summary>
        /// Must read in the order Serialize writes: ID, name, score.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nScore = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            bw.Write(m_nScore);
        }
    }
}
