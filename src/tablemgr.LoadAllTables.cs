/*
 * Loads the game's data tables one at a time by calling LoadFromFile on each table field of
 * tablemgr, in the fixed order written out below. Every loader gets the same path and area.
 * Control runs straight down the method: a load must return true before the next one starts. The
 * first load that returns false is reported through LSLog.LogError and ends the method with false.
 * Only when all 339 loads succeed does the method reach its final return true, so a caller learns
 * a single bool and must read the log to know which table failed.
 */
using GameData;

public partial class tablemgr
{
    /// <summary>
    /// Both parameters are passed unchanged to every loader, and this method never checks or
    /// changes them. A call with no arguments therefore gives each table an empty path and the area
    /// "land". The work is synchronous: the caller waits until every table has loaded or the first
    /// one fails. No loader call is wrapped in try, so an exception from any loader leaves the
    /// method at once, without writing the log line for that table.
    /// </summary>
    public bool LoadAllTables(string path = "", string area = "land")
    {
        // This is the first of the 339 loads. If it returns false, nothing has been loaded before
        // it, and the other 338 loaders are never called, so every table field is left as it was
        // before this method ran.
        if (!g_oTblCopyTips.LoadFromFile(path, area))
        {
            // Each block first logs and then returns at once, so the log line is the only record
            // of which table stopped the chain. Its text names the table by the field name without
            // its g_o prefix, so a logged name can be matched straight back to its block in this
            // method.
            LSLog.LogError("Read TblCopyTips Tabel Error!"); return false;
        }

        // Loads run strictly top to bottom, with no waiting or retrying. If a loader reads data
        // from another table while it is loading, that other table's block has to appear above it.
        // Otherwise it would find that table not yet loaded on this pass.
        if (!g_oTblArea.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArea Tabel Error!"); return false;
        }

        if (!g_oTblSceneGroundMove.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSceneGroundMove Tabel Error!"); return false;
        }

        if (!g_oTblPracticleConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPracticleConfig Tabel Error!"); return false;
        }

        if (!g_oTblPracticeCourtMonsterLv.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPracticeCourtMonsterLv Tabel Error!"); return false;
        }

        if (!g_oTblJumpConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblJumpConfig Tabel Error!"); return false;
        }

        if (!g_oTblRoomPos.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRoomPos Tabel Error!"); return false;
        }

        if (!g_oTblFightMap.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightMap Tabel Error!"); return false;
        }

        if (!g_oTblFightType.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightType Tabel Error!"); return false;
        }

        if (!g_oTblComboScoreRatio.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblComboScoreRatio Tabel Error!"); return false;
        }

        // This is the eleventh load. If it returns false, the ten loaders above have already
        // returned true and the 328 below are never called. This method does not undo what those
        // ten did, so their fields keep whatever their loaders left in them.
        if (!g_oTblCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopy Tabel Error!"); return false;
        }

        if (!g_oTblItemSource.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemSource Tabel Error!"); return false;
        }

        if (!g_oTblBossDrop.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBossDrop Tabel Error!"); return false;
        }

        if (!g_oTblItemTypeUse.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemTypeUse Tabel Error!"); return false;
        }

        if (!g_oTblItemGet.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemGet Tabel Error!"); return false;
        }

        if (!g_oTblStore.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblStore Tabel Error!"); return false;
        }

        if (!g_oTblStoreTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblStoreTask Tabel Error!"); return false;
        }

        if (!g_oTblServiceActivity.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblServiceActivity Tabel Error!"); return false;
        }

        if (!g_oTblPlaceEntity.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPlaceEntity Tabel Error!"); return false;
        }

        if (!g_oTblDropPrize.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDropPrize Tabel Error!"); return false;
        }

        // This is the twenty-first load. If TblPrize fails, the caller receives only false, with
        // 20 tables already loaded and 318 skipped. The returned bool cannot tell the tables
        // apart, so the LSLog.LogError line written just below is the only way to find this one.
        if (!g_oTblPrize.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPrize Tabel Error!"); return false;
        }

        if (!g_oTblMasterJewelryRefine.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterJewelryRefine Tabel Error!"); return false;
        }

        if (!g_oTblMasterJewelry.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterJewelry Tabel Error!"); return false;
        }

        if (!g_oTblMasterJewelryYf.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterJewelryYf Tabel Error!"); return false;
        }

        if (!g_oTblChest.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblChest Tabel Error!"); return false;
        }

        // This is the twenty-sixth load. Because the chain stops at the first false, any other
        // broken table further down stays unseen while this one fails. The 313 loaders below it
        // are not called, so their own failures show up only on a later call, after this table
        // loads.
        if (!g_oTblItem.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItem Tabel Error!"); return false;
        }

        // This is the twenty-seventh load. The path and area it receives are exactly what the
        // caller passed. A wrong area from the caller therefore reaches all 339 loaders alike, not
        // just this one.
        if (!g_oTblGameConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGameConfig Tabel Error!"); return false;
        }

        if (!g_oTblGameEvent.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGameEvent Tabel Error!"); return false;
        }

        if (!g_oTblGravityRatio.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGravityRatio Tabel Error!"); return false;
        }

        if (!g_oTblSkillLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSkillLevel Tabel Error!"); return false;
        }

        if (!g_oTblSkillLevelPvp.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSkillLevelPvp Tabel Error!"); return false;
        }

        if (!g_oTblSkillCharge.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSkillCharge Tabel Error!"); return false;
        }

        if (!g_oTblSkillHurtRatio.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSkillHurtRatio Tabel Error!"); return false;
        }

        // This is the thirty-fourth load. If LoadFromFile throws here instead of returning false,
        // the log line below is skipped and the exception reaches the caller. At that point 33
        // tables are loaded and 305 have not been attempted.
        if (!g_oTblAvatar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAvatar Tabel Error!"); return false;
        }

        if (!g_oTblFigure.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFigure Tabel Error!"); return false;
        }

        if (!g_oTblTown.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTown Tabel Error!"); return false;
        }

        if (!g_oTblJumpPoint.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblJumpPoint Tabel Error!"); return false;
        }

        if (!g_oTblTownNpc.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTownNpc Tabel Error!"); return false;
        }

        if (!g_oTblCreateRole.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCreateRole Tabel Error!"); return false;
        }

        if (!g_oTblTownNpcMenu.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTownNpcMenu Tabel Error!"); return false;
        }

        // This is the forty-first load. Moving this block up or down changes only when TblBuddy is
        // read during the pass. If its loader depends on another table, that table's block must
        // stay above this one, for the ordering reason given for the second load.
        if (!g_oTblBuddy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddy Tabel Error!"); return false;
        }

        if (!g_oTblBuddyEnergy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyEnergy Tabel Error!"); return false;
        }

        if (!g_oTblBuddyTSports.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyTSports Tabel Error!"); return false;
        }

        if (!g_oTblBuddyFreeFight.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyFreeFight Tabel Error!"); return false;
        }

        if (!g_oTblBuddyFreeFight2v2.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyFreeFight2v2 Tabel Error!"); return false;
        }

        if (!g_oTblElement.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblElement Tabel Error!"); return false;
        }

        if (!g_oTblBlood.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBlood Tabel Error!"); return false;
        }

        if (!g_oTblBuddySj.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddySj Tabel Error!"); return false;
        }

        if (!g_oTblBuddyStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyStar Tabel Error!"); return false;
        }

        if (!g_oTblBuddyTalent.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyTalent Tabel Error!"); return false;
        }

        // This is the fifty-first load. The condition negates the loader's result, so true falls
        // through to the next block and false enters the branch. Here, 50 tables come before it
        // and 288 after.
        if (!g_oTblGroup.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGroup Tabel Error!"); return false;
        }

        if (!g_oTblStage.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblStage Tabel Error!"); return false;
        }

        // A log line naming TblNpc comes from this block, the fifty-third load. By the time it is
        // written, 52 loads have succeeded, and the method returns false immediately afterwards.
        if (!g_oTblNpc.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblNpc Tabel Error!"); return false;
        }

        if (!g_oTblModel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblModel Tabel Error!"); return false;
        }

        if (!g_oTblCopyItem.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyItem Tabel Error!"); return false;
        }

        if (!g_oTblGateItemIntensify.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemIntensify Tabel Error!"); return false;
        }

        if (!g_oTblGateItemStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemStar Tabel Error!"); return false;
        }

        if (!g_oTblGateItemFightScore.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemFightScore Tabel Error!"); return false;
        }

        if (!g_oTblGuideTrigger.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuideTrigger Tabel Error!"); return false;
        }

        if (!g_oTblGuideStep.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuideStep Tabel Error!"); return false;
        }

        if (!g_oTblGuideSerial.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuideSerial Tabel Error!"); return false;
        }

        // This is the sixty-second load and the first of twenty-one guild tables that load back to
        // back, ending with TblGuildDamageRewardLimit. Their order relative to one another is set
        // only by their positions here. If this load fails, 61 tables are loaded and 277 are
        // skipped, including the other twenty in the run.
        if (!g_oTblGuildAuthority.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildAuthority Tabel Error!"); return false;
        }

        if (!g_oTblGuildChallenge.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildChallenge Tabel Error!"); return false;
        }

        if (!g_oTblGuildChallengeConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildChallengeConfig Tabel Error!"); return false;
        }

        if (!g_oTblGuildChallengeCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildChallengeCopy Tabel Error!"); return false;
        }

        if (!g_oTblGuildDonate.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildDonate Tabel Error!"); return false;
        }

        if (!g_oTblGuildDonateLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildDonateLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildStoreLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildStoreLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildCampLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildCampLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildIcon.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildIcon Tabel Error!"); return false;
        }

        // This is the seventy-first load. Calling LoadAllTables a second time runs every loader
        // again from the top. This method clears no field beforehand, so whether rows from an
        // earlier call survive a reload depends entirely on each table's LoadFromFile.
        if (!g_oTblGuildLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildNotice.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildNotice Tabel Error!"); return false;
        }

        if (!g_oTblGuildPlayerSkillLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPlayerSkillLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildSkillLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildSkillLevel Tabel Error!"); return false;
        }

        if (!g_oTblGuildTech.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildTech Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkScoreReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkScoreReward Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkInspire.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkInspire Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkFinalReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkFinalReward Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkBattleOrder.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkBattleOrder Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkJudge.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkJudge Tabel Error!"); return false;
        }

        if (!g_oTblGuildQuitTimes.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildQuitTimes Tabel Error!"); return false;
        }

        if (!g_oTblGuildDamageRewardLimit.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildDamageRewardLimit Tabel Error!"); return false;
        }

        // This is the eighty-third load, the first after the run of guild tables ends. If it
        // fails, the method returns false with 82 tables loaded and 256 skipped.
        if (!g_oTblPlayerLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPlayerLevel Tabel Error!"); return false;
        }

        if (!g_oTblStepGuide.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblStepGuide Tabel Error!"); return false;
        }

        if (!g_oTblUISceneConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblUISceneConfig Tabel Error!"); return false;
        }

        if (!g_oTblTempBroken.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTempBroken Tabel Error!"); return false;
        }

        if (!g_oTblTempDroped.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTempDroped Tabel Error!"); return false;
        }

        if (!g_oTblTempJumpPoint.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTempJumpPoint Tabel Error!"); return false;
        }

        if (!g_oTblTempPit.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTempPit Tabel Error!"); return false;
        }

        if (!g_oTblWorldDrop.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWorldDrop Tabel Error!"); return false;
        }

        // This is the ninety-first load. A call that passes no arguments hands this loader the
        // area "land" and an empty path, the same values every other table gets in that call.
        if (!g_oTblAI.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAI Tabel Error!"); return false;
        }

        if (!g_oTblBerserk.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBerserk Tabel Error!"); return false;
        }

        if (!g_oTblArmor.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArmor Tabel Error!"); return false;
        }

        if (!g_oTblVIP.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVIP Tabel Error!"); return false;
        }

        if (!g_oTblVIPWeal.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVIPWeal Tabel Error!"); return false;
        }

        if (!g_oTblBehavior.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBehavior Tabel Error!"); return false;
        }

        if (!g_oTblBTBehavior.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBTBehavior Tabel Error!"); return false;
        }

        // This is the ninety-eighth load. TblError is loaded and checked the same way as every
        // other table. If it fails, the message is still written through LSLog.LogError, and the
        // 241 tables after it are skipped.
        if (!g_oTblError.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblError Tabel Error!"); return false;
        }

        if (!g_oTblAchievement.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAchievement Tabel Error!"); return false;
        }

        if (!g_oTblInviteAchievement.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblInviteAchievement Tabel Error!"); return false;
        }

        if (!g_oTblAchievementActiveDegree.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAchievementActiveDegree Tabel Error!"); return false;
        }

        // This is the one hundred second load. Failure is reported with LSLog.LogError and ends
        // the method. No block logs a failure and carries on, so every table here counts as
        // required. In this case 101 tables are loaded and 237 are left unread.
        if (!g_oTblBuff.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuff Tabel Error!"); return false;
        }

        if (!g_oTblAuraTemplate.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAuraTemplate Tabel Error!"); return false;
        }

        if (!g_oTblCard.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCard Tabel Error!"); return false;
        }

        if (!g_oTblCardDiamond.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCardDiamond Tabel Error!"); return false;
        }

        if (!g_oTblCardFlash.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCardFlash Tabel Error!"); return false;
        }

        if (!g_oTblAura.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAura Tabel Error!"); return false;
        }

        if (!g_oTblBufMiddleWare.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBufMiddleWare Tabel Error!"); return false;
        }

        if (!g_oTblAbility.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAbility Tabel Error!"); return false;
        }

        if (!g_oTblItemAttrChange.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemAttrChange Tabel Error!"); return false;
        }

        // This is the one hundred eleventh load. A failure here leaves 110 fields filled by their
        // loaders and 228 untouched by this call, which is a mixed state the caller can detect
        // only through the false result.
        if (!g_oTblMail.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMail Tabel Error!"); return false;
        }

        if (!g_oTblSystem.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSystem Tabel Error!"); return false;
        }

        if (!g_oTblPkSwopAI.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkSwopAI Tabel Error!"); return false;
        }

        if (!g_oTblDoor.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDoor Tabel Error!"); return false;
        }

        if (!g_oTblCommander.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCommander Tabel Error!"); return false;
        }

        if (!g_oTblSoulEffect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSoulEffect Tabel Error!"); return false;
        }

        if (!g_oTblMatch.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMatch Tabel Error!"); return false;
        }

        if (!g_oTblPkTitle.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkTitle Tabel Error!"); return false;
        }

        if (!g_oTblSection.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSection Tabel Error!"); return false;
        }

        if (!g_oTblExplode.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblExplode Tabel Error!"); return false;
        }

        // This is the one hundred twenty-first load. The field name is written with a lower-case
        // peak, and its log message uses the same spelling, so a search for this table must use
        // Tblpeak exactly. A failure here leaves 120 loaded and 218 skipped.
        if (!g_oTblpeak.LoadFromFile(path, area))
        {
            LSLog.LogError("Read Tblpeak Tabel Error!"); return false;
        }

        if (!g_oTblSign.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSign Tabel Error!"); return false;
        }

        if (!g_oTblTimesCost.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTimesCost Tabel Error!"); return false;
        }

        if (!g_oTblBuddyCampBook.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyCampBook Tabel Error!"); return false;
        }

        if (!g_oTblBuddyJh.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyJh Tabel Error!"); return false;
        }

        if (!g_oTblRobot.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRobot Tabel Error!"); return false;
        }

        if (!g_oTblRobotBuddy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRobotBuddy Tabel Error!"); return false;
        }

        if (!g_oTblVipPay.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVipPay Tabel Error!"); return false;
        }

        if (!g_oTblVIPDescription.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVIPDescription Tabel Error!"); return false;
        }

        if (!g_oTblControlRobot.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblControlRobot Tabel Error!"); return false;
        }

        // This is the one hundred thirty-first load. If it returns false, 130 tables are loaded
        // and 208 are skipped.
        if (!g_oTblCommandList.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCommandList Tabel Error!"); return false;
        }

        if (!g_oTblRankReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRankReward Tabel Error!"); return false;
        }

        if (!g_oTblActCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblActCopy Tabel Error!"); return false;
        }

        if (!g_oTblGmEquip.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGmEquip Tabel Error!"); return false;
        }

        if (!g_oTblBuddySelect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddySelect Tabel Error!"); return false;
        }

        if (!g_oTblMarket.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMarket Tabel Error!"); return false;
        }

        if (!g_oTblMonsterScore.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMonsterScore Tabel Error!"); return false;
        }

        if (!g_oTblMonsterDrop.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMonsterDrop Tabel Error!"); return false;
        }

        if (!g_oTblActReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblActReward Tabel Error!"); return false;
        }

        if (!g_oTblBuddyAct.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyAct Tabel Error!"); return false;
        }

        // This is the one hundred forty-first load. A new table needs a block of this same shape:
        // the negated call, the log line and the return false. A block that only logged would let
        // later tables load and the method still return true at the end. This block has 140 loads
        // before it and 198 after.
        if (!g_oTblMasterEquip.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterEquip Tabel Error!"); return false;
        }

        if (!g_oTblMasterEquipConsume.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterEquipConsume Tabel Error!"); return false;
        }

        if (!g_oTblMasterStone.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterStone Tabel Error!"); return false;
        }

        if (!g_oTblMasterHalidom.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterHalidom Tabel Error!"); return false;
        }

        if (!g_oTblSevenDaysLogin.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSevenDaysLogin Tabel Error!"); return false;
        }

        if (!g_oTblLoginDaysReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblLoginDaysReward Tabel Error!"); return false;
        }

        if (!g_oTblLoginTimeReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblLoginTimeReward Tabel Error!"); return false;
        }

        if (!g_oTblAsyncCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAsyncCopy Tabel Error!"); return false;
        }

        if (!g_oTblMisc.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMisc Tabel Error!"); return false;
        }

        if (!g_oTblChat.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblChat Tabel Error!"); return false;
        }

        // This is the one hundred fifty-first load. Because loading is sequential, the total time
        // of a call is the sum of every loader run before it finishes or fails. Here that is 151
        // loader calls when this table fails, with the remaining 188 never called.
        if (!g_oTblNotice.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblNotice Tabel Error!"); return false;
        }

        if (!g_oTblFightSoul.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightSoul Tabel Error!"); return false;
        }

        if (!g_oTblFightSoulLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightSoulLevel Tabel Error!"); return false;
        }

        if (!g_oTblFightSoulStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightSoulStar Tabel Error!"); return false;
        }

        if (!g_oTblFightSoulScoreStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightSoulScoreStar Tabel Error!"); return false;
        }

        if (!g_oTblFightSoulRefine.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightSoulRefine Tabel Error!"); return false;
        }

        if (!g_oTblBuddyAssistance.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyAssistance Tabel Error!"); return false;
        }

        if (!g_oTblBuddyBreakthrough.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyBreakthrough Tabel Error!"); return false;
        }

        if (!g_oTblBuddyBreakState.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyBreakState Tabel Error!"); return false;
        }

        if (!g_oTblBuddyLiLian.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyLiLian Tabel Error!"); return false;
        }

        // This is the one hundred sixty-first load. If it fails, 160 tables are loaded and 178
        // skipped. The error is logged at the same level as every other table's, so the log alone
        // gives no hint that one failure matters more than another.
        if (!g_oTblBuddyBreakStateTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyBreakStateTask Tabel Error!"); return false;
        }

        if (!g_oTblRunningHeroCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRunningHeroCopy Tabel Error!"); return false;
        }

        if (!g_oTblBuddyTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyTask Tabel Error!"); return false;
        }

        if (!g_oTblBuddyTaskDesc.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyTaskDesc Tabel Error!"); return false;
        }

        if (!g_oTblFightMakeEntityAttr.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightMakeEntityAttr Tabel Error!"); return false;
        }

        if (!g_oTblLevelGift.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblLevelGift Tabel Error!"); return false;
        }

        if (!g_oTblOpenServerFund.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblOpenServerFund Tabel Error!"); return false;
        }

        if (!g_oTblKofReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblKofReward Tabel Error!"); return false;
        }

        if (!g_oTblChannelProduct.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblChannelProduct Tabel Error!"); return false;
        }

        // This is the one hundred seventieth load, the midpoint of the pass: 169 loads come before
        // it and 169 after. A failure here therefore leaves exactly half of the other tables
        // loaded.
        if (!g_oTblTreasureShow.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTreasureShow Tabel Error!"); return false;
        }

        if (!g_oTblTreasureReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTreasureReward Tabel Error!"); return false;
        }

        if (!g_oTblMatchmakingPkFreedom.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMatchmakingPkFreedom Tabel Error!"); return false;
        }

        if (!g_oTblMatchmakingPkKof.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMatchmakingPkKof Tabel Error!"); return false;
        }

        if (!g_oTblResourceKeep.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblResourceKeep Tabel Error!"); return false;
        }

        if (!g_oTblWelcomePlayer_ActiveReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWelcomePlayer_ActiveReward Tabel Error!"); return false;
        }

        if (!g_oTblWelcomePlayerActivity.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWelcomePlayerActivity Tabel Error!"); return false;
        }

        if (!g_oTblUpgradeExpert.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblUpgradeExpert Tabel Error!"); return false;
        }

        if (!g_oTblMasterEquipStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterEquipStar Tabel Error!"); return false;
        }

        if (!g_oTblBuddyRouse.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyRouse Tabel Error!"); return false;
        }

        if (!g_oTblBuddyLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyLevel Tabel Error!"); return false;
        }

        // This is the one hundred eighty-first load. A failure returns false with 180 tables
        // loaded and 158 never read.
        if (!g_oTblBuddyTier.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuddyTier Tabel Error!"); return false;
        }

        if (!g_oTblCommonSkillVoice.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCommonSkillVoice Tabel Error!"); return false;
        }

        if (!g_oTblPlayPeriod.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPlayPeriod Tabel Error!"); return false;
        }

        if (!g_oTblRobotPlayer.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRobotPlayer Tabel Error!"); return false;
        }

        if (!g_oTblAsyncRobot.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAsyncRobot Tabel Error!"); return false;
        }

        if (!g_oTblSkillDevelop.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSkillDevelop Tabel Error!"); return false;
        }

        if (!g_oTblTopstone.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTopstone Tabel Error!"); return false;
        }

        if (!g_oTblTopstoneRefine.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTopstoneRefine Tabel Error!"); return false;
        }

        if (!g_oTblShenTong.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblShenTong Tabel Error!"); return false;
        }

        if (!g_oTblShenTongRefine.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblShenTongRefine Tabel Error!"); return false;
        }

        // This is the one hundred ninety-first load. The field and its log message both use the
        // spelling TblShentTongSuit, which differs from the TblShenTong blocks just above it, so a
        // search must use that exact spelling. A failure here leaves 190 loaded and 148 skipped.
        if (!g_oTblShentTongSuit.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblShentTongSuit Tabel Error!"); return false;
        }

        if (!g_oTblShenTongPool.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblShenTongPool Tabel Error!"); return false;
        }

        if (!g_oTblTopstoneSecAttrTime.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTopstoneSecAttrTime Tabel Error!"); return false;
        }

        if (!g_oTblTimeReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTimeReward Tabel Error!"); return false;
        }

        if (!g_oTblMythicLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMythicLevel Tabel Error!"); return false;
        }

        if (!g_oTblMythicLevelReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMythicLevelReward Tabel Error!"); return false;
        }

        if (!g_oTblMythicWord.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMythicWord Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessoryCoefficient.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryCoefficient Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessoryAttrCoefficient.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryAttrCoefficient Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessory.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessory Tabel Error!"); return false;
        }

        // This is the two hundred first load. It sits among eight MasterAccessory blocks that load
        // together, yet TblMasterAccessoryRefineLock loads much further down. Grouping is by
        // position alone, so nothing here ties those tables together. If this load fails, 200
        // tables are loaded and 138 skipped.
        if (!g_oTblMasterAccessoryBaseAttr.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryBaseAttr Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessorySkillAttr.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessorySkillAttr Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessoryConsume.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryConsume Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessoryOpConsume.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryOpConsume Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessorySuit.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessorySuit Tabel Error!"); return false;
        }

        if (!g_oTblCompetition.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCompetition Tabel Error!"); return false;
        }

        if (!g_oTblGuildPkNotice.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildPkNotice Tabel Error!"); return false;
        }

        if (!g_oTblIosGdt.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblIosGdt Tabel Error!"); return false;
        }

        if (!g_oTblPushInfo.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPushInfo Tabel Error!"); return false;
        }

        if (!g_oTblForceSync.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblForceSync Tabel Error!"); return false;
        }

        // This is the two hundred eleventh load, the first of four wing tables in a row. If it
        // fails, 210 tables are loaded, and the 128 not reached include the other three wing
        // tables.
        if (!g_oTblWing.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWing Tabel Error!"); return false;
        }

        if (!g_oTblWingComb.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWingComb Tabel Error!"); return false;
        }

        if (!g_oTblWingImprove.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWingImprove Tabel Error!"); return false;
        }

        if (!g_oTblWingStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWingStar Tabel Error!"); return false;
        }

        if (!g_oTblPkShowLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkShowLevel Tabel Error!"); return false;
        }

        if (!g_oTblActivityDisplay.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblActivityDisplay Tabel Error!"); return false;
        }

        if (!g_oTblMonsterGroupAdd.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMonsterGroupAdd Tabel Error!"); return false;
        }

        if (!g_oTblGateItemDev.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemDev Tabel Error!"); return false;
        }

        if (!g_oTblDelegateTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDelegateTask Tabel Error!"); return false;
        }

        if (!g_oTblItemFilter.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemFilter Tabel Error!"); return false;
        }

        // This is the two hundred twenty-first load. If it returns false, 220 tables are loaded
        // and 118 are skipped.
        if (!g_oTblChatQuickMsg.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblChatQuickMsg Tabel Error!"); return false;
        }

        if (!g_oTblGrowthGuideTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGrowthGuideTask Tabel Error!"); return false;
        }

        if (!g_oTblGrowthGuide.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGrowthGuide Tabel Error!"); return false;
        }

        if (!g_oTblFightGrade.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFightGrade Tabel Error!"); return false;
        }

        if (!g_oTblCommentTip.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCommentTip Tabel Error!"); return false;
        }

        if (!g_oTblSeptAward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblSeptAward Tabel Error!"); return false;
        }

        if (!g_oTblPkReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkReward Tabel Error!"); return false;
        }

        if (!g_oTblPkSteakWinGradeAdd.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkSteakWinGradeAdd Tabel Error!"); return false;
        }

        if (!g_oTblPkWinRatio.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkWinRatio Tabel Error!"); return false;
        }

        if (!g_oTblPkWinStreakScoreAdd.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPkWinStreakScoreAdd Tabel Error!"); return false;
        }

        // This is the two hundred thirty-first load. Here 230 loads come before it and 108 after.
        // A failure leaves everything after it untouched for this call.
        if (!g_oTblRankCapacity.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRankCapacity Tabel Error!"); return false;
        }

        if (!g_oTblItemTryout.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemTryout Tabel Error!"); return false;
        }

        if (!g_oTblAttrTemplate.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAttrTemplate Tabel Error!"); return false;
        }

        if (!g_oTblRunningHeroAbility.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRunningHeroAbility Tabel Error!"); return false;
        }

        if (!g_oTblRunningWin.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRunningWin Tabel Error!"); return false;
        }

        if (!g_oTblGateItemLevelUpConsume.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemLevelUpConsume Tabel Error!"); return false;
        }

        if (!g_oTblGateitemPandect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateitemPandect Tabel Error!"); return false;
        }

        if (!g_oTblGateItemStarUpConsume.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemStarUpConsume Tabel Error!"); return false;
        }

        if (!g_oTblGateItemEffect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemEffect Tabel Error!"); return false;
        }

        if (!g_oTblGateItemLevelUpAttr.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemLevelUpAttr Tabel Error!"); return false;
        }

        // This is the two hundred forty-first load. A failure returns false with 240 tables loaded
        // and 98 skipped, so fewer than a third of the tables remain unread at this point.
        if (!g_oTblGateItemStarUp.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemStarUp Tabel Error!"); return false;
        }

        if (!g_oTblMoba3v3Copy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMoba3v3Copy Tabel Error!"); return false;
        }

        if (!g_oTblChatEmotion.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblChatEmotion Tabel Error!"); return false;
        }

        if (!g_oTblCountryCode.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCountryCode Tabel Error!"); return false;
        }

        if (!g_oTblDevicecpufrequency.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDevicecpufrequency Tabel Error!"); return false;
        }

        if (!g_oTblGuildCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildCopy Tabel Error!"); return false;
        }

        if (!g_oTblArtifactLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifactLevel Tabel Error!"); return false;
        }

        if (!g_oTblArtifactBuddy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifactBuddy Tabel Error!"); return false;
        }

        if (!g_oTblArtifact.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifact Tabel Error!"); return false;
        }

        if (!g_oTblArtifactGrade.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifactGrade Tabel Error!"); return false;
        }

        // This is the two hundred fifty-first load. If it fails, 250 tables are loaded and 88 are
        // never attempted.
        if (!g_oTblMoba3v3BuddyUpgrade.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMoba3v3BuddyUpgrade Tabel Error!"); return false;
        }

        if (!g_oTblMoba3v3EntityExp.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMoba3v3EntityExp Tabel Error!"); return false;
        }

        if (!g_oTblArtifactSlim.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifactSlim Tabel Error!"); return false;
        }

        if (!g_oTblArtifactSlimWeight.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblArtifactSlimWeight Tabel Error!"); return false;
        }

        if (!g_oTblHonor.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHonor Tabel Error!"); return false;
        }

        if (!g_oTblHonorLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHonorLevel Tabel Error!"); return false;
        }

        if (!g_oTblTower.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTower Tabel Error!"); return false;
        }

        if (!g_oTblTowerDifficult.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTowerDifficult Tabel Error!"); return false;
        }

        if (!g_oTblHeroFarm.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHeroFarm Tabel Error!"); return false;
        }

        if (!g_oTblHeroFarmLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHeroFarmLevel Tabel Error!"); return false;
        }

        // This is the two hundred sixty-first load. A false result here stops the pass with 260
        // tables loaded and 78 skipped.
        if (!g_oTblVipPaySpecial.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVipPaySpecial Tabel Error!"); return false;
        }

        if (!g_oTblDesignnation.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDesignnation Tabel Error!"); return false;
        }

        if (!g_oTblTitle.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTitle Tabel Error!"); return false;
        }

        if (!g_oTblHeadFrame.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHeadFrame Tabel Error!"); return false;
        }

        if (!g_oTblDesignationPandect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDesignationPandect Tabel Error!"); return false;
        }

        if (!g_oTblTemplateVehicle.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTemplateVehicle Tabel Error!"); return false;
        }

        // This is the two hundred sixty-seventh load. Unlike most fields, this one has no Tbl in
        // its name, and its log message follows the field, naming it copyFiveElements. A failure
        // leaves 266 tables loaded and 72 skipped.
        if (!g_ocopyFiveElements.LoadFromFile(path, area))
        {
            LSLog.LogError("Read copyFiveElements Tabel Error!"); return false;
        }

        // This is the two hundred sixty-eighth load. Like the block above, its field lacks Tbl,
        // and the message names it FiveElementTriggerBuff. If it fails, 267 tables are loaded and
        // 71 skipped.
        if (!g_oFiveElementTriggerBuff.LoadFromFile(path, area))
        {
            LSLog.LogError("Read FiveElementTriggerBuff Tabel Error!"); return false;
        }

        if (!g_oTblMasterAccessoryRefineLock.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterAccessoryRefineLock Tabel Error!"); return false;
        }

        if (!g_oTblCharmLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCharmLevel Tabel Error!"); return false;
        }

        // This is the two hundred seventy-first load. A failure here returns false with 270 tables
        // loaded and 68 skipped.
        if (!g_oTblFiveTrialDay.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFiveTrialDay Tabel Error!"); return false;
        }

        if (!g_oTblFiveTrialPrize.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblFiveTrialPrize Tabel Error!"); return false;
        }

        if (!g_oTblDemon.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemon Tabel Error!"); return false;
        }

        if (!g_oTblDemonStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonStar Tabel Error!"); return false;
        }

        if (!g_oTblDemonLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonLevel Tabel Error!"); return false;
        }

        if (!g_oTblDemonAttrPool.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonAttrPool Tabel Error!"); return false;
        }

        if (!g_oTblDemonAttr.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonAttr Tabel Error!"); return false;
        }

        if (!g_oTblDemonItem.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonItem Tabel Error!"); return false;
        }

        if (!g_oTblDemonLevelExp.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonLevelExp Tabel Error!"); return false;
        }

        if (!g_oTblDemonSuit.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDemonSuit Tabel Error!"); return false;
        }

        // This is the two hundred eighty-first load, the first of three answer tables in a row. If
        // it fails, 280 tables are loaded and 58 are skipped, the other two answer tables among
        // them.
        if (!g_oTblAnswerConfig.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAnswerConfig Tabel Error!"); return false;
        }

        if (!g_oTblAnswerQuestion.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAnswerQuestion Tabel Error!"); return false;
        }

        if (!g_oTblAnswerReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAnswerReward Tabel Error!"); return false;
        }

        if (!g_oTblEntityGroup.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblEntityGroup Tabel Error!"); return false;
        }

        if (!g_oTblEntityGroupBehavior.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblEntityGroupBehavior Tabel Error!"); return false;
        }

        if (!g_oTblMonthCard.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMonthCard Tabel Error!"); return false;
        }

        // This is the two hundred eighty-seventh load. The field is spelled TblevelTeamCopy, and
        // its message uses that same spelling, which is the text to search a log for. A failure
        // leaves 286 tables loaded and 52 skipped.
        if (!g_oTblevelTeamCopy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblevelTeamCopy Tabel Error!"); return false;
        }

        // This is the two hundred eighty-eighth load. The field name starts with Tb rather than
        // Tbl, and the message repeats that spelling. If it fails, 287 tables are loaded and 51
        // skipped.
        if (!g_oTbMainButton.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TbMainButton Tabel Error!"); return false;
        }

        if (!g_oTblRegion.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRegion Tabel Error!"); return false;
        }

        if (!g_oTblHeader.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHeader Tabel Error!"); return false;
        }

        // This is the two hundred ninety-first load, the first of three TBParam blocks. If it
        // fails, 290 tables are loaded and 48 skipped, the other two TBParam tables included.
        if (!g_oTblTBParam_Entity.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTBParam_Entity Tabel Error!"); return false;
        }

        if (!g_oTblTBParam_Boss.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTBParam_Boss Tabel Error!"); return false;
        }

        if (!g_oTblTBParam_Scene.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTBParam_Scene Tabel Error!"); return false;
        }

        if (!g_oTblUniteSkillMap.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblUniteSkillMap Tabel Error!"); return false;
        }

        if (!g_oTblGateItemLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemLevel Tabel Error!"); return false;
        }

        if (!g_oTblGateItemLevelEffect.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGateItemLevelEffect Tabel Error!"); return false;
        }

        if (!g_oTblAbyss.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAbyss Tabel Error!"); return false;
        }

        if (!g_oTblAbyssCopyLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAbyssCopyLevel Tabel Error!"); return false;
        }

        if (!g_oTblAbyssWord.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblAbyssWord Tabel Error!"); return false;
        }

        if (!g_oTblCopyWord.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyWord Tabel Error!"); return false;
        }

        // This is the three hundredth-and-first load. A failure here returns false with 300 tables
        // loaded and 38 skipped.
        if (!g_oTblComboAim.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblComboAim Tabel Error!"); return false;
        }

        // This is the three hundred second load. If TblTask fails, 301 tables are loaded and the
        // 37 after it, including the daily and weekly task tables below, are not read in this
        // call.
        if (!g_oTblTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTask Tabel Error!"); return false;
        }

        if (!g_oTblMap.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMap Tabel Error!"); return false;
        }

        if (!g_oTblPlotDialog.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPlotDialog Tabel Error!"); return false;
        }

        if (!g_oTblDailyTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblDailyTask Tabel Error!"); return false;
        }

        if (!g_oTblWeeklyTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWeeklyTask Tabel Error!"); return false;
        }

        if (!g_oTblTaskActivation.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblTaskActivation Tabel Error!"); return false;
        }

        if (!g_oTblCopyLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyLevel Tabel Error!"); return false;
        }

        if (!g_oTblCopyLevelInfo.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyLevelInfo Tabel Error!"); return false;
        }

        if (!g_oTblCopyLevelReplace.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyLevelReplace Tabel Error!"); return false;
        }

        // This is the three hundred eleventh load. A false result leaves 310 tables loaded and 28
        // skipped.
        if (!g_oTblBag.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBag Tabel Error!"); return false;
        }

        if (!g_oTblItemTypeBag.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblItemTypeBag Tabel Error!"); return false;
        }

        if (!g_oTblWorldBoss.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblWorldBoss Tabel Error!"); return false;
        }

        if (!g_oTblMasterEquipQuality.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterEquipQuality Tabel Error!"); return false;
        }

        if (!g_oTblEquipMaster.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblEquipMaster Tabel Error!"); return false;
        }

        if (!g_oTblBuyItem.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblBuyItem Tabel Error!"); return false;
        }

        if (!g_oTblMoneyStoreList.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMoneyStoreList Tabel Error!"); return false;
        }

        if (!g_oTblVIPPrivilegeInfo.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblVIPPrivilegeInfo Tabel Error!"); return false;
        }

        if (!g_oTblMasterWuXingLu.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterWuXingLu Tabel Error!"); return false;
        }

        if (!g_oTblMasterWuXingLuLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterWuXingLuLevel Tabel Error!"); return false;
        }

        // This is the three hundred twenty-first load. If it fails, 320 tables are loaded and 18
        // remain unread.
        if (!g_oTblMasterWuXingLuStar.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterWuXingLuStar Tabel Error!"); return false;
        }

        if (!g_oTblMasterWuXingLuStudy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblMasterWuXingLuStudy Tabel Error!"); return false;
        }

        if (!g_oTblCopyPrize.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCopyPrize Tabel Error!"); return false;
        }

        if (!g_oTblCardDraw.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCardDraw Tabel Error!"); return false;
        }

        if (!g_oTblCardDrawPool.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCardDrawPool Tabel Error!"); return false;
        }

        if (!g_oTblCollectionBuddy.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionBuddy Tabel Error!"); return false;
        }

        if (!g_oTblCollectionTies.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionTies Tabel Error!"); return false;
        }

        if (!g_oTblCollectionPoint.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionPoint Tabel Error!"); return false;
        }

        if (!g_oTblCollectionRelic.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionRelic Tabel Error!"); return false;
        }

        if (!g_oTblCollectionRelicLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionRelicLevel Tabel Error!"); return false;
        }

        // This is the three hundred thirty-first load. A failure here leaves 330 tables loaded and
        // only 8 skipped. The caller still receives the same false as for a failure at the very
        // first table.
        if (!g_oTblCollectionLevel.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionLevel Tabel Error!"); return false;
        }

        if (!g_oTblCollectionTask.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblCollectionTask Tabel Error!"); return false;
        }

        if (!g_oTblPassiveSkill.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblPassiveSkill Tabel Error!"); return false;
        }

        if (!g_oTblGuildDonateCountReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildDonateCountReward Tabel Error!"); return false;
        }

        if (!g_oTblGuildMission.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildMission Tabel Error!"); return false;
        }

        if (!g_oTblGuildTreasureBox.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblGuildTreasureBox Tabel Error!"); return false;
        }

        if (!g_oTblHerosWarMap.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHerosWarMap Tabel Error!"); return false;
        }

        if (!g_oTblHerosWarReward.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblHerosWarReward Tabel Error!"); return false;
        }

        // This is the last of the 339 loads, with nothing after it to skip. If it returns false,
        // every other table has loaded, yet the method still returns false and the caller cannot
        // tell this apart from an early failure without the log.
        if (!g_oTblRedPoint.LoadFromFile(path, area))
        {
            LSLog.LogError("Read TblRedPoint Tabel Error!"); return false;
        }

        // This is the method's only return of true. It is reached only after all 339 loaders have
        // returned true in turn, since every false result returns earlier and any exception leaves
        // the method before this point.
        return true;
    }

}
