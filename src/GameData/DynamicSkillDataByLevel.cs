/*
 * Computes and holds a skill's per-level damage attributes, fight power and upgrade cost. The
 * level-taking constructor looks up base skill data in the skill level template from DataLayer and
 * copies its damage attributes. It uses the PvP set for three match types and the normal set
 * otherwise, and for normal matches it layers level-development values on top. GetDamageAttrById
 * later converts one stored attribute to its real value, and the read-only accessors expose the
 * remaining results.
 */
using GFramework;
using System.Collections.Generic;

namespace GameData
{
public class DynamicSkillDataByLevel : ISnapshotData
{
    #region accessors
    public DamageEx m_DamageByLevel
    {
        get { return _damageByLevel; }
    }

    public int m_nSkillID
    {
        get { return _nSkillID; }
    }

    public int m_nFightPower
    {
        get { return _nFightPower; }
    }

    public int m_nSkilllevel
    {
        get { return _nSkilllevel; }
    }

    public int m_nSkillPointCost
    {
        get { return _nSkillPointCost; }
    }

    /// <summary>
    /// Returns the count of the first consume entry whose id is 7, or 0 when none matches; m_nYB
    /// does the same for id 6.
    /// </summary>
    public int m_nGold
    {
        get
        {
            for (int i = 0; i < consume.Count; i++)
            {
                if (consume[i].id == 7)
                {
                    return consume[i].count;
                }
            }
            return 0;
        }
    }

    public int m_nYB
    {
        get
        {
            for (int i = 0; i < consume.Count; i++)
            {
                if (consume[i].id == 6)
                {
                    return consume[i].count;
                }
            }
            return 0;
        }
    }

    #endregion

    #region Constructors
    public DynamicSkillDataByLevel()
    {
    }

    /// <summary>
    /// isHeti is stored before the calculation. If the base skill data is missing, the object keeps
    /// null damage data and the default level of 1.
    /// </summary>
    public DynamicSkillDataByLevel(int skillID, MatchType matchType, int heroID, int level = 0,
        bool isHeti = false)
    {
        isHetiSkill = isHeti;
        CalculateDamageByLevel(skillID, level, matchType, heroID);
    }
    #endregion
    #region const
    /// <summary> 计算技能升级数据 </summary>
    private void CalculateDamageByLevel(int skillID, int level, MatchType matchType, int heroID)
    {
        SkillLevelBaseData pSkillData = null;
        if (skillTplData != null)
        {
            pSkillData = skillTplData.GetSkillLevelBaseData(skillID, matchType);
        }

        // With no base data the method logs and returns before any field is assigned.
        if (pSkillData == null)
        {
            LSLog.LogError("Can Not Find SkillTplData SkillID:" + skillID);
            return;
        }

        SkillLevelDevelop pDevelop = skillTplData.GetSkillLevelDevelop(pSkillData.configData.m_nDevelopID, level);

        _damageByLevel = new DamageEx();
        _damageByLevel.eEleType = pSkillData.souBaseDamage.eEleType;
        _damageByLevel.dictAttr = new Dictionary<int, SectionAttrValue>();
        _nSkilllevel = level;
        _nSkillID = skillID;

        // These three match types read souPVPBaseDamage and skip the level-development step, so
        // fight power, skill point cost and consume keep their defaults.
        if (matchType == MatchType.MTP_TSports || matchType == MatchType.MTP_FreeFight_1v1 || matchType == MatchType.MTP_FreeFight_2v2)
        {
            DamageEx pFightDamage = pSkillData.souPVPBaseDamage;
            if (pFightDamage != null && pFightDamage.dictAttr != null)
            {
                foreach (var item in pFightDamage.dictAttr)
                {
                    // Each attribute is copied into a new SectionAttrValue, so the later edits to
                    // 1200 and 1201 change only this object and not the template's damage data.
                    SectionAttrValue pValue = new SectionAttrValue();
                    pValue.nSection = item.Value.nSection;
                    pValue.nValue = item.Value.nValue;
                    _damageByLevel.dictAttr.Add(item.Key, pValue);
                }
            }
        }
        else
        {
            DamageEx pDamage = pSkillData.souBaseDamage;
            if (pDamage != null && pDamage.dictAttr != null)
            {
                foreach (var item in pDamage.dictAttr)
                {
                    SectionAttrValue pValue = new SectionAttrValue();
                    pValue.nSection = item.Value.nSection;
                    pValue.nValue = item.Value.nValue;
                    _damageByLevel.dictAttr.Add(item.Key, pValue);
                }
            }

            // Development applies only when a development entry exists and the maximum level is
            // above 1, with a nonpositive m_nMaxlevel counted as 1. For example, an m_nMaxlevel of
            // 0 or 1 skips it, while 5 applies it.
            if (pDevelop != null && ((pSkillData.configData.m_nMaxlevel <= 0 ? 1 : pSkillData.configData.m_nMaxlevel) > 1))
            {
                int nValue = pDevelop.s_value; // 基础值
                int nPercent = pDevelop.s_percent; // 基础值系数
                int nFightScore = pDevelop.s_fightScore; // 战斗力
                int DamageAttr = 1200; // 伤害属性ID => 这里ID以前是在npcskill表里的，现在统一按1200来用了
                if (_damageByLevel.dictAttr.ContainsKey(DamageAttr))
                {
                    _damageByLevel.dictAttr[DamageAttr].nValue = nValue;
                }
                else
                {
                    // A key that is absent gets a fresh SectionAttrValue with only nValue set.
                    _damageByLevel.dictAttr[DamageAttr] = new SectionAttrValue();
                    _damageByLevel.dictAttr[DamageAttr].nValue = nValue;
                }

                DamageAttr = 1201;
                if (_damageByLevel.dictAttr.ContainsKey(DamageAttr))
                {
                    _damageByLevel.dictAttr[DamageAttr].nValue = nPercent;
                }
                else
                {
                    _damageByLevel.dictAttr[DamageAttr] = new SectionAttrValue();
                    _damageByLevel.dictAttr[DamageAttr].nValue = nPercent;
                }

                _nFightPower = nFightScore;
                _nSkillPointCost = 0;
                // consume is replaced by the list parsed from the development's consume string,
                // which m_nGold and m_nYB then scan.
                consume = ItemDataClass.ParseReward(pDevelop.s_consume);
            }
        }
    }
    #endregion

