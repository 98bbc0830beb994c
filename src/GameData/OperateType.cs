/*
 * Static lookup data: virtual input key codes mapped to the InputKeyDefine values saved into frame
 * commands, ordered lists of attribute IDs, and audio switch group names that line up with an
 * enum. Nothing here changes at run time except that the public static fields can be reassigned.
 */
#region 引用

using System;
using System.Collections.Generic;

#endregion

namespace GameData
{
    /// <summary>
    /// 虚拟按键Key与保存进FrameCommand中的Key的转换
    /// </summary>
    public class InputOperate
    {
        // VirtualInputKey
        public static Dictionary<int, int> m_dictInputConvert = new Dictionary<int, int>()
        {
            {1, (int)InputKeyDefine.EINPUTKEY_DOWN},
            { 2, (int)InputKeyDefine.EINPUTKEY_RIGHT},
            { 3, (int)InputKeyDefine.EINPUTKEY_UP},
            { 4, (int)InputKeyDefine.EINPUTKEY_LEFT},
            { 5, (int)InputKeyDefine.EINPUTKEY_SKILL_BEGIN},
            {32, (int)InputKeyDefine.EINPUTKEY_B},        
        };

        /// <summary>
        /// Returns the mapped InputKeyDefine as an int, or -1 for codes that are not in the table.
        /// For example, 32 gives (int)EINPUTKEY_B and 7 gives -1. The result is a plain int, so
        /// callers must check for -1 before casting it back to the enum.
        /// </summary>
        public static int InputKeyConvert(int InputKey)
        {
            if (m_dictInputConvert.ContainsKey(InputKey))
            {
                return m_dictInputConvert[InputKey];
            }
            return -1;
        }
    }

    // 属性ID和属性值对照类
    public class AttributeProp
    {
        //用于显示的基础属性
        public static AttrID[] BaseProps = {
            AttrID.Attr_Zong_Life //生命值,
            ,AttrID.Attr_Zong_Gongji  //攻击力
            ,AttrID.Attr_Zong_Fangyu  //防御力
        };

        /// <summary>
        /// These are the non-Zong counterparts of BaseProps, in the same order: life, attack,
        /// defence.
        /// </summary>
        public static AttrID[] BaseProperties ={
            AttrID.Attr_Life //生命值,
            ,AttrID.Attr_Gongji  //攻击力
            ,AttrID.Attr_Fangyu  //防御力

        };

        //用于显示的特殊属性
        public static AttrID[] SpecialProps = {
            AttrID.Attr_Zong_DefinitelyHurtIgnor //绝对伤害减免
            ,AttrID.Attr_Zong_DefinitelyHurt //绝对增穿
            ,AttrID.Attr_Zong_BaojiLv
            ,AttrID.Attr_Zong_RenxingLv
            ,AttrID.Attr_Zong_MingzhongLv
            ,AttrID.Attr_Zong_HuibiLv
            ,AttrID.Attr_ZongBaoji_Hurt_Lv
            ,AttrID.Attr_ZongBaojiHurtIgnor_Lv
            ,AttrID.Attr_ZongRebound_Lv
            ,AttrID.Attr_ZongReboundIgnor_Lv
            ,AttrID.Attr_ZongNorSuckBlood_Lv
            ,AttrID.Attr_ZongSkillSuckBlood_Lv
            ,AttrID.Attr_ZoneSkillSpeed_Lv
            ,AttrID.Attr_ZoneAttackSpeed_Lv
            ,AttrID.Attr_ZongMoveSpeed_Lv
            ,AttrID.Attr_ZoneJiangzhi
            ,AttrID.Attr_ZoneYingzhi
            
            };

        /// <summary>
        /// This holds a subset of SpecialProps in a different order, so code that walks one array
        /// cannot assume it matches the other index for index.
        /// </summary>
        public static AttrID[] SpecialProperties = {
            AttrID.Attr_Zong_MingzhongLv

            ,AttrID.Attr_Zong_HuibiLv
            ,AttrID.Attr_Zong_BaojiLv
            ,AttrID.Attr_Zong_RenxingLv
            ,AttrID.Attr_ZongBaoji_Hurt_Lv
            ,AttrID.Attr_ZongBaojiHurtIgnor_Lv
            ,AttrID.Attr_Zong_DefinitelyHurt //绝对增穿
            ,AttrID.Attr_Zong_DefinitelyHurtIgnor //绝对伤害减免
        };
    }

    public class AudioDefine
    {
        public enum emAudioSwitchGroup
        {
            ASG_PLAYER,
            ASG_HIT_MET,
        }

            /// <summary>
            /// Indexed by emAudioSwitchGroup: ASG_PLAYER (0) gives "Player" and ASG_HIT_MET (1)
            /// gives "Impact". A new enum member needs a string at the same position.
            /// </summary>
            public static String[] AudioSwitchGroup = {"Player", "Impact"};
    }
}
