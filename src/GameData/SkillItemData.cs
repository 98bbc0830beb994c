/*
 * Extends SkillBaseData with the command-list table. The table is grouped into one CommandListData
 * per template id, each holding one CommandRes per row with up to six icon names. Initialize runs
 * the base setup first, then creates the map and parses the table, so dictCommandData is null
 * before that. OnLoadItemComSkill walks the base class's m_dictSkill and queues each template's
 * video asset, skill-name atlas and sound with the given preloader.
 */
using System.Collections.Generic;
using Tableload;
using static GameData.XplSkillTemplateNew;

namespace GameData
{
    public class CommandListData
    {
        public static int nMaxRes = 6;
        public int nTemplateID;
        public string strDesc;
        public List<CommandRes> m_listCommandRes;
    }
    public class CommandRes
    {
        public int nIndex;
        public int nSkillType;
        public List<string> iconList;

    }

    public class SkillItemData : SkillBaseData
    {
        Dictionary<int, CommandListData> m_dictCommandData;
        public Dictionary<int, CommandListData> dictCommandData
        {
            get
            {
                return m_dictCommandData;
            }
        } 
        
        public SkillItemData(string name)
            : base(name)
        {

        }
         
        public override bool Initialize()
        {
            base.Initialize();

            m_dictCommandData = new Dictionary<int, CommandListData>();
            SetSkillLanguage();
            ParseCommandList();                
            return true;
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        void SetSkillLanguage()
        {
            LanguageXmlData languagedata = Parent.mLanguageXmlData;
        }

        /// <summary>
        /// Copies icon columns 1 to 6 in order and stops at the first empty or "0" column, so icons
        /// after a gap are dropped. For example, icons "a", "0", "b" give a list of one.
        /// </summary>
        void AddCommandRes(CommandRes res, StrucCTblCommandList data)
        {
            res.iconList = new List<string>();
            if (string.IsNullOrEmpty(data.m_strIcon1) || data.m_strIcon1.Equals("0")) return;
            res.iconList.Add(data.m_strIcon1);

            if (string.IsNullOrEmpty(data.m_strIcon2) || data.m_strIcon2.Equals("0")) return;
            res.iconList.Add(data.m_strIcon2);

            if (string.IsNullOrEmpty(data.m_strIcon3) || data.m_strIcon3.Equals("0")) return;
            res.iconList.Add(data.m_strIcon3);

            if (string.IsNullOrEmpty(data.m_strIcon4) || data.m_strIcon4.Equals("0")) return;
            res.iconList.Add(data.m_strIcon4);

            if (string.IsNullOrEmpty(data.m_strIcon5) || data.m_strIcon5.Equals("0")) return;
            res.iconList.Add(data.m_strIcon5);

            if (string.IsNullOrEmpty(data.m_strIcon6) || data.m_strIcon6.Equals("0")) return;
            res.iconList.Add(data.m_strIcon6);
        }
        //解析技能图列表（目前美术规定一个技能为6张，后续扩展使用list）
        public void ParseCommandList()
        {
            Dictionary<int, List<StrucCTblCommandList>> dicTmpTable = tablemgr.Instance.g_oTblCommandList.m_hTblCommandList;

            foreach (var itemLineCommandList in dicTmpTable)
            {
                CommandListData data = new CommandListData();
                data.m_listCommandRes = new List<CommandRes>();

                List<StrucCTblCommandList> listInfo = itemLineCommandList.Value;

                // Every row overwrites the template id and description, so the last row's values
                // win, and each row adds its own CommandRes.
                for (int i = 0; i < listInfo.Count; i++)
                {
                    data.nTemplateID = listInfo[i].m_nTemplateID;
                    data.strDesc = listInfo[i].m_strDesc;

                    CommandRes res = new CommandRes();
                    res.nSkillType = listInfo[i].m_nSkillType;
                    res.nIndex = listInfo[i].m_nIndex;

                    AddCommandRes(res, listInfo[i]);

                    data.m_listCommandRes.Add(res);
                }

                // Only the first group for a template id is kept. An empty row list leaves
                // nTemplateID at 0, so that group is stored under key 0 if the key is still free.
                if (!m_dictCommandData.ContainsKey(data.nTemplateID))
                     m_dictCommandData.Add(data.nTemplateID, data);
            }
        }

        public void OnLoadItemComSkill(IPreLoad load, MatchType matchType)
        {
            PreLoadItemCommonSkill(load, matchType);
        }
        void PreLoadItemCommonSkill(IPreLoad load, MatchType matchType)
        {
            // Does nothing when the base skill map is absent, and empty paths are never queued.
            if (m_dictSkill == null) return;
            foreach (KeyValuePair<uint, StructSkillTemplateNew> kv in m_dictSkill)
            {
                if (kv.Value != null && kv.Value.m_oVideoData != null)
                {
                    //这里偷懒下直接预加载特效和资源包
                    if (!string.IsNullOrEmpty(kv.Value.m_oVideoData.m_strstrVideoAsset))
                    {
                        load.AddPreLoadAsset(kv.Value.m_oVideoData.m_strstrVideoAsset);
                    }
                    if (!string.IsNullOrEmpty(kv.Value.m_oVideoData.m_strSkillNameAtlas))
                    {
                        load.AddPreLoadAsset(kv.Value.m_oVideoData.m_strSkillNameAtlas);
                    }
                    if (!string.IsNullOrEmpty(kv.Value.m_oVideoData.m_strHetiUISound))
                    {
                        load.AddPreLoadAsset(kv.Value.m_oVideoData.m_strHetiUISound);
                    }
                }

            }
        }
    }
}
