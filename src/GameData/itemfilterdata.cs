/*
 * Groups item filter table rows by filter type into ItemFilterData objects, each holding a title
 * and its tab entries sorted by filter id. GetFilterData looks them up after Initialize has parsed
 * the table.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using Tableload;

    public class ItemFilterModel : StaticData
    {
        /// <summary>
        /// Filter type to its parsed filter data, filled by ParseTbl.
        /// </summary>
        private Dictionary<int, ItemFilterData> filterDataDict = null;

        public ItemFilterModel()
        {
            this.filterDataDict = new Dictionary<int, ItemFilterData>();
        }
        public override bool Initialize()
        {
            this.ParseTbl();
            return true;
        }

        public override void Finalized() { base.Finalized(); }

        //解析表格数据
        private void ParseTbl()
        {
            // Each table key maps to a list of rows. The title is taken from the first row, so
            // every group needs at least one row.
            using var iter = tablemgr.Instance.g_oTblItemFilter.m_hTblItemFilter.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemFilterData data = new ItemFilterData();
                data.filterType = iter.Current.Key;
                data.title = iter.Current.Value[0].m_strTitle;

                var list = iter.Current.Value;
                for (int i = 0; i < list.Count; i++)
                {
                    ItemFilterInfo info = new ItemFilterInfo(list[i]);
                    data.filterList.Add(info);
                }
                //对筛选页签进行排序
                data.filterList.Sort();
                filterDataDict.Add(data.filterType, data);
            }
        }

        //查找某一类型的物品筛选方案
        public ItemFilterData GetFilterData(int filterType)
        {
            // Returns null for a filter type with no rows.
            if (this.filterDataDict.ContainsKey(filterType))
            {
                return this.filterDataDict[filterType];
            }
            return null;
        }
    }

    public class ItemFilterData
    {
        public int filterType;
        public string title;
        public List<ItemFilterInfo> filterList;

        public ItemFilterData()
        {
            this.filterList = new List<ItemFilterInfo>();
        }
    }

    public class ItemFilterInfo : IComparable<ItemFilterInfo>
    {
        public int filterID = 0;
        public string name = "";
        public int systemID = 0;

        public ItemFilterInfo(StrucCTblItemFilter tbl)
        {
            this.filterID = tbl.m_nFilterID;
            this.name = tbl.m_strTabName;
            this.systemID = tbl.m_nSystemID;
        }

        public int CompareTo(ItemFilterInfo other)
        {
            // Ascending order by subtraction: ids 3 and 7 give -4, so id 3 sorts first.
            return this.filterID - other.filterID;
        }
    }
}
