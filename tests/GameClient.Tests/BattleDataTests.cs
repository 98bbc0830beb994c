/*
 * Checks that battle-side data classes turn table rows and XML files into the shapes that battle
 * code reads. It covers behaviour rows (skill lists, combos, conditions, timeline), skill
 * templates, auras, attribute names, companion effects and wing effects, plus one message-id check
 * and one element-relation check. Most tests start from a fresh copy made by TestData.Copy, write
 * or append a row in that copy, reload the tables with TestData.LoadTables, and then build the
 * data class on it, so each test reads files of its own. Tests that load files also set
 * ManagerLayer.Instance and DataLayer.Instance, which are shared static state, before building the
 * class.
 */
using System.Collections.Generic;
using System.IO;
using GameData;
using Xunit;

public class BattleDataTests
{
    /// <summary>
    /// The first two lines of bt_behavior.txt: the table name, then the twelve tab-separated column
    /// names. LoadBehavior puts exactly one row after them.
    /// </summary>
    const string BTBehaviorHeader = "TblBTBehavior\nID\tDescription\tBehavior\tPrimeSkills\tPowerfulSkills\tComboActions\tCondition\tParam\tConditionEvent\tTimelineActions\tTimelineActionInterval\tBeAttackLaySkillData\n";

    /// <summary>
    /// Writes the single row into a fresh data copy, loads the tables, initializes
    /// BTBehaviorConfigData and returns the behaviour called name from the set of id. The asserts
    /// fail the test at once if the tables or the config do not load.
    /// </summary>
    static BTBehaviorData LoadBehavior(string row, int id, string name)
    {
        string copy = TestData.Copy();
        File.WriteAllText(copy + "tbdata/table/bt_behavior.txt", BTBehaviorHeader + row + "\n");
        Assert.True(TestData.LoadTables(copy));
        BTBehaviorConfigData config = new BTBehaviorConfigData();
        Assert.True(config.Initialize());
        return config.GetBehaviorSet(id)[name];
    }

    [Fact]
    public void ABehaviourRowBecomesSkillListsCombosConditionsAndTimeline()
    {
        // Cells in column order: id 7, a description, behaviour name attack, prime skills 101 and
        // 102 with weights 0.25 and 0.5, powerful skill 201, combo 101,102 with 50 and 2,
        // condition 1 with parameter 30;1, events 1,301 and 2,flee, timeline 5;401, interval 3,
        // and lay data 2|501. Cells holding separators are quoted.
        BTBehaviorData b = LoadBehavior(
            "7\tboss\tattack\t101;0.25|102;0.5\t201;1\t\"101,102;50;2\"\t1\t\"30;1\"\t\"1,301;2,flee\"\t\"5;401\"\t3\t\"2|501\"", 7, "attack");

        Assert.Equal(7, b.nTemplate);
        // Weights are stored as whole numbers scaled by 1000, so 0.25 becomes 250 and 0.5 becomes
        // 500.
        Assert.Equal(new[] { 250, 500 }, b.PrimeSkills.ConvertAll(s => s.Probability));
        Assert.Equal(new List<int> { 101, 102 }, b.PrimeActionsSkillID);
        Assert.Equal(new List<int> { 201 }, b.OpportunityActionsSkillID);
        // allActionsSkillID is the prime list followed by the powerful list: 101, 102, then 201.
        Assert.Equal(new List<int> { 101, 102, 201 }, b.allActionsSkillID);

        Assert.Equal(new List<int> { 101, 102 }, b.ComboActions[0].comboList);
        Assert.Equal(50, b.ComboActions[0].Probability);
        // Seconds in the row are stored as frames. The combo cooldown 2 becomes 2 * LS_FRAME_RATE,
        // and the timeline time 5 and the interval 3 below are converted the same way.
        Assert.Equal(2 * LSDefine.LS_FRAME_RATE, b.ComboActions[0].Cd);

        Assert.Equal(5 * LSDefine.LS_FRAME_RATE, b.TimelineSkillList[0].time);
        Assert.Equal(401, b.TimelineSkillList[0].skillId);
        Assert.Equal(3 * LSDefine.LS_FRAME_RATE, b.TimelineSkillInterval);
        // The lay cell 2|501 splits into a count of 2 and skill 501.
        Assert.Equal(2, b.behaviorLayTimesSkillData.nLayTimes);
        Assert.Equal(501, b.behaviorLayTimesSkillData.nSkillId);

        // Condition cell 1 gives a single condition of trigger type 1. Its parameter cell 30;1
        // yields fParam 30, and the second value 1 sets bIsMoreThen.
        ConditionEventData condition = Assert.Single(b.ConditionEventList);
        Assert.Equal((ActionTriggerType)1, condition.nTriType);
        Assert.Equal(30, condition.fParam);
        Assert.True(condition.bIsMoreThen);
        // The event cell splits on ; into kind,value pairs. Kind 1 with 301 becomes a skill event,
        // and kind 2 with flee becomes a behaviour switch.
        Assert.Equal(301, Assert.IsType<ConditionTriggerEvent_Skill>(condition.actions[0]).skillId);
        Assert.Equal("flee", Assert.IsType<ConditionTriggerEvent_SwitchBehavior>(condition.actions[1]).switchBehavior);
    }

