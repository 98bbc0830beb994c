/*
 * Each test writes a few tab-separated tables into a fresh copy of the data folder, loads them
 * with TestData.LoadTables and checks what GuideNewData or SkillLevelTempData builds from the
 * rows. The guide tests share LoadGuides, which writes two serials, two triggers and two steps and
 * then runs Initialize after the load. The skill tests install a new DataLayer.Instance before
 * building. One skill test sends charges through Serialize into a second instance that only calls
 * Deserialize.
 */
using System.Collections.Generic;
using System.IO;
using GameData;
using Xunit;

public class GuideAndSkillDataTests
{
    /// <summary>
    /// Each header is two lines: the table name, then the tab-separated column names. Every row
    /// written under it must have one cell per column.
    /// </summary>
    const string GuideSerialHeader = "TblGuideSerial\nid\tname\tpriority\tCondition\tPreSerialId\tMutexGuideId\tCount\tSkip\tException\tKeyStep\tGuide_Mode\tCopyId\n";
    const string GuideTriggerHeader = "TblGuideTrigger\neventid\teventDesc\ttriggertype\tuikey\tuichild\tuietype\n";
    const string GuideStepHeader = "TblGuideStep\nid\tSerialId\tname\teventid\tguidetype\thandletype\tuichild\tuichildpos\tUIContent\tSoundGuide\tdyuiscrollviewevent\tdyuikey\tdyuichild\tchildUIType\tduration\twaitTime\tUnlockNewFuncParam\n";
    const string SkillChargeHeader = "TblSkillCharge\nChargeId\tStage\tDesc\tChargeTime\tStageActing\tStageUpSuccessSkill\tStageStartAddBuff\tStageStartRemoveBuff\tStageFailAddBuff\tStageFailRemoveBuff\tStageSuccessAddBuff\tStageSuccessRemoveBuff\tChargeSuccessUseSkillType\tChargeFailUseSkillType\tNoStageUpSkill\tMoveType\tBreakConditions\tHideChargeUI\n";

    /// <summary>A row for the table in file: "0" in every column of its header but the given ones.</summary>
    static string RowOf(string file, Dictionary<string, string> cells)
    {
        string[] columns = File.ReadAllLines(file)[1].Split('\t');
        // Cells come out in the file's column order, and any column missing from cells gets "0".
        // For example, skillid=1001 and index1=3 give "1001", "3" and then zeros in those columns'
        // places.
        return string.Join("\t", System.Array.ConvertAll(columns, c => cells.TryGetValue(c, out string v) ? v : "0")) + "\n";
    }

    static GuideNewData LoadGuides()
    {
        // Each test works on its own copy, so rewriting the tables leaves data/ and other tests
        // untouched.
        string copy = TestData.Copy();
        // Serial 2 has PreSerialId 1, MutexGuideId "5;0;6" and Condition "3;10;20|0". The test
        // below expects {5, 6} and a single check of type 3 with params "10" and "20".
        File.WriteAllText(copy + "tbdata/table/guideserial.txt", GuideSerialHeader
            + "1\tfirst\t1\t0\t0\t0\t1\t0\t0\t0\t0\t0\n"
            + "2\tsecond\t2\t3;10;20|0\t1\t5;0;6\t1\t0\t0\t21\t0\t0\n");
        File.WriteAllText(copy + "tbdata/table/guidetrigger.txt", GuideTriggerHeader
            + "7\topen bag\t1\tUIBag\tbtnOk\t2\n"
            + "8\tenter town\t2;5;1\t0\t0\t0\n");
        // Steps live under land/, matching the "land" argument in LoadTables. Step 21's eventid
        // "7|3;4" yields disAppearList {3, 4}. Its waitTime of 25 is read back as UIWaitTime 2.5.
        File.WriteAllText(copy + "tbdata/table/land/guidestep.txt", GuideStepHeader
            + "21\t2\tstep one\t7|3;4\t1\t0\tbtnOk\t1;2;3|0\ttext\t0\t0\t0\t0\t0\t1.5\t25\t0\n"
            + "22\t2\tstep two\t8\t0\t0\t0\t0\ttext\t0\t0\t0\t0\t0\t0\t0\t0\n");
        Assert.True(TestData.LoadTables(copy));
        GuideNewData guides = new GuideNewData();
        // Initialize runs only after LoadTables has returned true, so the rows written above are
        // in the tables.
        Assert.True(guides.Initialize());
        return guides;
    }

