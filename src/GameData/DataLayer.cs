/*
 * Keeps one instance of each static data table type in a dictionary keyed by its Type and hands
 * these instances to the rest of the game. Initialize registers a fixed list of tables through
 * AddCollection. AddCollection creates each table and queues it for parsing without initializing
 * it. The queue is exposed through GetNeetParseDataQue for whatever drives loading. Tables that
 * are not registered are created and initialized the first time GetStaticData, or a typed
 * property, asks for them. A few properties also keep their instance in a field, and the stream
 * accessors pass through to a DataSerialize object.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LitJson;
using GFramework;

namespace GameData
{
    /// <summary>
    /// 这个类只是一个外部调用的接口。
    /// </summary>
    public class DataLayer : BaseLayer
    {
        public Action<string, float> progressBack { get; set; }

        /// <summary>
        /// Holds one instance per table type. AddCollection and GetStaticData both add entries
        /// here, so whichever runs first for a type decides whether that table is queued or
        /// initialized on the spot.
        /// </summary>
        public Dictionary<Type, DataBase> dictStaticData = new Dictionary<Type, DataBase>();

        /// <summary>
        /// Tables registered by AddCollection wait here in registration order. This class never
        /// dequeues them, so the order in RigisterCollection is the order the consumer of
        /// GetNeetParseDataQue sees.
        /// </summary>
        private Queue<DataBase> m_queNeedToParse;
        /// <summary>
        /// These fields hold cached references for the matching properties when
        /// OptimizationSwitch.cpu_cach is on. ClearData empties tables without replacing them, so
        /// the references stay valid after it runs.
        /// </summary>
        private EntityTempData _entityTempData;
        private SkillLevelTempData _skillLevelTplata;
        private SkillTemplateData _skillTplata;
        private GameConfigData _gameConfigData;
        private AttrExchangeData _attrExchangeData;
        /// <summary>
        /// Backs HasStreamData, GetStreamReader and GetStreamWriter. If it is set to null, those
        /// methods return false or null instead of throwing.
        /// </summary>
        public DataSerialize binerySerialize { get; set; }

        public DataLayer()
        {
            m_queNeedToParse = new Queue<DataBase>();
            binerySerialize = new DataSerialize();

        }
        #region Property
        /// <summary>
        /// Nothing in this class assigns it. RuleData.Initialize reads it, so it must be set before
        /// any table that reaches back through it is initialized.
        /// </summary>
        public static DataLayer Instance { get; set; }

        #endregion

        #region Implementation of BaseLayer

        /// <summary>
        /// The base runs first and the tables are registered after it, so the parse queue is only
        /// filled once Initialize has been called.
        /// </summary>
        public override bool Initialize()
        {
            base.Initialize();

            RigisterCollection();

            return true;
        }

        /// <summary>
        /// Only queues tables and does not initialize them. A type already fetched through
        /// GetStaticData before this runs is found in the dictionary, and it is neither replaced
        /// nor queued.
        /// </summary>
        public void RigisterCollection()
        {

           AddCollection<LanguageData>();
           AddCollection<LanguageXmlData>();
           AddCollection<NationResData>();
           AddCollection<PromptData>();
           AddCollection<SkillLevelTempData>();
           AddCollection<ScenarioData>();
           AddCollection<ScenarioPerformData>();
           AddCollection<SceneConfigData>();
           AddCollection<SceneDirInfoData>();
           AddCollection<Effectdata>();
           AddCollection<EntityTempData>();
           AddCollection<SkillTemplateData>();
           AddCollection<LooseData>();
           AddCollection<CommonData>();
           AddCollection<AttrExchangeData>();
            AddCollection<AudioData>();
            AddCollection<SoundData>();
            AddCollection<WwiseBankInfoData>();
           AddCollection<BuffTemplateData>();
           AddCollection<RuleData>();
           AddCollection<AvatarData>();
           AddCollection<CopyTipsData>();
           AddCollection<CopyLimitData>();
           AddCollection<BuddyStarData>();
           AddCollection<ResourcePositionsData>();
           AddCollection<ItemSourceData>();
           AddCollection<WingData>();
           AddCollection<GravityRatioData>();
           AddCollection<DelegateTaskData>();
           AddCollection<GrowthGuideData>();
           AddCollection<PlatformSdkData>();
           AddCollection<GameUseAtlasData>();
           AddCollection<DoorData>();
           AddCollection<AIParamData>();
           AddCollection<NpcModelData>();
           AddCollection<RegionData>();
           AddCollection<CitySceneData>();
           AddCollection<JumpData>();
			AddCollection<UISceneData>();
			AddCollection<CreateRoleData>();
			AddCollection<CopyWordData>();
            AddCollection<AbyssData>();
            AddCollection<PracticeCourtData>();
           AddCollection<GameConfigData>();
           AddCollection<RoleData>();
           AddCollection<GameSettingData>();
           AddCollection<BTBehaviorConfigData>();
           AddCollection<JalreRia.SevenDaysLoginData>();
           AddCollection<MoneyStoreTypeData>();
            AddCollection<FiveEleTalismanData>();
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        /// <summary>
        /// Returns the live queue, not a copy, so dequeuing from it changes what every later caller
        /// sees.
        /// </summary>
        public Queue<DataBase> GetNeetParseDataQue()
        {
            return m_queNeedToParse;
        }

        /// <summary>
        /// A type that is already present is returned as it is, so registering the same type twice
        /// queues it only once.
        /// </summary>
        public T AddCollection<T>() where T : StaticData, new()
        {
            DataBase value;

            if (!dictStaticData.TryGetValue(typeof(T), out value))
            {
                value = new T();
                dictStaticData.Add(typeof(T), value);
                m_queNeedToParse.Enqueue(value);
            }

            return value as T;
        }

        /// <summary>
        /// Unlike AddCollection, this initializes a newly created table at once and does not queue
        /// it. A table already present is returned without calling Initialize, even if it was
        /// registered and has not been parsed yet.
        /// </summary>
        public T GetStaticData<T>() where T : StaticData, new()
        {
            DataBase val;
            if (!dictStaticData.TryGetValue(typeof(T), out val))
            {
                val = new T();
                dictStaticData.Add(typeof(T), val);
                val.Initialize();
            }

            return val as T;
        }

        /// <summary>
        /// Creates nothing. A type that was never added yields null, and UpdateCollection treats
        /// that as nothing to update.
        /// </summary>
        public DataBase GetCollection<T>() where T : StaticData, new()
        {
            DataBase db = null;
            if (dictStaticData.TryGetValue(typeof(T), out db))
            {
                return db;
            }

            return null;
        }

        /// <summary>
        /// Passes the JSON to the table's UpdateData. If the type was never added, this does
        /// nothing and reports no error.
        /// </summary>
        public void UpdateCollection<T>(JsonData data) where T : StaticData, new()
        {
            DataBase sdb = GetCollection<T>();
            if (sdb != null)
                sdb.UpdateData(data);
        }

        /// <summary>
        /// Same as the JSON overload, but forwards an arbitrary object to UpdateData.
        /// </summary>
        public void UpdateCollection<T>(object data) where T : StaticData, new()
        {
            DataBase sdb = GetCollection<T>();
            if (sdb != null)
                sdb.UpdateData(data);
        }

        /// <summary>
        /// Clears the contents of every table but keeps the dictionary entries. Later lookups
        /// therefore get the same, now empty, instances, and GetStaticData will not run Initialize
        /// on them again.
        /// </summary>
        public void ClearData()
        {
            if (dictStaticData != null)
            {
                foreach (var data in dictStaticData.Values)
                {
                    if (data != null)
                    {
                        data.Clear();
                    }
                }
            }

        }

        /// <summary>
        /// Returns false rather than throwing when binerySerialize has been set to null.
        /// </summary>
        public bool HasStreamData()
        {
            if (binerySerialize != null)
            {
                return binerySerialize.HasData();
            }

            return false;
        }

        public BinaryReader GetStreamReader()
        {
            if (binerySerialize != null)
            {
                return binerySerialize.GetReader();
            }

            return null;
        }

        public BinaryWriter GetStreamWriter()
        {
            if (binerySerialize != null)
            {
                return binerySerialize.GetWriter();
            }

            return null;
        }

        #endregion

        #region Static Data

        /// <summary>
        /// Each plain property below goes through GetStaticData on every read. A type that is not
        /// in RigisterCollection is therefore created and initialized the first time its property
        /// is read.
        /// </summary>
        public AudioData audioData { get { return GetStaticData<AudioData>(); } }

        public SoundData soundData { get { return GetStaticData<SoundData>(); } }

        public WwiseBankInfoData wwiseBankInfoData { get { return GetStaticData<WwiseBankInfoData>(); } }

        public AbyssData abyssData { get { return GetStaticData<AbyssData>(); } }

        public PracticeCourtData practiceCourtData { get { return GetStaticData<PracticeCourtData>(); } }

        /// <summary>
        /// ItemTryoutData is not registered in RigisterCollection, so it is initialized on first
        /// read rather than queued for parsing.
        /// </summary>
        public ItemTryoutData itemTryoutData { get { return GetStaticData<ItemTryoutData>(); } }

        public RuleData ruleData { get { return GetStaticData<RuleData>(); } }

        public CopyItemDevData copyItemDevData { get { return GetStaticData<CopyItemDevData>(); } }

        public CopyLimitData copyLimitData { get { return GetStaticData<CopyLimitData>(); } }

        public CopyTipsData copyTipsData { get { return GetStaticData<CopyTipsData>(); } }

        public CopyWordData copyWordData { get { return GetStaticData<CopyWordData>(); } }

        public DoorData doorData { get { return GetStaticData<DoorData>(); } }

        public OfflinePkModuleData officePkMouduleData { get { return GetStaticData<OfflinePkModuleData>(); } }

        public CreateRoleData createRoleData { get { return GetStaticData<CreateRoleData>(); } }

        public ScenarioData scenarioData { get { return GetStaticData<ScenarioData>(); } }

        public ScenarioPerformData performData { get { return GetStaticData<ScenarioPerformData>(); } }

        public UISceneData uiSceneData { get { return GetStaticData<UISceneData>(); } }

        public SceneConfigData sceneConfigData { get { return GetStaticData<SceneConfigData>(); } }

        public CitySceneData citySceneData { get { return GetStaticData<CitySceneData>(); } }

        public JumpData jumpData { get { return GetStaticData<JumpData>(); } }

        public SceneDirInfoData sceneDirInfo { get { return GetStaticData<SceneDirInfoData>(); } }

        public AvatarData avaterData { get { return GetStaticData<AvatarData>(); } }

        public BuddyStarData buddyStartData { get { return GetStaticData<BuddyStarData>(); } }

        /// <summary>
        /// With OptimizationSwitch.cpu_cach off, every read does a dictionary lookup. With it on,
        /// the first result is kept in _entityTempData and reused. The field is filled on demand,
        /// so turning the switch on later still works.
        /// </summary>
        public EntityTempData entityTempData
        {
            get
            {
                if (!OptimizationSwitch.cpu_cach)
                    return GetStaticData<EntityTempData>();

                if (_entityTempData == null)
                    _entityTempData = GetStaticData<EntityTempData>();
                return _entityTempData;
            }
        }

        public NpcModelData npcModelData { get { return GetStaticData<NpcModelData>(); } }

        /// <summary>
        /// Follows the same switch-controlled caching as entityTempData, using _skillLevelTplata.
        /// </summary>
        public SkillLevelTempData skillLevelTplata
        {
            get
            {
                if (!OptimizationSwitch.cpu_cach)
                    return GetStaticData<SkillLevelTempData>();

                if (_skillLevelTplata == null)
                    _skillLevelTplata = GetStaticData<SkillLevelTempData>();
                return _skillLevelTplata;
            }
        }

        /// <summary>
        /// Follows the same switch-controlled caching as entityTempData, using _skillTplata.
        /// </summary>
        public SkillTemplateData skillTplata
        {
            get
            {
                if (!OptimizationSwitch.cpu_cach)
                    return GetStaticData<SkillTemplateData>();

                if (_skillTplata == null)
                    _skillTplata = GetStaticData<SkillTemplateData>();
                return _skillTplata;
            }
        }

        public CommonData commonData { get { return GetStaticData<CommonData>(); } }

        public GlobleData globalData { get { return GetStaticData<GlobleData>(); } }

        public GuideNewData guideNewData { get { return GetStaticData<GuideNewData>(); } }

        public ItemFilterModel itemFilterModel { get { return GetStaticData<ItemFilterModel>(); } }

        public ItemSourceData itemSourceData { get { return GetStaticData<ItemSourceData>(); } }

        public LanguageData languageData { get { return GetStaticData<LanguageData>(); } }

        public Effectdata effectData { get { return GetStaticData<Effectdata>(); } }

        public GameUseAtlasData gameUseAtlasData { get { return GetStaticData<GameUseAtlasData>(); } }

        public ResourselistData resListdata { get { return GetStaticData<ResourselistData>(); } }

        public CountryData countryData { get { return GetStaticData<CountryData>(); } }

        public LooseData looseData { get { return GetStaticData<LooseData>(); } }

        public MiscData miscData { get { return GetStaticData<MiscData>(); } }

        public PlatformSdkData platformSdkData { get { return GetStaticData<PlatformSdkData>(); } }

        public PromptData promptData { get { return GetStaticData<PromptData>(); } }

        public AccessoryTemplateData accessoryTplata { get { return GetStaticData<AccessoryTemplateData>(); } }

        public DesignationData designationData { get { return GetStaticData<DesignationData>(); } }

        public EquipTemplateData equipTplData { get { return GetStaticData<EquipTemplateData>(); } }

        public GuildTemplateData guildTplData { get { return GetStaticData<GuildTemplateData>(); } }

        public PkModuleData pkModuleData { get { return GetStaticData<PkModuleData>(); } }

        public PvmData pvmData { get { return GetStaticData<PvmData>(); } }

        public ResourcePositionsData resPositonData { get { return GetStaticData<ResourcePositionsData>(); } }

        public RewardData rewardData { get { return GetStaticData<RewardData>(); } }

        public TreasureShowData treasureShowData { get { return GetStaticData<TreasureShowData>(); } }

        public WingData wingData { get { return GetStaticData<WingData>(); } }

        public GravityRatioData gravityRatioData { get { return GetStaticData<GravityRatioData>(); } }

        public AIParamData aiParamData { get { return GetStaticData<AIParamData>(); } }

        /// <summary>
        /// Follows the same switch-controlled caching as entityTempData, using _gameConfigData.
        /// </summary>
        public GameConfigData gameConfigData
        {
            get
            {
                if (!OptimizationSwitch.cpu_cach)
                    return GetStaticData<GameConfigData>();

                if (_gameConfigData == null)
                    _gameConfigData = GetStaticData<GameConfigData>();
                return _gameConfigData;
            }
        }

        public AbilityData abilityData { get { return GetStaticData<AbilityData>(); } }

        public AuraData auraData { get { return GetStaticData<AuraData>(); } }

        public BuffTemplateData buffTemplateData { get { return GetStaticData<BuffTemplateData>(); } }

        public RunningHeroModuleData runningHeroData { get { return GetStaticData<RunningHeroModuleData>(); } }

        public MysteryData mysteryData { get { return GetStaticData<MysteryData>(); } }

        public LanguageXmlData languageXmlData { get { return GetStaticData<LanguageXmlData>(); } }

        public SystemOpenData systemOpenData { get { return GetStaticData<SystemOpenData>(); } }

        /// <summary>
        /// Unlike the other cached properties, this one ignores OptimizationSwitch.cpu_cach and
        /// always keeps the first instance in _attrExchangeData.
        /// </summary>
        public AttrExchangeData attrExchangeData
        {
            get
            {
                if (_attrExchangeData == null)
                    _attrExchangeData = GetStaticData<AttrExchangeData>();
                return _attrExchangeData;
            }
        }

        public GrowthGuideData growthGuideData { get { return GetStaticData<GrowthGuideData>(); } }

        public DelegateTaskData delegateTaskData { get { return GetStaticData<DelegateTaskData>(); } }

        public NationResData nationResData { get { return GetStaticData<NationResData>(); } }

        public EntityGroupData entityGroupData { get { return GetStaticData<EntityGroupData>(); } }

        public TowerData townerData { get { return GetStaticData<TowerData>(); } }

        public GemData gemData { get { return GetStaticData<GemData>(); } }

        public GuildChallConfigData guildChallConfigData { get { return GetStaticData<GuildChallConfigData>(); } }

        public BehaviorConfigData behaviorConfigData { get { return GetStaticData<BehaviorConfigData>(); } }

        public BTBehaviorConfigData btBehaviorConfigData { get { return GetStaticData<BTBehaviorConfigData>(); } }

        public MatchModuleData matchModuleData { get { return GetStaticData<MatchModuleData>(); } }

        public SevenDayDocumentData sevenDayDocumentData { get { return GetStaticData<SevenDayDocumentData>(); } }

        public MainViewData mainButtonData { get { return GetStaticData<MainViewData>(); } }

        public FreeFightData freeFightData { get { return GetStaticData<FreeFightData>(); } }

        public RegionData regionData { get { return GetStaticData<RegionData>(); } }

        public HeaderData headerData { get { return GetStaticData<HeaderData>(); } }

        public BuddyDropData buddyDropData { get { return GetStaticData<BuddyDropData>(); } }

        public CopyLevelData copyLevelData { get { return GetStaticData<CopyLevelData>(); } }

        public RoleData roleData { get { return GetStaticData<RoleData>(); } }

        public GameSettingData gameSettingData { get { return GetStaticData<GameSettingData>(); } }

        public JalreRia.SevenDaysLoginData sevenDaysLoginData { get { return GetStaticData<JalreRia.SevenDaysLoginData>(); } }

        public MoneyStoreTypeData moneyStoreTypeData { get { return GetStaticData<MoneyStoreTypeData>(); } }

        public FiveEleTalismanData fiveEleTalismanData { get { return GetStaticData<FiveEleTalismanData>(); } }

        public CollectionData collectionData { get { return GetStaticData<CollectionData>(); } }

        public HeroesWarData heroesWarData { get { return GetStaticData<HeroesWarData>(); } }

        #endregion
    }
}
