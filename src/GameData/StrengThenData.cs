/*
 * Four plain data holders for upgrade costs. They cover jewellery refine costs per quality and
 * refine level, and per-level counts and experience for five colour grades. The last is an item's
 * list of JewelryYF entries, each with a count, an attribute and item IDs.
 */
using System.Collections.Generic;

namespace GameData
{
    public class JewelryRefine
    {
        public int nJewelryQuality;
        public int nRefineLevel;
        public int nConsumeCCYID;
        public int nConsumeCCYValue; //消耗货币ID和值
        public int nConsumJLStone;//消耗同装备品质的强化石
        public int nConsumJewelry;//消耗同装备类型的装备
        public int nConsumItemID;
        public int nConsumItemCount;//消耗的材料ID和数量        
    }

    public class EquipQhConsume
    {
        public int m_nQhLevel;
        /// <summary>
        /// Each of the five colours has a count field here and a matching Exp field below.
        /// </summary>
        public int m_nGreen;
        public int m_nBlue;
        public int m_nPurple;
        public int m_nOrange;
        public int m_nGolden;
        public int m_nGreenExp;
        public int m_nBlueExp;
        public int m_nPurpleExp;
        public int m_nOrangeExp;
        public int m_nGoldenExp;
    }

    public class MasterJewelryYFData
    {
        public int nItemID = 0;
        public string sItemName = "";

        public List<JewelryYF> jewelryList = new List<JewelryYF>();
    }

    public class JewelryYF
    {
        public TypeYF nTypeYF = TypeYF.None;
        public int nCount = 0;
        public int nAttrID = 0;
        public int nAttrValue = 0;

        public List<int> itemIDList =  new List<int>();
    }
}
