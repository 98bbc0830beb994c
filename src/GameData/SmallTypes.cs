/*
 * Collects small data types for audio, skill icons, animation settings, missile events, skill
 * tips, stage and settlement parameters, UI descriptions and monster batches. Most are plain field
 * holders. The structs expose a Clear property that returns a freshly built default value, and the
 * missile event classes parse a launch count from a string in their constructors. Only two types
 * reuse another member here: SkillTipParam.MakeSkillTip starts from Clear, and SGoAllData.Clear
 * reuses SGoData.Clear.
 */
using System.Collections.Generic;

namespace GameData
{ 
	//音乐音频文件数据
	public class AudioMusic : AudioResBase
	{
	}

    //普通音频文件数据
    public class AudioNormal : AudioResBase
    {
    }

	/// <summary>
	/// Fixed icon resource names for skill categories, held as readonly statics.
	/// </summary>
	public class SkillIconDefine
	{
		//破坏常量
		static public readonly string Skill_Icon_Destory = "01_an_po1";  //破坏
		
		//防守常量
		static public readonly string Skill_Icon_Defend = "01_an_po2"; //防守
	}

	//雪地子参数(英雄轨迹)
	public class XueDiZiParam
	{
		//初始位置
		public LVector3 P1;
		//最后位置
		public LVector3 P2;
		//目标位置
		public LVector3 P3;
		//当前位置
		public LVector3 P4;
	}

	public class DelayPlayActionSound
	{
		/// <summary>
		/// Defaults to an empty sound ID and no delay.
		/// </summary>
		public string strActionSoundID = string.Empty;
		public float fDelayActionSoundTime = 0.0f;
	}

    /// <summary>
    /// 动画数据结构.
    /// ==存放的是动画配置数据==
    /// </summary>
    public struct SGoData
    {
        /// <summary>
        /// 动画名
        /// </summary>
        public string strAniName;

        /// <summary>
        /// 播放速度系数
        /// </summary>
        public float fFrequency;

        /// <summary>
        /// The struct is built without new, so each field must be set before return; an empty name
        /// and a speed factor of 0 mark no animation.
        /// </summary>
        static public SGoData Clear
        {
            get
            {
                SGoData sData;
                sData.strAniName = "";
                sData.fFrequency = 0;
                return sData;
            }
        }
    }

    /// <summary>
    /// 动画数据总结构.
    /// === 是动画配置数据 ===
    /// </summary>
    public struct SGoAllData
    {
        /// <summary>
        /// 待机动画数据
        /// </summary>
        public SGoData m_dataIdle;

        /// <summary>
        /// 移动动画数据
        /// </summary>
        public SGoData m_dataWalk;

        /// <summary>
        /// 奔跑动画数据
        /// </summary>
        public SGoData m_dataRun;

        /// <summary>
        /// 跳跃动画数据
        /// </summary>
        public System.Collections.Generic.List<SGoData> m_listJump;

        /// <summary>
        /// m_listJump is null in the cleared value, so readers must check it before use.
        /// </summary>
        static public SGoAllData Clear
        {
            get
            {
                SGoAllData sData;
                sData.m_dataIdle = SGoData.Clear;
                sData.m_dataWalk = SGoData.Clear;
                sData.m_dataRun = SGoData.Clear;
                sData.m_listJump = null;
                return sData;
            }
        }
    };

    public class EventMissileDataBase
    {
        /// <summary>
        /// Set only by derived constructors, through the protected setter.
        /// </summary>
        public eMissileEvent eventType{ get; protected set; }
    }

    //弹道击中发射弹道

    public class EventMissileHitLaunch : EventMissileDataBase
    {
        public int missileTplId;
        public int launchCount{ get; private set; }
        /// <summary>
        /// A null, empty or non-numeric param leaves launchCount at 0, because TryParse fails
        /// without throwing; "3" gives 3. missileTplId is not set here and stays 0 until assigned.
        /// </summary>
        public EventMissileHitLaunch( string param)
        {
            eventType = eMissileEvent.HitLaunch;
            int count_ = 0;
            int.TryParse(param, out count_ );
            launchCount = count_;
        }
    }

    //弹道找到目标发射弹道

    public class EventMissileFindTargetLaunch : EventMissileDataBase
    {
        public int missileTplId;
        public int launchCount{ get; private set; }
        /// <summary>
        /// Parses the count the same way as EventMissileHitLaunch.
        /// </summary>
        public EventMissileFindTargetLaunch( string param)
        {
            eventType = eMissileEvent.FindTargetLaunch;
            int count_ = 0;
            int.TryParse( param, out count_ );
            launchCount = count_;
        }
    }

    public struct SkillTipParam
    {
        /// <summary>
        /// 提示类型
        /// </summary>
        public SkillCostTips tipType;
        /// <summary>
        /// Untyped extra data whose meaning depends on tipType.
        /// </summary>
        public object param;

        public static SkillTipParam Clear
        {
            get
            {
                SkillTipParam s;
                s.tipType = SkillCostTips.SCTS_None;
                s.param = null;
                return s;
            }
        }

        /// <summary>
        /// Starts from Clear, so any field not overwritten here keeps its default; only type and
        /// param are replaced, and param defaults to null.
        /// </summary>
        public static SkillTipParam MakeSkillTip(SkillCostTips type, object param=null)
        {
            SkillTipParam s = Clear;
            s.tipType = type;
            s.param = param;
            return s;
        }
    }