    [Fact]
    public void ParametersThatDoNotMatchTheConditionsLeaveTheConditionsBare()
    {
        // Two conditions, one parameter: the behaviour is kept, its conditions get neither parameters nor events.
        BTBehaviorData b = LoadBehavior("8\tboss\tidle\t\t\t0\t1|2\t\"30;1\"\t\"1,301|1,302\"\t0\t0\t", 8, "idle");

        // The condition cell 1|2 gives two conditions but only one parameter set. The first
        // condition keeps fParam 0 and null actions, and the empty prime cell yields an empty list
        // rather than null.
        Assert.Equal(2, b.ConditionEventList.Count);
        Assert.Equal(0, b.ConditionEventList[0].fParam);
        Assert.Null(b.ConditionEventList[0].actions);
        Assert.Empty(b.PrimeSkills);
    }

    [Fact]
    public void SkillTemplatesLoadThePitSkillsAtOnceAndAModelsSkillsOnDemand()
    {
        string copy = TestData.Copy();
        // In the appended row, 7001 sits where GetHetiSkillId finds the metal skill below. Earth
        // gets no id and yields 0.
        File.AppendAllText(copy + "tbdata/table/unite_skill_map.txt", "1\t1\t7000\t7001\t7002\tatlas\ticon\n");
        Directory.CreateDirectory(copy + "Battle/entity/pit/skill");
        File.WriteAllText(copy + "Battle/entity/pit/skill/pitskill_skill.xml", "<SkillTemplateNew><Skill SkillID=\"9001\" StateID=\"pit\"/></SkillTemplateNew>");
        Directory.CreateDirectory(copy + "Battle/entity/character/hero1/skill");
        File.WriteAllText(copy + "Battle/entity/character/hero1/skill/hero1_skill.xml", "<SkillTemplateNew><Skill SkillID=\"1001\" StateID=\"slash\"/></SkillTemplateNew>");
        Assert.True(TestData.LoadTables(copy));
        // Points the loader at the copy so that the skill XML files written above are the ones
        // read.
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(copy), null);
        DataLayer.Instance = new DataLayer();

        SkillTemplateData skills = new SkillTemplateData();
        // Initialize reads the pit skill file at once, so pit skill 9001 is present before any
        // model is loaded.
        skills.Initialize();
        Assert.Equal("pit", skills.PitSkillData.dictSkill[9001].m_strStateID);
        XplSkillTemplateNew.StructSkillTemplateNew skill = null;
        // Skill 1001 lives in hero1's file, which has not been read yet, so the lookup returns
        // false.
        Assert.False(skills.GetSkillData(1001, 1, ref skill));

