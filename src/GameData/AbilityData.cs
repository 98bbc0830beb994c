/*
 * Builds per-ability, per-level trigger templates from the loaded ability table and serves them by
 * ability ID and 1-based level. Initialize creates the outer map and runs ParseAbilityData. That
 * method fills, for every table key, an inner map of exactly MaxLevel entries keyed 0 to
 * MaxLevel-1, then drops the table manager's reference to the raw table. GetAbilityTemp turns a
 * level into that 0-based key.
 */
using System.Collections.Generic;

namespace GameData
{
public class AbilityData : StaticData
{
    /// <summary>
    /// Number of level slots built per ability; GetAbilityTemp also clamps requested levels to it.
    /// </summary>
    private int MaxLevel = 30;
    private Dictionary<int, Dictionary<int, AbilityTemplate>> m_dictAllAbilityTemp;
    public override bool Initialize()
    {
        m_dictAllAbilityTemp = new Dictionary<int, Dictionary<int, AbilityTemplate>>();
        ParseAbilityData();
        return true;
    }

    public override void Finalized()
    {
    }

    void ParseAbilityData()
    {
        var abilityTb = tablemgr.Instance.g_oTblAbility.m_hTblAbility;
        AbilityTemplate temp = null;
        Dictionary<int, AbilityTemplate> dictTemp = null;
        // Replaces the map made in Initialize, presized to the table's key count.
        m_dictAllAbilityTemp = new Dictionary<int, Dictionary<int, AbilityTemplate>>(abilityTb.Count);

        foreach (KeyValuePair<int, List<Tableload.StrucCTblAbility>> item in abilityTb)
        {
            if (m_dictAllAbilityTemp.ContainsKey(item.Key))
            {
                LSLog.LogWarning("配置了重复的ID：" + item.Key);
                continue;
            }

            List<Tableload.StrucCTblAbility> lstGroup = item.Value;

            temp = null;
            dictTemp = new Dictionary<int, AbilityTemplate>();
            string[] bufProb = null;
            // Starts at 1 for each ability group and keeps the last second value read in that
            // group, so a level whose string has no second part reuses it.
            float fPlus = 1;
            for (var i = 0; i < MaxLevel; i++)
            {
                temp = new AbilityTemplate();
                Tableload.StrucCTblAbility buffItem = SectionUtil.GetSectionItemNotSort<Tableload.StrucCTblAbility>(lstGroup, i, "m_nAbilityLevel");

                temp.nAbilityID = buffItem.m_nAbilityID;
                temp.nLevel = buffItem.m_nAbilityLevel;
                temp.eTriger = (eTrigerType)buffItem.m_nTrigerType;
                temp.nAuraEffID = buffItem.m_nAuraEffectID;

                bufProb = buffItem.m_strProbability.Split(';');
                if (bufProb.Length >= 1)
                {
                    // The base probability is parsed as a float, as it is stored.
                    temp.fProba = float.Parse(bufProb[0], System.Globalization.CultureInfo.InvariantCulture);
                }

                if (bufProb.Length >= 2)
                {
                    fPlus = float.Parse(bufProb[1], System.Globalization.CultureInfo.InvariantCulture);
                }

                // Chance grows linearly with level: with "0.05;0.1" at level 3 this gives 0.05 * 3
                // + 0.1 = 0.25.
                temp.fProba = temp.fProba * temp.nLevel + fPlus;

                // A value of "0" means no skill-order condition and leaves the list null;
                // otherwise "1;3" becomes [0, 2], turning 1-based positions into 0-based ones.
                if (!buffItem.m_strSkillTriType.Equals("0"))
                {
                    bufProb = buffItem.m_strSkillTriType.Split(';');
                    temp.listSkillSortCondition = new List<int>();
                    for (int j = 0; j < bufProb.Length; j++)
                    {
                        temp.listSkillSortCondition.Add(int.Parse(bufProb[j]) - 1);
                    }
                }
                dictTemp.Add(i, temp);
            }
            m_dictAllAbilityTemp.Add(item.Key, dictTemp);
        }

        // Clearing the reference lets the raw rows be collected, and a later parse would find no
        // table here.
        tablemgr.Instance.g_oTblAbility = null; // for release memory
    }

    /// <summary>
    /// Level 1 reads key 0; levels at or above MaxLevel, such as 35, read key 29; levels of 0 or
    /// below and unknown IDs give null.
    /// </summary>
    public AbilityTemplate GetAbilityTemp(int nTeamID, int nLevel)
    {
        if (nLevel <= 0) return null;
        if (nLevel >= MaxLevel) nLevel = MaxLevel;

        nLevel = nLevel - 1;
        AbilityTemplate temp = null;
        Dictionary<int, AbilityTemplate> dict = null;
        if (m_dictAllAbilityTemp.TryGetValue(nTeamID, out dict))
        {
            if (dict.TryGetValue(nLevel, out temp))
            {
                return temp;
            }
        }
        return temp;
    }
}

public class AbilityTemplate
{
    public int nAbilityID = 0;              //被动技能ID
    public int nLevel = 0;                  //等级   
    public eTrigerType eTriger;             //触发条件
    public float fProba;                    //触发概率
    public int nAuraEffID = 0;              //效果
    public List<int> listSkillSortCondition = null; //第一个技能顺位的触发条件
}
}
