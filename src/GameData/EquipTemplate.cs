/*
 * Holds one equipment entry as plain public fields with no behaviour. It carries name, slot, level
 * and suit link, eight flat attribute values, and caps on star, stone and other upgrade counts. It
 * also holds model and drop presentation strings, and containers for attribute items, ability IDs
 * and two fixed-size condition arrays.
 */
using System.Collections.Generic;
using protocol;

namespace GameData
{
    public class EquipTemplate 
    {
        public int nItemID;
        public string strName;
        public int nSubType;
        public int nEquipPos;
        public int nType;
        public int nLevel;
        public int nSuitID;
        public string strSuitName;
        public int nPj_level;
        public int nAttr_Gongji;
        public int nAttr_Fangyu;
        public int nAttr_Life;
        public int nAttr_Rage;
        public int nAttr_Baoji;
        public int nAttr_Renxing;
        public int nAttr_Mingzhong;
        public int nAttr_Huibi;
        public int nStarMax;
        public int nStoneMax;
        public int nSjMax;
        public int nQhMax;
        public string strReqMaterial;
        public string strModelID;
        public string strModelColor;
        public string strModelRatio;
        public string strModelEffect;
        public string strModelSound;
        public string strDropEffect;
        public string strDropModel;

        public int qhMaterial;

        /// <summary>
        /// Starts null, unlike QHAttribute, so readers must check it before use.
        /// </summary>
        public BaseItem itemAttribute = null; 
        public BaseItem QHAttribute = new BaseItem();
        public List<int> listAbilityID = new List<int>();
        /// <summary>
        /// Sized at six and eight entries; the arrays never grow, so whatever fills them must stay
        /// within those lengths.
        /// </summary>
        public QhCondition[] qhConditions = new QhCondition[6];
        public QhCondition[] jlConditions = new QhCondition[8];
        public bool bXiLian = true;
        public bool bJinLian = true;

        public List<ItemData> patentItems = null;

        public int SpecialWeponId = 0;
    } 
}
