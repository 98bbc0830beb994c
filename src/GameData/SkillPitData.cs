/*
 * Adds a publicly settable skill id list to SkillBaseData, and the constructor only passes the
 * name on.
 */
using System.Collections.Generic;
using Tableload;



namespace GameData
{
    //怪物技能（与装备模块一至可以使用二到四级技能，但模板不同，需要单独管理）
    public class SkillPitData : SkillBaseData
    {
        public List<int> m_skillList { get; set; }    

        public SkillPitData(string name)
            : base(name)
        {

        }
 
      

    
        
    }
}
