/*
 * Loads every title and every charm level from the config tables into lookups: all ids in table
 * order, ids per title type, info per id, and charm info per level. Initialize and Clear both run
 * the same loader, which empties the lookups first, so Clear also resets each title's status and
 * times to their defaults. Queries read these lookups and filter on the status that SetInfo or
 * SetState writes onto each CDesignationInfo.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData;

public class DesignationData : StaticData
{
    // 称号类型对应的所有称号id
    private List<int> allDesignationsId = new List<int>();
    /// <summary>
    /// Keyed by the raw table type number; the lookups below cast DesignationType to int to read
    /// it.
    /// </summary>
    private Dictionary<int, List<int>> designationIdDic = new Dictionary<int, List<int>>();

    // 具体称号信息
    public Dictionary<int, CDesignationInfo> dataDict = new Dictionary<int, CDesignationInfo>();

    // 魅力值影响参数
    private Dictionary<int, CDesignationCharmInfo> charmDict = new Dictionary<int, CDesignationCharmInfo>();

    /// <summary>
    /// The title and charm lookups are loaded before the base Initialize runs.
    /// </summary>
    public override bool Initialize()
    {
        LoadAllDesignationInfo();
        return base.Initialize();
    }

    private void LoadAllDesignationInfo()
    {
        var designaList = tablemgr.Instance.g_oTblDesignnation.m_hTblDesignnation;
        allDesignationsId.Clear();
        designationIdDic.Clear();
        dataDict.Clear();
        charmDict.Clear();
        foreach (var v in designaList)
        {
            int id = v.Key;
            StrucCTblDesignnation cfg = v.Value;
            allDesignationsId.Add(id);
            // Groups each id under its table type, creating the list on the type's first id.
            if (designationIdDic.ContainsKey(cfg.m_nType))
                designationIdDic[cfg.m_nType].Add(id);
            else
            {
                var ids = new List<int>();
                ids.Add(id);
                designationIdDic.Add(cfg.m_nType, ids);
            }

            var info = new CDesignationInfo();
            info.id = cfg.m_nID;
            info.name = cfg.m_strName;
            info.icon = cfg.m_strIcon;
            info.iconBg = cfg.m_strIconBg;
            info.type = (DesignationType) cfg.m_nType;
            info.timeType = (DesignationTimeType) cfg.m_nTimeType;
            info.timeNum = cfg.m_nTime;
            info.quality = cfg.m_nQuality;
            info.getConditionDes = cfg.m_strConditionDesc;
            info.effectName = cfg.m_strEffectName;
            var attrText = cfg.m_strAttr;
            // "3;100|7;20" gives {3:100, 7:20}. Every segment must hold two integer fields, and an
            // attribute may appear once per title, since Dictionary.Add throws on a repeat.
            var splitAttrRes = attrText.Split('|');
            info.attrs = new Dictionary<AttrID, int>();
            for (var i = 0; i < splitAttrRes.Length; i++)
            {
                var attrRes = splitAttrRes[i];
                var attrNumRes = attrRes.Split(';');
                info.attrs.Add((AttrID) int.Parse(attrNumRes[0]), int.Parse(attrNumRes[1]));
            }

            info.addExp = cfg.m_nCharm;
            info.status = DesignationState.NotComplete;
            info.unlockTime = 0;
            info.endTime = 0;
            // dataDict is keyed by the table key, while info.id is copied from the row's m_nID.
            dataDict.Add(id, info);
        }

        // Charm levels are parsed with the same "attr;value|..." rules as titles.
        var charmList = tablemgr.Instance.g_oTblDesignationPandect.m_hTblDesignationPandect;
        foreach (var v in charmList)
        {
            var info = new CDesignationCharmInfo();
            info.level = v.Value.m_nLevel;
            info.exp = v.Value.m_nExp;
            var attrText = v.Value.m_strAttr;
            var splitAttrRes = attrText.Split('|');
            info.attrs = new Dictionary<AttrID, int>();
            for (var i = 0; i < splitAttrRes.Length; i++)
            {
                var attrRes = splitAttrRes[i];
                var attrNumRes = attrRes.Split(';');
                info.attrs.Add((AttrID) int.Parse(attrNumRes[0]), int.Parse(attrNumRes[1]));
            }

            // Keyed by the row's level; a repeated level makes Add throw.
            charmDict.Add(info.level, info);
        }
    }

    /// <summary>
    /// Clearing reloads from the tables rather than leaving the lookups empty.
    /// </summary>
    public override void Clear()
    {
        LoadAllDesignationInfo();
    }

    // 获得当前称号信息
    public CDesignationInfo GetCurrentInfo(int curDesignationId)
    {
        // Returns null for an unknown id.
        CDesignationInfo data = null;
        dataDict.TryGetValue(curDesignationId, out data);
        return data;
    }

    /// <summary>
    /// None returns the stored list of all ids itself, not a copy. A type with no titles returns
    /// null.
    /// </summary>
    public List<int> GetAllIdByType(DesignationType type)
    {
        if (type == DesignationType.None) return allDesignationsId;
        else if (designationIdDic.ContainsKey((int) type)) return designationIdDic[(int) type];
        return null;
    }

    public CDesignationInfo GetDesignationInfoById(int id)
    {
        CDesignationInfo data = null;
        dataDict.TryGetValue(id, out data);
        return data;
    }

    // 获得对应分类标签和具体状态的称号id ==> state是称号四种具体状态
    public List<int> GetIDByTypeAndState(DesignationType type, DesignationState state)
    {
        // Always builds a new list of ids whose current status equals state. None searches every
        // title, and a type with no titles gives an empty list rather than null.
        var res = new List<int>();
        if (type == DesignationType.None)
        {
            foreach (var id in allDesignationsId)
            {
                var info = GetDesignationInfoById(id);
                if (info.status == state)
                {
                    res.Add(id);
                }
            }
        }
        else if (designationIdDic.ContainsKey((int) type))
        {
            foreach (var id in designationIdDic[(int) type])
            {
                var info = GetDesignationInfoById(id);
                if (info.status == state)
                {
                    res.Add(id);
                }
            }
        }

        return res;
    }

    // 魅力值
    public Dictionary<AttrID, int> GetAttrsByCharmLevel(int level)
    {
        // Returns the stored attribute map for the level, or null when the level is unknown.
        if (charmDict.ContainsKey(level))
        {
            return charmDict[level].attrs;
        }

        return null;
    }

    public int GetExpByCharmLevel(int level)
    {
        // -1 marks an unknown level.
        if (charmDict.ContainsKey(level))
        {
            return charmDict[level].exp;
        }

        return -1;
    }

    public List<int> GetDesignationTypes()
    {
        List<int> res = new List<int>();

        return res;
    }

    public string GetToggleAddAttrStr(int type)
    {
        // Maps 0 to 4 onto the DesignationToggleAddAttrStr prompts; any other value gives "".
        switch (type)
        {
            case 0:
                return PromptData.GetPrompt("DesignationToggleAddAttrStr0");
            case 1:
                return PromptData.GetPrompt("DesignationToggleAddAttrStr1");
            case 2:
                return PromptData.GetPrompt("DesignationToggleAddAttrStr2");
            case 3:
                return PromptData.GetPrompt("DesignationToggleAddAttrStr3");
            case 4:
                return PromptData.GetPrompt("DesignationToggleAddAttrStr4");
            default:
                return "";
        }
    }

    public string GetToggleGetCountStr(DesignationType type)
    {
        // Maps None and the four listed title types onto prompts 0 to 4; any other type gives "".
        switch (type)
        {
            case DesignationType.None:
                return PromptData.GetPrompt("DesignationToggleGetCountStr0");
            case DesignationType.Achievement:
                return PromptData.GetPrompt("DesignationToggleGetCountStr1");
            case DesignationType.Rank:
                return PromptData.GetPrompt("DesignationToggleGetCountStr2");
            case DesignationType.PK:
                return PromptData.GetPrompt("DesignationToggleGetCountStr3");
            case DesignationType.Active:
                return PromptData.GetPrompt("DesignationToggleGetCountStr4");
            default:
                return "";
        }
    }

    public string GetAttrTypeName(int type)
    {
        // Only 1 and 2 have attribute type names; anything else gives "".
        switch (type)
        {
            case 1:
                return PromptData.GetPrompt("DesignationAttrType1");
            case 2:
                return PromptData.GetPrompt("DesignationAttrType2");
        }

        return "";
    }
}
