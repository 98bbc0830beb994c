/*
 * Holds one accessory's configuration: wear slot, suit, level requirement, score, attribute and
 * decompose maps, and capped enhance and refine levels. AccessoryTemplateData copies and parses
 * all of this from the accessory table, and the constructor creates each collection empty for the
 * parser to clear and fill.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData;

//获得单个装备属性 
public class AccessorySingleTemplate
{
    public int nItemID;
    public int nWearPos;
    public int nSuitID;
    public string sSuitName;
    public int nNeedLevel;
    public int nScore;
    public int nEnhanceMaxLv;
    public int nRefineMaxLv;

    public Dictionary<int, int> decomposeBackDic;
    public Dictionary<int, int> baseAttrDic;
    public Dictionary<int, int> enhanceDevAttrDic;
    public Dictionary<int, int> refineDevAttrDic;
    public List<AccRefineActivateData> refineActiveAttrList;
    public Dictionary<int, int> castingPartDic;

    public string sName
    {
        get { return GetName(); }
    }

    /// <summary>
    /// This is the highest base-attribute refresh group number (1 to 4) whose table column is above
    /// zero. It stays 0 when none is set.
    /// </summary>
    public int refineGroupCount = 0;

    public AccessorySingleTemplate()
    {
        decomposeBackDic = new Dictionary<int, int>();
        baseAttrDic = new Dictionary<int, int>();
        enhanceDevAttrDic = new Dictionary<int, int>();
        refineDevAttrDic = new Dictionary<int, int>();
        refineActiveAttrList = new List<AccRefineActivateData>();
        castingPartDic = new Dictionary<int, int>();
    }


    /// <summary>
    /// The name is not stored: every read of sName looks the item up in the item table again and
    /// yields "" when the item is absent.
    /// </summary>
    public string GetName()
    {
        StrucCTblItem itemTable = tablemgr.Instance.g_oTblItem.Get(nItemID);
        if (itemTable != null)
        {
            return itemTable.m_strName;
        }

        return "";
    }
}
