/*
 * Groups ten language tables, one per text area such as items, equipment, attributes or loading
 * tips, into one static data record. Initialize creates every table, and LoadGameData then asks
 * each one to load itself, so Initialize must come first. Serialize and Deserialize write and read
 * each table as a presence flag followed by its bytes, in a fixed order that both methods share.
 * The read-only properties hand out the tables afterwards.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// xml表物品语言数据结构
    /// </summary>
    public class LanguageXmlData : StaticData
    {
        [PartialSection("Serialize")]
        private ItemLanguage m_itemLanguage;
        [PartialSection("Serialize")]
        private EquipLanguage m_equipLanguage;
        [PartialSection("Serialize")]
        private AttrLanguage m_attrLanguage;
        [PartialSection("Serialize")]
        private ActivityLanguage m_activityLanguage;
        [PartialSection("Serialize")]
        private LoadingTipsLanguage m_loadingTips;
        [PartialSection("Serialize")]
        private MobaBroadcastLan m_mobaBroadcast;
        [PartialSection("Serialize")]
        private PromptLanguage m_PromptLanguage;
        [PartialSection("Serialize")]
        private RuleLanguage m_RuleLanguage;
        [PartialSection("Serialize")]
        private ScenarioLanguage m_ScebarioLanguage;
        [PartialSection("Serialize")]
        private VideoLanguage m_VideoLanguage;

        /// <summary>
        /// The order is item, equip, attr, activity, loading tips, broadcast, prompt, rule,
        /// scenario, video. A null table writes only a false flag.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            // Nothing is written when there is no writer stream.
            if (writer == null)
                return;
            if (m_itemLanguage != null)
            {
                writer.Write(true);
                m_itemLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
           
            if (m_equipLanguage != null)
            {
                writer.Write(true);
                m_equipLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
          

            if (m_attrLanguage != null)
            {
                writer.Write(true);
                m_attrLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
          

            if (m_activityLanguage != null)
            {
                writer.Write(true);
                m_activityLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
          
            if (m_loadingTips != null)
            {
                writer.Write(true);
                m_loadingTips.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
            
            if (m_mobaBroadcast != null)
            {
                writer.Write(true);
                m_mobaBroadcast.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
           
            if (m_PromptLanguage != null)
            {
                writer.Write(true);
                m_PromptLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
            
            if (m_RuleLanguage != null)
            {
                writer.Write(true);
                m_RuleLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
           
            if (m_ScebarioLanguage != null)
            {
                writer.Write(true);
                m_ScebarioLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
           
            if (m_VideoLanguage != null)
            {
                writer.Write(true);
                m_VideoLanguage.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
           
        }

        /// <summary>
        /// Reads flags and payloads in exactly the order Serialize wrote them. Reordering either
        /// side misaligns every table after the change. A false flag leaves that field as it was,
        /// which after Initialize is an empty instance and otherwise may be null.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            // A true flag means the item table's bytes follow directly in the stream.
            if (reader.ReadBoolean())
            {
                m_itemLanguage = new ItemLanguage();
                m_itemLanguage.Deserialize(reader);
            }

            if (reader.ReadBoolean())
            {
                m_equipLanguage = new EquipLanguage();
                m_equipLanguage.Deserialize(reader);
            }
           
            if (reader.ReadBoolean())
            {
                m_attrLanguage = new AttrLanguage();
                m_attrLanguage.Deserialize(reader);
            }
          
            if (reader.ReadBoolean())
            {
                m_activityLanguage = new ActivityLanguage();
                m_activityLanguage.Deserialize(reader);
            }
            
            if (reader.ReadBoolean())
            {
                m_loadingTips = new LoadingTipsLanguage();
                m_loadingTips.Deserialize(reader);
            }
            
            if (reader.ReadBoolean())
            {
                m_mobaBroadcast = new MobaBroadcastLan();
                m_mobaBroadcast.Deserialize(reader);
            }
           
            if (reader.ReadBoolean())
            {
                m_PromptLanguage = new PromptLanguage();
                m_PromptLanguage.Deserialize(reader);
            }
           
            if (reader.ReadBoolean())
            {
                m_RuleLanguage = new RuleLanguage();
                m_RuleLanguage.Deserialize(reader);
            }
            
            if (reader.ReadBoolean())
            {
                m_ScebarioLanguage = new ScenarioLanguage();
                m_ScebarioLanguage.Deserialize(reader);
            }
           
            if (reader.ReadBoolean())
            {
                m_VideoLanguage = new VideoLanguage();
                m_VideoLanguage.Deserialize(reader);
            }
            
            Deserialize_End();
        }

        /// <summary>
        /// 提供一个公开物品数据的接口
        /// </summary>
        public ItemLanguage ItemLanageData
        {
            get
            {
                return m_itemLanguage;
            }
        }

        /// <summary>
        /// Like the other properties, this is read-only and returns the field itself. It is null
        /// when Initialize never ran and the read flag was false.
        /// </summary>
        public EquipLanguage equipLanguage
        {
            get
            {
                return m_equipLanguage;
            }
        }
        public AttrLanguage attrLanageData
        {
            get
            {
                return m_attrLanguage;
            }
        }

        public ActivityLanguage activityLanageData
        {
            get
            {
                return m_activityLanguage;
            }
        }

        public LoadingTipsLanguage LoadingTipsLangData
        {
            get
            {
                return m_loadingTips;
            }
        }

        public MobaBroadcastLan MobaBroadcastLanguage
        {
            get
            {
                return m_mobaBroadcast;
            }
        }
        public PromptLanguage PromptLanguageData
        {
            get
            {
                return m_PromptLanguage;
            }
        }
        public RuleLanguage RuleLanguageData
        {
            get
            {
                return m_RuleLanguage;
            }
        }
        public ScenarioLanguage ScebarioLanguageData
        {
            get
            {
                return m_ScebarioLanguage;
            }
        }
        public VideoLanguage VideoLanguageData
        {
            get
            {
                return m_VideoLanguage;
            }
        }

        /// <summary>
        /// Replaces every table with a fresh instance and discards any data read or loaded before.
        /// </summary>
        public override bool Initialize()
        {
            m_itemLanguage = new ItemLanguage();
            m_equipLanguage = new EquipLanguage();
            m_attrLanguage = new AttrLanguage();
            m_activityLanguage = new ActivityLanguage();
            m_loadingTips = new LoadingTipsLanguage();
            m_mobaBroadcast = new MobaBroadcastLan();
            m_PromptLanguage = new PromptLanguage();
            m_RuleLanguage = new RuleLanguage();
            m_ScebarioLanguage = new ScenarioLanguage();
            m_VideoLanguage = new VideoLanguage();

            return true;
        }

        /// <summary>
        /// Calls Load on each table in the same order as the serialized layout. Each call assumes
        /// Initialize has already created the table.
        /// </summary>
        public override void LoadGameData()
        {
            m_itemLanguage.Load();
            m_equipLanguage.Load();
            m_attrLanguage.Load();
            m_activityLanguage.Load();
            m_loadingTips.Load();
            m_mobaBroadcast.Load();
            m_PromptLanguage.Load();
            m_RuleLanguage.Load();
            m_ScebarioLanguage.Load();
            m_VideoLanguage.Load();
        }
    }
}
