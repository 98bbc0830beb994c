/*
 * Shared constants used across the game: invalid-ID markers, update intervals, buff limits, camera
 * depths, effect IDs, skill slot indices, offsets for boss drops, and the key formats for player
 * preferences. Most of them are static readonly. The skill indices are const, so their values are
 * compiled into the assemblies that use them.
 */
namespace GameData
{ 
    public class GlobleDefine
    {
        /// <summary>
        /// Stands for "no network ID". It is a separate field from Invaild, although both equal -1.
        /// </summary>
        public static readonly int InValid_Net_ID = -1;
        public static readonly int Invaild = -1;
        public static readonly int SKL_INVALID = 0;
        public static readonly int City_Update_Interval = 10;       //千分之一秒单位
        public static readonly int City_Report_Interval = 15;
        public static readonly int City_Create_Entity_Interval = 2; //每帧允许创建多少个实体
        public static readonly int BUFF_INVALID = 0;                //无效的rageID
        public static readonly int MaxBuff = 5;                     //最大数目
        public static readonly int BuffUIShowCountMax = 99;         //Buff层数上限

        public static readonly int MaxViewRagePoint = 3;//界面"怒气点数"满条数量

        public static readonly int MATCHTYPE_INVALID = -1;           //无效的匹配模式ID
        public static readonly int MATCHSUBTYPE_INVALID = -1;        //无效的匹配子模式ID
        public static readonly int MaxSkillCount = 5;
        /// <summary>
        /// The camera depths go from -3 to 1, and this order decides which camera draws over which.
        /// </summary>
        public static readonly int UIForModelDepth = -3;
        public static readonly int MainCameraDepth = -2;
        public static readonly int OutSceneCameraDepth = -1;
        public static readonly int AssistCameraDepth = 0;
        public static readonly int UICameraDepth = 1;
        public static readonly string CritEffID = "EFF_beiji10";
        public static readonly string FrozenHitEffID = "EFF_zhouyu_bing_hit";
        public static readonly LVector3 InValid_BossDropPos = new LVector3(-1f,-1f,-1f);
        public static readonly int InValid_Batch_Index = -1;
        public static readonly string JobSprTitle = "zhiye_";
        public static readonly long StoryHeroGuid = 999999L;
        /// <summary>
        /// These four are const, so a change here reaches other assemblies only once they are
        /// rebuilt.
        /// </summary>
        public const int UniqeSkillIndex = 4;
        public const int ExplodeSkillIndex = 5;
        public const int FleeSkillIndex = 6;
        public const int UniteSkillIndex = 7;
        public static readonly int MaxGat = 2;

        /// <summary>
        /// There are 24 offsets, in three rings of eight. Each ring holds four points on the axes,
        /// such as (0,-4), (3,0), (0,4) and (-3,0), then four corners, such as (3,-4). The rings
        /// step out from 4 and 3, to 6 and 5, to 8 and 7. The entries are indexed by position, so
        /// reordering them changes where each drop lands.
        /// </summary>
        public static readonly Vector2_My[] bossDropPos = new Vector2_My[]
        {
            new Vector2_My(0, -4),
            new Vector2_My(3,0),
            new Vector2_My(0,4),
            new Vector2_My(-3,0),
            new Vector2_My(3,-4),
            new Vector2_My(3,4),
            new Vector2_My(-3,4),
            new Vector2_My(-3,-4),
            new Vector2_My(0,-6),
            new Vector2_My(5,0),
            new Vector2_My(0,6),
            new Vector2_My(-5,0),
            new Vector2_My(5,-6),
            new Vector2_My(5,6),
            new Vector2_My(-5,6),
            new Vector2_My(-5,-6),
            new Vector2_My(0,-8),
            new Vector2_My(7,0),
            new Vector2_My(0,8),
            new Vector2_My(-7,0),
            new Vector2_My(7,-8),
            new Vector2_My(7,8),
            new Vector2_My(-7,8),
            new Vector2_My(-7,-8),
        };

        //章魂技能怒气值 (章魂怒气120000)
        public static readonly int Soul_Rage_ID = 120000;


        public static readonly string ReviveCost = "ReviveCost";

        public static readonly string DiamondCost = "DiamondCost";
        
        public static readonly int EPSINON = 10;  //1毫米 处理浮点精度问题等
        
        //快速聊天
        public static readonly string  QuickMsg_PrefsID = "Chat_QuickCustom_{0}";
        //3v3快速聊天
        public static readonly string QuickMsg3v3_PrefsID = "Chat_3v3QuickCustom_{0}";
    }
}
