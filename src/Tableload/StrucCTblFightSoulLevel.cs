/*
 * Holds one fight soul level row, which its table groups by m_nItemId. Defaults are 0 and "".
 * Serialize writes two Int32 values and then three strings, and Deserialize must read them back in
 * that order.
 */
using System;
using Tableload;
using System.IO;

namespace Tableload {
    [Serializable]
    public class StrucCTblFightSoulLevel
    { 

 public Int32 m_nItemId;
 public Int32 m_nLevel;
 public String m_strAttr;
 public String m_strConsume;
 public String m_strReturnItem;


public StrucCTblFightSoulLevel() {
m_nItemId=0;
m_nLevel=0;
m_strAttr="";
m_strConsume="";
m_strReturnItem="";


}

public void Deserialize(BinaryReader br) {
m_nItemId = br.ReadInt32();
m_nLevel = br.ReadInt32();
m_strAttr = GameData.DataUtil.ReadString(br);
m_strConsume = GameData.DataUtil.ReadString(br);
m_strReturnItem = GameData.DataUtil.ReadString(br);
}

public void Serialize(BinaryWriter bw) {
bw.Write(m_nItemId);
bw.Write(m_nLevel);
GameData.DataUtil.Write(bw, m_strAttr);
GameData.DataUtil.Write(bw, m_strConsume);
GameData.DataUtil.Write(bw, m_strReturnItem);
}


    }
}
