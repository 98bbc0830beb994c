/*
 * Gives each attribute an integer id, grouped in numeric bands by explicit values. Members without
 * a value count up by one from the member before. Many ids come as a family: a plain id, an _Lv
 * form 1000 higher and a Zong form 2000 higher. For example, Attr_Gongji is 1001, Attr_Gongji_Lv
 * is 2001 and Attr_Zong_Gongji is 3001. The five-element ids use the same layout in the 11000,
 * 12000 and 13000 bands. Declaration order is not numeric order, so to find a member's value,
 * count from the nearest explicit value above it.
 */
namespace GameData
{
	public enum AttrID
	{
		/// <summary>
		/// This is the only negative value. The enum's default of 0 matches no member, because
		/// numbering starts at Attr_Guid = 1.
		/// </summary>
		Attr_Invalid = -1,
		/// <summary>
		/// From here members count up without gaps, so Attr_TemplateID is 2 and Attr_Exp, the last
		/// of this run, is 95.
		/// </summary>
		Attr_Guid = 1,
		Attr_TemplateID,
		Attr_PinJie,
		Attr_Status,
		Attr_Fashion,
		Attr_Star,
		Attr_SmallStar,
		Attr_Level,
		Attr_Level_Exp,
		Attr_TierLevel,
		Attr_WingTemplateID,
		Attr_WingImproveLevel,
		Attr_WingStarLevel,
		Attr_WingHide,
		Attr_FashionHide,
		Attr_HeroType,
		Attr_EntityID,
		Attr_Name,
		Attr_ShadowAsset,
		Attr_WeaponLID,
		Attr_WeaponRID,
		Attr_SwopAudioID,
		Attr_SwopSoundID,
		Attr_SwopEffectID,
		Attr_HurtedVocID,
		Attr_HurtedEffID,
		Attr_DeathVocID,
		Attr_DeathEffID,
		Attr_BaseSpeedX,
		Attr_BaseSpeedZ,
		Attr_WalkSpeedX,
		Attr_WalkSpeedZ,
		Attr_JumpSpeed,
		Attr_JumpDown,
		Attr_JumpStayAirTime,
		Attr_JumpVocID,
		Attr_LieTime,
		Attr_KeepSlowDownTime,
		Attr_PhyAttack,
		Attr_Defence,
		Attr_WeapType,
		Attr_CanBeWallT,
		Attr_LayProtect,
		Attr_GroundProtect,
		Attr_CanBeHold,
		Attr_HitRecovery,
		Attr_AddProtectTime,
		Attr_NeedBeHitProtect,
		Attr_BeHitProtectCount,
		Attr_ProtectPoint,
		Attr_Sight,
		Attr_BlockNumX,
		Attr_BlockNumY,
		Attr_TriggerNumX,
		Attr_TriggerNumY,
		Attr_AttackDelay,
		Attr_PoseSkillID,
		Attr_IsPvmBoss,
		Attr_Icon,
		Attr_Icon_Atlas,
		Attr_HalfPic,
		Attr_HalfPic_Atlas,
		Attr_UpLevelExp,
		Attr_PVEAIKind,
		Attr_BerserkSkillID,
		Attr_BerserkEffID,
		Attr_BerserkEffHeight,
		Attr_BersetkEffScale,
		Attr_StandUpBuffID,
		Attr_Steady,
		Attr_BeHitNeedChangeFace,
		Attr_DeadForCommanderID,
		Attr_BehaviorID,
		Attr_StandUpProtect,
		Attr_PreJumpScale,
		Attr_RunPreJumpScale,
		Attr_GravityScaleUp,
		Attr_GravityScaleDown,
		Attr_KillScore,
		Attr_CanNotBeAttack,
		Attr_Pit_ActionKind,
		Attr_BeHitMaxCount,
		Attr_AttackWarning,
		Attr_Camp,
		Attr_Pit_HitResult,
		Attr_IdleTime,
		Attr_LifeTime,
		Attr_MonsterFollowMaster,
		Attr_SwopSkillSort,
		Attr_SwopInitCDTime,
		Attr_SwopMaxCDTime,
		Attr_SwopShareCDTime,
		Attr_SpecialAvatarId,
		Attr_SpecialWeponId,
		Attr_Exp,
		/// <summary>
		/// Jumps to 107, leaving 96 to 106 unnamed; Rouse is 108.
		/// </summary>
		Attr_Breakthrough = 107,
		Rouse,
		/// <summary>
		/// Att_Break_State is 113 and Attr_Break_Award is 114, and the next jump is to 500.
		/// </summary>
		Att_Break_State = 113,
		Attr_Break_Award,
		Attr_Break_Lilian = 500,
		/// <summary>
		/// Starts the 1000 band with Attr_Gongji 1001, Attr_Fangyu 1002 and Attr_Life 1003; no
		/// member is 1004.
		/// </summary>
		Attr_Gongji = 1001,
		Attr_Fangyu,
		Attr_Life,
		Attr_RageInit = 1005,
		Attr_EnergyInit,
		/// <summary>
		/// Runs without gaps from 1011 to Attr_DamageSteadyShield_Lv at 1029, and 1011 to 1026 have
		/// Zong forms 2000 higher, starting at 3011.
		/// </summary>
		Attr_Baoji = 1011,
		Attr_Baoji_Lv,
		Attr_Renxing,
		Attr_Renxing_Lv,
		Attr_Mingzhong,
		Attr_Mingzhong_Lv,
		Attr_Huibi,
		Attr_Huibi_Lv,
		Attr_Baoji_Hurt,
		Attr_Baoji_Hurt_Lv,
		Attr_BaojiHurtIgnor,
		Attr_BaojiHurtIgnor_Lv,
		Attr_ItemBaoji,
		Attr_ItemBaoji_Lv,
		Attr_ReduceDamage_Lv,
		Attr_ReduceDamage_Int,
		Attr_IgnoreFangyu,
		Attr_IgnoreFangyu_Lv,
		Attr_DamageSteadyShield_Lv,
		Attr_TowerAttack = 1035,
		Attr_TowerSkillAttack,
		/// <summary>
		/// Runs from 1200 to Attr_Fix_BrokenCloaking at 1205.
		/// </summary>
		Attr_AddSkillHurt = 1200,
		Attr_AddSkillHurt_Lv,
		Attr_Fix_RealDamage,
		Attr_Target_MaxLife_Lv_RealDamage,
		Attr_Fix_RealDamageIgnor,
		Attr_Fix_BrokenCloaking,
		/// <summary>
		/// Attr_DefinitelyHurt 1210 and Attr_DefinitelyHurtIgnor 1212 each have an _Lv form, at
		/// 2210 and 2212, and a Zong form, at 3210 and 3212.
		/// </summary>
		Attr_DefinitelyHurt = 1210,
		Attr_AddHurt_Lv,
		Attr_DefinitelyHurtIgnor,
		Attr_AddHurtIgnor_Lv,
		Attr_Rebound_Lv = 1222,
		/// <summary>
		/// Runs from 1225 to Attr_Skill_CDPercent at 1236: Attr_Skill_CD is 1229, and
		/// Attr_Skill1_CD to Attr_Skill6_CD are 1230 to 1235.
		/// </summary>
		Attr_ReboundIgnor_Lv = 1225,
		Attr_NorSuckBlood_Lv,
		Attr_SkillSuckBlood_Lv,
		Attr_CritSuckBlood_Lv,
		Attr_Skill_CD,
		Attr_Skill1_CD,
		Attr_Skill2_CD,
		Attr_Skill3_CD,
		Attr_Skill4_CD,
		Attr_Skill5_CD,
		Attr_Skill6_CD,
		Attr_Skill_CDPercent,
		/// <summary>
		/// Slot n in this run is 1239 + n, so Attr_Skill3_Expend is 1242.
		/// </summary>
		Attr_Skill1_Expend = 1240,
		Attr_Skill2_Expend,
		Attr_Skill3_Expend,
		Attr_Skill4_Expend,
		Attr_Skill5_Expend,
		Attr_Skill6_Expend,
		/// <summary>
		/// Runs from 1250 to 1257, and the Zone/Zong members at 3250 to 3256 sit 2000 above all of
		/// them except Attr_Energy_ReByScecond.
		/// </summary>
		Attr_Energy_MaxAdd = 1250,
		Attr_EnergyAddByPG,
		Attr_AttackSpeed_Lv,
		Attr_SkillSpeed_Lv,
		Attr_MoveSpeed_Lv,
		Attr_Jiangzhi,
		Attr_Yingzhi,
		Attr_Energy_ReByScecond,
		/// <summary>
		/// Slot n is 1259 + n here and 1269 + n in the AddLevel run below; the Zong forms add 2000
		/// to each.
		/// </summary>
		Attr_Skill1_AddDamageLv = 1260,
		Attr_Skill2_AddDamageLv,
		Attr_Skill3_AddDamageLv,
		Attr_Skill4_AddDamageLv,
		Attr_Skill5_AddDamageLv,
		Attr_Skill6_AddDamageLv,
		Attr_Skill1_AddLevel = 1270,
		Attr_Skill2_AddLevel,
		Attr_Skill3_AddLevel,
		Attr_Skill4_AddLevel,
		Attr_Skill5_AddLevel,
		Attr_Skill6_AddLevel,
		Attr_PitDamageIgnor_Lv = 1280,
		/// <summary>
		/// Runs from 1501 to 1504; no member of this enum is an _Lv or Zong form of these.
		/// </summary>
		Attr_Pvp_Confront_Ratio = 1501,
		Attr_Pve_Confront_Ratio,
		Attr_FinalAddHurt,
		Attr_FinalIgnoreHurt,
		/// <summary>
		/// These are the _Lv forms of 1001 to 1003, at 2001 to 2003.
		/// </summary>
		Attr_Gongji_Lv = 2001,
		Attr_Fangyu_Lv,
		Attr_life_Lv,
		Attr_Huifu_life_Lv = 2006,
		/// <summary>
		/// Each element damage level has its own explicit value, ten apart from 2101 to 2151.
		/// </summary>
		Attr_FireDamage_Lv = 2101,
		Attr_IceDamage_Lv = 2111,
		Attr_ThundDamage_Lv = 2121,
		Attr_BaneDamage_Lv = 2131,
		Attr_LightDamage_Lv = 2141,
		Attr_DarktDamage_Lv = 2151,
		Attr_DefinitelyHurt_Lv = 2210,
		Attr_DefinitelyHurtIgnor_Lv = 2212,
		Attr_Energy_MaxAdd_Lv = 2250,
		Attr_EnergyAddByPG_Lv,
		/// <summary>
		/// Its value is 2252, one past Attr_EnergyAddByPG_Lv.
		/// </summary>
		Attr_FightAttrMax,
		/// <summary>
		/// Zong band: 3001 to 3004. Attr_Zong_Tired at 3004 has no partner at 1004.
		/// </summary>
		Attr_Zong_Gongji = 3001,
		Attr_Zong_Fangyu,
		Attr_Zong_Life,
		Attr_Zong_Tired,
		Attr_Zong_Baoji = 3011,
		Attr_Zong_BaojiLv,
		Attr_Zong_Renxing,
		Attr_Zong_RenxingLv,
		Attr_Zong_Mingzhong,
		Attr_Zong_MingzhongLv,
		Attr_Zong_Huibi,
		Attr_Zong_HuibiLv,
		Attr_ZongBaoji_Hurt,
		Attr_ZongBaoji_Hurt_Lv,
		Attr_ZongBaojiHurtIgnor,
		Attr_ZongBaojiHurtIgnor_Lv,
		Attr_Zong_ItemBaoji,
		Attr_Zong_ItemBaojiLv,
		Attr_Zong_ReduceDamage_Lv,
		Attr_Zong_ReduceDamage_Int,
		Attr_Zong_TowerAttack = 3035,
		Attr_Zong_TowerSkillAttack,
		Attr_Zong_DefinitelyHurt = 3210,
		Attr_Zong_DefinitelyHurtIgnor = 3212,
		Attr_ZongRebound_Lv = 3222,
		Attr_ZongReboundIgnor_Lv = 3225,
		Attr_ZongNorSuckBlood_Lv,
		Attr_ZongSkillSuckBlood_Lv,
		Attr_ZongCritSuckBlood_Lv,
		/// <summary>
		/// Attr_Skill_ZongCD is 3229 and the slot forms are 3230 to 3235, each 2000 above its plain
		/// CD id.
		/// </summary>
		Attr_Skill_ZongCD,
		Attr_Skill1_ZongCD,
		Attr_Skill2_ZongCD,
		Attr_Skill3_ZongCD,
		Attr_Skill4_ZongCD,
		Attr_Skill5_ZongCD,
		Attr_Skill6_ZongCD,
		/// <summary>
		/// Set to 3239, which has no partner at 1239; slots 1 to 6 then take 3240 to 3245.
		/// </summary>
		Attr_Skill_ZongExpend = 3239,
		Attr_Skill1_ZongExpend,
		Attr_Skill2_ZongExpend,
		Attr_Skill3_ZongExpend,
		Attr_Skill4_ZongExpend,
		Attr_Skill5_ZongExpend,
		Attr_Skill6_ZongExpend,
		/// <summary>
		/// Runs from 3250 to 3256, each 2000 above the member at 1250 to 1256.
		/// </summary>
		Attr_Energy_ZoneMaxAdd = 3250,
		Attr_ZoneEnergyAddByPG,
		Attr_ZoneAttackSpeed_Lv,
		Attr_ZoneSkillSpeed_Lv,
		Attr_ZongMoveSpeed_Lv,
		Attr_ZoneJiangzhi,
		Attr_ZoneYingzhi,
		/// <summary>
		/// Set to 3258, with no partner at 1258; 3257 is unnamed.
		/// </summary>
		Attr_ZongHealPercent = 3258,
		Attr_Skill1_ZongAddDamageLv = 3260,
		Attr_Skill2_ZongAddDamageLv,
		Attr_Skill3_ZongAddDamageLv,
		Attr_Skill4_ZongAddDamageLv,
		Attr_Skill5_ZongAddDamageLv,
		Attr_Skill6_ZongAddDamageLv,
		Attr_Skill1_ZongAddLevel = 3270,
		Attr_Skill2_ZongAddLevel,
		Attr_Skill3_ZongAddLevel,
		Attr_Skill4_ZongAddLevel,
		Attr_Skill5_ZongAddLevel,
		Attr_Skill6_ZongAddLevel,
		Attr_ZongPitDamageIgnor_Lv = 3280,
		/// <summary>
		/// From here values drop back into earlier bands, so declaration order no longer matches
		/// numeric order. 1166, 2166 and 3166 form one family.
		/// </summary>
		Attr_CollectEnergyVel = 1166,
		Attr_CollectEnergyVel_Lv = 2166,
		Attr_CollectEnergyVel_Zong = 3166,
		Attr_FullEnergyKeepTime = 1168,
		Attr_FullEnergyKeepTime_Lv = 2168,
		Attr_FullEnergyKeepTime_Zong = 3168,
		/// <summary>
		/// 1171 stands alone, with no _Lv or Zong form.
		/// </summary>
		nUpEnergyRemainNum = 1171,
		/// <summary>
		/// 1167, 2167 and 3167 form another family. Like 1166, 1168 and 1171, it falls in the gap
		/// between 1036 and 1200, so no values clash.
		/// </summary>
		Attr_NotFullEnergyDropVel = 1167,
		Attr_NotFullEnergyDropVel_Lv = 2167,
		Attr_NotFullEnergyDropVel_Zong = 3167,
		/// <summary>
		/// These pairs fill gaps between 2154 and 2165, after Attr_DarktDamage_Lv at 2151, and none
		/// of them repeats a value.
		/// </summary>
		Attr_AddSmallSkill_Lv = 2154,
		Attr_DefSmallSkill_Lv = 2155,
		Attr_AddNormalSkill_Lv = 2160,
		Attr_DefNormalSkill_Lv = 2161,
		Attr_AddBigSkill_Lv = 2156,
		Attr_DefBigSkill_Lv = 2157,
		Attr_AddMagicItemDamage_Lv = 2162,
		Attr_DefMagicItemDamage_Lv = 2163,
		Attr_AddDamage_Lv = 2164,
		Attr_DefDamage_Lv = 2165,
		/// <summary>
		/// Attr_CurLife is 3503, then Attr_CurTired 3504, Attr_CurEnergy 3505 and Attr_MaxEnergy
		/// 3506.
		/// </summary>
		Attr_CurLife = 3503,
		Attr_CurTired,
		Attr_CurEnergy,
		Attr_MaxEnergy,
		Attr_BaseFight = 3998,
		Attr_Fight = 3999,
		/// <summary>
		/// Slot n is 4101 + n here and 4121 + n in the percent run below.
		/// </summary>
		Attr_Skill_ZongCDPercent = 4101,
		Attr_Skill1_ZongCDPercent,
		Attr_Skill2_ZongCDPercent,
		Attr_Skill3_ZongCDPercent,
		Attr_Skill4_ZongCDPercent,
		Attr_Skill5_ZongCDPercent,
		Attr_Skill6_ZongCDPercent,
		Attr_Skill_ZongExpendPercent = 4121,
		Attr_Skill1_ZongExpendPercent,
		Attr_Skill2_ZongExpendPercent,
		Attr_Skill3_ZongExpendPercent,
		Attr_Skill4_ZongExpendPercent,
		Attr_Skill5_ZongExpendPercent,
		Attr_Skill6_ZongExpendPercent,
		/// <summary>
		/// Attr_Skill_RageCost is 4130 and Attr_Skill_EnergyCost is 4131.
		/// </summary>
		Attr_Skill_RageCost = 4130,
		Attr_Skill_EnergyCost,
		Attr_Energy_MaxAdd_ZongLv = 4250,
		Attr_EnergyAddByPG_ZongLv,
		/// <summary>
		/// Runs from 5003 to Attr_Buff_Shrink at 5016. The explicit 5017 that follows is the same
		/// value that counting on would give.
		/// </summary>
		Attr_Buff_BaseAttr = 5003,
		Attr_Buff_FreezeMovement,
		Attr_Buff_MakeSteady,
		Attr_Buff_MakeDizzy,
		Attr_Buff_MakeSilence,
		Attr_Buff_MakeConfuse,
		Attr_Buff_MakeScale,
		Attr_Buff_ChangeSpeed,
		Attr_Buff_ForceWalk,
		Attr_Buff_Hypnotism,
		Attr_Buff_Invisible,
		Attr_Buff_TaiQingDanJing,
		Attr_Buff_TrappedForHelp,
		Attr_Buff_Shrink,
		Attr_Buff_SufferedPhsicalAddHp = 5017,
		Attr_Buff_SufferedDamageAddHp,
		/// <summary>
		/// Runs from 5050 to Attr_Buff_Berserk at 5069. Attr_Buff_Shield_MaxHP's explicit 5070
		/// again equals the next count, and that run ends at Attr_Buff_DecreaseSkillCD at 5084.
		/// </summary>
		Attr_Buff_DamagePerSecond = 5050,
		Attr_Buff_RedoHPPerSecond,
		Attr_Buff_RedoMPPerSecond,
		Attr_Buff_DonotDie,
		Attr_Buff_RedoMaxHPPercentSec,
		Attr_Buff_RedoMaxMPPercentSec,
		Attr_Buff_MakeGod,
		Attr_Buff_DamageMaxHPPercentSec,
		Attr_Buff_RedoRagePerSecond,
		Attr_Buff_RedoMaxRagePercentSec,
		Attr_Buff_RedoCurRagePercentSec,
		Attr_Buff_RedoCurHPPercentSec,
		Attr_Buff_RedoCurMPPercentSec,
		Attr_Buff_DamageCurHPPercentSec,
		Attr_Buff_ZongDamagePercentSec,
		Attr_Buff_UseSkillAddBuff,
		Attr_Buff_UseSkillEndCD,
		Attr_Buff_UseSkillRecoverEnergy,
		Attr_Buff_UnDead,
		Attr_Buff_Berserk,
		Attr_Buff_Shield_MaxHP = 5070,
		Attr_Buff_Shield_CD,
		Attr_Buff_Shield_Bomb,
		Attr_Buff_Curse,
		Attr_Buff_HitBuffEnemy,
		Attr_Buff_OilFire,
		Attr_Buff_HitOtherLaunchMissile,
		Attr_Buff_Frost,
		Attr_Buff_EnhanceHurricane,
		Attr_Buff_DebuffDamageIgnor,
		Attr_Buff_DebuffExit_AddBuff,
		Attr_Buff_DMG_FinalDamagePercentPerSec,
		Attr_Buff_ResistBuffByType,
		Atrr_Buff_ImmuneSkillAttack,
		Attr_Buff_DecreaseSkillCD,
		/// <summary>
		/// After this come single jumps: 5090, then 5100 and 5101, 5174, 5212 to 5216, 5400, 5500,
		/// 6000 and 10000.
		/// </summary>
		Attr_Buff_AttackRefreshDuration = 5090,
		Attr_Buff_TimesCountEnd = 5100,
		Attr_Buff_AttrChangeTrigger,
		Attr_Buff_HitBuffEnemy_BySkillKind = 5174,
		Attr_Buff_BuffRemove = 5212,
		Attr_Buff_SkillCDCostReduce,
		Attr_Buff_ExChangeAttribute,
		Attr_Buff_AddCollectEnergy,
		Attr_Buff_AddCollectEnergyPerTick,
		Attr_Buff_DontAir = 5400,
		Attr_YingzhiRate = 5500,
		Attr_SkillAbility = 6000,
		Attr_NotDamage = 10000,
		/// <summary>
		/// Runs from Attr_Quality 10003 to Attr_Type 10009; 10010 to 10013 are unnamed before
		/// Attr_MaxLevel at 10014.
		/// </summary>
		Attr_Quality = 10003,
		Attr_Inner_Quality,
		Attr_Job,
		Attr_Sex,
		Attr_Power,
		Attr_Fightscore,
		Attr_Type,
		Attr_MaxLevel = 10014,
		/// <summary>
		/// Entry n of each five-element run is base + n, so Attr_Fire_Attack is 11004,
		/// Attr_Fire_AttackLv is 12004 and Attr_Zong_Fire_Attack is 13004.
		/// </summary>
		Attr_Metal_Attack = 11001,
		Attr_Wood_Attack,
		Attr_Water_Attack,
		Attr_Fire_Attack,
		Attr_Earth_Attack,
		Attr_AllFive_Attack,
		Attr_Metal_AttackLv = 12001,
		Attr_Wood_AttackLv,
		Attr_Water_AttackLv,
		Attr_Fire_AttackLv,
		Attr_Earth_AttackLv,
		Attr_AllFive_AttackLv,
		/// <summary>
		/// Starts at 11010 so that Null comes before the five elements, which makes
		/// Attr_Fire_DamageLv 11014.
		/// </summary>
		Attr_Null_DamageLv = 11010,
		Attr_Metal_DamageLv,
		Attr_Wood_DamageLv,
		Attr_Water_DamageLv,
		Attr_Fire_DamageLv,
		Attr_Earth_DamageLv,
		Attr_AllFive_DamageLv,
		Attr_Zong_Metal_Attack = 13001,
		Attr_Zong_Wood_Attack,
		Attr_Zong_Water_Attack,
		Attr_Zong_Fire_Attack,
		Attr_Zong_Earth_Attack,
		Attr_Zong_AllFive_Attack,
		/// <summary>
		/// The defense runs sit 20 above the attack runs: Attr_Metal_Defense is 11021, its Lv form
		/// 12021 and its Zong form 13021.
		/// </summary>
		Attr_Metal_Defense = 11021,
		Attr_Wood_Defense,
		Attr_Water_Defense,
		Attr_Fire_Defense,
		Attr_Earth_Defense,
		Attr_AllFive_Defense,
		Attr_Metal_DefenseLv = 12021,
		Attr_Wood_DefenseLv,
		Attr_Water_DefenseLv,
		Attr_Fire_DefenseLv,
		Attr_Earth_DefenseLv,
		Attr_AllFive_DefenseLv,
		/// <summary>
		/// Sits 20 above the damage-level run, from 11030 to 11036.
		/// </summary>
		Attr_Null_DamageIgnoreLv = 11030,
		Attr_Metal_DamageIgnoreLv,
		Attr_Wood_DamageIgnoreLv,
		Attr_Water_DamageIgnoreLv,
		Attr_Fire_DamageIgnoreLv,
		Attr_Earth_DamageIgnoreLv,
		Attr_AllFive_DamageIgnoreLv,
		Attr_Zong_Metal_Defense = 13021,
		Attr_Zong_Wood_Defense,
		Attr_Zong_Water_Defense,
		Attr_Zong_Fire_Defense,
		Attr_Zong_Earth_Defense,
		Attr_Zong_AllFive_Defense,
		/// <summary>
		/// Runs from 20001 to 20006.
		/// </summary>
		Attr_Buddy_Bag1 = 20001,
		Attr_Buddy_Bag2,
		Attr_Buddy_Wq,
		Attr_Buddy_KaiJia,
		Attr_Buddy_HuTui,
		Attr_Buddy_Xuezi,
		/// <summary>
		/// Attr_Final_DamageIgnor is 21000 and Attr_FiveShield_DamageReduce is 21001.
		/// </summary>
		Attr_Final_DamageIgnor = 21000,
		Attr_FiveShield_DamageReduce = 21001,
		/// <summary>
		/// Resonance attributes run from e_sealstrong up to but not including chartsecondclass
		/// (GuildInfoStruct). Neither id is in this table; both values are placeholders, not known ones.
		/// </summary>
		e_sealstrong = 22001,
		chartsecondclass = 23001,
		Attr_AddEquipGongji = 31001,
		/// <summary>
		/// At 31002 it is one above Attr_AddEquipGongji and the largest value in the enum.
		/// </summary>
		Attr_Max = 31002
	}
}
