/*
 * Starts a preload of a long, fixed list of table objects and tracks completion through two shared
 * counters. The method first records the path, area and callback in fields. Then, for each table,
 * it raises async_preload_count by one and asks that table to preload its file bundle, passing one
 * shared completion delegate. Each completion raises async_preload_index and calls
 * CheckAsyncLoadTables, and one more check runs after the last request has been issued. The
 * counters are the only link between the requests and the check, so each request must be paired
 * with exactly one increment of the count.
 */
using System;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using System.Security.Cryptography;

public partial class tablemgr { 
    /// <summary>
    /// Issues every preload request and returns once the last one has been handed off; it returns
    /// nothing and awaits nothing, so callers can observe completion only through the counters and
    /// CheckAsyncLoadTables. The path and area arguments, or their defaults, are forwarded
    /// unchanged to every table. callback defaults to null and is only stored here, never called.
    /// </summary>
    public void LoadAllTables_Async(string path = "", string area = "land", Action<float, string> callback = null)
    {
        // All three fields are overwritten on every call. A second call made before the first has
        // finished therefore replaces the path, area and callback that any code reading these
        // fields would see. Nothing in this method reads the fields back: each request below takes
        // the parameters directly.
        this.m_path = path;
        this.m_area = area;
        // The callback is stored but not invoked anywhere in this method, even at the end, and
        // null is accepted as given. A call that omits the argument leaves m_callback null for
        // whatever code reads it later.
        this.m_callback = callback;
        // A single delegate instance is created per call and shared by every request below. It
        // ignores strFile, so a completion counts the same no matter which table's bundle reported
        // it. Only the count of completions reaches the check, and these counters cannot tell
        // which tables are finished and which are still pending.
        Action<string> act = strFile =>
        {
            // Counts one completion. Neither this index nor async_preload_count is reset anywhere
            // in this method, so both carry on from whatever an earlier call left. For example,
            // with 339 completions left over from a previous call, this call starts at index 339
            // and count 339 and raises the count to 678.
            this.async_preload_index = this.async_preload_index + 1;
            // The check runs after every completion, not only after the last one.
            // CheckAsyncLoadTables is therefore entered once per completion plus once more at the
            // end of the method: if each of the 339 requests below completes exactly once, that is
            // 340 entries for a single call.
            this.CheckAsyncLoadTables();
        };

        // The count is raised before the request, not after, so that if PreLoadFileBundle runs act
        // before it returns, the completion is already matched by a counted request and
        // async_preload_index cannot pass async_preload_count. Example starting from zero: the
        // count becomes 1, a synchronous completion raises the index to 1, and the check sees 1 of
        // 1 while no other request has been issued yet.
        async_preload_count = async_preload_count + 1;
        // Every table gets the same path, area and act. Requests are issued in list order, and
        // this method never waits for one request to finish before it issues the next.
        this.g_oTblCopyTips.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // Every further table follows this same two-step pattern. A table added to the list needs
        // its own count increment and its own request, kept in this order, or the count and the
        // number of completions will no longer meet.
        this.g_oTblArea.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // To remove a table, remove its increment together with its request. An increment left
        // behind without a request raises the count by one that no completion can ever match, so
        // the index stays at least one below the count for the rest of this call.
        this.g_oTblSceneGroundMove.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // If a table field is null, the request line throws NullReferenceException after its
        // increment has already run. The count is then left one above the requests actually made,
        // and the rest of the list and the final check are skipped.
        this.g_oTblPracticleConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // Likewise, an exception thrown out of PreLoadFileBundle ends this method at that table.
        // Tables later in the list are never asked to preload, while requests already issued can
        // still complete and run act.
        this.g_oTblPracticeCourtMonsterLv.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblJumpConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // When several early requests complete synchronously, the check can see the index equal to
        // the count more than once before the list ends. For example, if requests one to three
        // each complete at once, the check sees 1 of 1, then 2 of 2, then 3 of 3, and at that
        // moment 336 requests are still unissued.
        this.g_oTblRoomPos.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightMap.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightType.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblComboScoreRatio.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // By this request the count has been raised 11 times in this call. The running number of
        // any request is its position in the list, counting from the first increment above:
        // position n sits on the nth increment.
        this.g_oTblCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemSource.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBossDrop.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemTypeUse.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemGet.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblStore.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblStoreTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblServiceActivity.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPlaceEntity.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDropPrize.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPrize.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterJewelryRefine.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterJewelry.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterJewelryYf.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblChest.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // A table listed twice would be asked twice and counted twice. That keeps the count and
        // the completions in step only if each of the two requests completes exactly once.
        this.g_oTblItem.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 27th request. Requests issued so far are already in flight while later lines
        // run, so a completion can arrive, raise the index and run the check between any two of
        // these statements if PreLoadFileBundle completes synchronously.
        this.g_oTblGameConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGameEvent.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGravityRatio.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSkillLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSkillLevelPvp.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSkillCharge.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSkillHurtRatio.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAvatar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFigure.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // A request that reports completion more than once raises the index once per report. A
        // single table doing so can push async_preload_index past async_preload_count, even though
        // every request was counted exactly once.
        this.g_oTblTown.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblJumpPoint.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTownNpc.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCreateRole.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTownNpcMenu.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyEnergy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyTSports.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyFreeFight.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyFreeFight2v2.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblElement.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBlood.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddySj.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyTalent.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGroup.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 52nd request. Each request receives path and area as arguments at the moment
        // it is issued, so later writes to m_path or m_area do not change what requests already
        // made were given.
        this.g_oTblStage.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblNpc.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblModel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyItem.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemIntensify.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemFightScore.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuideTrigger.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuideStep.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuideSerial.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildAuthority.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildChallenge.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildChallengeConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildChallengeCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildDonate.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildDonateLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildStoreLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildCampLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildIcon.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildNotice.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPlayerSkillLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildSkillLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildTech.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPkScoreReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // A request that never completes leaves the index below the count for this call, and
        // nothing in this method times out or retries. The last completion check then sees at most
        // count minus one, for example 338 of 339 when counting from zero.
        this.g_oTblGuildPkInspire.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPkFinalReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPkBattleOrder.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPkJudge.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildQuitTimes.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildDamageRewardLimit.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPlayerLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblStepGuide.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblUISceneConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTempBroken.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTempDroped.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTempJumpPoint.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTempPit.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWorldDrop.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAI.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBerserk.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArmor.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 94th request. Issuing order and completion order are independent here.
        // Because act ignores strFile, a table that finishes out of order moves the index exactly
        // as one that finishes in order would.
        this.g_oTblVIP.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblVIPWeal.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBehavior.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBTBehavior.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblError.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAchievement.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblInviteAchievement.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAchievementActiveDegree.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuff.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAuraTemplate.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCard.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCardDiamond.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCardFlash.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAura.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBufMiddleWare.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAbility.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemAttrChange.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 111th request. The shared act is reused for every table, so any per-table
        // handling on completion would need a different delegate per table; with this one, every
        // completion is handled identically.
        this.g_oTblMail.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSystem.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkSwopAI.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDoor.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCommander.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSoulEffect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMatch.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkTitle.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSection.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblExplode.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblpeak.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSign.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTimesCost.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyCampBook.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyJh.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRobot.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // Tables take no part in each other's requests in this method: each line passes only path,
        // area and act. The order of this list sets issue order only and carries no dependency
        // that this code enforces.
        this.g_oTblRobotBuddy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblVipPay.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblVIPDescription.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblControlRobot.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCommandList.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRankReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblActCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGmEquip.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddySelect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMarket.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMonsterScore.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMonsterDrop.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblActReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyAct.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterEquip.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterEquipConsume.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterStone.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterHalidom.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSevenDaysLogin.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblLoginDaysReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblLoginTimeReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAsyncCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 149th request. If none of the requests so far has completed, the index is
        // still at its starting value while the count has already moved up by 149.
        this.g_oTblMisc.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblChat.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblNotice.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightSoul.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightSoulLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightSoulStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightSoulScoreStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightSoulRefine.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyAssistance.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyBreakthrough.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyBreakState.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyLiLian.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyBreakStateTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRunningHeroCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyTaskDesc.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightMakeEntityAttr.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblLevelGift.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblOpenServerFund.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblKofReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblChannelProduct.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // Halfway point: this is the 170th request, so the count stands 170 above its value at
        // entry and 169 requests remain to be issued after this one.
        this.g_oTblTreasureShow.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTreasureReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMatchmakingPkFreedom.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMatchmakingPkKof.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblResourceKeep.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWelcomePlayer_ActiveReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWelcomePlayerActivity.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblUpgradeExpert.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterEquipStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyRouse.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuddyTier.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCommonSkillVoice.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPlayPeriod.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRobotPlayer.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAsyncRobot.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSkillDevelop.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTopstone.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTopstoneRefine.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblShenTong.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblShenTongRefine.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblShentTongSuit.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblShenTongPool.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTopstoneSecAttrTime.PreLoadFileBundle(path, area, act);

        // In the fully asynchronous case, where nothing completes while the list is being issued,
        // every check triggered by a completion sees the full count. With counters starting at
        // zero, the completions move the check from 1 of 339 up to 339 of 339.
        async_preload_count = async_preload_count + 1;
        this.g_oTblTimeReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMythicLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMythicLevelReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMythicWord.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryCoefficient.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryAttrCoefficient.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessory.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryBaseAttr.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessorySkillAttr.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryConsume.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryOpConsume.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessorySuit.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCompetition.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildPkNotice.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblIosGdt.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPushInfo.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblForceSync.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 211th request. Calling this method again while requests from the first call
        // are still pending mixes both calls in the same counters: completions from the first call
        // and increments from the second add to the same two totals.
        this.g_oTblWing.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWingComb.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWingImprove.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWingStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkShowLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblActivityDisplay.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMonsterGroupAdd.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemDev.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDelegateTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemFilter.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblChatQuickMsg.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGrowthGuideTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGrowthGuide.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFightGrade.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCommentTip.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblSeptAward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkSteakWinGradeAdd.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkWinRatio.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPkWinStreakScoreAdd.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRankCapacity.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemTryout.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAttrTemplate.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRunningHeroAbility.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRunningWin.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemLevelUpConsume.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateitemPandect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemStarUpConsume.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemEffect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemLevelUpAttr.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemStarUp.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMoba3v3Copy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblChatEmotion.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCountryCode.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDevicecpufrequency.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifactLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifactBuddy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifact.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifactGrade.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMoba3v3BuddyUpgrade.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMoba3v3EntityExp.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifactSlim.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblArtifactSlimWeight.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHonor.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHonorLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTower.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTowerDifficult.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHeroFarm.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHeroFarmLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblVipPaySpecial.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 262nd request. Every request up to here has already raised the count, so the
        // count the check sees during issuing grows with each line and has not yet reached its
        // final value.
        this.g_oTblDesignnation.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTitle.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHeadFrame.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDesignationPandect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTemplateVehicle.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_ocopyFiveElements.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oFiveElementTriggerBuff.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterAccessoryRefineLock.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCharmLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFiveTrialDay.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblFiveTrialPrize.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemon.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonAttrPool.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonAttr.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonItem.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonLevelExp.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDemonSuit.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAnswerConfig.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAnswerQuestion.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAnswerReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblEntityGroup.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblEntityGroupBehavior.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMonthCard.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblevelTeamCopy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTbMainButton.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblRegion.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHeader.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTBParam_Entity.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTBParam_Boss.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTBParam_Scene.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblUniteSkillMap.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGateItemLevelEffect.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAbyss.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAbyssCopyLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblAbyssWord.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyWord.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblComboAim.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // This is the 303rd request; 36 more follow. The count continues to grow until the last
        // increment below, and any check run before then compares against a partial total.
        this.g_oTblMap.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPlotDialog.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblDailyTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWeeklyTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblTaskActivation.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyLevelInfo.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyLevelReplace.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBag.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblItemTypeBag.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblWorldBoss.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterEquipQuality.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblEquipMaster.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblBuyItem.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMoneyStoreList.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblVIPPrivilegeInfo.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterWuXingLu.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterWuXingLuLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterWuXingLuStar.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblMasterWuXingLuStudy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCopyPrize.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCardDraw.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCardDrawPool.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionBuddy.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionTies.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionPoint.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionRelic.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionRelicLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionLevel.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblCollectionTask.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblPassiveSkill.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildDonateCountReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildMission.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblGuildTreasureBox.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHerosWarMap.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        this.g_oTblHerosWarReward.PreLoadFileBundle(path, area, act);

        async_preload_count = async_preload_count + 1;
        // Last request: the count now stands 339 above its value at entry, one for each request in
        // the list, and no further increments happen in this call.
        this.g_oTblRedPoint.PreLoadFileBundle(path, area, act);

        // By this point every request has been issued and async_preload_count holds its final
        // total. Callbacks that fired during issuing saw a smaller count, so this call gives
        // CheckAsyncLoadTables one look at the full total. It also guarantees the check runs at
        // least once even if no callback has fired yet, in which case it sees the index unchanged
        // against a count raised by 339.
        CheckAsyncLoadTables(); 
    }
}
