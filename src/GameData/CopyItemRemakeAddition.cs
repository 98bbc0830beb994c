/*
 * Accumulates the extra attributes, damage bonus, use count and cooldown reduction that apply to a
 * copy item after remaking.
 */
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 改造附加属性
    /// </summary>
    public class CopyItemRemakeAddition
    {
        /// <summary>
        /// 使用次数 
        /// </summary>
        public int useCount;

        /// <summary>
        /// 改造之后附加属性加成
        /// </summary>
        public List<AttrStruct> addAttr;

        /// <summary>
        /// 物理魔法伤害附加属性
        /// </summary>
        public AttrStruct addDamage;

        /// <summary>
        /// 缩减CD时
        /// </summary>
        public int subCD;

        /// <summary>
        /// Starts with an empty attribute list and a default damage value for AddDamage to compare
        /// against.
        /// </summary>
        public CopyItemRemakeAddition()
        {
            addAttr = new List<AttrStruct>();
            addDamage = new AttrStruct();
        }

        /// <summary>
        /// 添加物理魔法伤害
        /// </summary>
        /// <param name="structData"></param>
        public void AddDamage(AttrStruct structData)
        {
            // A non-positive slot takes the new entry whole. Otherwise only a matching attrID adds
            // its value, e.g. {5,10} then {5,4} gives 14, while a different attrID is ignored.
            if(addDamage.value <=0)
            {
                addDamage = structData;
            }
            else if (addDamage.attrID == structData.attrID)
            {
                addDamage.value += structData.value;
            }
        }
    }

}