        // Reads the skill file named by the model's name and skill file. After this, 1001 is found
        // with StateID slash.
        skills.OnLoadPartSkill(new ModelTplData { strModelName = "hero1", strSkillFile = "hero1_skill" });
        Assert.True(skills.GetSkillData(1001, 1, ref skill));
        Assert.Equal("slash", skill.m_strStateID);
        Assert.Equal(7001, skills.GetHetiSkillId(FiveElements.FIVE_ELEMENTS_METAL));
        Assert.Equal(0, skills.GetHetiSkillId(FiveElements.FIVE_ELEMENTS_EARTH));
    }

    [Fact]
    public void AnAuraRowWithAnEmptyFollowColumnLoadsAsNotFollowing()
    {
        string copy = TestData.Copy();
        // Aura 1's follow cell 1|0,100,0 reads back as following with a Y offset of 100. Aura 2
        // leaves that cell empty and must still load, with its other columns, such as radius 300,
        // intact.
        File.WriteAllText(copy + "tbdata/table/tbl_aura.txt", "TblAuraTemplate\nAuraID\tAuraRange\tBuffKind\tBuffAttachMode\tLanguageName\tLanguageDescription\tDescription\tInterval\tDuration\tAuraRadius\tAuraBuffID\tAuraFollow\tAuraAutoEnd\n"
            + "1\t1\t1\t0\tkey_aura_guard\tkey_aura_guard_desc\tGuard aura\t1000\t10000\t300\t2001\t1|0,100,0\t1\n"
            + "2\t1\t1\t0\tkey_aura_calm\tkey_aura_calm_desc\tCalm aura\t1000\t10000\t300\t2001\t\t1\n");
        Assert.True(TestData.LoadTables(copy));
        BuffTemplateData buffs = new BuffTemplateData();
        Assert.True(buffs.Initialize());
        buffs.LoadGameData();

        Assert.True(buffs.GetAura(1).bAuraFollow);
        Assert.Equal(100, buffs.GetAura(1).nFollowOffsetY);
        Assert.False(buffs.GetAura(2).bAuraFollow);
        Assert.Equal(300, buffs.GetAura(2).nAuraRadius);
    }

    [Fact]
    public void ACommentBetweenTheAttributeSectionsIsSkipped()
    {
        string copy = TestData.Copy();
        // An XML comment sits between the AttrProperty and AttrRune sections. The loader must pass
        // over it and still read the second section.
        File.WriteAllText(copy + "language/xml/Attr_language.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n"
            + "\t<AttrProperty>\n\t\t<Attr id=\"1\" name=\"Attack\"/>\n\t</AttrProperty>\n"
            + "\t<!-- rune attributes -->\n"
            + "\t<AttrRune>\n\t\t<Attr type=\"3\" name=\"Rune power\"/>\n\t</AttrRune>\n</root>");
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(copy), null);
        AttrLanguage attrs = new AttrLanguage();
        attrs.Load();

        // Keys are the section name followed by the id or type attribute, so id 1 under
        // AttrProperty becomes AttrProperty1 and type 3 under AttrRune becomes AttrRune3.
        Assert.Equal("Attack", attrs.AttrLanDic["AttrProperty1"]);
        Assert.Equal("Rune power", attrs.AttrLanDic["AttrRune3"]);
    }

    [Fact]
    public void ACompanionsSkillEffectListEndingInASeparatorKeepsItsEffects()
    {
        string copy = TestData.Copy();
        // The effects cell 101;102; ends in a separator. The empty part after it is dropped,
        // leaving exactly two effects.
        File.AppendAllText(copy + "tbdata/table/gateitemdev.txt", "1\tpet\t1\t\t\t10\t1\t\t5\t\t\t\t1\t1\t101;102;\t\t\t\t\t\t0\t0\n");
        File.AppendAllText(copy + "tbdata/table/gateitemlevel.txt", "1\t1\t100\t0\t0\t0\n");
        Assert.True(TestData.LoadTables(copy));

        // Built straight from the parsed gate item row with key 1, not through a data layer.
        CopyItemDevInfo info = new CopyItemDevInfo(tablemgr.Instance.g_oTblGateItemDev.m_hTblGateItemDev[1]);
        Assert.Equal(new List<int> { 101, 102 }, info.effectList);
    }

    [Fact]
    public void AWingWithOneEffectPathKeepsIt()
    {
        string copy = TestData.Copy();
        // The wing row holds a single effect path with no separator, and it must come back as a
        // one-item list.
        File.AppendAllText(copy + "tbdata/table/wing.txt", "2\tLeaf Wing\twing_leaf\timg_wing_leaf\t\tfx/wing/leaf\t1\t20\t\t\t\t50\t5\t2\t\t0\n");
        Assert.True(TestData.LoadTables(copy));
        WingData wings = new WingData();
        wings.LoadGameData();

        Assert.Equal(new List<string> { "fx/wing/leaf" }, wings.GetWingTplData(2).effectPathList);
    }

    [Fact]
    public void TheRunControlAndEnergyFlyBallMessagesAreTwoIds()
    {
        // Only checks that the two enum members do not share a value.
        Assert.NotEqual(DG.DgMsgID.DgMsg_CurCollectEnergyChange_FlyBall, DG.DgMsgID.DgMsg_OnRunControlChange);
    }

    [Fact]
    public void TheBornRelationIsBeRestrainedWhenTheTargetOvercomesTheAttacker()
    {
        // Metal against fire gives BeRestrained, while metal against wood gives None, so the
        // result depends on which element overcomes which, not merely on there being a relation.
        Assert.Equal(FiveEleBornRelation.BeRestrained, FiveEleData.GetFiveEleBornRelation(FiveElements.FIVE_ELEMENTS_METAL, FiveElements.FIVE_ELEMENTS_FIRE));
        Assert.Equal(FiveEleBornRelation.None, FiveEleData.GetFiveEleBornRelation(FiveElements.FIVE_ELEMENTS_METAL, FiveElements.FIVE_ELEMENTS_WOOD));
    }
}
