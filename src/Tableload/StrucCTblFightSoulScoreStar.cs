/*
 * Holds one fight soul score star row: an id, an item, a star and a level, plus attribute, consume
 * and return text with two consume counts. The constructor gives every number 0 and every string
 * "". Serialize and Deserialize share one field order in which Int32 and string fields interleave,
 * so the two methods must change together.
 */
using System;
using Tableload;
using System.IO;

namespace Tableload {
    [Serializable]
    public class StrucCTblFightSoulScoreStar
    { 

 public Int32 m_nId;
 public Int32 m_nItemId;
 public Int32 m_nStar;
 public Int32 m_nLevel;
 public String m_strStarAttr;
 public String m_strLevelAttr;
 public Int32 m_nStarUpConsumeNum;
 public String m_strStarConsume;
 public Int32 m_nLevelUpConsumeNum;
 public String m_strLevelConsume;
 public String m_strReturnItem;


public StrucCTblFightSoulScoreStar() {
m_nId=0;
m_nItemId=0;
m_nStar=0;
m_nLevel=0;
m_strStarAttr="";
m_strLevelAttr="";
m_nStarUpConsumeNum=0;
m_strStarConsume="";
m_nLevelUpConsumeNum=0;
m_strLevelConsume="";
m_strReturnItem="";


}

public void Deserialize(BinaryReader br) {
m_nId = br.ReadInt32();
m_nItemId = br.ReadInt32();
m_nStar = br.ReadInt32();
m_nLevel = br.ReadInt32();
m_strStarAttr = GameData.DataUtil.ReadString(br);
m_strLevelAttr = GameData.DataUtil.ReadString(br);
// This count sits after two strings, so it is read at the right place only when each string before
// it is read the same way it was written.
m_nStarUpConsumeNum = br.ReadInt32();
m_strStarConsume = GameData.DataUtil.ReadString(br);
m_nLevelUpConsumeNum = br.ReadInt32();
m_strLevelConsume = GameData.DataUtil.ReadString(br);
m_strReturnItem = GameData.DataUtil.ReadString(br);
}

public void Serialize(BinaryWriter bw) {
bw.Write(m_nId);
bw.Write(m_nItemId);
bw.Write(m_nStar);
bw.Write(m_nLevel);
GameData.DataUtil.Write(bw, m_strStarAttr);
GameData.DataUtil.Write(bw, m_strLevelAttr);
bw.Write(m_nStarUpConsumeNum);
GameData.DataUtil.Write(bw, m_strStarConsume);
bw.Write(m_nLevelUpConsumeNum);
GameData.DataUtil.Write(bw, m_strLevelConsume);
GameData.DataUtil.Write(bw, m_strReturnItem);
}


    }
}
