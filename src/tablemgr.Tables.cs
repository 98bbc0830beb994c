/*
 * Creates and holds the table objects a tablemgr works with. Each public field gets its own object
 * of a Tableload type, built by a field initializer through a parameterless constructor. All of
 * them therefore exist as soon as a tablemgr is constructed, before any constructor body of the
 * class runs. The fields are instance members, not static, so each tablemgr owns a separate set,
 * and data put into one instance's tables is not reachable through another. Two regions group the
 * fields for the editor only. The file ends with three private fields, two integers and a flag,
 * that only tablemgr's own members can touch.
 */
using Tableload;


/// <summary>
/// 表格管理 负责表格数据的读取
///加载结构体tbl
///加载静态表tbls
///加载动态表tbld
/// 负责表格数据的校验
/// </summary>

public partial class tablemgr
{
    #region tbll
    /// <summary>
    /// C# runs the field initializers of this file from top to bottom, in the order written, and
    /// all of them before the tablemgr constructor body. C# does not fix the order between
    /// initializers in different partial files of this class. A table created here must therefore
    /// not count on a tablemgr field from another file having been set first, nor the reverse.
    /// </summary>
    public Tableload.CTblCopyTips g_oTblCopyTips = new Tableload.CTblCopyTips();

    /// <summary>
    /// The field is public and not readonly, so any code that can reach the tablemgr may assign a
    /// different object to it. Every later read of the field, from any caller, sees the new object.
    /// Swapping a table is a plain assignment, and the initializer only decides what the field
    /// holds until that happens.
    /// </summary>
    public Tableload.CTblArea g_oTblArea = new Tableload.CTblArea();

    /// <summary>
    /// Each Tableload type used in these initializers needs an accessible parameterless
    /// constructor; a field for a type without one does not compile. If one of these constructors
    /// throws, the exception leaves the tablemgr creation itself, no tablemgr instance is handed
    /// back, and initializers written after the failing one in this file never run.
    /// </summary>
    public Tableload.CTblSceneGroundMove g_oTblSceneGroundMove = new Tableload.CTblSceneGroundMove();

    public Tableload.CTblPracticleConfig g_oTblPracticleConfig = new Tableload.CTblPracticleConfig();

    /// <summary>
    /// Every initializer here calls new for its own field, so right after construction no two
    /// fields share one object. This holds even for tables whose names look related, such as this
    /// one and g_oTblPracticleConfig above. Work done on one table object does not show up in
    /// another unless code elsewhere assigns one field from another.
    /// </summary>
    public Tableload.CTblPracticeCourtMonsterLv g_oTblPracticeCourtMonsterLv = new Tableload.CTblPracticeCourtMonsterLv();

    public Tableload.CTblJumpConfig g_oTblJumpConfig = new Tableload.CTblJumpConfig();

    public Tableload.CTblRoomPos g_oTblRoomPos = new Tableload.CTblRoomPos();

    /// <summary>
    /// Because these are instance fields, creating a second tablemgr runs every one of these
    /// constructors again and yields a second, independent set of tables. Whatever was put into the
    /// first instance's tables is absent from the second. Code that needs one shared set must keep
    /// using a single tablemgr object rather than constructing new ones.
    /// </summary>
    public Tableload.CTblFightMap g_oTblFightMap = new Tableload.CTblFightMap();

    public Tableload.CTblFightType g_oTblFightType = new Tableload.CTblFightType();

    public Tableload.CTblComboScoreRatio g_oTblComboScoreRatio = new Tableload.CTblComboScoreRatio();

    /// <summary>
    /// After construction this field is not null, because its initializer has just assigned a new
    /// object. Being public and writable, it can still be set to null by outside code. Member
    /// access through a null field then throws a NullReferenceException at the point of use, not at
    /// the assignment.
    /// </summary>
    public Tableload.CTblCopy g_oTblCopy = new Tableload.CTblCopy();

    public Tableload.CTblItemSource g_oTblItemSource = new Tableload.CTblItemSource();

    public Tableload.CTblBossDrop g_oTblBossDrop = new Tableload.CTblBossDrop();

    public Tableload.CTblItemTypeUse g_oTblItemTypeUse = new Tableload.CTblItemTypeUse();

    public Tableload.CTblItemGet g_oTblItemGet = new Tableload.CTblItemGet();

    public Tableload.CTblStore g_oTblStore = new Tableload.CTblStore();

    /// <summary>
    /// Fields here are named by putting g_o in front of the type name without its leading C;
    /// g_oTblStoreTask comes from CTblStoreTask. Following that pattern when adding a table keeps a
    /// type and its field findable from each other with a single text search.
    /// </summary>
    public Tableload.CTblStoreTask g_oTblStoreTask = new Tableload.CTblStoreTask();

    public Tableload.CTblServiceActivity g_oTblServiceActivity = new Tableload.CTblServiceActivity();

    public Tableload.CTblPlaceEntity g_oTblPlaceEntity = new Tableload.CTblPlaceEntity();

    public Tableload.CTblDropPrize g_oTblDropPrize = new Tableload.CTblDropPrize();

    public Tableload.CTblPrize g_oTblPrize = new Tableload.CTblPrize();
    /// <summary>
    /// These five fields stand without blank lines between them, unlike most others. Spacing has no
    /// effect on the compiled class. Only their textual position matters, because it sets when each
    /// initializer runs among the rest in this file.
    /// </summary>
    public Tableload.CTblMasterJewelryRefine g_oTblMasterJewelryRefine = new Tableload.CTblMasterJewelryRefine();
    public Tableload.CTblMasterJewelry g_oTblMasterJewelry = new Tableload.CTblMasterJewelry();
    public Tableload.CTblMasterJewelryYf g_oTblMasterJewelryYf = new Tableload.CTblMasterJewelryYf();
    public Tableload.CTblChest g_oTblChest = new Tableload.CTblChest();
    public Tableload.CTblItem g_oTblItem = new Tableload.CTblItem();

