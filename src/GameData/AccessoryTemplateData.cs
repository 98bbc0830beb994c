/*
 * Builds the accessory lookups from the loaded config tables and answers queries about them.
 * Initialize parses four tables into dictionaries, in an order the parsers rely on: consume rows
 * must exist before single templates, because each template's maximum enhance and refine levels
 * are capped by its quality's consume rows. Each parser sets its source table on tablemgr to null
 * when done, so afterwards these dictionaries hold the data. The public methods read the
 * dictionaries and return null, 0 or an empty list for a missing key; the refine-cost query
 * instead reads its own table on each call.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData;

//装备模板数据
public class AccessoryTemplateData : StaticData
{
    /// <summary>
    /// Keyed by the accessory table key; GetAccessorySingleTemplateByItemID looks it up with the
    /// caller's item id.
    /// </summary>
    private Dictionary<int, AccessorySingleTemplate> m_dicAccessorySingleTpl; //单个装备属性 
    private Dictionary<int, AccessorySuitTemplate> m_dicAccessorySuitTpl; //装备合成属性
    /// <summary>
    /// Each score's rows are kept in table order, because GetAccessoryRatio scans them from the
    /// end.
    /// </summary>
    private Dictionary<int, List<AccessoryDevRatioTemplate>> m_dicAccessoryDevRatioTpl; // <装备评分,List<AccessoryDevRatioTemplate>> 
    /// <summary>
    /// Each quality's rows are kept in table order; the last row's level sets the cap in
    /// ParseMaxEnhance_RefineLV.
    /// </summary>
    private Dictionary<int, List<AccessoryDevConsumeTemplate>> m_dicAccessoryDevConsumeTpl; // <品质,>

    /// <summary>
    /// The dictionaries are recreated here, so running Initialize again drops earlier data. It
    /// needs the source tables loaded, since each parser reads its table and then sets it to null.
    /// </summary>
    public override bool Initialize()
    {
        m_dicAccessorySingleTpl = new Dictionary<int, AccessorySingleTemplate>();
        m_dicAccessorySuitTpl = new Dictionary<int, AccessorySuitTemplate>();
        m_dicAccessoryDevRatioTpl = new Dictionary<int, List<AccessoryDevRatioTemplate>>();
        m_dicAccessoryDevConsumeTpl = new Dictionary<int, List<AccessoryDevConsumeTemplate>>();

        ParseAccSuitTplData();
        ParseAccDevRatioTplData();
        // Consume rows must be parsed before single templates because ParseMaxEnhance_RefineLV
        // reads them. In the opposite order every enhance and refine cap would come out 0.
        ParseAccDevConsumeTplData();
        ParseAccSingleTplData();

        return true;
    }

    /// <summary>
    /// Builds one AccessorySingleTemplate per accessory row; a key already present is skipped.
    /// </summary>
    private void ParseAccSingleTplData()
    {
        foreach (var itemTable in tablemgr.Instance.g_oTblMasterAccessory.m_hTblMasterAccessory)
        {
            if (m_dicAccessorySingleTpl.ContainsKey(itemTable.Key)) continue;

            var itemData = itemTable.Value;
            var accTmp = new AccessorySingleTemplate();

            //解析单个装备属性
            accTmp.nItemID = itemData.m_nItemID;
            accTmp.nWearPos = itemData.m_nPos;
            accTmp.nSuitID = itemData.m_nSuitID;
            accTmp.sSuitName = itemData.m_strSuitName;
            accTmp.nNeedLevel = itemData.m_nNeedLevel;
            accTmp.nScore = itemData.m_nGrade;
            ParseDictionaryByString(itemData.m_strDecompose, accTmp.decomposeBackDic);
            ParseDictionaryByString(itemData.m_strIntensifyAttr, accTmp.enhanceDevAttrDic);
            ParseDictionaryByString(itemData.m_strAddAttr, accTmp.refineDevAttrDic);
            // Replaces the empty list made by the constructor with a newly parsed one.
            accTmp.refineActiveAttrList = AccRefineActivateData.ParseRefineActData(itemData.m_strJlAttr);
            //精炼强化最大等级
            accTmp.nEnhanceMaxLv = ParseMaxEnhance_RefineLV(itemData, false);
            accTmp.nRefineMaxLv = ParseMaxEnhance_RefineLV(itemData, true);
            // The template is added before its casting parts and group count are filled. Because
            // the dictionary holds the same object, those later writes still show through it.
            m_dicAccessorySingleTpl.Add(itemTable.Key, accTmp);

            //锻造碎片
            ParseDictionaryByString(itemData.m_strSmeltFragment, accTmp.castingPartDic);

            // The first nonzero column from the 4th group down decides the count. For example, 4th
            // at 0 and 3rd at 7 gives 3, whatever the 1st and 2nd hold.
            if (itemData.m_nRefreshBaseAttrRandGroup4th > 0)
                accTmp.refineGroupCount = 4;
            else if (itemData.m_nRefreshBaseAttrRandGroup3rd > 0)
                accTmp.refineGroupCount = 3;
            else if (itemData.m_nRefreshBaseAttrRandGroup2nd > 0)
                accTmp.refineGroupCount = 2;
            else if (itemData.m_nRefreshBaseAttrRandGroup1st > 0)
                accTmp.refineGroupCount = 1;
        }

        // With the table released, this parser cannot run again until the table is reloaded.
        tablemgr.Instance.g_oTblMasterAccessory = null;
    }

    /// <summary>
    /// Builds one AccessorySuitTemplate per suit row: the member ids come from a ';'-list and the
    /// bonuses from ParseSuitAttr.
    /// </summary>
    private void ParseAccSuitTplData()
    {
        foreach (var itemTable in tablemgr.Instance.g_oTblMasterAccessorySuit.m_hTblMasterAccessorySuit)
        {
            if (m_dicAccessorySuitTpl.ContainsKey(itemTable.Key)) continue;

            var itemData = itemTable.Value;
            var accTmp = new AccessorySuitTemplate();
            accTmp.suitID = itemData.m_nSuitID;
            accTmp.sSuitName = itemData.m_strSuitName;
            // ParseListByString clears accItemIDList first, so the member list holds only this
            // row's ids.
            ParseListByString(itemData.m_strSuitItem, accTmp.accItemIDList);
            accTmp.ParseSuitAttr(itemData.m_strSuitAttr);

            m_dicAccessorySuitTpl.Add(itemTable.Key, accTmp);
        }

        tablemgr.Instance.g_oTblMasterAccessorySuit = null;
    }

    /// <summary>
    /// Copies each score's coefficient rows into AccessoryDevRatioTemplate lists, keeping the row
    /// order that GetAccessoryRatio scans backwards.
    /// </summary>
    private void ParseAccDevRatioTplData()
    {
        foreach (var data in tablemgr.Instance.g_oTblMasterAccessoryCoefficient.m_hTblMasterAccessoryCoefficient)
        {
            if (m_dicAccessoryDevRatioTpl.ContainsKey(data.Key)) continue;
            var list = data.Value;
            var devratioList = new List<AccessoryDevRatioTemplate>();
            for (int i = 0; i < list.Count; i++)
            {
                var info = new AccessoryDevRatioTemplate();
                info.nAccScore = list[i].m_nGrade;
                info.nNeedDevLV = list[i].m_nLevel;
                info.nEnhanceDevRatio = list[i].m_nIntensifyCoefficient;
                info.nRefineDevRatio = list[i].m_nJLCoefficient;
                devratioList.Add(info);
            }

            m_dicAccessoryDevRatioTpl.Add(data.Key, devratioList);
        }

        tablemgr.Instance.g_oTblMasterAccessoryCoefficient = null;
    }

    /// <summary>
    /// Copies each quality's consume rows, parsing the enhance, refine and extra-refine cost
    /// strings into item-id to count maps.
    /// </summary>
    private void ParseAccDevConsumeTplData()
    {
        foreach (var data in tablemgr.Instance.g_oTblMasterAccessoryConsume.m_hTblMasterAccessoryConsume)
        {
            if (m_dicAccessoryDevConsumeTpl.ContainsKey(data.Key)) continue;
            var list = data.Value;
            var devConsumeList = new List<AccessoryDevConsumeTemplate>();
            for (int i = 0; i < list.Count; i++)
            {
                var info = new AccessoryDevConsumeTemplate();
                info.nQuality = list[i].m_nQuality;
                info.nNeedDevLV = list[i].m_nLevel;
                info.attrPercent = list[i].m_nAttrPercent;
                ParseDictionaryByString(list[i].m_strQHConsume, info.enhanceConsumeDic);
                ParseDictionaryByString(list[i].m_strJLConsume, info.refineConsumeDic);
                // Extra refine items are kept apart here. GetAccessoryDevConsumeItemList adds them
                // onto the refine list when refining is queried.
                ParseDictionaryByString(list[i].m_strConsumeJLOtherItem, info.refineConsumeOtherDic);
                devConsumeList.Add(info);
            }

            m_dicAccessoryDevConsumeTpl.Add(data.Key, devConsumeList);
        }

        tablemgr.Instance.g_oTblMasterAccessoryConsume = null;
    }

    /// <summary>
    /// The cap is the last consume row's nNeedDevLV plus one, and the table's own maximum is
    /// lowered to it. For example, a last row at 29 gives a cap of 30: a table max of 40 becomes
    /// 30, while 25 stays 25. The result is 0 when the item row is missing or its quality has no
    /// consume rows.
    /// </summary>
    private int ParseMaxEnhance_RefineLV(StrucCTblMasterAccessory data, bool isRefine)
    {
        int maxLv = 0;
        StrucCTblItem itemTable = tablemgr.Instance.g_oTblItem.Get(data.m_nItemID);
        if (itemTable != null)
        {
            m_dicAccessoryDevConsumeTpl.TryGetValue(itemTable.m_nQuality, out var devCfgList);
            if (devCfgList != null && devCfgList.Count > 0)
            {
                // A row at level N holds the cost of developing from level N
                // (GetAccessoryDevConsumeItemList matches the current level exactly), so the last
                // row still allows reaching N+1.
                var maxCfgLv = devCfgList[devCfgList.Count - 1].nNeedDevLV + 1;
                if (isRefine)
                {
                    maxLv = data.m_nJLLevelMax > maxCfgLv ? maxCfgLv : data.m_nJLLevelMax;
                }
                else
                {
                    maxLv = data.m_nQHLevelMax > maxCfgLv ? maxCfgLv : data.m_nQHLevelMax;
                }
            }
        }

        return maxLv;
    }

    /// <summary>
    /// Clears the list, then adds each ';'-separated integer; "1;2;3" gives [1,2,3]. Empty or "0"
    /// leaves the list empty.
    /// </summary>
    private void ParseListByString(string strInfo, List<int> infoList)
    {
        infoList.Clear();
        if (string.IsNullOrEmpty(strInfo) || strInfo == "0")
        {
            return;
        }

        var strInfoArray = strInfo.Split(';');
        for (var i = 0; i < strInfoArray.Length; i++)
            infoList.Add(int.Parse(strInfoArray[i]));
    }

    /// <summary>
    /// Clears the map, then reads '|'-separated "key;value" pairs; "101;2|205;1" gives {101:2,
    /// 205:1}. Empty or "0" leaves the map empty. A repeated key makes Dictionary.Add throw, and a
    /// non-numeric field makes int.Parse throw.
    /// </summary>
    private void ParseDictionaryByString(string strInfo, Dictionary<int, int> infoDic)
    {
        infoDic.Clear();
        if (string.IsNullOrEmpty(strInfo) || strInfo == "0")
        {
            return;
        }

        var strInfoArray = strInfo.Split('|');
        if (strInfoArray == null || strInfoArray.Length == 0) return;
        for (var i = 0; i < strInfoArray.Length; i++)
        {
            var attrArray = strInfoArray[i].Split(';');
            // Segments with one field are skipped, and fields after the second are ignored.
            if (attrArray.Length > 1)
            {
                infoDic.Add(int.Parse(attrArray[0]), int.Parse(attrArray[1]));
            }
        }
    }

    /// <summary>
    /// Returns the stored consume rows for a quality, or null when there are none. The list is the
    /// stored instance, not a copy.
    /// </summary>
    public List<AccessoryDevConsumeTemplate> GetMasterFightSoulExp(int quality)
    {
        if (m_dicAccessoryDevConsumeTpl.ContainsKey(quality))
        {
            return m_dicAccessoryDevConsumeTpl[quality];
        }

        return null;
    }

    #region ***********外部接口***********

    /// <summary>
    /// Returns null when the id has no template.
    /// </summary>
    public AccessorySingleTemplate GetAccessorySingleTemplateByItemID(int nItemID)
    {
        AccessorySingleTemplate info = null;
        m_dicAccessorySingleTpl.TryGetValue(nItemID, out info);
        return info;
    }

    //通过道具Id获取评分
    public int GetAccessoryScore(int itemId)
    {
        // An unknown item scores 0.
        var info = GetAccessorySingleTemplateByItemID(itemId);
        if (info != null)
        {
            return info.nScore;
        }

        return 0;
    }

    /// <summary>
    /// Returns null when the suit id is unknown.
    /// </summary>
    public AccessorySuitTemplate GetAccessorySuitTemplate(int nSuitID)
    {
        AccessorySuitTemplate info = null;
        m_dicAccessorySuitTpl.TryGetValue(nSuitID, out info);
        return info;
    }

    /// <summary>
    /// Returns the ratio of the last row whose level threshold curLevel meets, scanning from the
    /// end. With thresholds [1,10,20] and level 15, the scan skips 20, stops at 10 and returns that
    /// row's refine or enhance ratio. It returns 0 when the score is unknown or curLevel is below
    /// every threshold.
    /// </summary>
    public int GetAccessoryRatio(int nScore, int curLevel, bool bRefine)
    {
        List<AccessoryDevRatioTemplate> info = null;
        m_dicAccessoryDevRatioTpl.TryGetValue(nScore, out info);
        if (info != null)
        {
            for (int i = info.Count - 1; i >= 0; i--)
            {
                if (curLevel >= info[i].nNeedDevLV)
                {
                    if (bRefine)
                    {
                        return info[i].nRefineDevRatio;
                    }
                    else
                    {
                        return info[i].nEnhanceDevRatio;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Lists the items needed to enhance or refine an accessory of the given quality at its current
    /// level, as fresh DoubleIntClass entries. It returns an empty list when the quality or level
    /// has no row.
    /// </summary>
    public List<DoubleIntClass> GetAccessoryDevConsumeItemList(int nQuality, int nCurLV, bool bRefine)
    {
        List<DoubleIntClass> ret = new List<DoubleIntClass>();
        List<AccessoryDevConsumeTemplate> info = null;
        m_dicAccessoryDevConsumeTpl.TryGetValue(nQuality, out info);
        if (info != null)
        {
            for (int i = 0; i < info.Count; i++)
            {
                // Only a row whose level equals nCurLV counts, and the break below stops at the
                // first such row.
                if (nCurLV == info[i].nNeedDevLV)
                {
                    if (bRefine)
                    {
                        if (info[i].refineConsumeDic != null)
                        {
                            var enumerator = info[i].refineConsumeDic.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                DoubleIntClass classTmp = new DoubleIntClass();
                                classTmp.nKey = enumerator.Current.Key;
                                classTmp.nValue = enumerator.Current.Value;
                                ret.Add(classTmp);
                            }
                        }

                        // Extra refine items are merged into the list by id. For example, refine
                        // {101:2} with extra {101:3, 205:1} gives [101:5, 205:1].
                        if (info[i].refineConsumeOtherDic != null)
                        {
                            var enumerator = info[i].refineConsumeOtherDic.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                var result = false;
                                if (ret != null)
                                {
                                    for (var index = 0; index < ret.Count; index++)
                                    {
                                        if (ret[index].nKey == enumerator.Current.Key)
                                        {
                                            ret[index].nValue += enumerator.Current.Value;
                                            result = true;
                                            break;
                                        }
                                    }
                                }

                                if (!result)
                                {
                                    var classTmp = new DoubleIntClass();
                                    classTmp.nKey = enumerator.Current.Key;
                                    classTmp.nValue = enumerator.Current.Value;
                                    ret.Add(classTmp);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (info[i].enhanceConsumeDic != null)
                        {
                            var enumerator = info[i].enhanceConsumeDic.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                DoubleIntClass classTmp = new DoubleIntClass();
                                classTmp.nKey = enumerator.Current.Key;
                                classTmp.nValue = enumerator.Current.Value;
                                ret.Add(classTmp);
                            }
                        }
                    }

                    // Stops after the first matching row, so any later row with the same level is
                    // never read.
                    break;
                }
            }
        }

        return ret;
    }

    //获取精炼消耗的道具列表 不同评分的同类道具 不同的消耗
    public List<DoubleIntClass> GetAccessoryRefineConsumeItemList(int itemId)
    {
        // Reads the refine cost for one item id straight from the op-consume table on each call.
        // Each "id;count" segment becomes one entry.
        List<DoubleIntClass> ret = new List<DoubleIntClass>();

        var tblAccOp = tablemgr.Instance.g_oTblMasterAccessoryOpConsume.Get(itemId);
        if (tblAccOp != null && tblAccOp.Count > 0)
        {
            // Only the first row stored for the id is used.
            var data = tblAccOp[0];
            if (!string.IsNullOrEmpty(data.m_strRefineConsume) && data.m_strRefineConsume != "0")
            {
                string[] strInfoArray = data.m_strRefineConsume.Split('|');
                for (int i = 0; i < strInfoArray.Length; i++)
                {
                    // Each segment is read as two fields, so a segment without a ';' throws when
                    // attrArray[1] is read.
                    string[] attrArray = strInfoArray[i].Split(';');
                    DoubleIntClass classTmp = new DoubleIntClass();
                    classTmp.nKey = int.Parse(attrArray[0]);
                    classTmp.nValue = int.Parse(attrArray[1]);
                    ret.Add(classTmp);
                }
            }
        }
        else
        {
            // A missing id is logged and the empty list is still returned.
            LSLog.LogError("masteraccessoryopconsume not id " + itemId);
        }

        return ret;
    }

    #endregion
}
