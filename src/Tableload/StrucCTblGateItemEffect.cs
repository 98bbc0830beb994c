/*
 * Holds one effect row and copies it to or from a binary stream field by field. Serialize and
 * Deserialize handle the same 19 fields in the same order: nine ints through BinaryWriter and
 * BinaryReader, and ten strings through DataUtil. Adding, removing or reordering a field must be
 * done in both methods, or every later field is read from the wrong bytes.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// Serializable marks the type for .NET runtime serialization; the binary methods below do not
    /// depend on it.
    /// </summary>
    [Serializable]
    public class StrucCTblGateItemEffect
    {
        public int m_nEffectId;//效果Id
        public string m_strName;//特效名

        public string m_strIcon;//图标

        public string m_strDesc;// 描述

        public string m_strDescNote;//策划备注描述

        public int m_nLevel;//初始等级

        public string m_strBaseConsume;//基础消耗
        public string m_strAddConsume;//升级消耗加成

        public int m_nBuffId;//附带的BuffId

        public int m_nBuffLvType;//Buff级数变化类型 效果等级类型（0）， 效果星级类型（1）

        public string m_strBaseAttr;//Buff,附带的效果带属性加成 base形式
        public string m_strAddAttr;//升级属性加成 	add形式

        public string m_strAddAttrDes;//升级属性加成具体文本描述

        public int m_nCDSub;//减少cd

        public int m_nUseCountAdd;//增加使用上限

        public string m_strDamageAdd;//升级伤害加成 	add形式

        public int m_nUnlockLevel;//解锁特效等级要求
        public int m_nUnlockStar;//升级解锁特效星级要求
        public int m_nPreEffectId;//强化前置特效Id

        /// <summary>
        /// Sets every int to 0 and every string to empty text, so a new record holds no null
        /// strings before Deserialize fills it.
        /// </summary>
        public StrucCTblGateItemEffect()
        {
            m_nEffectId = 0; m_strName = ""; m_strIcon = ""; m_strDesc = ""; m_strDescNote = ""; m_nLevel = 0; m_strBaseConsume = ""; m_strAddConsume = ""; m_nBuffId = 0; m_nBuffLvType = 0; m_strBaseAttr = ""; m_strAddAttr = ""; m_strAddAttrDes = ""; m_nCDSub = 0; m_nUseCountAdd = 0; m_strDamageAdd = ""; m_nUnlockLevel = 0; m_nUnlockStar = 0; m_nPreEffectId = 0; 
        }

        //反序列化
        public void Deserialize(BinaryReader br)
        {
            // Reads the fields in exactly the order Serialize writes them. Each ReadInt32 consumes
            // four bytes, and a stream that ends too early makes it throw EndOfStreamException.
            m_nEffectId = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_strDescNote = DataUtil.ReadString(br);
            m_nLevel = br.ReadInt32();
            m_strBaseConsume = DataUtil.ReadString(br);
            m_strAddConsume = DataUtil.ReadString(br);
            m_nBuffId = br.ReadInt32();
            m_nBuffLvType = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strAddAttr = DataUtil.ReadString(br);
            m_strAddAttrDes = DataUtil.ReadString(br);
            m_nCDSub = br.ReadInt32();
            m_nUseCountAdd = br.ReadInt32();
            m_strDamageAdd = DataUtil.ReadString(br);
            m_nUnlockLevel = br.ReadInt32();
            m_nUnlockStar = br.ReadInt32();
            m_nPreEffectId = br.ReadInt32();

        }

        //序列化
        public void Serialize(BinaryWriter bw)
        {
            // Writes the fields in declaration order. bw.Write on an int always emits four
            // little-endian bytes, which matches ReadInt32 on the read side.
            bw.Write(m_nEffectId);
            DataUtil.Write(bw,m_strName);
            DataUtil.Write(bw,m_strIcon);
            DataUtil.Write(bw,m_strDesc);
            DataUtil.Write(bw,m_strDescNote);
            bw.Write(m_nLevel);
            DataUtil.Write(bw,m_strBaseConsume);
            DataUtil.Write(bw,m_strAddConsume);
            bw.Write(m_nBuffId);
            bw.Write(m_nBuffLvType);
            DataUtil.Write(bw,m_strBaseAttr);
            DataUtil.Write(bw,m_strAddAttr);
            DataUtil.Write(bw,m_strAddAttrDes);
            bw.Write(m_nCDSub);
            bw.Write(m_nUseCountAdd);
            DataUtil.Write(bw,m_strDamageAdd);
            bw.Write(m_nUnlockLevel);
            bw.Write(m_nUnlockStar);
            bw.Write(m_nPreEffectId);

        }
    }
}
