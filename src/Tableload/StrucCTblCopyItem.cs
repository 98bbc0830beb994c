/*
 * Holds one row of a copy-item table as public fields and moves it to and from a binary stream.
 * The constructor fills every field with zero or an empty string. Deserialize then overwrites the
 * fields from a BinaryReader, and Serialize writes them back through a BinaryWriter. Both methods
 * walk the same fixed sequence of 39 fields: 31 ints and 8 strings. Strings go through
 * DataUtil.ReadString and DataUtil.Write, so those two helpers must stay a matched pair. Any
 * change to one method's order or types has to be made in the other too, or existing data will be
 * misread.
 */
namespace Tableload {
    using GameData;
    using System;
    using System.IO;
    
    
    /// <summary>
    /// The attribute lets runtime serializers handle the public fields. That is a separate path
    /// from the hand-written Deserialize and Serialize methods below.
    /// </summary>
    [System.Serializable()]
    public class StrucCTblCopyItem {
        /// <summary>
        /// This is the first value in the binary record. Deserialize reads it and Serialize writes
        /// it before anything else.
        /// </summary>
        public int m_nItemID;
        
        public string m_strName;
        
        public int m_nSubtype;
        
        public int m_nFiveElements;
        
        public int m_nTakeOut;
        
        public int m_nAutoUse;
        
        public string m_strHeroOwner;
        
        public int m_nAttr_Life;
        
        public int m_nAttr_Rage;
        
        public int m_nAttr_Tired;
        
        public string m_strAbilityID;
        
        public int m_nAddBoxingMaxNum;
        
        public int m_nUseCD;
        
        public int m_nPvpUseCD;
        
        public int m_nUseType;
        
        public int m_nUseValue;
        
        public string m_strPickUpShowName;
        
        public int m_nMaxCount;
        
        public int m_nMaxUseCount;
        
        public string m_strEffDesc;
        
        public int m_nPveSell;
        
        public int m_nSortID;
        
        public int m_nPvpSell;
        
        public int m_nPveCarry;
        
        public int m_nPvpCarry;
        
        public int m_nShowUI;
        
        public int m_nBaseValue;
        
        public int m_nIntensifyValue;
        
        public int m_nAddStarValue;
        
        public int m_nAddStarReduceCD;
        
        public int m_nAutoPickup;
        
        public int m_nTouchAutoPickUp;
        
        public int m_nItemExp;
        
        public int m_nStarExp;
        
        public string m_strCustom;
        
        public int m_nExistTime;
        
        public string m_strCopyItemAtlas;
        
        public string m_strSpriteName;
        
        public int m_nPickupScore;
        
        /// <summary>
        /// Every string starts as an empty string rather than null. A fresh record can therefore be
        /// passed to Serialize without a null ever reaching DataUtil.Write, and writing it produces
        /// all zeros and empty strings.
        /// </summary>
        public StrucCTblCopyItem() {
            this.m_nItemID = 0;
            this.m_strName = "";
            this.m_nSubtype = 0;
            this.m_nFiveElements = 0;
            this.m_nTakeOut = 0;
            this.m_nAutoUse = 0;
            this.m_strHeroOwner = "";
            this.m_nAttr_Life = 0;
            this.m_nAttr_Rage = 0;
            this.m_nAttr_Tired = 0;
            this.m_strAbilityID = "";
            this.m_nAddBoxingMaxNum = 0;
            this.m_nUseCD = 0;
            this.m_nPvpUseCD = 0;
            this.m_nUseType = 0;
            this.m_nUseValue = 0;
            this.m_strPickUpShowName = "";
            this.m_nMaxCount = 0;
            this.m_nMaxUseCount = 0;
            this.m_strEffDesc = "";
            this.m_nPveSell = 0;
            this.m_nSortID = 0;
            this.m_nPvpSell = 0;
            this.m_nPveCarry = 0;
            this.m_nPvpCarry = 0;
            this.m_nShowUI = 0;
            this.m_nBaseValue = 0;
            this.m_nIntensifyValue = 0;
            this.m_nAddStarValue = 0;
            this.m_nAddStarReduceCD = 0;
            this.m_nAutoPickup = 0;
            this.m_nTouchAutoPickUp = 0;
            this.m_nItemExp = 0;
            this.m_nStarExp = 0;
            this.m_strCustom = "";
            this.m_nExistTime = 0;
            this.m_strCopyItemAtlas = "";
            this.m_strSpriteName = "";
            this.m_nPickupScore = 0;
        }
        
