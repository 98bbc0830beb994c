/*
 * Holds one row of a three-field table and reads or writes it as binary: two 32-bit integers
 * followed by a string handled by GameData.DataUtil.
 */
using System;
using System.IO;

namespace Tableload
{
  [Serializable]
  public class StrucCTblNewPlayerActivity
  {
    public Int32 m_nLevel;
    public Int32 m_nExp;
    public String m_strReward;

    public StrucCTblNewPlayerActivity()
    {
      m_nLevel = 0;     // int32
      m_nExp = 0;     // int32
      m_strReward = "";     // string
    }

    /// <summary>
    /// Reads the fields in the order Serialize writes them; changing either order alone breaks
    /// existing data.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
      m_nLevel = br.ReadInt32();     // int32
      m_nExp = br.ReadInt32();     // int32
      m_strReward = GameData.DataUtil.ReadString(br);     // string
    }

    public void Serialize(BinaryWriter bw)
    {
      bw.Write(m_nLevel);
      bw.Write(m_nExp);
      GameData.DataUtil.Write(bw, m_strReward);
    }
  }
}
