/*
 * Holds one row of an int, a string and two ints, starting at 0 and "", and reads or writes it as
 * binary in field order.
 */
using System;
using System.IO;
using GameData;
using Tableload;

namespace Tableload
{
    [Serializable]
    public class StrucCTblGrowthGuideTask
    {
        //引导ID
        public int m_nGuideID;
        //引导名称
        public string m_strGuideName;
        //二级功能引导ID
        public int m_nSecondGuideID;
        //系统ID
        public int m_nSystemID;

        public StrucCTblGrowthGuideTask()
        {
            m_nGuideID = 0;
            m_strGuideName = "";
            m_nSecondGuideID = 0;
            m_nSystemID = 0;
        }
        
        /// <summary>
        /// Must read in the order Serialize writes (int, string, int, int); any change has to be
        /// made in both.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nGuideID = br.ReadInt32();
            m_strGuideName = DataUtil.ReadString(br);
            m_nSecondGuideID = br.ReadInt32();
            m_nSystemID = br.ReadInt32();
        }

       public void Serialize(BinaryWriter bw)
       { 
           bw.Write(m_nGuideID);
           DataUtil.Write(bw, m_strGuideName);
           bw.Write(m_nSecondGuideID);
           bw.Write(m_nSystemID);
        }
    }
}
