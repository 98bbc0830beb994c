using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 技能模板：the skill templates (XplSkillTemplateNew) by skill id. The pit skills load at
    /// Initialize; a model's skills load when OnLoadPartSkill is called for it. Each part is a
    /// SkillBaseData read from Battle/&lt;part&gt;.xml under the acting folder.
    /// </summary>
    public class SkillTemplateData : StaticData
    {
        public static string PitSkillPart = "entity/pit/skill/pitskill_skill";

        private Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew> m_dictAllSkill;
        private Dictionary<string, SkillBaseData> m_dictPartSkill;

        public SkillBaseData PitSkillData = null;

        /// <summary>
        /// The language texts the skill parts name their skills with.
        /// </summary>
        public LanguageXmlData mLanguageXmlData
        {
            get { return DataLayer.Instance.languageXmlData; }
        }

        public override bool Initialize()
        {
            m_dictAllSkill = new Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew>();
            m_dictPartSkill = new Dictionary<string, SkillBaseData>();
            PitSkillData = LoadPart(PitSkillPart);
            return true;
        }

        public override void Finalized()
        {
            m_dictAllSkill = null;
            m_dictPartSkill = null;
            PitSkillData = null;
        }

        /// <summary>
        /// Loads the skill file of a model (entity/character/{model}/skill/{skillFile}) once.
        /// </summary>
        public void OnLoadPartSkill(ModelTplData model)
        {
            if (model == null || string.IsNullOrEmpty(model.strModelName) || string.IsNullOrEmpty(model.strSkillFile))
                return;
            LoadPart(string.Format(XmlFile.CharacterSkillTempDir, model.strModelName, model.strSkillFile));
        }

        private SkillBaseData LoadPart(string strPart)
        {
            SkillBaseData part;
            if (m_dictPartSkill.TryGetValue(strPart, out part))
                return part;
            part = new SkillBaseData(strPart);
            part.Parent = this;
            part.Initialize();
            part.LoadGameData();
            m_dictPartSkill.Add(strPart, part);
            foreach (var kv in part.dictSkill)
            {
                m_dictAllSkill[kv.Key] = kv.Value;
            }
            return part;
        }

        /// <summary>
        /// Called by SkillBaseData.LoadGameData: fills dictSkill, keyed by SkillID, from the XML
        /// file (a path under the acting folder). A missing file leaves it empty.
        /// </summary>
        public void LoadXmlFile(string strFileName, Dictionary<uint, XplSkillTemplateNew.StructSkillTemplateNew> dictSkill)
        {
            if (ManagerLayer.Instance == null || ManagerLayer.Instance.dataLoader == null)
                return;
            string strPath = ManagerLayer.Instance.dataLoader.GetActingDataPath() + "/" + strFileName;
            XplSkillTemplateNew oSkillTemp = new XplSkillTemplateNew();
            if (!oSkillTemp.LoadFromFile(strPath))
                return;
            foreach (var kv in oSkillTemp.m_hXplSkillTemplateNew)
            {
                dictSkill[kv.Value.m_nSkillID] = kv.Value;
            }
        }

        /// <summary>
        /// The templates hold no levels (those are in SkillLevelTempData), so every level of a
        /// skill gives the same template. False when no loaded part holds the skill.
        /// </summary>
        public bool GetSkillData(int nSkillID, int nLevel, ref XplSkillTemplateNew.StructSkillTemplateNew skillTemp)
        {
            XplSkillTemplateNew.StructSkillTemplateNew temp;
            if (nSkillID <= 0 || !m_dictAllSkill.TryGetValue((uint)nSkillID, out temp))
                return false;
            skillTemp = temp;
            return true;
        }

        /// <summary>
        /// The id the skill shows under: the skill itself when its template is loaded, 0 otherwise.
        /// </summary>
        public int GetUiSkillID(int nSkillID, int nLevel)
        {
            XplSkillTemplateNew.StructSkillTemplateNew temp = null;
            if (GetSkillData(nSkillID, nLevel, ref temp))
                return (int)temp.m_nSkillID;
            return 0;
        }

        /// <summary>
        /// 合体技：the main skill of the element's first row in the UniteSkillMap table, 0 when the
        /// element has none.
        /// </summary>
        public int GetHetiSkillId(FiveElements element)
        {
            List<StrucCTblUniteSkillMap> list = tablemgr.Instance.g_oTblUniteSkillMap.Get((int)element);
            if (list == null || list.Count == 0)
                return 0;
            return list[0].m_nMainSkillId;
        }
    }
}