    public Tableload.CTblGameConfig g_oTblGameConfig = new Tableload.CTblGameConfig();

    public Tableload.CTblGameEvent g_oTblGameEvent = new Tableload.CTblGameEvent();

    public Tableload.CTblGravityRatio g_oTblGravityRatio = new Tableload.CTblGravityRatio();

    public Tableload.CTblSkillLevel g_oTblSkillLevel = new Tableload.CTblSkillLevel();


    /// <summary>
    /// g_oTblSkillLevelPvp and g_oTblSkillLevel above hold objects of two distinct types, each
    /// created by its own initializer. Assigning or changing one leaves the other as it was, so
    /// code that wants both kept in step has to update both fields itself.
    /// </summary>
    public Tableload.CTblSkillLevelPvp g_oTblSkillLevelPvp = new Tableload.CTblSkillLevelPvp();

    public Tableload.CTblSkillCharge g_oTblSkillCharge = new Tableload.CTblSkillCharge();

    public Tableload.CTblSkillHurtRatio g_oTblSkillHurtRatio = new Tableload.CTblSkillHurtRatio();

    public Tableload.CTblAvatar g_oTblAvatar = new Tableload.CTblAvatar();

    public Tableload.CTblFigure g_oTblFigure = new Tableload.CTblFigure();

    public Tableload.CTblTown g_oTblTown = new Tableload.CTblTown();

    public Tableload.CTblJumpPoint g_oTblJumpPoint = new Tableload.CTblJumpPoint();

    public Tableload.CTblTownNpc g_oTblTownNpc = new Tableload.CTblTownNpc();

    public Tableload.CTblCreateRole g_oTblCreateRole = new Tableload.CTblCreateRole();

    public Tableload.CTblTownNpcMenu g_oTblTownNpcMenu = new Tableload.CTblTownNpcMenu();

    public Tableload.CTblBuddy g_oTblBuddy = new Tableload.CTblBuddy();

    public Tableload.CTblBuddyEnergy g_oTblBuddyEnergy = new Tableload.CTblBuddyEnergy();

    public Tableload.CTblBuddyTSports g_oTblBuddyTSports = new Tableload.CTblBuddyTSports();

    public Tableload.CTblBuddyFreeFight g_oTblBuddyFreeFight = new Tableload.CTblBuddyFreeFight();

    public Tableload.CTblBuddyFreeFight2v2 g_oTblBuddyFreeFight2v2 = new Tableload.CTblBuddyFreeFight2v2();

    public Tableload.CTblElement g_oTblElement = new Tableload.CTblElement();

    public Tableload.CTblBlood g_oTblBlood = new Tableload.CTblBlood();

    public Tableload.CTblBuddySj g_oTblBuddySj = new Tableload.CTblBuddySj();

    public Tableload.CTblBuddyStar g_oTblBuddyStar = new Tableload.CTblBuddyStar();

    public Tableload.CTblBuddyTalent g_oTblBuddyTalent = new Tableload.CTblBuddyTalent();

    public Tableload.CTblGroup g_oTblGroup = new Tableload.CTblGroup();

    public Tableload.CTblStage g_oTblStage = new Tableload.CTblStage();

    public Tableload.CTblNpc g_oTblNpc = new Tableload.CTblNpc();

    public Tableload.CTblModel g_oTblModel = new Tableload.CTblModel();

    public Tableload.CTblCopyItem g_oTblCopyItem = new Tableload.CTblCopyItem();

    /// <summary>
    /// The three gate item fields here are declared back to back and initialized in this order:
    /// intensify, star, fight score. Inserting a new field between them moves its constructor call
    /// into that position in the initialization sequence, ahead of every field written after it.
    /// </summary>
    public Tableload.CTblGateItemIntensify g_oTblGateItemIntensify = new Tableload.CTblGateItemIntensify();
    public Tableload.CTblGateItemStar g_oTblGateItemStar = new Tableload.CTblGateItemStar();
    public Tableload.CTblGateItemFightScore g_oTblGateItemFightScore = new Tableload.CTblGateItemFightScore();

    public Tableload.CTblGuideTrigger g_oTblGuideTrigger = new Tableload.CTblGuideTrigger();

    public Tableload.CTblGuideStep g_oTblGuideStep = new Tableload.CTblGuideStep();

    public Tableload.CTblGuideSerial g_oTblGuideSerial = new Tableload.CTblGuideSerial();

    public Tableload.CTblGuildAuthority g_oTblGuildAuthority = new Tableload.CTblGuildAuthority();

    public Tableload.CTblGuildChallenge g_oTblGuildChallenge = new Tableload.CTblGuildChallenge();

    public Tableload.CTblGuildChallengeConfig g_oTblGuildChallengeConfig = new Tableload.CTblGuildChallengeConfig();

    public Tableload.CTblGuildChallengeCopy g_oTblGuildChallengeCopy = new Tableload.CTblGuildChallengeCopy();

    public Tableload.CTblGuildDonate g_oTblGuildDonate = new Tableload.CTblGuildDonate();

    public Tableload.CTblGuildDonateLevel g_oTblGuildDonateLevel = new Tableload.CTblGuildDonateLevel();

    public Tableload.CTblGuildStoreLevel g_oTblGuildStoreLevel = new Tableload.CTblGuildStoreLevel();

    public Tableload.CTblGuildCampLevel g_oTblGuildCampLevel = new Tableload.CTblGuildCampLevel();

    public Tableload.CTblGuildIcon g_oTblGuildIcon = new Tableload.CTblGuildIcon();

    public Tableload.CTblGuildLevel g_oTblGuildLevel = new Tableload.CTblGuildLevel();

    public Tableload.CTblGuildNotice g_oTblGuildNotice = new Tableload.CTblGuildNotice();

    public Tableload.CTblGuildPlayerSkillLevel g_oTblGuildPlayerSkillLevel = new Tableload.CTblGuildPlayerSkillLevel();

