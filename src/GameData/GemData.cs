/*
 * Looks up halidom rows, where each item ID maps to a list of per-star rows. GetHalidoms builds
 * and caches a list of the first row of each item. GetHalidomInfo and GetGemSpaceName search that
 * cache, while the star lookups read the table directly.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 宝物静态数据类
    /// </summary>
    public class GemData:StaticData
    {
        public override bool Initialize()
        {
            return base.Initialize();
        }
        /// <summary>
        /// 获取宝物的最大星级数
        /// </summary>
        /// <param name="halidomid"></param>
        public int GetHalidomMaxStar(int halidomid)
        {
            if (tablemgr.Instance.g_oTblMasterHalidom.Get(halidomid)==null)
            {
                return 0;
            }
            // One less than the number of star rows for the item, so 6 rows give 5; an unknown ID
            // gives 0.
            return tablemgr.Instance.g_oTblMasterHalidom.Get(halidomid).Count - 1;
        }

        /// <summary>
        /// Filled by the first GetHalidoms call that finds rows; once it is non-empty it is never
        /// rebuilt.
        /// </summary>
        private List<StrucCTblMasterHalidom> m_halidoms = new List<StrucCTblMasterHalidom>();
        /// <summary>
        /// 获取宝物的id列表
        /// </summary>
        public List<StrucCTblMasterHalidom> GetHalidoms()
        {
            if (m_halidoms != null && m_halidoms.Count > 0)
            {
                // The cached list itself is returned, so any change a caller makes to it persists
                // for later calls.
                return m_halidoms;
            }
            else
            {

                var enumerator = tablemgr.Instance.g_oTblMasterHalidom.m_hTblMasterHalidom.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value.Count > 0)
                    {
                        m_halidoms.Add(enumerator.Current.Value[0]);
                    }
                }
                enumerator.Dispose();
                return m_halidoms;
            }
        }
        /// <summary>
        /// 获取宝物的信息
        /// </summary>
        /// <param name="halidomid"></param>
        public StrucCTblMasterHalidom GetHalidomInfo(int halidomid)
        {
            var list = GetHalidoms();
            for (int i = 0; i < list.Count; i++)
            {
                // Matches only against the item ID of each item's first row.
                if (list[i].m_nItemID == halidomid)
                    return list[i];
            }
            return null;
        }
        /// <summary>
        /// 获取宝物的星级信息
        /// </summary>
        /// <param name="halidomid"></param>
        public StrucCTblMasterHalidom GetHalidomInfoStar(int halidomid,int stars)
        {
            if (tablemgr.Instance.g_oTblMasterHalidom.m_hTblMasterHalidom.ContainsKey(halidomid))
            {
                var list = tablemgr.Instance.g_oTblMasterHalidom.m_hTblMasterHalidom[halidomid];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].m_nStar == stars)
                        return list[i];
                }
            }
            return null;
        }

        public string GetGemSpaceName(int hailidomid, int slotIndex)
        {
            var HalidomInfo = GetHalidomInfo(hailidomid);
            if (HalidomInfo == null || HalidomInfo.m_strEquipDesc == null || slotIndex < 0)
            {
                return string.Empty;
            }
            // Slot names are '|'-separated: with "A|B|C", slot 1 gives "B" and slot 3 gives an
            // empty string.
            string[] slotNames = HalidomInfo.m_strEquipDesc.Split('|');
            if (slotNames.Length > slotIndex)
            {
                return slotNames[slotIndex];
            }
            return string.Empty;
        }

    }
}
