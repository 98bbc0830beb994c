/*
 * Builds the title (称谓) templates from the header table when initialized. Each row becomes a
 * HeaderTemplate with texts localized through LanguageData, plus an ItemData entry for the same
 * template ID. Callers then get templates by ID from the dictionary, or get items with a linear
 * scan of the list. The static UpdateItemData turns a network ItemInfo into a new ItemData.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using GFramework;
using Tableload;
using protocol;

//称谓静态数据
namespace GameData
{
    public class HeaderTemplate
    {
        public int m_nTemplateId;                      //称谓ID
        public string m_strName;                       //称谓名称
        public string m_strNameTips;                   //称谓名称描述
        public HeaderType m_nType;            //称谓类型     
        public int m_nSourceId;              //来源id链接
        public string m_strDescription;                //描述
        public string m_strAtlasName;                  //称谓图集名称
        public string m_strSprName;                    //称谓显示图片名称
    }
    public class HeaderData : StaticData
    {
        /// <summary>
        /// Keyed by the table's dictionary key. ParseData clears it before filling it.
        /// </summary>
        public Dictionary<int, HeaderTemplate> m_dicHeader = new Dictionary<int, HeaderTemplate>();
        /// <summary>
        /// It is not cleared in ParseData, so running that method again would add a second copy of
        /// every item.
        /// </summary>
        public List<ItemData> m_listHeader = new List<ItemData>();

        /// <summary>
        /// Reads DataLayer.Instance.languageData on each access instead of keeping a reference, so
        /// it always gets the current instance.
        /// </summary>
        LanguageData languageData
        {
            get { return DataLayer.Instance.languageData; }
        }
        public override bool Initialize()
        {
            ParseData();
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
        private void ParseData()
        {
            m_dicHeader.Clear();
            HeaderTemplate header = null;
            ItemData item = null;
            foreach (KeyValuePair<int, StrucCTblHeader> pair in tablemgr.Instance.g_oTblHeader.m_hTblHeader)
            {
                item = new ItemData();
                item.m_nItemID = pair.Value.m_nTemplateId;
                // UpdateItemData(false) is called once the ID is set, so whatever it derives from
                // the template ID is ready before the item goes into the list.
                item.UpdateItemData(false);
                header = new HeaderTemplate();
                header.m_nTemplateId = pair.Value.m_nTemplateId;
                header.m_strNameTips = pair.Value.m_strNameTips;
                header.m_nType = (HeaderType)pair.Value.m_nType;
                header.m_nSourceId = pair.Value.m_nSourceId;
                header.m_strName = languageData.GetLanguageText(pair.Value.m_strName);
                header.m_strDescription = languageData.GetLanguageText(pair.Value.m_strDescription);
                // The icon field is "atlas;sprite". For example, "AtlasA;ch_01" gives the atlas
                // AtlasA and the sprite ch_01. With fewer than two parts, both names stay null.
                string[] arrString = pair.Value.m_strIcon.Split(';');
                if (arrString.Length >= 2)
                {
                    header.m_strAtlasName = arrString[0];
                    header.m_strSprName = arrString[1];
                }
                m_listHeader.Add(item);
                m_dicHeader.Add(pair.Key, header);
            }
        }

        /// <summary>
        /// Copies the GUID, template ID, end timestamp and count from the network record, then runs
        /// UpdateItemData(false). The caller always gets a newly created ItemData through the out
        /// parameter.
        /// </summary>
        public static void UpdateItemData(ItemInfo arg, out ItemData data)
        {
            ItemData itemData = new ItemData();
            itemData.guid = arg.item_guid;
            itemData.m_nItemID = arg.template_id;
            itemData.m_endTimeStamp = arg.end_timestamp;
            itemData.count = arg.count;
            itemData.UpdateItemData(false);
            data = itemData;
        }

        public HeaderTemplate GetTemplateDataByID(int template_Id)
        {
            HeaderTemplate headerInfo = null;
            // TryGetValue leaves headerInfo null when the ID is missing, so the caller gets null
            // instead of an exception.
            m_dicHeader.TryGetValue(template_Id,out headerInfo);
            return headerInfo;
        }

        public ItemData GetItemDataByID(int hero_ID)
        {
            ItemData headerInfo = null;
            // Returns the first item whose m_nItemID matches, or null. The parameter name does not
            // change this: it is compared against the item's template ID.
            for (int i = 0; i < m_listHeader.Count; i++)
            {
                if(m_listHeader[i].m_nItemID == hero_ID)
                {
                    headerInfo = m_listHeader[i];
                    break;
                }
            }
            return headerInfo;
        }
    }
}
