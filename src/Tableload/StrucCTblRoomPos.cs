/*
 * Holds one room-position row of four integers and three strings and converts it to and from a
 * binary stream, with defaults of 0 and empty strings.
 */
using System.IO;
using GameData;


namespace Tableload {
[System.Serializable]
public class StrucCTblRoomPos
{
  public int m_nMatchType;
  public int m_nCamp;
  public int m_nPosIndex;
  public int m_nRoomPos;
  public string m_strPflag_NG;
  public string m_strPflag_UG;
  public string m_strDesc;
  /// <summary>
  /// Reads in the exact order Serialize writes: four ints, then the three strings; both must change
  /// together.
  /// </summary>
  public void Deserialize(BinaryReader br)
  {
    m_nMatchType = br.ReadInt32();
    m_nCamp = br.ReadInt32();
    m_nPosIndex = br.ReadInt32();
    m_nRoomPos = br.ReadInt32();
    m_strPflag_NG = DataUtil.ReadString(br);
    m_strPflag_UG = DataUtil.ReadString(br);
    m_strDesc = DataUtil.ReadString(br);
  }
  public void Serialize(BinaryWriter bw)
  {
    bw.Write(m_nMatchType);
    bw.Write(m_nCamp);
    bw.Write(m_nPosIndex);
    bw.Write(m_nRoomPos);
    DataUtil.Write(bw, m_strPflag_NG);
    DataUtil.Write(bw, m_strPflag_UG);
    DataUtil.Write(bw, m_strDesc);
  }
  public StrucCTblRoomPos()
  {
    m_nMatchType = 0;
    m_nCamp = 0;
    m_nPosIndex = 0;
    m_nRoomPos = 0;
    m_strPflag_NG = "";
    m_strPflag_UG = "";
    m_strDesc = "";
  }
}
}