    public Tableload.CTblGuildSkillLevel g_oTblGuildSkillLevel = new Tableload.CTblGuildSkillLevel();

    public Tableload.CTblGuildTech g_oTblGuildTech = new Tableload.CTblGuildTech();

    public Tableload.CTblGuildPkScoreReward g_oTblGuildPkScoreReward = new Tableload.CTblGuildPkScoreReward();

    public Tableload.CTblGuildPkInspire g_oTblGuildPkInspire = new Tableload.CTblGuildPkInspire();

    public Tableload.CTblGuildPkFinalReward g_oTblGuildPkFinalReward = new Tableload.CTblGuildPkFinalReward();

    public Tableload.CTblGuildPkBattleOrder g_oTblGuildPkBattleOrder = new Tableload.CTblGuildPkBattleOrder();

    public Tableload.CTblGuildPkJudge g_oTblGuildPkJudge = new Tableload.CTblGuildPkJudge();

    public Tableload.CTblGuildQuitTimes g_oTblGuildQuitTimes = new Tableload.CTblGuildQuitTimes();

    public Tableload.CTblGuildDamageRewardLimit g_oTblGuildDamageRewardLimit = new Tableload.CTblGuildDamageRewardLimit();

    /// <summary>
    /// Callers use these members as plain fields. Turning one into a property changes how other
    /// code binds to it: any use that passes the field by ref or out stops compiling, and already
    /// built assemblies that read it as a field need to be rebuilt.
    /// </summary>
    public Tableload.CTblPlayerLevel g_oTblPlayerLevel = new Tableload.CTblPlayerLevel();

    public Tableload.CTblStepGuide g_oTblStepGuide = new Tableload.CTblStepGuide();

    public Tableload.CTblUISceneConfig g_oTblUISceneConfig = new Tableload.CTblUISceneConfig();

    public Tableload.CTblTempBroken g_oTblTempBroken = new Tableload.CTblTempBroken();

    public Tableload.CTblTempDroped g_oTblTempDroped = new Tableload.CTblTempDroped();

    public Tableload.CTblTempJumpPoint g_oTblTempJumpPoint = new Tableload.CTblTempJumpPoint();

    public Tableload.CTblTempPit g_oTblTempPit = new Tableload.CTblTempPit();

    public Tableload.CTblWorldDrop g_oTblWorldDrop = new Tableload.CTblWorldDrop();

    public Tableload.CTblAI g_oTblAI = new Tableload.CTblAI();

    public Tableload.CTblBerserk g_oTblBerserk = new Tableload.CTblBerserk();

    public Tableload.CTblArmor g_oTblArmor = new Tableload.CTblArmor();

    public Tableload.CTblVIP g_oTblVIP = new Tableload.CTblVIP();

    public Tableload.CTblVIPWeal g_oTblVIPWeal = new Tableload.CTblVIPWeal();

    public Tableload.CTblBehavior g_oTblBehavior = new Tableload.CTblBehavior();

    public Tableload.CTblBTBehavior g_oTblBTBehavior = new Tableload.CTblBTBehavior();

    public Tableload.CTblError g_oTblError = new Tableload.CTblError();

    public Tableload.CTblAchievement g_oTblAchievement = new Tableload.CTblAchievement();

    public Tableload.CTblInviteAchievement g_oTblInviteAchievement = new Tableload.CTblInviteAchievement();

    public Tableload.CTblAchievementActiveDegree g_oTblAchievementActiveDegree = new Tableload.CTblAchievementActiveDegree();

    public Tableload.CTblBuff g_oTblBuff = new Tableload.CTblBuff();

    public Tableload.CTblAuraTemplate g_oTblAuraTemplate = new Tableload.CTblAuraTemplate();


    public Tableload.CTblCard g_oTblCard = new Tableload.CTblCard();

    public Tableload.CTblCardDiamond g_oTblCardDiamond = new Tableload.CTblCardDiamond();

    public Tableload.CTblCardFlash g_oTblCardFlash = new Tableload.CTblCardFlash();

    public Tableload.CTblAura g_oTblAura = new Tableload.CTblAura();

    public Tableload.CTblBufMiddleWare g_oTblBufMiddleWare = new Tableload.CTblBufMiddleWare();

    public Tableload.CTblAbility g_oTblAbility = new Tableload.CTblAbility();

    public Tableload.CTblItemAttrChange g_oTblItemAttrChange = new Tableload.CTblItemAttrChange();

    public Tableload.CTblMail g_oTblMail = new Tableload.CTblMail();

    public Tableload.CTblSystem g_oTblSystem = new Tableload.CTblSystem();


    public Tableload.CTblPkSwopAI g_oTblPkSwopAI = new Tableload.CTblPkSwopAI();

    public Tableload.CTblDoor g_oTblDoor = new Tableload.CTblDoor();

    public Tableload.CTblCommander g_oTblCommander = new Tableload.CTblCommander();

    public Tableload.CTblSoulEffect g_oTblSoulEffect = new Tableload.CTblSoulEffect();

    public Tableload.CTblMatch g_oTblMatch = new Tableload.CTblMatch();

    public Tableload.CTblPkTitle g_oTblPkTitle = new Tableload.CTblPkTitle();

    public Tableload.CTblSection g_oTblSection = new Tableload.CTblSection();

    public Tableload.CTblExplode g_oTblExplode = new Tableload.CTblExplode();

    /// <summary>
    /// C# names are case-sensitive, so both the type CTblpeak and the field g_oTblpeak must be
    /// written with the lower-case p exactly as declared. Writing g_oTblPeak refers to a member
    /// that does not exist here and fails to compile.
    /// </summary>
    public Tableload.CTblpeak g_oTblpeak = new Tableload.CTblpeak();

    public Tableload.CTblSign g_oTblSign = new Tableload.CTblSign();

    public Tableload.CTblTimesCost g_oTblTimesCost = new Tableload.CTblTimesCost();

    public Tableload.CTblBuddyCampBook g_oTblBuddyCampBook = new Tableload.CTblBuddyCampBook();

