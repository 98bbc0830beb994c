/*
 * Holds a level and a buddy-list string, and reads or writes them in binary as an Int32 level
 * followed by the string in DataUtil's format. Both methods must keep that order.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using GameData;

    [Serializable]
    public class StrucCTblRobotBuddy
    {
        public int m_nLevel;
        public string m_strBuddyList;

        public StrucCTblRobotBuddy()
        {
            this.m_nLevel = 0;
            this.m_strBuddyList = "";
        }

        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nLevel = br.ReadInt32();

            m_strBuddyList = DataUtil.ReadString( br);

        }
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write( m_nLevel);

            DataUtil.Write( bw, m_strBuddyList);

        }

    }
}
