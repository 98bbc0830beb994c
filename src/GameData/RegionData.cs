/*
 * Copies the region table into a dictionary from region ID to language key during initialization.
 * Finalized and Clear only call the base class.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Tableload;
using protocol;

namespace GameData
{
    public class RegionData : StaticData
    {
        #region 属性

        /// <summary>
        /// 区域数据
        /// </summary>
        public Dictionary<int, string> regionDict = new Dictionary<int, string>();

        #endregion

        #region 接口

        public override bool Initialize()
        {
            ParseRegion();
            return base.Initialize();
        }

        public override void Finalized()
        {
            base.Finalized();
        }


        public override void Clear()
        {
            base.Clear();
        }

        #endregion
        #region 内部实现

        /// <summary>
        /// 脚本数据解析
        /// </summary>
        private void ParseRegion()
        {
            // The dictionary is cleared first, so another Initialize replaces the entries instead
            // of throwing on duplicate keys.
            regionDict.Clear();
            foreach( KeyValuePair<int, StrucCTblRegion> regionPair in tablemgr.Instance.g_oTblRegion.m_hTblRegion)
            {
                regionDict.Add(regionPair.Key, regionPair.Value.m_strLanguageKey);
            }
        }

        #endregion
    }
}