    public Tableload.CTblBuddyJh g_oTblBuddyJh = new Tableload.CTblBuddyJh();

    public Tableload.CTblRobot g_oTblRobot = new Tableload.CTblRobot();

    public Tableload.CTblRobotBuddy g_oTblRobotBuddy = new Tableload.CTblRobotBuddy();

    public Tableload.CTblVipPay g_oTblVipPay = new Tableload.CTblVipPay();

    public Tableload.CTblVIPDescription g_oTblVIPDescription = new Tableload.CTblVIPDescription();

    public Tableload.CTblControlRobot g_oTblControlRobot = new Tableload.CTblControlRobot();

    public Tableload.CTblCommandList g_oTblCommandList = new Tableload.CTblCommandList();

    public Tableload.CTblRankReward g_oTblRankReward = new Tableload.CTblRankReward();

    public Tableload.CTblActCopy g_oTblActCopy = new Tableload.CTblActCopy();

    public Tableload.CTblGmEquip g_oTblGmEquip = new Tableload.CTblGmEquip();

    public Tableload.CTblBuddySelect g_oTblBuddySelect = new Tableload.CTblBuddySelect();

    public Tableload.CTblMarket g_oTblMarket = new Tableload.CTblMarket();

    public Tableload.CTblMonsterScore g_oTblMonsterScore = new Tableload.CTblMonsterScore();

    public Tableload.CTblMonsterDrop g_oTblMonsterDrop = new Tableload.CTblMonsterDrop();

    public Tableload.CTblActReward g_oTblActReward = new Tableload.CTblActReward();

    public Tableload.CTblBuddyAct g_oTblBuddyAct = new Tableload.CTblBuddyAct();

    public Tableload.CTblMasterEquip g_oTblMasterEquip = new Tableload.CTblMasterEquip();

    public Tableload.CTblMasterEquipConsume g_oTblMasterEquipConsume = new Tableload.CTblMasterEquipConsume();

    public Tableload.CTblMasterStone g_oTblMasterStone = new Tableload.CTblMasterStone();

    public Tableload.CTblMasterHalidom g_oTblMasterHalidom = new Tableload.CTblMasterHalidom();

    public Tableload.CTblSevenDaysLogin g_oTblSevenDaysLogin = new Tableload.CTblSevenDaysLogin();

    public Tableload.CTblLoginDaysReward g_oTblLoginDaysReward = new Tableload.CTblLoginDaysReward();

    public Tableload.CTblLoginTimeReward g_oTblLoginTimeReward = new Tableload.CTblLoginTimeReward();

    public Tableload.CTblAsyncCopy g_oTblAsyncCopy = new Tableload.CTblAsyncCopy();

    public Tableload.CTblMisc g_oTblMisc = new Tableload.CTblMisc();
    public Tableload.CTblChat g_oTblChat = new Tableload.CTblChat();

    public Tableload.CTblNotice g_oTblNotice = new Tableload.CTblNotice();

    public Tableload.CTblFightSoul g_oTblFightSoul = new Tableload.CTblFightSoul();

    public Tableload.CTblFightSoulLevel g_oTblFightSoulLevel = new Tableload.CTblFightSoulLevel();

    public Tableload.CTblFightSoulStar g_oTblFightSoulStar = new Tableload.CTblFightSoulStar();

    public Tableload.CTblFightSoulScoreStar g_oTblFightSoulScoreStar = new Tableload.CTblFightSoulScoreStar();

    public Tableload.CTblFightSoulRefine g_oTblFightSoulRefine = new Tableload.CTblFightSoulRefine();

    public Tableload.CTblBuddyAssistance g_oTblBuddyAssistance = new Tableload.CTblBuddyAssistance();

    public Tableload.CTblBuddyBreakthrough g_oTblBuddyBreakthrough = new Tableload.CTblBuddyBreakthrough();

    public Tableload.CTblBuddyBreakState g_oTblBuddyBreakState = new Tableload.CTblBuddyBreakState();

    public Tableload.CTblBuddyLiLian g_oTblBuddyLiLian = new Tableload.CTblBuddyLiLian();

    public Tableload.CTblBuddyBreakStateTask g_oTblBuddyBreakStateTask = new Tableload.CTblBuddyBreakStateTask();

    public Tableload.CTblRunningHeroCopy g_oTblRunningHeroCopy = new Tableload.CTblRunningHeroCopy();

    public Tableload.CTblBuddyTask g_oTblBuddyTask = new Tableload.CTblBuddyTask();

    public Tableload.CTblBuddyTaskDesc g_oTblBuddyTaskDesc = new Tableload.CTblBuddyTaskDesc();

    public Tableload.CTblFightMakeEntityAttr g_oTblFightMakeEntityAttr = new Tableload.CTblFightMakeEntityAttr();

    public Tableload.CTblLevelGift g_oTblLevelGift = new Tableload.CTblLevelGift();

    public Tableload.CTblOpenServerFund g_oTblOpenServerFund = new Tableload.CTblOpenServerFund();

    public Tableload.CTblKofReward g_oTblKofReward = new Tableload.CTblKofReward();

    public Tableload.CTblChannelProduct g_oTblChannelProduct = new Tableload.CTblChannelProduct();

    public Tableload.CTblTreasureShow g_oTblTreasureShow = new Tableload.CTblTreasureShow();

    public Tableload.CTblTreasureReward g_oTblTreasureReward = new Tableload.CTblTreasureReward();

    public Tableload.CTblMatchmakingPkFreedom g_oTblMatchmakingPkFreedom = new Tableload.CTblMatchmakingPkFreedom();

    public Tableload.CTblMatchmakingPkKof g_oTblMatchmakingPkKof = new Tableload.CTblMatchmakingPkKof();

    public Tableload.CTblResourceKeep g_oTblResourceKeep = new Tableload.CTblResourceKeep();