    [Fact]
    public void GuideTablesBecomeSerialsWithTheirStepsAndTriggers()
    {
        GuideNewData guides = LoadGuides();

        GuideSerialData serial = guides.GetGuideSerialStepDataById(2);
        // The 0 in "5;0;6" does not appear in the list.
        Assert.Equal(new List<int> { 5, 6 }, serial.MutexGuideIdList);
        Assert.Single(serial.triggerCheckDataList);
        Assert.Equal(3, serial.triggerCheckDataList[0].iType);
        Assert.Equal(new List<string> { "10", "20" }, serial.triggerCheckDataList[0].Param);

        List<GuideOneStepData> steps = guides.GetGuideOneStepDataBySerialId(2);
        Assert.Equal(new[] { 21, 22 }, steps.ConvertAll(s => s.Id));
        // SerialIdx counts a serial's steps from 1 in id order: step 21 gets 1 and step 22 gets 2.
        Assert.Equal(new[] { 1, 2 }, steps.ConvertAll(s => s.SerialIdx));
        Assert.Same(serial, steps[0].mySerialData);
        Assert.Equal(new List<int> { 3, 4 }, steps[0].disAppearList);
        Assert.Equal(2.5f, steps[0].UIWaitTime);
        Assert.Equal(2, steps[0].uiChildPositionList.Count);
        // The position "1;2;3" fills x, y and z in order, so z is 3. The "|0" part makes a second
        // entry.
        Assert.Equal(3f, steps[0].uiChildPositionList[0].z);

        List<UITriggerData> ui = guides.GetUITriggerData("UIBag");
        Assert.Equal(7, ui[0].EventId);
        Assert.Equal(2, ui[0].DispatchType);
        // Trigger 8's triggertype "2;5;1" puts it under key 0 of GetSSTriggerData, with
        // TriggerState 5 and isEnterTrigger 1.
        SSTriggerData scene = Assert.Single(guides.GetSSTriggerData(0));
        Assert.Equal(5, scene.TriggerState);
        Assert.Equal(1, scene.isEnterTrigger);
    }

    [Fact]
    public void ASerialWaitsUntilItsPredecessorIsFinishedAndClearStartsOver()
    {
        GuideNewData guides = LoadGuides();
        GuideSerialData second = guides.GetGuideSerialStepDataById(2);

        // Serial 2 names serial 1 as its predecessor, and serial 1 has Count 1. Setting serial 1's
        // finish count to 1 satisfies the check. Clear then resets the counts, so the check fails
        // again.
        Assert.False(guides.CheckStepFinish(second));
        guides.SetGuideOneStepFinishCount(1, 1);
        Assert.True(guides.CheckStepFinish(second));

        guides.Clear();
        Assert.False(guides.CheckStepFinish(second));
    }

    [Fact]
    public void SkillChargesGoFromTheTableThroughTheBinaryStreamAndBack()
    {
        string copy = TestData.Copy();
        // The ChargeId row (stage 0) holds the charge-wide fields. The two rows with an empty
        // ChargeId become stages 1 and 2 of charge 7. The quoted BreakConditions "2;40" gives
        // breakParam 40. MoveType 1 gives IsCanMove false.
        File.WriteAllText(copy + "tbdata/table/skill_charge.txt", SkillChargeHeader
            + "7\t0\tshared\t0\tcharge_begin\t0\t0\t0\t0\t0\t0\t0\t1\t2\t3\t1\t\"2;40\"\t1\n"
            + "\t1\tfirst\t500\tstage_one\t1001\t11|12\t0\t13\t0\t14\t0\t0\t0\t0\t0\t0\t0\n"
            + "\t2\tsecond\t1000\tstage_two\t1002\t0\t0\t0\t0\t0\t15\t0\t0\t0\t0\t0\t0\n");
        Assert.True(TestData.LoadTables(copy));
        // A new DataLayer singleton keeps state left by earlier tests out of this build.
        DataLayer.Instance = new DataLayer();
        SkillLevelTempData built = new SkillLevelTempData();
        built.Initialize();
        built.LoadGameData();
        built.Serialize();

        // The second instance never calls LoadGameData, so every value checked below must have
        // come through Serialize and Deserialize.
        SkillLevelTempData read = new SkillLevelTempData();
        read.Initialize();
        read.Deserialize();
        SkillChargeData charge = read.GetSkillChargeData(7);
        Assert.Equal("charge_begin", charge.BeginAct);
        Assert.Equal(1, charge.HideChargeUI);
        Assert.Equal(3, charge.NoStageUpSkill);
        Assert.False(charge.IsCanMove);
        Assert.Equal(2, (int)charge.EChargeFailUseSkillType);
        Assert.Equal(40, charge.skillChargeBreakCondition.breakParam);
        Assert.Equal(2, charge.SkillChargeStageDataList.Count);
        SkillChargeStageData first = charge.SkillChargeStageDataList[0];
        Assert.Equal("stage_one", first.StageActing);
        // ChargeTime is in milliseconds in the table and is converted to frames in integer
        // arithmetic, multiplying before dividing.
        Assert.Equal(500 * LSDefine.LS_FRAME_RATE / 1000, first.ChargeTime);
        Assert.Equal(new List<int> { 11, 12 }, first.StartAddBuffList);
        Assert.Equal(new List<int> { 15 }, charge.SkillChargeStageDataList[1].SuccessRemoveBuffList);
        // No charge has id 0, and the lookup returns null instead of throwing.
        Assert.Null(read.GetSkillChargeData(0));
    }

    [Fact]
    public void ASkillLevelIndexWithOnlyAHitCountLoads()
    {
        string copy = TestData.Copy();
        string table = copy + "tbdata/table/skilllevel.txt";
        // The appended row sets only skillid and index1. A lone "3" in index1 becomes the hit
        // count, with a damage weight of 0.
        File.AppendAllText(table, RowOf(table, new() { ["skillid"] = "1001", ["index1"] = "3" }));
        Assert.True(TestData.LoadTables(copy));
        DataLayer.Instance = new DataLayer();
        SkillLevelTempData skills = new SkillLevelTempData();
        skills.Initialize();
        skills.LoadGameData();

        SAttackPower hit = skills.GetSkillLevelData(1001).GetAttackPower("index1");
        Assert.Equal(3, hit.nDataCount);
        Assert.Equal(0, hit.nDamageWeight);
    }
}