    /// <summary>
    /// 获取技能加成属性
    /// </summary>
    public float GetDamageAttrById(int id)
    {
        // When no damage data exists the lookup is skipped and SectionAttrValue.Zero is used. On a
        // missing id, TryGetValue sets pValue to null, which leads to the error log and a return
        // of 0.
        SectionAttrValue pValue = SectionAttrValue.Zero;
        if (_damageByLevel != null && _damageByLevel.dictAttr != null)
        {
            _damageByLevel.dictAttr.TryGetValue(id, out pValue);
        }

        if (pValue == null)
        {
            string strError = string.Format("skillid: {0} GetAttrPowerById: {1} can not find damage dictattr", _nSkillID, id);
            LSLog.LogError(strError);
            return 0;
        }
        // For example, nValue 50 and nSection 10 pass 60 to GetRealValueByAttrID.
        int realValue = pValue.nValue + pValue.nSection;
        return (float)DataLayer.Instance.attrExchangeData.GetRealValueByAttrID(id, realValue);
    }

    public virtual void Overwrite(DynamicSkillDataByLevel other)
    {
        if (OverwriteManager.HasOverwrite(this)) return;
        isHetiSkill = other.isHetiSkill;
        if (other._damageByLevel == null)
        {
            _damageByLevel = null;
        } else
        {
            if (_damageByLevel == null) _damageByLevel = new DamageEx();
            _damageByLevel.Overwrite(other._damageByLevel);
        }
        _nSkillID = other._nSkillID;
        _nFightPower = other._nFightPower;
        _nSkilllevel = other._nSkilllevel;
        _nSkillPointCost = other._nSkillPointCost;
        if (other.consume == null)
        {
            consume = null;
        } else
        {
            if (consume == null) consume = new List<ItemDataClass>();
            consume.Overwrite(other.consume);
        }
        Overwrite_Custom(other);
    }
    /// <summary>
    /// Reads DataLayer.Instance on each access, so later calls see a template that was replaced
    /// there.
    /// </summary>
    private SkillLevelTempData skillTplData
    {
        get
        {
            return DataLayer.Instance.skillLevelTplata;
        }
    }

    private bool isHetiSkill = false;
    private DamageEx _damageByLevel;
    private int _nSkillID;
    private int _nFightPower;
    private int _nSkilllevel = 1;
    private int _nSkillPointCost;
    private List<ItemDataClass> consume = new List<ItemDataClass>();
}
}