    /// <summary>
    /// The underscore in CTblWelcomePlayer_ActiveReward carries over unchanged into the field name.
    /// A search for WelcomePlayerActiveReward without the underscore does not find this line,
    /// though it sits right next to g_oTblWelcomePlayerActivity.
    /// </summary>
    public Tableload.CTblWelcomePlayer_ActiveReward g_oTblWelcomePlayer_ActiveReward = new Tableload.CTblWelcomePlayer_ActiveReward();

    public Tableload.CTblWelcomePlayerActivity g_oTblWelcomePlayerActivity = new Tableload.CTblWelcomePlayerActivity();

    public Tableload.CTblUpgradeExpert g_oTblUpgradeExpert = new Tableload.CTblUpgradeExpert();

    public Tableload.CTblMasterEquipStar g_oTblMasterEquipStar = new Tableload.CTblMasterEquipStar();

    public Tableload.CTblBuddyRouse g_oTblBuddyRouse = new Tableload.CTblBuddyRouse();

    public Tableload.CTblBuddyLevel g_oTblBuddyLevel = new Tableload.CTblBuddyLevel();

    public Tableload.CTblBuddyTier g_oTblBuddyTier = new Tableload.CTblBuddyTier();

    public Tableload.CTblCommonSkillVoice g_oTblCommonSkillVoice = new Tableload.CTblCommonSkillVoice();

    public Tableload.CTblPlayPeriod g_oTblPlayPeriod = new Tableload.CTblPlayPeriod();

    public Tableload.CTblRobotPlayer g_oTblRobotPlayer = new Tableload.CTblRobotPlayer();

    public Tableload.CTblAsyncRobot g_oTblAsyncRobot = new Tableload.CTblAsyncRobot();

    public Tableload.CTblSkillDevelop g_oTblSkillDevelop = new Tableload.CTblSkillDevelop();

    public Tableload.CTblTopstone g_oTblTopstone = new Tableload.CTblTopstone();

    public Tableload.CTblTopstoneRefine g_oTblTopstoneRefine = new Tableload.CTblTopstoneRefine();

    public Tableload.CTblShenTong g_oTblShenTong = new Tableload.CTblShenTong();

    public Tableload.CTblShenTongRefine g_oTblShenTongRefine = new Tableload.CTblShenTongRefine();

    /// <summary>
    /// Its type and field are spelled ShentTong, while the neighboring ShenTong fields use
    /// ShenTong. A search for ShenTong therefore finds g_oTblShenTong, g_oTblShenTongRefine and
    /// g_oTblShenTongPool, but not this one.
    /// </summary>
    public Tableload.CTblShentTongSuit g_oTblShentTongSuit = new Tableload.CTblShentTongSuit();

    public Tableload.CTblShenTongPool g_oTblShenTongPool = new Tableload.CTblShenTongPool();

    public Tableload.CTblTopstoneSecAttrTime g_oTblTopstoneSecAttrTime = new Tableload.CTblTopstoneSecAttrTime();

    public Tableload.CTblTimeReward g_oTblTimeReward = new Tableload.CTblTimeReward();

    public Tableload.CTblMythicLevel g_oTblMythicLevel = new Tableload.CTblMythicLevel();

    public Tableload.CTblMythicLevelReward g_oTblMythicLevelReward = new Tableload.CTblMythicLevelReward();

    public Tableload.CTblMythicWord g_oTblMythicWord = new Tableload.CTblMythicWord();

    public Tableload.CTblMasterAccessoryCoefficient g_oTblMasterAccessoryCoefficient = new Tableload.CTblMasterAccessoryCoefficient();

    public Tableload.CTblMasterAccessoryAttrCoefficient g_oTblMasterAccessoryAttrCoefficient = new Tableload.CTblMasterAccessoryAttrCoefficient();

    public Tableload.CTblMasterAccessory g_oTblMasterAccessory = new Tableload.CTblMasterAccessory();

    public Tableload.CTblMasterAccessoryBaseAttr g_oTblMasterAccessoryBaseAttr = new Tableload.CTblMasterAccessoryBaseAttr();

    public Tableload.CTblMasterAccessorySkillAttr g_oTblMasterAccessorySkillAttr = new Tableload.CTblMasterAccessorySkillAttr();

    public Tableload.CTblMasterAccessoryConsume g_oTblMasterAccessoryConsume = new Tableload.CTblMasterAccessoryConsume();

    public Tableload.CTblMasterAccessoryOpConsume g_oTblMasterAccessoryOpConsume = new Tableload.CTblMasterAccessoryOpConsume();

    public Tableload.CTblMasterAccessorySuit g_oTblMasterAccessorySuit = new Tableload.CTblMasterAccessorySuit();
    /// <summary>
    /// A new table is added the same way as this one: a public field named from its type, with a
    /// new initializer. Where it is placed decides when its constructor runs relative to the other
    /// fields of this file, and its accessibility decides which code can reach it.
    /// </summary>
    public Tableload.CTblCompetition g_oTblCompetition = new Tableload.CTblCompetition();

    public Tableload.CTblGuildPkNotice g_oTblGuildPkNotice = new Tableload.CTblGuildPkNotice();

    public Tableload.CTblIosGdt g_oTblIosGdt = new Tableload.CTblIosGdt();

    public Tableload.CTblPushInfo g_oTblPushInfo = new Tableload.CTblPushInfo();

    public Tableload.CTblForceSync g_oTblForceSync = new Tableload.CTblForceSync();

    public Tableload.CTblWing g_oTblWing = new Tableload.CTblWing();

    public Tableload.CTblWingComb g_oTblWingComb = new Tableload.CTblWingComb();

    public Tableload.CTblWingImprove g_oTblWingImprove = new Tableload.CTblWingImprove();

    public Tableload.CTblWingStar g_oTblWingStar = new Tableload.CTblWingStar();

    public Tableload.CTblPkShowLevel g_oTblPkShowLevel = new Tableload.CTblPkShowLevel();