        /// <summary>
        /// Fields are read strictly in stream order, and nothing marks where a field begins. Each
        /// ReadInt32 takes 4 little-endian bytes, so the 31 ints alone use 124 bytes, plus whatever
        /// the 8 strings occupy. If the stream ends early, the reader throws partway through. The
        /// fields already read keep their new values and the rest keep their old ones.
        /// </summary>
        public void Deserialize(BinaryReader br) {
            this.m_nItemID = br.ReadInt32();
            // The first string sits right after the 4-byte ID, so the reader's position depends on
            // DataUtil.ReadString consuming exactly what DataUtil.Write produced.
            this.m_strName = DataUtil.ReadString(br);
            this.m_nSubtype = br.ReadInt32();
            this.m_nFiveElements = br.ReadInt32();
            this.m_nTakeOut = br.ReadInt32();
            this.m_nAutoUse = br.ReadInt32();
            this.m_strHeroOwner = DataUtil.ReadString(br);
            this.m_nAttr_Life = br.ReadInt32();
            this.m_nAttr_Rage = br.ReadInt32();
            this.m_nAttr_Tired = br.ReadInt32();
            this.m_strAbilityID = DataUtil.ReadString(br);
            this.m_nAddBoxingMaxNum = br.ReadInt32();
            this.m_nUseCD = br.ReadInt32();
            this.m_nPvpUseCD = br.ReadInt32();
            this.m_nUseType = br.ReadInt32();
            this.m_nUseValue = br.ReadInt32();
            this.m_strPickUpShowName = DataUtil.ReadString(br);
            this.m_nMaxCount = br.ReadInt32();
            this.m_nMaxUseCount = br.ReadInt32();
            this.m_strEffDesc = DataUtil.ReadString(br);
            this.m_nPveSell = br.ReadInt32();
            // The sort ID lies between the two sell values in the stream. Grouping fields by name
            // here would shift every later value.
            this.m_nSortID = br.ReadInt32();
            this.m_nPvpSell = br.ReadInt32();
            this.m_nPveCarry = br.ReadInt32();
            this.m_nPvpCarry = br.ReadInt32();
            this.m_nShowUI = br.ReadInt32();
            this.m_nBaseValue = br.ReadInt32();
            this.m_nIntensifyValue = br.ReadInt32();
            this.m_nAddStarValue = br.ReadInt32();
            this.m_nAddStarReduceCD = br.ReadInt32();
            this.m_nAutoPickup = br.ReadInt32();
            this.m_nTouchAutoPickUp = br.ReadInt32();
            this.m_nItemExp = br.ReadInt32();
            this.m_nStarExp = br.ReadInt32();
            // A string appears here in the middle of the int run. Reading it with ReadInt32
            // instead would misalign every field after it.
            this.m_strCustom = DataUtil.ReadString(br);
            this.m_nExistTime = br.ReadInt32();
            this.m_strCopyItemAtlas = DataUtil.ReadString(br);
            this.m_strSpriteName = DataUtil.ReadString(br);
            this.m_nPickupScore = br.ReadInt32();
        }
        
        /// <summary>
        /// This mirrors Deserialize field for field, with no header, length or count. Framing and
        /// flushing are left to the caller that owns the writer.
        /// </summary>
        public void Serialize(BinaryWriter bw) {
            bw.Write(this.m_nItemID);
            DataUtil.Write(bw, this.m_strName);
            bw.Write(this.m_nSubtype);
            bw.Write(this.m_nFiveElements);
            bw.Write(this.m_nTakeOut);
            bw.Write(this.m_nAutoUse);
            DataUtil.Write(bw, this.m_strHeroOwner);
            bw.Write(this.m_nAttr_Life);
            bw.Write(this.m_nAttr_Rage);
            bw.Write(this.m_nAttr_Tired);
            DataUtil.Write(bw, this.m_strAbilityID);
            bw.Write(this.m_nAddBoxingMaxNum);
            bw.Write(this.m_nUseCD);
            bw.Write(this.m_nPvpUseCD);
            bw.Write(this.m_nUseType);
            bw.Write(this.m_nUseValue);
            DataUtil.Write(bw, this.m_strPickUpShowName);
            bw.Write(this.m_nMaxCount);
            bw.Write(this.m_nMaxUseCount);
            DataUtil.Write(bw, this.m_strEffDesc);
            bw.Write(this.m_nPveSell);
            bw.Write(this.m_nSortID);
            bw.Write(this.m_nPvpSell);
            bw.Write(this.m_nPveCarry);
            bw.Write(this.m_nPvpCarry);
            bw.Write(this.m_nShowUI);
            bw.Write(this.m_nBaseValue);
            bw.Write(this.m_nIntensifyValue);
            bw.Write(this.m_nAddStarValue);
            bw.Write(this.m_nAddStarReduceCD);
            bw.Write(this.m_nAutoPickup);
            bw.Write(this.m_nTouchAutoPickUp);
            bw.Write(this.m_nItemExp);
            bw.Write(this.m_nStarExp);
            DataUtil.Write(bw, this.m_strCustom);
            bw.Write(this.m_nExistTime);
            DataUtil.Write(bw, this.m_strCopyItemAtlas);
            DataUtil.Write(bw, this.m_strSpriteName);
            // The last value in the record. A reader positioned after it expects the next record,
            // or the end of the data, immediately.
            bw.Write(this.m_nPickupScore);
        }
    }
}
