/*
 * Holds one fight map row. The constructor sets every number to 0 and every string to "", so a row
 * built by the loader has no null text for the save's ToString calls. Deserialize reads the fields
 * in the order Serialize writes them: three Int32 values, then six strings through
 * GameData.DataUtil. Changing the order in one method without the other misreads every later
 * field.
 */
using System;
using Tableload;
using System.IO;

namespace Tableload {
    [Serializable]
    public class StrucCTblFightMap
    { 

 public Int32 m_nMatchType;
 public Int32 m_nMatchID;
 public Int32 m_nOpen;
 public String m_strName;
 public String m_strShowDesc;
 public String m_strBigPic;
 public String m_strSmallPic;
 public String m_strListPic;
 public String m_strDesc;


public StrucCTblFightMap() {
m_nMatchType=0;
m_nMatchID=0;
m_nOpen=0;
m_strName="";
m_strShowDesc="";
m_strBigPic="";
m_strSmallPic="";
m_strListPic="";
m_strDesc="";


}

public void Deserialize(BinaryReader br) {
m_nMatchType = br.ReadInt32();
m_nMatchID = br.ReadInt32();
m_nOpen = br.ReadInt32();
m_strName = GameData.DataUtil.ReadString(br);
m_strShowDesc = GameData.DataUtil.ReadString(br);
m_strBigPic = GameData.DataUtil.ReadString(br);
m_strSmallPic = GameData.DataUtil.ReadString(br);
m_strListPic = GameData.DataUtil.ReadString(br);
m_strDesc = GameData.DataUtil.ReadString(br);
}

public void Serialize(BinaryWriter bw) {
bw.Write(m_nMatchType);
bw.Write(m_nMatchID);
bw.Write(m_nOpen);
GameData.DataUtil.Write(bw, m_strName);
GameData.DataUtil.Write(bw, m_strShowDesc);
GameData.DataUtil.Write(bw, m_strBigPic);
GameData.DataUtil.Write(bw, m_strSmallPic);
GameData.DataUtil.Write(bw, m_strListPic);
GameData.DataUtil.Write(bw, m_strDesc);
}


    }
}