    public Tableload.CTblActivityDisplay g_oTblActivityDisplay = new Tableload.CTblActivityDisplay();

    public Tableload.CTblMonsterGroupAdd g_oTblMonsterGroupAdd = new Tableload.CTblMonsterGroupAdd();

    public Tableload.CTblGateItemDev g_oTblGateItemDev = new Tableload.CTblGateItemDev();

    public Tableload.CTblDelegateTask g_oTblDelegateTask = new Tableload.CTblDelegateTask();

    public Tableload.CTblItemFilter g_oTblItemFilter = new Tableload.CTblItemFilter();

    public Tableload.CTblChatQuickMsg g_oTblChatQuickMsg = new Tableload.CTblChatQuickMsg();

    public Tableload.CTblGrowthGuideTask g_oTblGrowthGuideTask = new Tableload.CTblGrowthGuideTask();

    public Tableload.CTblGrowthGuide g_oTblGrowthGuide = new Tableload.CTblGrowthGuide();

    public Tableload.CTblFightGrade g_oTblFightGrade = new Tableload.CTblFightGrade();

    public Tableload.CTblCommentTip g_oTblCommentTip = new Tableload.CTblCommentTip();

    public Tableload.CTblSeptAward g_oTblSeptAward = new Tableload.CTblSeptAward();

    public Tableload.CTblPkReward g_oTblPkReward = new Tableload.CTblPkReward();

    public Tableload.CTblPkSteakWinGradeAdd g_oTblPkSteakWinGradeAdd = new Tableload.CTblPkSteakWinGradeAdd();

    public Tableload.CTblPkWinRatio g_oTblPkWinRatio = new Tableload.CTblPkWinRatio();

    public Tableload.CTblPkWinStreakScoreAdd g_oTblPkWinStreakScoreAdd = new Tableload.CTblPkWinStreakScoreAdd();

    public Tableload.CTblRankCapacity g_oTblRankCapacity = new Tableload.CTblRankCapacity();
    public Tableload.CTblItemTryout g_oTblItemTryout = new Tableload.CTblItemTryout();

    public Tableload.CTblAttrTemplate g_oTblAttrTemplate = new Tableload.CTblAttrTemplate();

    public Tableload.CTblRunningHeroAbility g_oTblRunningHeroAbility = new Tableload.CTblRunningHeroAbility();

    public Tableload.CTblRunningWin g_oTblRunningWin = new Tableload.CTblRunningWin();

    public Tableload.CTblGateItemLevelUpConsume g_oTblGateItemLevelUpConsume = new Tableload.CTblGateItemLevelUpConsume();

    public Tableload.CTblGateitemPandect g_oTblGateitemPandect = new Tableload.CTblGateitemPandect();

    public Tableload.CTblGateItemStarUpConsume g_oTblGateItemStarUpConsume = new Tableload.CTblGateItemStarUpConsume();

    public Tableload.CTblGateItemEffect g_oTblGateItemEffect = new Tableload.CTblGateItemEffect();

    public Tableload.CTblGateItemLevelUpAttr g_oTblGateItemLevelUpAttr = new Tableload.CTblGateItemLevelUpAttr();

    public Tableload.CTblGateItemStarUp g_oTblGateItemStarUp = new Tableload.CTblGateItemStarUp();

    public Tableload.CTblMoba3v3Copy g_oTblMoba3v3Copy = new Tableload.CTblMoba3v3Copy();

    public Tableload.CTblChatEmotion g_oTblChatEmotion = new Tableload.CTblChatEmotion();

    public Tableload.CTblCountryCode g_oTblCountryCode = new Tableload.CTblCountryCode();

    public Tableload.CTblDevicecpufrequency g_oTblDevicecpufrequency = new Tableload.CTblDevicecpufrequency();

    public Tableload.CTblGuildCopy g_oTblGuildCopy = new Tableload.CTblGuildCopy();

    public Tableload.CTblArtifactLevel g_oTblArtifactLevel = new Tableload.CTblArtifactLevel();

    public Tableload.CTblArtifactBuddy g_oTblArtifactBuddy = new Tableload.CTblArtifactBuddy();

    public Tableload.CTblArtifact g_oTblArtifact = new Tableload.CTblArtifact();

    public Tableload.CTblArtifactGrade g_oTblArtifactGrade = new Tableload.CTblArtifactGrade();

    public Tableload.CTblMoba3v3BuddyUpgrade g_oTblMoba3v3BuddyUpgrade = new Tableload.CTblMoba3v3BuddyUpgrade();

    public Tableload.CTblMoba3v3EntityExp g_oTblMoba3v3EntityExp = new Tableload.CTblMoba3v3EntityExp();

    public Tableload.CTblArtifactSlim g_oTblArtifactSlim = new Tableload.CTblArtifactSlim();

    public Tableload.CTblArtifactSlimWeight g_oTblArtifactSlimWeight = new Tableload.CTblArtifactSlimWeight();

    public Tableload.CTblHonor g_oTblHonor = new Tableload.CTblHonor();

    public Tableload.CTblHonorLevel g_oTblHonorLevel = new Tableload.CTblHonorLevel();

    public Tableload.CTblTower g_oTblTower = new Tableload.CTblTower();

    public Tableload.CTblTowerDifficult g_oTblTowerDifficult = new Tableload.CTblTowerDifficult();

    public Tableload.CTblHeroFarm g_oTblHeroFarm = new Tableload.CTblHeroFarm();

    public Tableload.CTblHeroFarmLevel g_oTblHeroFarmLevel = new Tableload.CTblHeroFarmLevel();

    public Tableload.CTblVipPaySpecial g_oTblVipPaySpecial = new Tableload.CTblVipPaySpecial();

    public Tableload.CTblDesignnation g_oTblDesignnation = new Tableload.CTblDesignnation();

    public Tableload.CTblTitle g_oTblTitle = new Tableload.CTblTitle();

    public Tableload.CTblHeadFrame g_oTblHeadFrame = new Tableload.CTblHeadFrame();

