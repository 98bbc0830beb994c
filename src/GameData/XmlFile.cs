/*
 * A central list of resource-relative paths to the XML, text and template data used across the
 * game, exposed as static members of a struct with no instance state. The paths written as
 * get-only properties return the same literal on every access and cannot be reassigned. The public
 * static fields, by contrast, can be overwritten at run time, and every later reader sees the new
 * value. Language and LanguageUI are rebuilt from Config.LanguageLower on each read, so they
 * follow a change of language.
 */
using System;

namespace GameData
{
    public struct XmlFile
    {
        // 物品类型表
        public static string ItemLang { get { return "language/xml/ItemType_language.xml"; } }
        // 装备表
        public static string EquipLang { get { return "language/xml/Equip_language.xml"; } }
        // 属性表
        public static string AttrLang { get { return "language/xml/Attr_language.xml"; } }
        // 活动表
        public static string ActivityLang { get { return "language/xml/Activity_language.xml"; } }
        // 规则表
        public static string RuleLang { get { return "language/xml/Rule_language.xml"; } }
        // 加载界面提示
        public static string LoadingTips { get { return "language/xml/LoadingTips_language.xml"; } }
        //客户端提示背景图文本
        public static string PromptLang { get { return "language/xml/PromptData.xml"; } }

        /// <summary>
        /// BeHitMapPath and City are directory prefixes ending in '/', so a file name can be
        /// appended directly. SkillTempDir has no trailing slash.
        /// </summary>
        public static string BeHitMapPath = "behitmap/";//默认路径
        public static string ActingDef = "Battle/Entity/common/default_acting";//表现默认状态
        //behit缺省map
        public static string BeHitMapAirDef = "behitmap/default_air.xml";
        public static string BeHitMapGroundDef = "behitmap/default_ground.xml";
        public static string BeHitMapLayDef = "behitmap/default_lay.xml";
        public static string BeHitMapBounceDef = "behitmap/default_bounce.xml";
        public static string BeHitMapElementDef = "behitmap/default_element.xml";

        //世界广播
        public static string MobaBroadcast { get { return "language/xml/Moba_broadcast.xml"; } }

        public static string ScenarioDialog { get { return "Scenario/ScenarioDialog.xml"; } }        //剧情 - 旁白
        public static string ScenarioBubble { get { return "language/xml/BubbleTalk.xml"; } }        //剧情 - 泡泡语句
        
        public static string AudioList = "Common/AudioList.xml";
        public static string HaloFile = "Common/HaloType.xml";
        public static string EffectList = "Common/EffectList.xml";
        public static string LooseData = "Common/LooseData.xml";
        public static string ResList = "Common/Resourselist.xml";
        public static string HitSoundMap = "Common/HitCrackMap.xml";
		public static string SoundList = "Common/SoundList.xml";
        //界面音效
        public static string UIElementSound = "Common/UIElementSound.xml";
        //Scenario
        public static string Scenario = "Scenario/Scenario.xml";
        public static string ScenarioTrigger = "Scenario/ScenarioTrigger.xml";
        public static string ScenarioPerformance = "Scenario/ScenarioPerformance.xml";
        public static string ScenarioSceneConfig = "Scenario/ScenarioSceneConfig.xml";//过场动画表
        //view列举路径
        public static string ItemWeapon = "ItemTemplate/Item_weapon.xml";
        //(地图)
        public static string World = "Map/World.xml";
        public static string City = "Map/CityScene/";
        public static string SkillTempDir = "Battle";
        /// <summary>
        /// These are format templates: {0} and {1} must be filled through string.Format with two
        /// arguments before the path is usable.
        /// </summary>
        public static string CharacterSkillTempDir = "entity/character/{0}/skill/{1}";
        public static string CharacterActingDir = "battle/entity/character/{0}/acting/{1}";
        public static string VehicleActingDir = "battle/entity/vehicle/{0}/acting/{1}";
        public static string MissileTemp = "Common/MissileLaunch.xml";
        public static string VersionConfig = "Common/Version.txt";
        public static string BuddyRevise = "Common/BuddyRevise.xml";
        //alpha纹理移动
        public static string TwinkleData = "Common/Twinkle.xml";
        public static string LoadingTexture = "Common/LoadingConfig.xml";
        public static string ResourcePositions = "Common/resourcePositions.xml";
        public static string ItemSourcePath = "Common/ItemSource.xml";
        public static string PlatformSdkData = "Common/PlatformSdkData.xml";

        public static string LanguageSetting = "Common/LanguageSetting.xml";
        public static string AudioSetting = "Common/AudioSetting.xml";
        /// <summary>
        /// Built on each access with no caching, using the lower-case language folder name from
        /// Config.LanguageLower, for example a value "en" gives "language/en/language.txt".
        /// </summary>
        public static string Language { get { return string.Format("language/{0}/language.txt", Config.LanguageLower); } }
        public static string LanguageUI { get { return string.Format("language/{0}/language_ui.txt", Config.LanguageLower); } }

        public static string ExtraPackage = "Common/ExtraPackage.xml";
        public static string GameAtlasUse = "Common/Atlas_Common.xml";

        public static string VideoLang { get { return "language/xml/video_language.xml"; } }                    // 视频表

        /// <summary>
        /// Like ActingDef, these acting paths carry no file extension, unlike most entries here.
        /// </summary>
        public static string CommonSkillActingPath = "entity/character/commonskill/acting/commonskill_skill_acting";    //普通攻击从这边进
        public static string ItemSkillActingPath = "item/acting/itemskill_acting";                                      //生活技能这边进
        public static string PitSkillActingPath = "entity/pit/acting/pitskill_acting";

        public static string SoundBanksInfoPath = "Common/SoundbanksInfo.xml";

        public static string GameSettingPath = "Common/GameSettingOperationConfig.xml";
    }
}
