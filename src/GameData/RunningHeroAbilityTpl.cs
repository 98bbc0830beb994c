/*
 * Wraps one running-hero ability table row and exposes its fields as read-only properties.
 * tblRunningHeroAbility must be set before any getter runs, because each getter reads straight
 * from it. The atlas and icon names come from the row's m_strIcon, which ParseIcon splits on first
 * use and then caches.
 */
using System;

namespace GameData
{
    /// <summary>
    /// 跑道技能TPL
    /// </summary>
    public class RunningHeroAbilityTpl
    {
        /// <summary>
        /// 数据结构
        /// </summary>
        public Tableload.StrucCTblRunningHeroAbility tblRunningHeroAbility { private get; set; }

        /// <summary>
        /// 技能ID
        /// </summary>
        public int nAbilityID 
        { 
            get 
            { 
                return tblRunningHeroAbility.m_nAbilityId; 
            } 
        }

        /// <summary>
        /// 能力名称
        /// </summary>
        public string strabilityName 
        { 
            get 
            { 
                return tblRunningHeroAbility.m_strAbilityName; 
            } 
        }

        /// <summary>
        /// 能力描述
        /// </summary>
        public string strDesc 
        { 
            get 
            { 
                return tblRunningHeroAbility.m_strDesc; 
            } 
        }

        /// <summary>
        /// 能力图标
        /// </summary>
        public string strAtlas
        {
            get
            {
                ParseIcon();
                return _strAtlas;
            }
        }

        /// <summary>
        /// 能力图标
        /// </summary>
        public string strIcon
        {
            get
            {
                ParseIcon();
                return _strIcon;
            }
        }

        /// <summary>
        /// 图片地址、图集
        /// </summary>
        private string _strAtlas = null;


        /// <summary>
        /// 图片地址、资源名称
        /// </summary>
        private string _strIcon = null;

        /// <summary>
        /// 是否解析过  
        /// </summary>
        private bool bFirstIcon = false;

        /// <summary>
        /// 解析图片地址、资源名称
        /// </summary>
        void ParseIcon()
        {
            // Parsing happens only on the first call, so later changes to the row do not refresh
            // the cached names.
            if (!bFirstIcon)
            {
                // RemoveEmptyEntries drops blank parts. "a;b" gives atlas a and icon b. "b" alone
                // gives icon b and leaves atlas null. An empty string leaves both null, and any
                // parts after the second are ignored.
                var strTemp = tblRunningHeroAbility.m_strIcon.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (strTemp.Length == 1)
                {
                    _strIcon = strTemp[0];
                }
                else if (strTemp.Length > 1)
                {
                    _strAtlas = strTemp[0];
                    _strIcon = strTemp[1];
                }
                bFirstIcon = true;
            }
        }


        /// <summary>
        /// 技能BufferId
        /// </summary>
        public int nBuffID 
        { 
            get 
            { 
                return tblRunningHeroAbility.m_nBuffId; 
            } 
        }

        /// <summary>
        /// 技能等级
        /// </summary>
        public int nLv 
        {
            get
            {
                return tblRunningHeroAbility.m_nLevel;
            }
        }
    }
}