    /// <summary>
    /// Plain holder for stage selection values; nothing here fills its fields.
    /// </summary>
    public class sCopyUnit
    {
        public int nGroupID;
        public int nCopyID;
        public int nLevel;         //关卡层数
        public GameStateType type;   //游戏类型
        public MatchType MatchType;
        public int ChallengeCopyType;  //挑战副本类型
        public int trialId;
        public int abyssLevelId;
    }

    public struct sPVMParamInfo
    {
        public int nGroupTempID;
        public int nCopyTempID;
        public int nStageTempID;
        public string strName;
        public int nStageIndex;
        public LVector3 borthPoint;

		/// <summary>
		/// All fields must be assigned because the struct is declared without new; the default
		/// spawn point is LVector3.zero.
		/// </summary>
		public static sPVMParamInfo Clear
		{
			get{
				sPVMParamInfo s;
				s.nGroupTempID = 0;
				s.nCopyTempID = 0;
				s.nStageTempID = 0;
				s.strName = "";
				s.nStageIndex = 0;
                s.borthPoint = LVector3.zero;
				return s;
			}
		}
    }

    public class CommonSettlementParam
    {
        /// <summary>
        /// Defaults to a win with an empty stage name and end time 0.
        /// </summary>
        public bool bIsWin = true;
        public string strCopyName = "";
        public int nEndTime = 0;
    }

    public class FFSettlementParam
    {
        public RoomAngleOfView angleView;
        public MatchType type = MatchType.MTP_FreeFight_1v1;
        public int battleTime = 0;          //结算时间秒
        public int likeNum = 0;             //可点赞次数
        public eCampKind winCamp = eCampKind.CAMP_TEAM1;
        public eCampKind selfCamp = eCampKind.CAMP_TEAM1;
        /// <summary>
        /// Both teams start empty with capacity two and grow if more players are added.
        /// </summary>
        public System.Collections.Generic.List<FFSettlementPlayer> team_1 = new System.Collections.Generic.List<FFSettlementPlayer>(2);
        public System.Collections.Generic.List<FFSettlementPlayer> team_2 = new System.Collections.Generic.List<FFSettlementPlayer>(2);
    }

    public class FFSettlementPlayer
    {
        public bool isMvp = false;          //是否MVP
        public long playerId;
        public string sNickName;         //名字 
        public int headIcon;            //头像
        public eCampKind camp;              //阵营
        public int camp_pos;                //阵营位置
        public int max_combo_count;         //最大连击数
        public int max_combo_count_history; //最大连击数历史记录
        public int max_combo_damage;        //最大连击伤害
        public int max_combo_damage_history;//最大连击伤害历史记录
        public int remain_hp;               //剩余血量 
        public int remain_buddy_num;        //剩余伙伴数
        public int final_score;             //最终评分
    }

    /// <summary>
    /// Mode name keys held as readonly static strings.
    /// </summary>
    public class PVPDefine
    {
        //PVP模式
        public static readonly string strPracticeGame = "PracticeGame";         //训练赛
        public static readonly string strFree= "PVPModeFree";                   //自由赛
        public static readonly string strKof = "PVPModeKof";                    //车轮战
        public static readonly string strDota = "PVPModeDota";                  //5v5组队
    };

    //除小兵外怪物受到攻击后，受击的第一帧会出现红白闪烁，持续dura秒，延迟delay出现
    public class CRedWhiteEvent
    {
        public LColor color;
        public float fDura;
        public float fDelay;
    }
    /// <summary>
    /// UI text for one stage group; its fields start at their type defaults.
    /// </summary>
    public class stUIGroupDesInfo
    {
        // ---------------- begin ---------------
        public int nGroupID;  //分组的ID

        public string strGroupName;

        public string strDescript;
        // ---------------- end ---------------


    } //class stUIGroupDesInfo end

    /// <summary>
    /// UI text for one stage; strCopyName starts null while strDescript starts empty, so they need
    /// different checks.
    /// </summary>
    public class stUICopyDesInfo
    {
        // ---------------- begin ---------------
        public int nGroupID = 0;  //分组的ID
        public int nCopyID = 0;

        public string strCopyName = null;

        public string strDescript = "";
        // ---------------- end ---------------
    } //class stUICopyDesInfo end


    /// <summary>
    /// Groups three protocol messages for secret area scoring.
    /// </summary>
    public class SecretAreaScoreInfo
    {
        public protocol.MythicInfo mythic;
        public protocol.MythicScoreInfo mythicScoreInfo;
        public protocol.TeamScoreInfo teamScore;
    }
    public class BatchMonster
    {
        public Dictionary<int, ObjInfo> m_dictExistMons;
        public Dictionary<int, ObjInfo> m_dictMons;
        public ObjInfo objInfo;
        // 持续追怪的坑位
        public Dictionary<int, ObjInfo> DictPit;

        /// <summary>
        /// Creates every dictionary and the ObjInfo up front, so no field is null after
        /// construction; capacity 0 means storage is allocated on the first add.
        /// </summary>
        public BatchMonster()
        {
            m_dictExistMons = new Dictionary<int, ObjInfo>(0);
            m_dictMons = new Dictionary<int, ObjInfo>(0);
            objInfo = new ObjInfo();
            DictPit = new Dictionary<int, ObjInfo>(0);
        }
    }
}