    public Tableload.CTblDesignationPandect g_oTblDesignationPandect = new Tableload.CTblDesignationPandect();

    public Tableload.CTblTemplateVehicle g_oTblTemplateVehicle = new Tableload.CTblTemplateVehicle();

    /// <summary>
    /// CcopyFiveElements and the field g_ocopyFiveElements leave out the Tbl part that most names
    /// here carry, and start copy with a lower-case c. A search for g_oTbl or CTbl skips this
    /// table, so listing the tables by that prefix leaves it out.
    /// </summary>
    public Tableload.CcopyFiveElements g_ocopyFiveElements = new Tableload.CcopyFiveElements();

    /// <summary>
    /// CFiveElementTriggerBuff also lacks the Tbl part, so its field is g_oFiveElementTriggerBuff.
    /// Its initializer still runs in textual order, right after g_ocopyFiveElements, like every
    /// other field in this file.
    /// </summary>
    public Tableload.CFiveElementTriggerBuff g_oFiveElementTriggerBuff = new Tableload.CFiveElementTriggerBuff();

    public Tableload.CTblMasterAccessoryRefineLock g_oTblMasterAccessoryRefineLock = new Tableload.CTblMasterAccessoryRefineLock();
    public Tableload.CTblCharmLevel g_oTblCharmLevel = new Tableload.CTblCharmLevel();

    public Tableload.CTblFiveTrialDay g_oTblFiveTrialDay = new Tableload.CTblFiveTrialDay();

    public Tableload.CTblFiveTrialPrize g_oTblFiveTrialPrize = new Tableload.CTblFiveTrialPrize();

    public Tableload.CTblDemon g_oTblDemon = new Tableload.CTblDemon();

    public Tableload.CTblDemonStar g_oTblDemonStar = new Tableload.CTblDemonStar();

    public Tableload.CTblDemonLevel g_oTblDemonLevel = new Tableload.CTblDemonLevel();

    public Tableload.CTblDemonAttrPool g_oTblDemonAttrPool = new Tableload.CTblDemonAttrPool();

    public Tableload.CTblDemonAttr g_oTblDemonAttr = new Tableload.CTblDemonAttr();

    public Tableload.CTblDemonItem g_oTblDemonItem = new Tableload.CTblDemonItem();

    public Tableload.CTblDemonLevelExp g_oTblDemonLevelExp = new Tableload.CTblDemonLevelExp();

    public Tableload.CTblDemonSuit g_oTblDemonSuit = new Tableload.CTblDemonSuit();

    public Tableload.CTblAnswerConfig g_oTblAnswerConfig = new Tableload.CTblAnswerConfig();

    public Tableload.CTblAnswerQuestion g_oTblAnswerQuestion = new Tableload.CTblAnswerQuestion();

    public Tableload.CTblAnswerReward g_oTblAnswerReward = new Tableload.CTblAnswerReward();

    public Tableload.CTblEntityGroup g_oTblEntityGroup = new Tableload.CTblEntityGroup();

    public Tableload.CTblEntityGroupBehavior g_oTblEntityGroupBehavior = new Tableload.CTblEntityGroupBehavior();

    public Tableload.CTblMonthCard g_oTblMonthCard = new Tableload.CTblMonthCard();

    public Tableload.CTblevelTeamCopy g_oTblevelTeamCopy = new Tableload.CTblevelTeamCopy();

    /// <summary>
    /// CTbMainButton and g_oTbMainButton carry Tb rather than Tbl, so a search for the Tbl prefix
    /// does not match this line either. The field is otherwise declared and initialized like its
    /// neighbors.
    /// </summary>
    public Tableload.CTbMainButton g_oTbMainButton = new Tableload.CTbMainButton();

    public Tableload.CTblRegion g_oTblRegion = new Tableload.CTblRegion();

    public Tableload.CTblHeader g_oTblHeader = new Tableload.CTblHeader();

    /// <summary>
    /// The three TBParam fields share one stem but have separate types, Entity, Boss and Scene.
    /// Each gets its own object from its own initializer, in the written order, so they do not
    /// share state through this file.
    /// </summary>
    public Tableload.CTblTBParam_Entity g_oTblTBParam_Entity = new Tableload.CTblTBParam_Entity();

    public Tableload.CTblTBParam_Boss g_oTblTBParam_Boss = new Tableload.CTblTBParam_Boss();

    public Tableload.CTblTBParam_Scene g_oTblTBParam_Scene = new Tableload.CTblTBParam_Scene();

    public Tableload.CTblUniteSkillMap g_oTblUniteSkillMap = new Tableload.CTblUniteSkillMap();

    public Tableload.CTblGateItemLevel g_oTblGateItemLevel = new Tableload.CTblGateItemLevel();

    public Tableload.CTblGateItemLevelEffect g_oTblGateItemLevelEffect = new Tableload.CTblGateItemLevelEffect();
    /// <summary>
    /// Five fields follow here without spacing, closing the first region. Their initializers are
    /// the last ones to run before those of the second region, because regions do not change the
    /// textual order that C# uses.
    /// </summary>
    public Tableload.CTblAbyss g_oTblAbyss = new Tableload.CTblAbyss();
    public Tableload.CTblAbyssCopyLevel g_oTblAbyssCopyLevel = new Tableload.CTblAbyssCopyLevel();
    public Tableload.CTblAbyssWord g_oTblAbyssWord = new Tableload.CTblAbyssWord();
    public Tableload.CTblCopyWord g_oTblCopyWord = new Tableload.CTblCopyWord();
    public Tableload.CTblComboAim g_oTblComboAim = new Tableload.CTblComboAim();
    #endregion
    #region tbls

    /// <summary>
    /// A #region directive only groups lines for the editor and has no effect on the compiled
    /// class. Fields in this second region are declared exactly like those in the first, and their
    /// initializers run after all of the first region's, because they come later in the file.
    /// Moving a field from one region to the other therefore changes when its constructor runs.
    /// </summary>
    public Tableload.CTblTask g_oTblTask = new Tableload.CTblTask();

