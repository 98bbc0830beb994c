/*
 * Skill data holding a list of skill ids on top of SkillBaseData.
 */
using System.Collections.Generic;

namespace GameData
{
    //装备技能
    public class SkillPartData : SkillBaseData
    {               
        private List<int> m_skillList;
   
        public List<int> skillList
        {
            get
            {
                return m_skillList;
            }
            // The setter copies the given list, so later changes by the caller do not reach it,
            // and a null value makes the List constructor throw. The getter returns the stored
            // list itself.
            set
            {
                m_skillList = new List<int>(value);
            }
        }

        public SkillPartData(string name)
            : base(name)
        {

        }
    }
  
}
