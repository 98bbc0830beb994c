/*
 * Holds rule text for the game. The regular rules are borrowed from the language XML table when
 * this table is initialized. A hot rule set is parsed from a single '|'-separated string passed to
 * GetHotRule.
 */
using System.Collections.Generic;


namespace GameData
{
    public class RuleData : StaticData
    {
        public List<string> m_RuleName;
        public List<List<string>> m_AllSubRuleName;
        public List<List<List<RuleUnit>>> m_AllRuleUnit;

        #region _2016_3_10     9:21_增加热推玩法规则

        public List<string> m_HotSubrule = new List<string>();
        public List<string> m_HotSubruleName = new List<string>();
        public List<string> m_HotSubruleDec = new List<string>();

        public List<List<List<RuleUnit>>> m_AllHotRuleUnit = new List<List<List<RuleUnit>>>(); //_List列表依次为[规则分类][条子规则] [条子规则名/规则条目描述]
        public string m_HotruleName;
        #endregion

        public override bool Initialize()
        {
            SetRuleLang();
            return true;
        }

        public override void Finalized()
        {
        }

        //读配置里的数据
        void SetRuleLang()
        {
            // Assigns references, not copies, so later changes to RuleLanguageData show up here.
            // Reading languageXmlData initializes that table first if it is not present yet.
            var tempRuleData = DataLayer.Instance.languageXmlData;
            m_RuleName = tempRuleData.RuleLanguageData.m_RuleName;              //[规则名]
            m_AllSubRuleName = tempRuleData.RuleLanguageData.m_AllSubRuleName;   //[规则名][子规则名]
            m_AllRuleUnit = tempRuleData.RuleLanguageData.m_AllRuleUnit;          //[规则名][子规则名][子规则条目描述]          
        }

        #region 热忠推玩法规则
        public void GetHotRule(string content)      //热推规则拼接的 
        {
            // Turns literal backslash-r backslash-n sequences into real line breaks before the
            // text is split on '|'.
            string text = content.Replace("\\r\\n", "\r\n");
            if (text != null)
            {
                m_HotSubrule.Clear();
                string[] tempValue = text.Split(new char[1] { '|' });
                for (int j = 0; j < tempValue.Length; j++)
                {
                    this.m_HotSubrule.Add(tempValue[j]);
                }
            }

            SetHoteRole();
        }
        void SetHoteRole()
        {
            List<List<RuleUnit>> m_HotRuleUnit = new List<List<RuleUnit>>();
            List<RuleUnit> TempRule = new List<RuleUnit>();
            m_HotSubruleName.Clear();
            m_HotSubruleDec.Clear();
            m_HotRuleUnit.Clear();
            TempRule.Clear();
            this.m_AllHotRuleUnit.Clear();

            // Element 0 is the rule name. After it, each odd position that has a following element
            // is a sub-rule name, and every other position is a description. For "T|A|a|B|b" the
            // name is T, the names are A and B, and the descriptions are a and b.
            for (int i = 0; i < m_HotSubrule.Count; i++)
            {
                m_HotruleName = m_HotSubrule[0];
                if (i > 0)
                {
                    if (i % 2 != 0 && i + 1 < m_HotSubrule.Count)
                    {
                        this.m_HotSubruleName.Add(m_HotSubrule[i]);
                    }
                    else
                    {
                        this.m_HotSubruleDec.Add(m_HotSubrule[i]);
                    }
                }
            }           //解析服务端下发的热推内容

            // Pairs names with descriptions by index and numbers RuleTplId from 0. There are never
            // more names than descriptions, and with an even element count the extra trailing
            // description is dropped. Everything lands in a single category.
            for (int i = 0; i < this.m_HotSubruleName.Count; i++)
            {
                RuleUnit Unit = new RuleUnit();
                Unit.RuleTplId = i;
                Unit.strName = m_HotSubruleName[i];
                Unit.strDesc = this.m_HotSubruleDec[i];
                TempRule.Add(Unit);
            }
            m_HotRuleUnit.Add(TempRule);
            this.m_AllHotRuleUnit.Add(m_HotRuleUnit);
        }
        #endregion

        /// <summary>
        /// i must be a valid category index into the lists borrowed in SetRuleLang.
        /// </summary>
        public List<List<RuleUnit>> GetRule(int i)
        {
            // 循环配置来的数据[规则名][子规则名][子规则条目描述]
            return m_AllRuleUnit[i];
        }

    }
}
