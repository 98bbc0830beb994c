/*
 * Groups treasure-show table rows by show ID for display. TreasureShowData.Initialize fills
 * infosDict by wrapping each table entry's row list in a TreasureShowDataInfo. That class converts
 * every row to an Info and also keeps the preview rows and their items in separate lists. Callers
 * then filter items by type or take the preview lists.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class TreasureShowDataInfo
    {
        public class Info
        {
            public string name;
            public ItemData itemData;
            public int type;
            public int isPreview;

            public Info(StrucCTblTreasureShow data)
            {
                name = data.m_strName;
                type = data.m_nType;
                isPreview = data.m_nPreview;
                // The prize text is unpacked into an ItemData once, when the row is wrapped.
                itemData = ItemData.UnpackItemData(data.m_strPrizeID);
            }

            public bool IsPreview()
            {
                // Only the value 1 marks a row as a preview.
                return isPreview == 1;
            }
        }

        private List<Info> allInfos;
        private List<Info> previewInfos;
        private List<ItemData> previewItemDatas;
        public int id { get; private set; }
        public string tabName { get; private set; }


        public TreasureShowDataInfo(List<StrucCTblTreasureShow> datas)
        {
            // With null or empty input, the lists stay null and id and tabName keep their
            // defaults.
            if (datas == null || datas.Count == 0) return;
            allInfos = new List<Info>();
            previewInfos = new List<Info>();
            previewItemDatas = new List<ItemData>();


            // The first row supplies the tab's ID and name.
            StrucCTblTreasureShow data = datas[0];
            id = data.m_nShowID;
            tabName = data.m_strName;

            for (int i = 0; i < datas.Count; i++)
            {
                Info info = new Info(datas[i]);
                allInfos.Add(info);
                if (info.IsPreview())
                {
                    previewInfos.Add(info);
                    previewItemDatas.Add(info.itemData);
                }
            }
        }

        public List<ItemData> GetItemDataByType(int type)
        {
            List<ItemData> datas = new List<ItemData>();
            List<Info> infos = GetInfosByType(type);
            for (int i = 0; i < infos.Count; i++)
            {
                datas.Add(infos[i].itemData);
            }
            return datas;
        }

        /// <summary>
        /// Builds a new list on each call by scanning all rows in order.
        /// </summary>
        public List<Info> GetInfosByType(int type)
        {
            List<Info> infos = new List<Info>();
            for (int i = 0; i < allInfos.Count; i++)
            {
                Info info = allInfos[i];
                if (info.type == type)
                {
                    infos.Add(info);
                }
            }
            return infos;
        }

        public List<Info> GetPreviewInfos()
        {
            // Returns the stored list itself, so changes a caller makes show up in later calls.
            return previewInfos;
        }

        public List<ItemData> GetPreviewItemDatas()
        {
            return previewItemDatas;
        }
    }

    public class TreasureShowData : StaticData
    {
        public Dictionary<int, TreasureShowDataInfo> infosDict;

        public TreasureShowData() : base()
        {
            infosDict = new Dictionary<int, TreasureShowDataInfo>();
        }

        public override bool Initialize()
        {
            // Parsing runs before base.Initialize, whose result is the one returned.
            ParseTreasureShowData();
            return base.Initialize();
        }

        public void ParseTreasureShowData()
        {
            // Clearing first lets this method run again without Add throwing on keys that are
            // already present.
            infosDict.Clear();
            var nj = tablemgr.Instance.g_oTblTreasureShow.m_hTblTreasureShow.GetEnumerator();
            while (nj.MoveNext())
            {
                infosDict.Add(nj.Current.Key, new TreasureShowDataInfo(nj.Current.Value));
            }
            nj.Dispose();
        }


        public override void Clear()
        {
            base.Clear();
        }

    }

}