    public Tableload.CTblMap g_oTblMap = new Tableload.CTblMap();

    public Tableload.CTblPlotDialog g_oTblPlotDialog = new Tableload.CTblPlotDialog();

    public Tableload.CTblDailyTask g_oTblDailyTask = new Tableload.CTblDailyTask();

    public Tableload.CTblWeeklyTask g_oTblWeeklyTask = new Tableload.CTblWeeklyTask();

    public Tableload.CTblTaskActivation g_oTblTaskActivation = new Tableload.CTblTaskActivation();

    public Tableload.CTblCopyLevel g_oTblCopyLevel = new Tableload.CTblCopyLevel();

    public Tableload.CTblCopyLevelInfo g_oTblCopyLevelInfo = new Tableload.CTblCopyLevelInfo();

    public Tableload.CTblCopyLevelReplace g_oTblCopyLevelReplace = new Tableload.CTblCopyLevelReplace();
    /// <summary>
    /// g_oTblBag is declared directly after g_oTblCopyLevelReplace with no blank line. Layout
    /// aside, it is initialized in that position: after the three copy level fields above and
    /// before g_oTblItemTypeBag below.
    /// </summary>
    public Tableload.CTblBag g_oTblBag = new Tableload.CTblBag();

    public Tableload.CTblItemTypeBag g_oTblItemTypeBag = new Tableload.CTblItemTypeBag();

    public Tableload.CTblWorldBoss g_oTblWorldBoss = new Tableload.CTblWorldBoss();

    public Tableload.CTblMasterEquipQuality g_oTblMasterEquipQuality = new Tableload.CTblMasterEquipQuality();

    public Tableload.CTblEquipMaster g_oTblEquipMaster = new Tableload.CTblEquipMaster();

    public Tableload.CTblBuyItem g_oTblBuyItem = new Tableload.CTblBuyItem();

    public Tableload.CTblMoneyStoreList g_oTblMoneyStoreList = new Tableload.CTblMoneyStoreList();

    public Tableload.CTblVIPPrivilegeInfo g_oTblVIPPrivilegeInfo = new Tableload.CTblVIPPrivilegeInfo();
    
    /// <summary>
    /// The four WuXingLu fields hold objects of four distinct types, each built by its own
    /// initializer in the written order. Code that works across them reaches each one through its
    /// own field, because nothing in this file links them.
    /// </summary>
    public Tableload.CTblMasterWuXingLu g_oTblMasterWuXingLu = new Tableload.CTblMasterWuXingLu();

    public Tableload.CTblMasterWuXingLuLevel g_oTblMasterWuXingLuLevel = new Tableload.CTblMasterWuXingLuLevel();

    public Tableload.CTblMasterWuXingLuStar g_oTblMasterWuXingLuStar = new Tableload.CTblMasterWuXingLuStar();

    public Tableload.CTblMasterWuXingLuStudy g_oTblMasterWuXingLuStudy = new Tableload.CTblMasterWuXingLuStudy();

    public Tableload.CTblCopyPrize g_oTblCopyPrize = new Tableload.CTblCopyPrize();

    public Tableload.CTblCardDraw g_oTblCardDraw = new Tableload.CTblCardDraw();

    public Tableload.CTblCardDrawPool g_oTblCardDrawPool = new Tableload.CTblCardDrawPool();

    public Tableload.CTblCollectionBuddy g_oTblCollectionBuddy = new Tableload.CTblCollectionBuddy();
    public Tableload.CTblCollectionTies g_oTblCollectionTies = new Tableload.CTblCollectionTies();

    public Tableload.CTblCollectionPoint g_oTblCollectionPoint = new Tableload.CTblCollectionPoint();
    
    public Tableload.CTblCollectionRelic g_oTblCollectionRelic = new Tableload.CTblCollectionRelic();
    public Tableload.CTblCollectionRelicLevel g_oTblCollectionRelicLevel = new Tableload.CTblCollectionRelicLevel();

    public Tableload.CTblCollectionLevel g_oTblCollectionLevel = new Tableload.CTblCollectionLevel();

    public Tableload.CTblCollectionTask g_oTblCollectionTask = new Tableload.CTblCollectionTask();

    public Tableload.CTblPassiveSkill g_oTblPassiveSkill = new Tableload.CTblPassiveSkill();

    public Tableload.CTblGuildDonateCountReward g_oTblGuildDonateCountReward = new Tableload.CTblGuildDonateCountReward();

    public Tableload.CTblGuildMission g_oTblGuildMission = new Tableload.CTblGuildMission();

    public Tableload.CTblGuildTreasureBox g_oTblGuildTreasureBox = new Tableload.CTblGuildTreasureBox();

    public Tableload.CTblHerosWarMap g_oTblHerosWarMap = new Tableload.CTblHerosWarMap();

    public Tableload.CTblHerosWarReward g_oTblHerosWarReward = new Tableload.CTblHerosWarReward();

    /// <summary>
    /// This is the last table field of the file, so its initializer is the last table constructor
    /// that this file runs. Only the three private fields below initialize after it, still before
    /// any constructor body of tablemgr.
    /// </summary>
    public Tableload.CTblRedPoint g_oTblRedPoint = new Tableload.CTblRedPoint();
    #endregion

    /// <summary>
    /// The two integers are private, so only members of tablemgr, in any of its partial files, can
    /// read or change them. Both start at 0, which is also the default for an int field. The
    /// explicit initializers therefore do not change the starting value, and the index starts equal
    /// to the count.
    /// </summary>
    private int async_preload_count = 0;
    private int async_preload_index = 0;
    /// <summary>
    /// The flag is private and starts false, the default for a bool field, so reading it before any
    /// tablemgr member assigns it gives false. Like the two integers above, it belongs to each
    /// tablemgr instance separately, so two tablemgr objects never share its value.
    /// </summary>
    private bool bCheckAsyncLoad = false;


}
