/*
 * Holds one equip master row: the Level key and its BaseAttr text. Defaults are 0 and "", and the
 * binary form is read and written in the same field order.
 */
using System;
using Tableload;
using System.IO;

namespace Tableload {
    [Serializable]
    public class StrucCTblEquipMaster
    { 

 public Int32 m_nLevel;
 public String m_strBaseAttr;


public StrucCTblEquipMaster() {
m_nLevel=0;
m_strBaseAttr="";


}

public void Deserialize(BinaryReader br) {
m_nLevel = br.ReadInt32();
m_strBaseAttr = GameData.DataUtil.ReadString(br);
}

public void Serialize(BinaryWriter bw) {
bw.Write(m_nLevel);
GameData.DataUtil.Write(bw, m_strBaseAttr);
}


    }
}
