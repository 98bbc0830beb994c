/*
 * Saves the table manager's tables to their files and provides shared helpers for text output,
 * sorting, timing, reflection dumps, deep copies and XML writing. SaveAllTables calls SaveToFile
 * on each table field in one fixed sequence. LSUtils.PrintObject, PrintField, PrintProperty and
 * PrintTypeValue call one another recursively to turn an object's public members into indented
 * text in a caller-supplied StringBuilder. They pass the tab depth down, indent with
 * APIExtension.AppendTabs and resolve generic argument types from their names with GetTypeByName.
 * TemplateMgr keeps one lazily built instance that empty() discards, and its static WriteXml saves
 * an XmlDocument in two passes: an XmlWriter save, then a text rewrite of the same file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;


public partial class tablemgr 
{
    // Exports all of TableXXX to their own file.
    public void SaveAllTables()
    {     
        // The saves run one after another in this fixed order with no error handling here, so an
        // exception thrown by one SaveToFile call ends the method and the tables listed after it
        // are not saved, while tables saved earlier keep their new files.
        g_oTblCopyTips.SaveToFile();
        g_oTblArea.SaveToFile();
        g_oTblSceneGroundMove.SaveToFile();
        g_oTblPracticleConfig.SaveToFile();
        g_oTblPracticeCourtMonsterLv.SaveToFile();
        g_oTblJumpConfig.SaveToFile();
        g_oTblRoomPos.SaveToFile();
        g_oTblFightMap.SaveToFile();
        g_oTblFightType.SaveToFile();
        g_oTblComboScoreRatio.SaveToFile();
        g_oTblCopy.SaveToFile();
        g_oTblItemSource.SaveToFile();
        g_oTblBossDrop.SaveToFile();
        g_oTblItemTypeUse.SaveToFile();
        g_oTblItemGet.SaveToFile();
        g_oTblStore.SaveToFile();
        g_oTblStoreTask.SaveToFile();
        g_oTblServiceActivity.SaveToFile();
        g_oTblPlaceEntity.SaveToFile();
        g_oTblDropPrize.SaveToFile();
        g_oTblPrize.SaveToFile();
        g_oTblMasterJewelryRefine.SaveToFile();
        g_oTblMasterJewelry.SaveToFile();
        g_oTblMasterJewelryYf.SaveToFile();
        g_oTblChest.SaveToFile();
        g_oTblItem.SaveToFile();
        g_oTblGameConfig.SaveToFile();
        g_oTblGameEvent.SaveToFile();
        g_oTblGravityRatio.SaveToFile();
        g_oTblSkillLevel.SaveToFile();
        g_oTblSkillLevelPvp.SaveToFile();
        g_oTblSkillCharge.SaveToFile();
        g_oTblSkillHurtRatio.SaveToFile();
        g_oTblAvatar.SaveToFile();
        g_oTblFigure.SaveToFile();
        g_oTblTown.SaveToFile();
        g_oTblJumpPoint.SaveToFile();
        g_oTblTownNpc.SaveToFile();
        g_oTblCreateRole.SaveToFile();
        g_oTblTownNpcMenu.SaveToFile();
        g_oTblBuddy.SaveToFile();
        g_oTblBuddyEnergy.SaveToFile();
        g_oTblBuddyTSports.SaveToFile();
        g_oTblBuddyFreeFight.SaveToFile();
        g_oTblBuddyFreeFight2v2.SaveToFile();
        g_oTblElement.SaveToFile();
        g_oTblBlood.SaveToFile();
        g_oTblBuddySj.SaveToFile();
        g_oTblBuddyStar.SaveToFile();
        g_oTblBuddyTalent.SaveToFile();
        g_oTblGroup.SaveToFile();
        g_oTblStage.SaveToFile();
        g_oTblNpc.SaveToFile();
        g_oTblModel.SaveToFile();
        g_oTblCopyItem.SaveToFile();
        g_oTblGateItemIntensify.SaveToFile();
        g_oTblGateItemStar.SaveToFile();
        g_oTblGateItemFightScore.SaveToFile();
        g_oTblGuideTrigger.SaveToFile();
        g_oTblGuideStep.SaveToFile();
        g_oTblGuideSerial.SaveToFile();
        g_oTblGuildAuthority.SaveToFile();
        g_oTblGuildChallenge.SaveToFile();
        g_oTblGuildChallengeConfig.SaveToFile();
        g_oTblGuildChallengeCopy.SaveToFile();
        g_oTblGuildDonate.SaveToFile();
        g_oTblGuildDonateLevel.SaveToFile();
        g_oTblGuildStoreLevel.SaveToFile();
        g_oTblGuildCampLevel.SaveToFile();
        g_oTblGuildIcon.SaveToFile();
        g_oTblGuildLevel.SaveToFile();
        g_oTblGuildNotice.SaveToFile();
        g_oTblGuildPlayerSkillLevel.SaveToFile();
        g_oTblGuildSkillLevel.SaveToFile();
        g_oTblGuildTech.SaveToFile();
        g_oTblGuildPkScoreReward.SaveToFile();
        g_oTblGuildPkInspire.SaveToFile();
        g_oTblGuildPkFinalReward.SaveToFile();
        g_oTblGuildPkBattleOrder.SaveToFile();
        g_oTblGuildPkJudge.SaveToFile();
        g_oTblGuildQuitTimes.SaveToFile();
        g_oTblGuildDamageRewardLimit.SaveToFile();
        g_oTblPlayerLevel.SaveToFile();
        g_oTblStepGuide.SaveToFile();
        g_oTblUISceneConfig.SaveToFile();
        g_oTblTempBroken.SaveToFile();
        g_oTblTempDroped.SaveToFile();
        g_oTblTempJumpPoint.SaveToFile();
        g_oTblTempPit.SaveToFile();
        g_oTblWorldDrop.SaveToFile();
        g_oTblAI.SaveToFile();
        g_oTblBerserk.SaveToFile();
        g_oTblArmor.SaveToFile();
        g_oTblVIP.SaveToFile();
        g_oTblVIPWeal.SaveToFile();
        g_oTblBehavior.SaveToFile();
        g_oTblBTBehavior.SaveToFile();
        g_oTblError.SaveToFile();
        g_oTblAchievement.SaveToFile();
        g_oTblInviteAchievement.SaveToFile();
        g_oTblAchievementActiveDegree.SaveToFile();
        g_oTblBuff.SaveToFile();
        g_oTblAuraTemplate.SaveToFile();
        g_oTblCard.SaveToFile();
        g_oTblCardDiamond.SaveToFile();
        g_oTblCardFlash.SaveToFile();
        g_oTblAura.SaveToFile();
        g_oTblBufMiddleWare.SaveToFile();
        g_oTblAbility.SaveToFile();
        g_oTblItemAttrChange.SaveToFile();
        g_oTblMail.SaveToFile();
        g_oTblSystem.SaveToFile();
        g_oTblPkSwopAI.SaveToFile();
        g_oTblDoor.SaveToFile();
        g_oTblCommander.SaveToFile();
        g_oTblSoulEffect.SaveToFile();
        g_oTblMatch.SaveToFile();
        g_oTblPkTitle.SaveToFile();
        g_oTblSection.SaveToFile();
        g_oTblExplode.SaveToFile();
        g_oTblpeak.SaveToFile();
        g_oTblSign.SaveToFile();
        g_oTblTimesCost.SaveToFile();
        g_oTblBuddyCampBook.SaveToFile();
        g_oTblBuddyJh.SaveToFile();
        g_oTblRobot.SaveToFile();
        g_oTblRobotBuddy.SaveToFile();
        g_oTblVipPay.SaveToFile();
        g_oTblVIPDescription.SaveToFile();
        g_oTblControlRobot.SaveToFile();
        g_oTblCommandList.SaveToFile();
        g_oTblRankReward.SaveToFile();
        g_oTblActCopy.SaveToFile();
        g_oTblGmEquip.SaveToFile();
        g_oTblBuddySelect.SaveToFile();
        g_oTblMarket.SaveToFile();
        g_oTblMonsterScore.SaveToFile();
        g_oTblMonsterDrop.SaveToFile();
        g_oTblActReward.SaveToFile();
        g_oTblBuddyAct.SaveToFile();
        g_oTblMasterEquip.SaveToFile();
        g_oTblMasterEquipConsume.SaveToFile();
        g_oTblMasterStone.SaveToFile();
        g_oTblMasterHalidom.SaveToFile();
        g_oTblSevenDaysLogin.SaveToFile();
        g_oTblLoginDaysReward.SaveToFile();
        g_oTblLoginTimeReward.SaveToFile();
        g_oTblAsyncCopy.SaveToFile();
        g_oTblMisc.SaveToFile();
        g_oTblChat.SaveToFile();
        g_oTblNotice.SaveToFile();
        g_oTblFightSoul.SaveToFile();
        g_oTblFightSoulLevel.SaveToFile();
        g_oTblFightSoulStar.SaveToFile();
        g_oTblFightSoulScoreStar.SaveToFile();
        g_oTblFightSoulRefine.SaveToFile();
        g_oTblBuddyAssistance.SaveToFile();
        g_oTblBuddyBreakthrough.SaveToFile();
        g_oTblBuddyBreakState.SaveToFile();
        g_oTblBuddyLiLian.SaveToFile();
        g_oTblBuddyBreakStateTask.SaveToFile();
        g_oTblRunningHeroCopy.SaveToFile();
        g_oTblBuddyTask.SaveToFile();
        g_oTblBuddyTaskDesc.SaveToFile();
        g_oTblFightMakeEntityAttr.SaveToFile();
        g_oTblLevelGift.SaveToFile();
        g_oTblOpenServerFund.SaveToFile();
        g_oTblKofReward.SaveToFile();
        g_oTblChannelProduct.SaveToFile();
        g_oTblTreasureShow.SaveToFile();
        g_oTblTreasureReward.SaveToFile();
        g_oTblMatchmakingPkFreedom.SaveToFile();
        g_oTblMatchmakingPkKof.SaveToFile();
        g_oTblResourceKeep.SaveToFile();
        g_oTblWelcomePlayer_ActiveReward.SaveToFile();
        g_oTblWelcomePlayerActivity.SaveToFile();
        g_oTblUpgradeExpert.SaveToFile();
        g_oTblMasterEquipStar.SaveToFile();
        g_oTblBuddyRouse.SaveToFile();
        g_oTblBuddyLevel.SaveToFile();
        g_oTblBuddyTier.SaveToFile();
        g_oTblCommonSkillVoice.SaveToFile();
        g_oTblPlayPeriod.SaveToFile();
        g_oTblRobotPlayer.SaveToFile();
        g_oTblAsyncRobot.SaveToFile();
        g_oTblSkillDevelop.SaveToFile();
        g_oTblTopstone.SaveToFile();
        g_oTblTopstoneRefine.SaveToFile();
        g_oTblShenTong.SaveToFile();
        g_oTblShenTongRefine.SaveToFile();
        g_oTblShentTongSuit.SaveToFile();
        g_oTblShenTongPool.SaveToFile();
        g_oTblTopstoneSecAttrTime.SaveToFile();
        g_oTblTimeReward.SaveToFile();
        g_oTblMythicLevel.SaveToFile();
        g_oTblMythicLevelReward.SaveToFile();
        g_oTblMythicWord.SaveToFile();
        g_oTblMasterAccessoryCoefficient.SaveToFile();
        g_oTblMasterAccessoryAttrCoefficient.SaveToFile();
        g_oTblMasterAccessory.SaveToFile();
        g_oTblMasterAccessoryBaseAttr.SaveToFile();
        g_oTblMasterAccessorySkillAttr.SaveToFile();
        g_oTblMasterAccessoryConsume.SaveToFile();
        g_oTblMasterAccessoryOpConsume.SaveToFile();
        g_oTblMasterAccessorySuit.SaveToFile();
        g_oTblCompetition.SaveToFile();
        g_oTblGuildPkNotice.SaveToFile();
        g_oTblIosGdt.SaveToFile();
        g_oTblPushInfo.SaveToFile();
        g_oTblForceSync.SaveToFile();
        g_oTblWing.SaveToFile();
        g_oTblWingComb.SaveToFile();
        g_oTblWingImprove.SaveToFile();
        g_oTblWingStar.SaveToFile();
        g_oTblPkShowLevel.SaveToFile();
        g_oTblActivityDisplay.SaveToFile();
        g_oTblMonsterGroupAdd.SaveToFile();
        g_oTblGateItemDev.SaveToFile();
        g_oTblDelegateTask.SaveToFile();
        g_oTblItemFilter.SaveToFile();
        g_oTblChatQuickMsg.SaveToFile();
        g_oTblGrowthGuideTask.SaveToFile();
        g_oTblGrowthGuide.SaveToFile();
        g_oTblFightGrade.SaveToFile();
        g_oTblCommentTip.SaveToFile();
        g_oTblSeptAward.SaveToFile();
        g_oTblPkReward.SaveToFile();
        g_oTblPkSteakWinGradeAdd.SaveToFile();
        g_oTblPkWinRatio.SaveToFile();
        g_oTblPkWinStreakScoreAdd.SaveToFile();
        g_oTblRankCapacity.SaveToFile();
        g_oTblItemTryout.SaveToFile();
        g_oTblAttrTemplate.SaveToFile();
        g_oTblRunningHeroAbility.SaveToFile();
        g_oTblRunningWin.SaveToFile();
        g_oTblGateItemLevelUpConsume.SaveToFile();
        g_oTblGateitemPandect.SaveToFile();
        g_oTblGateItemStarUpConsume.SaveToFile();
        g_oTblGateItemEffect.SaveToFile();
        g_oTblGateItemLevelUpAttr.SaveToFile();
        g_oTblGateItemStarUp.SaveToFile();
        g_oTblMoba3v3Copy.SaveToFile();
        g_oTblChatEmotion.SaveToFile();
        g_oTblCountryCode.SaveToFile();
        g_oTblDevicecpufrequency.SaveToFile();
        g_oTblGuildCopy.SaveToFile();
        g_oTblArtifactLevel.SaveToFile();
        g_oTblArtifactBuddy.SaveToFile();
        g_oTblArtifact.SaveToFile();
        g_oTblArtifactGrade.SaveToFile();
        g_oTblMoba3v3BuddyUpgrade.SaveToFile();
        g_oTblMoba3v3EntityExp.SaveToFile();
        g_oTblArtifactSlim.SaveToFile();
        g_oTblArtifactSlimWeight.SaveToFile();
        g_oTblHonor.SaveToFile();
        g_oTblHonorLevel.SaveToFile();
        g_oTblTower.SaveToFile();
        g_oTblTowerDifficult.SaveToFile();
        g_oTblHeroFarm.SaveToFile();
        g_oTblHeroFarmLevel.SaveToFile();
        g_oTblVipPaySpecial.SaveToFile();
        g_oTblDesignnation.SaveToFile();
        g_oTblTitle.SaveToFile();
        g_oTblHeadFrame.SaveToFile();
        g_oTblDesignationPandect.SaveToFile();
        g_oTblTemplateVehicle.SaveToFile();
        g_ocopyFiveElements.SaveToFile();
        g_oFiveElementTriggerBuff.SaveToFile();
        g_oTblMasterAccessoryRefineLock.SaveToFile();
        g_oTblCharmLevel.SaveToFile();
        g_oTblFiveTrialDay.SaveToFile();
        g_oTblFiveTrialPrize.SaveToFile();
        g_oTblDemon.SaveToFile();
        g_oTblDemonStar.SaveToFile();
        g_oTblDemonLevel.SaveToFile();
        g_oTblDemonAttrPool.SaveToFile();
        g_oTblDemonAttr.SaveToFile();
        g_oTblDemonItem.SaveToFile();
        g_oTblDemonLevelExp.SaveToFile();
        g_oTblDemonSuit.SaveToFile();
        g_oTblAnswerConfig.SaveToFile();
        g_oTblAnswerQuestion.SaveToFile();
        g_oTblAnswerReward.SaveToFile();
        g_oTblEntityGroup.SaveToFile();
        g_oTblEntityGroupBehavior.SaveToFile();
        g_oTblMonthCard.SaveToFile();
        g_oTblevelTeamCopy.SaveToFile();
        g_oTbMainButton.SaveToFile();
        g_oTblRegion.SaveToFile();
        g_oTblHeader.SaveToFile();
        g_oTblTBParam_Entity.SaveToFile();
        g_oTblTBParam_Boss.SaveToFile();
        g_oTblTBParam_Scene.SaveToFile();
        g_oTblUniteSkillMap.SaveToFile();
        g_oTblGateItemLevel.SaveToFile();
        g_oTblGateItemLevelEffect.SaveToFile();
        g_oTblAbyss.SaveToFile();
        g_oTblAbyssCopyLevel.SaveToFile();
        g_oTblAbyssWord.SaveToFile();
        g_oTblCopyWord.SaveToFile();
        g_oTblComboAim.SaveToFile();
        g_oTblTask.SaveToFile();
        g_oTblMap.SaveToFile();
        g_oTblPlotDialog.SaveToFile();
        g_oTblDailyTask.SaveToFile();
        g_oTblWeeklyTask.SaveToFile();
        g_oTblTaskActivation.SaveToFile();
        g_oTblCopyLevel.SaveToFile();
        g_oTblCopyLevelInfo.SaveToFile();
        g_oTblCopyLevelReplace.SaveToFile();
        g_oTblBag.SaveToFile();
        g_oTblItemTypeBag.SaveToFile();
        g_oTblWorldBoss.SaveToFile();
        g_oTblMasterEquipQuality.SaveToFile();
        g_oTblEquipMaster.SaveToFile();
        g_oTblBuyItem.SaveToFile();
        g_oTblMoneyStoreList.SaveToFile();
        g_oTblVIPPrivilegeInfo.SaveToFile();
        g_oTblMasterWuXingLu.SaveToFile();
        g_oTblMasterWuXingLuLevel.SaveToFile();
        g_oTblMasterWuXingLuStar.SaveToFile();
        g_oTblMasterWuXingLuStudy.SaveToFile();
        g_oTblCopyPrize.SaveToFile();
        g_oTblCardDraw.SaveToFile();
        g_oTblCardDrawPool.SaveToFile();
        g_oTblCollectionBuddy.SaveToFile();
        g_oTblCollectionTies.SaveToFile();
        g_oTblCollectionPoint.SaveToFile();
        g_oTblCollectionRelic.SaveToFile();
        g_oTblCollectionRelicLevel.SaveToFile();
        g_oTblCollectionLevel.SaveToFile();
        g_oTblCollectionTask.SaveToFile();
        g_oTblPassiveSkill.SaveToFile();
        g_oTblGuildDonateCountReward.SaveToFile();
        g_oTblGuildMission.SaveToFile();
        g_oTblGuildTreasureBox.SaveToFile();
        g_oTblHerosWarMap.SaveToFile();
        g_oTblHerosWarReward.SaveToFile();
        g_oTblRedPoint.SaveToFile();
    }
    
    /// <summary>
    /// Static holder for a single tablemgr instance, null until something assigns it.
    /// </summary>
    private static tablemgr m_instance = null ;    
    /// <summary>
    /// Built once at type initialization as the regex character class "[；， ]", which matches
    /// exactly one character: a full-width semicolon, a full-width comma or an ASCII space; it
    /// matches single separators, not runs of them.
    /// </summary>
    private static string Match = String.Format("[{0}{1}{2}]", '；', '，',' ');
}
/// <summary>
/// Extension methods that indent StringBuilder output with tab characters; LSUtils.PrintTypeValue
/// uses AppendTabs to set the depth of each line of an object dump.
/// </summary>
public static class APIExtension
{
    /// <summary>
    /// 添加制表符
    /// </summary>
    public static void AppendTabs(this StringBuilder sb, int tabs)
    {
        // A null builder makes the call a no-op instead of throwing, and a tabs value of zero or
        // less appends nothing because the loop body never runs.
        if (sb != null)
        {
            for (int i = 0; i < tabs; i++)
            {
                sb.Append("\t");
            }
        }
    }

    /// <summary>
    /// 添加指定长度的tab,之后添加一个字符串
    /// </summary>
    public static void Append(this StringBuilder sb, int tabs, string str)
    {
        // Same null-builder and non-positive-count behavior as AppendTabs; the tabs always come
        // before str, e.g. tabs 2 and "x" append "\t\tx".
        if (sb != null)
        {
            for (int i = 0; i < tabs; i++)
            {
                sb.Append("\t");
            }
            sb.Append(str);
        }
    }
}
/// <summary>
/// Static helpers for in-place sorting, stopwatch timing, a reflection-based text dump of objects,
/// type lookup by name and deep copying.
/// </summary>
public class LSUtils
{
    /// <summary>
    /// Comparison callback for Sort: a result above zero means obj1 must move after obj2, while
    /// zero or a negative result leaves the pair as it is.
    /// </summary>
    public delegate int DelegateSort<T>(T obj1, T obj2);
    /// <summary>
    /// Bubble sort in place: outer pass i carries the largest remaining element to index Count-1-i,
    /// so after that pass the last i+1 slots are final. Equal elements never swap, so equal items
    /// keep their order. There is no early exit, so roughly n²/2 comparisons always run. Example
    /// with a-b on [3,1,2]: pass 0 swaps 3/1, then 3/2, giving [1,2,3], and the later passes
    /// compare without swapping.
    /// </summary>
    public static void Sort<T>(List<T> list, DelegateSort<T> sortAction)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The upper bound drops by one each pass because the tail is already sorted, and it
            // keeps j+1 below Count, so list[j+1] is always in range.
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (sortAction(list[j], list[j + 1]) > 0)
                {
                    T tempObj = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = tempObj;
                }
            }
        }
    }

    /// <summary>
    /// 创建一个计时器
    /// </summary>
    public static System.Diagnostics.Stopwatch CreateStopWatch()
    {
        // The watch is returned already running, so the time counts from this call; LogCodeTime
        // stops it and can restart it for the next section.
        System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
        //开始监视代码运行时间
        stopWatch.Start();
        return stopWatch;
    }

    public static string GetAddr(object o)
    {
        // GCHandle.Alloc with WeakTrackResurrection gives a weak handle that does not keep o
        // alive. ToIntPtr returns the handle's own value, so the text identifies this handle
        // rather than the object's memory location, and another call on the same object allocates
        // another handle.
        var gch = System.Runtime.InteropServices.GCHandle.Alloc(o, System.Runtime.InteropServices.GCHandleType.WeakTrackResurrection);
        IntPtr addr = System.Runtime.InteropServices.GCHandle.ToIntPtr(gch);
        // The handle value is formatted as uppercase hexadecimal after a 0x prefix, e.g. a value
        // of 255 gives "0xFF".
        return String.Format("0x{0}", addr.ToString("X"));
    }
    /// <summary>
    /// 计算代码运行时间
    /// </summary>
    public static void LogCodeTime(System.Diagnostics.Stopwatch sw, string msg, bool bEnd = false)
    {
        // Stopping first freezes Elapsed at this point, so the caller can read the measured span
        // after the call.
        sw.Stop();
        // Unless this is the last measurement, the watch is zeroed and restarted so the next call
        // times only the next section; with bEnd true it stays stopped and keeps its total.
        if (!bEnd)
        {
            sw.Reset();
            sw.Start();
        }
    }    

    /// <summary>
    /// 打印对象信息
    /// </summary>
    public static void PrintObject(Type type, object data, StringBuilder sb = null, int tab = -1)
    {
        // A builder created here belongs to this call only and is not returned, so output only
        // reaches the caller through a builder passed in.
        if (sb == null)
            sb = new StringBuilder();

        // The default tab of -1 becomes 0 here, so a top-level call prints members without
        // indentation and each nested PrintObject call adds one level; the decrement at the end
        // only changes this call's copy of tab.
        tab++;
        //Field
        System.Reflection.FieldInfo[] fieldInfos = type.GetFields();
        // Type.GetFields() with no flags returns public fields, both instance and static, so a
        // type's public constants are printed too; all fields are printed before any property.
        foreach (System.Reflection.FieldInfo fieldInfo in fieldInfos)
        {
            PrintField(fieldInfo, data, sb, tab);
        }

        //Property
        System.Reflection.PropertyInfo[] propertyInfos = type.GetProperties();
        // Properties are printed after the fields, at the same tab depth.
        foreach (System.Reflection.PropertyInfo propertyInfo in propertyInfos)
        {
            PrintProperty(propertyInfo, data, sb, tab);
        }
        tab--;
    }

    public static void PrintField(System.Reflection.FieldInfo info, object data, StringBuilder sb, int tab)
    {
        Type type = info.FieldType;
        // For a static field, GetValue ignores data, so the value is read even when data is null.
        object value = info.GetValue(data);
        PrintTypeValue(info.Name, type, value, sb, tab);
    }
    public static void PrintProperty(System.Reflection.PropertyInfo info, object data, StringBuilder sb, int tab)
    {
        // A null target skips the property entirely, so it prints no line at all, not even the
        // null marker that PrintTypeValue would write.
        if (data == null)
            return;
        Type type = info.PropertyType;
        // The null index argument fits ordinary properties that take no index.
        object value = info.GetValue(data, null);
        PrintTypeValue(info.Name, type, value, sb, tab);
    }

    /// <summary>
    /// Picks an output format from the declared type, not the runtime value: scalars, lists of
    /// scalars, enums, arrays, then classes split into List&lt;T&gt;, Dictionary&lt;K,V&gt; and
    /// other non-System classes. Value types outside the scalar list, such as structs, char,
    /// decimal or ulong, fall through every branch and print nothing.
    /// </summary>
    public static void PrintTypeValue(string name, Type type, object value, StringBuilder sb, int tab)
    {
        if (value != null)
        {
            // Scalar case: one line "[name]:value" at the current depth, e.g. name Id with value 5
            // at tab 1 gives "\t[Id]:5" and a newline; with an empty name only the value is
            // written.
            if (type == typeof(string) ||
                type == typeof(byte) || 
                type == typeof(short) ||
                type == typeof(uint) ||
                type == typeof(int) ||
                type == typeof(float) ||
                type == typeof(double) ||
                type == typeof(long) ||
                type == typeof(bool))
            {
                sb.AppendTabs(tab);
                if (!String.IsNullOrEmpty(name))
                    sb.AppendFormat("[{0}]:{1}", name, Convert.ToString(value));
                else
                    sb.Append(Convert.ToString(value));
                sb.AppendLine();
            }
            else if (type == typeof(List<string>) ||
                    type == typeof(List<byte>) ||
                    type == typeof(List<short>) ||
                    type == typeof(List<uint>) ||
                    type == typeof(List<int>) ||
                    type == typeof(List<float>) ||
                    type == typeof(List<double>) ||
                    type == typeof(List<long>) ||
                type == typeof(List<bool>))
            {
                // Example of a scalar list: name Ids holding {4,7} at tab 0 prints "[Ids]:", "[",
                // "[Ids][0]:4", "[Ids][1]:7" and "]" on separate lines, with items at the same
                // depth as the brackets. An empty list prints the single line "[Ids]:[]".
                System.Collections.IList list = value as System.Collections.IList;
                if (list.Count > 0)
                {
                    if (!String.IsNullOrEmpty(name))
                    {
                        sb.AppendTabs(tab);
                        sb.AppendFormat("[{0}]:", name);
                        sb.AppendLine();
                    }

                    sb.AppendTabs(tab);
                    sb.Append("[");
                    sb.AppendLine();
                    for (int i = 0; i < list.Count; i++)
                    {
                        sb.AppendTabs(tab);
                        if (!String.IsNullOrEmpty(name))
                            sb.AppendFormat("[{0}][{1}]:{2}", name, i, Convert.ToString(list[i]));
                        else
                            sb.AppendFormat("[{0}]:{1}", i, Convert.ToString(list[i]));
                        sb.AppendLine();
                    }
                    sb.AppendTabs(tab);
                    sb.Append("]");
                    sb.AppendLine();
                }
                else
                {
                    sb.AppendTabs(tab);
                    if (!String.IsNullOrEmpty(name))
                        sb.AppendFormat("[{0}]:[]", name);
                    else
                        sb.Append("[]");
                    sb.AppendLine();
                }
            }
            else if (type.IsEnum)
            {
                // Convert.ToString on an enum value gives its member name, or the number when no
                // member matches.
                sb.AppendTabs(tab);
                if (!String.IsNullOrEmpty(name))
                    sb.AppendFormat("[{0}]:{1}", name, Convert.ToString(value));
                else
                    sb.Append(Convert.ToString(value));
                sb.AppendLine();
            }
            else if (type.IsArray)
            {
                // Each array element is printed through its own runtime type. A null element
                // prints as an empty line.
                var arr = value as System.Collections.IEnumerable;
                if (!String.IsNullOrEmpty(name))
                {
                    sb.AppendTabs(tab);
                    sb.AppendFormat("[{0}]:", name);
                    sb.AppendLine();
                }

                sb.AppendTabs(tab);
                sb.Append("[");
                sb.AppendLine();
                foreach (object o in arr)
                {
                    if (o != null)
                        PrintObject(o.GetType(), o, sb, tab);
                    sb.AppendLine();
                }
                sb.AppendTabs(tab);
                sb.Append("]");
                sb.AppendLine();
            }
            else if (type.IsClass)
            {
                // Generic types are detected by their ToString text, e.g. List<Foo> reads
                // "System.Collections.Generic.List`1[Foo]", with Foo written as its
                // namespace-qualified name.
                System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex("^System.Collections.Generic.List`1\\[(.*)\\]$");
                System.Text.RegularExpressions.Regex re2 = new System.Text.RegularExpressions.Regex("^System.Collections.Generic.Dictionary`2\\[(.*),(.*)\\]$");
                string typeName = type.ToString();
                if (re1.IsMatch(typeName))
                {
                    // Regex.Split keeps text from capture groups. Splitting on this whole-string
                    // match therefore yields an empty string, the element type name and another
                    // empty string, so results[1] is the element type name.
                    string[] results = re1.Split(typeName);
                    string strRightType = results[1];
                    Type t = GetTypeByName(strRightType);
                    // Element types whose name contains "System." print nothing here, which covers
                    // lists of framework types that the scalar-list branch above did not catch;
                    // only other element types get a bracketed, item-by-item dump.
                    if (!strRightType.Contains("System."))
                    {
                        System.Collections.IList list = value as System.Collections.IList;
                        if (list.Count > 0)
                        {
                            if (!String.IsNullOrEmpty(name))
                            {
                                sb.AppendTabs(tab);
                                sb.AppendFormat("[{0}]:", name);
                                sb.AppendLine();
                            }

                            sb.AppendTabs(tab);
                            sb.Append("[");
                            sb.AppendLine();
                            for (int i = 0; i < list.Count; i++)
                            {
                                // Each item is dumped with the resolved element type t rather than
                                // its runtime type, and PrintObject indents the item's members one
                                // level deeper than the brackets.
                                PrintObject(t, list[i], sb, tab);
                                sb.AppendLine();
                            }
                            sb.AppendTabs(tab);
                            sb.Append("]");
                            sb.AppendLine();
                        }
                        else
                        {
                            sb.AppendTabs(tab);
                            if (!String.IsNullOrEmpty(name))
                                sb.AppendFormat("[{0}]:[]", name);
                            else
                                sb.Append("[]");
                            sb.AppendLine();
                        }
                    }
                }
                else if (re2.IsMatch(typeName))
                {
                    // The first greedy group runs to the last comma inside the brackets, e.g.
                    // "Dictionary`2[System.Int32,Foo]" gives key type "System.Int32" at results[1]
                    // and value type "Foo" at results[2].
                    string[] results = re2.Split(typeName);
                    string strRightTypeKey = results[1];
                    string strRightTypeValue = results[2];
                    Type tk = GetTypeByName(strRightTypeKey);
                    Type tv = GetTypeByName(strRightTypeValue);

                    // Unlike the List branch, this branch has no "System." filter, so a dictionary
                    // is dumped whatever its key and value types are.
                    System.Collections.IDictionary dictionary = value as System.Collections.IDictionary;
                    if (dictionary.Count > 0)
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            sb.AppendTabs(tab);
                            sb.AppendFormat("[{0}]:", name);
                            sb.AppendLine();
                        }

                        sb.AppendTabs(tab);
                        sb.Append("[");
                        sb.AppendLine();
                        foreach (object o in dictionary.Keys)
                        {
                            // Value-type and string keys print inline as "key:[5]" with no leading
                            // tabs. Any other key opens "key:[", recurses with an empty name one
                            // level deeper, then closes with "]".
                            if (tk.IsValueType || tk == typeof(string))
                            {
                                sb.AppendFormat("key:[{0}]", o);
                            }
                            else
                            {
                                sb.Append("key:");
                                sb.Append("[");
                                sb.AppendLine();
                                tab++;
                                PrintTypeValue("", tk, o, sb, tab);
                                tab--;
                                sb.AppendLine();
                                sb.Append("]");
                            }

                            // The value follows the key on the same line, so a dictionary {1:"a"}
                            // prints the entry line "key:[1]value:[a]" before the newline.
                            if (tv.IsValueType || tv == typeof(string))
                            {
                                sb.AppendFormat("value:[{0}]", dictionary[o]);
                            }
                            else
                            {
                                sb.Append("value:");
                                sb.Append("[");
                                sb.AppendLine();
                                tab++;
                                PrintTypeValue("", tv, dictionary[o], sb, tab);
                                tab--;
                                sb.AppendLine();
                                sb.Append("]");
                            }
                            sb.AppendLine();
                        }
                        sb.AppendTabs(tab);
                        sb.Append("]");
                        sb.AppendLine();
                    }
                    else
                    {
                        sb.AppendTabs(tab);
                        if (!String.IsNullOrEmpty(name))
                            sb.AppendFormat("[{0}]:[]", name);
                        else
                            sb.Append("[]");
                        sb.AppendLine();
                    }
                }
                else if (type.IsArray)
                { }
                else
                {
                    // Other classes recurse only when their full name lacks "System.", so
                    // framework objects such as a StringBuilder field print nothing. The name
                    // header sits at the current depth, and PrintObject places the members one
                    // level deeper.
                    if (!typeName.Contains("System."))
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            sb.AppendTabs(tab);
                            sb.AppendFormat("[{0}]:", name);
                            sb.AppendLine();
                        }
                        PrintObject(type, value, sb, tab);
                    }
                }
            }
        }
        else
        {
            // A null value writes "[name]:" with nothing after it, because a null format argument
            // renders as empty text. No tabs or newline are added, so the next output continues on
            // the same line.
            sb.AppendFormat("[{0}]:{1}", name, null);
        }
    }

    /// <summary>
    /// Searches the loaded assemblies in AppDomain order and returns the first type whose full name
    /// matches, so the name must be namespace-qualified as Type.ToString writes it; when no loaded
    /// assembly defines the type, the result is null.
    /// </summary>
    public static Type GetTypeByName(string typeName)
    {
        Type cType = null;
        var assemblies = AppDomain.CurrentDomain.GetAssemblies();
        for (int i = 0, length = assemblies.Length; i < length; ++i)
        {
            cType = assemblies[i].GetType(typeName);
            if (cType != null) return cType;
        }
        return cType;
    }


    /// <summary>
    /// 利用序列化和反序列化机制实现深拷贝
    /// </summary>
    public static T Clone<T>(T t)
    {
        try
        {
            // The deep copy is a binary serialize-then-deserialize round trip. The whole reachable
            // object graph is copied, references shared inside it stay shared in the copy, and
            // every type in the graph must be marked serializable or Serialize throws.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bFormatter.Serialize(ms, t);   //序列化在内存流中
            // Rewinding is required because Serialize leaves the position at the end of the
            // stream, where Deserialize would find nothing to read.
            ms.Position = 0;
            return (T)bFormatter.Deserialize(ms);   //反序列化内存流
        }
        catch
        {
            // The bare throw rethrows the original exception with its stack trace unchanged, so
            // callers see exactly what Serialize or Deserialize raised.
            throw;
        }
    }
}
/// <summary>
/// Lazily created single instance, plus a static writer that saves an XmlDocument to disk.
/// </summary>
public class TemplateMgr
{    
    private static TemplateMgr m_instance ;

    public TemplateMgr()
    {
        // These registrations with GameData.DeepClone run each time an instance is constructed: on
        // the first read of Instance and again on each rebuild after empty().
        GameData.DeepClone.AddIgnoreSerializeType(typeof(XmlDocument));
        GameData.DeepClone.AddIgnoreSerializeType(typeof(XmlElement));
    }

    public static TemplateMgr Instance 
    { 
        get
        {
            // Built on the first read and reused by later reads until empty() clears the
            // reference.
            if( m_instance == null )
            {
                m_instance = new TemplateMgr();
            }
            return m_instance; 
        }         
    }

    public static void empty()
    {
        // Dropping the reference makes the next read of Instance build a new TemplateMgr, which
        // runs the constructor's registrations again.
        m_instance = null;
    }

    public bool LoadAllXmls( string path="" )
    {
        // Returns true for any path, including the default empty one, without reading anything.
        return true;
    }
        
    public static void WriteXml(string path, XmlDocument xmlDoc)
    {
        // The first pass writes with tab indentation and CRLF line breaks. The file is then
        // rewritten so that self-closing tags read "<a/>" rather than "<a />" and carry no UTF-8
        // byte-order mark.
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.IndentChars = "\t";
        settings.NewLineChars = "\r\n";
        // Only '/' counts as a separator, and only at an index above 0. For example,
        // "Data/Xml/a.xml" gives 8, so the folder "Data/Xml" is created if missing; a path with
        // only backslashes or with no folder part skips creation.
        int dirEnd = path.LastIndexOf('/');
        if (dirEnd > 0 && !Directory.Exists(path.Substring(0, dirEnd)))
        {
            Directory.CreateDirectory(path.Substring(0, dirEnd));
        }
        XmlWriter writer = XmlWriter.Create(path, settings);
        xmlDoc.Save(writer);
        // Closing the writer flushes the content and releases the file, which must happen before
        // the file is read back below.
        writer.Close();
        // StreamReader detects and drops a byte-order mark that the XmlWriter may have written, so
        // the text read back starts with the XML itself.
        StreamReader reader = new StreamReader(path);
        string str = reader.ReadToEnd();
        reader.Close();
        // Every occurrence of " />" in the whole text is replaced, not only those that end an
        // empty element.
        str = str.Replace(" />", "/>");
        // UTF8Encoding(false) writes no byte-order mark, and append set to false overwrites the
        // whole file with the edited text.
        StreamWriter strW = new StreamWriter(path, false, new System.Text.UTF8Encoding(false));
        strW.Write(str);
        strW.Close();
    }
}
