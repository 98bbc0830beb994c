/*
 * Builds the whole DataLayer from a copy of the test data through GameApp.BuildData and checks
 * what its templates hold, both after parsing tables and XML and after reading back the stream
 * that an earlier build wrote. Tests share the tablemgr, ManagerLayer and DataLayer singletons, so
 * the order matters: tables are loaded first, then the layer is built on them. Further tests cover
 * a missing XML file, a table written to a binary file of its own, a pit row without skills, and
 * copying a mixed object array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GameData;
using Xunit;

public class GameDataTests
{
    /// <summary>
    /// What the start runs after the tables (GameApp.BuildData): the ManagerLayer on the data folder,
    /// the DataLayer, then every queued class in turn. Returns the names of the classes that failed.
    /// </summary>
    static List<string> BuildDataLayer(string dataPath, DataSerialize stream, string bineryDir)
    {
        // With a null stream, BuildData parses tables and XML. Passing the stream of an earlier
        // build, as the second test does, reads the templates from that stream instead.
        return new GameApp { dataPath = dataPath, bineryPath = bineryDir }.BuildData(stream);
    }

    static string DataWithRows()
    {
        string copy = TestData.Copy();
        Assert.True(TestData.LoadTables(copy));
        return copy;
    }

    static string TempDir()
    {
        // A random name keeps each test's binary folder apart, and the trailing slash lets callers
        // append file names directly.
        string dir = Path.Combine(Path.GetTempPath(), "gameclient-bin-" + Path.GetRandomFileName()) + "/";
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void TheDataLayerBuiltFromDataHoldsWhatTheTablesAndXmlGive()
    {
        string data = DataWithRows();
        List<string> failed = BuildDataLayer(data, null, TempDir());

        Assert.Empty(failed);
        DataLayer dl = DataLayer.Instance;
        // After a successful build, no class is left waiting in the parse queue.
        Assert.Empty(dl.GetNeetParseDataQue());
        Assert.True(dl.HasStreamData());
        // Stream template: a table row and an XML entry.
        Assert.Equal("First stage", dl.copyTipsData.GetCopyTipsByStageId(101).sPromptName);
        sEffectBase effect = sEffectBase.Clear;
        dl.effectData.GetEffectDataByID("hit_spark", ref effect);
        Assert.Equal("fx_hit_spark", effect.strAssetID);
        Assert.True(effect.bMirror);
        // Initialize template, reached lazily through its property: the shown row only.
        Assert.Equal("China", dl.countryData.GetCountryIsoData("cn").countryName);
        // An unknown code gives null rather than an exception.
        Assert.Null(dl.countryData.GetCountryIsoData("XX"));
        // Lazy template: reads the table at call time.
        Assert.Equal(1, dl.gemData.GetHalidomMaxStar(5001));
    }

    [Fact]
    public void ADataLayerReadBackFromTheStreamHoldsTheSameEntriesAndUsesTheWholeStream()
    {
        string data = DataWithRows();
        string bin = TempDir();
        Assert.Empty(BuildDataLayer(data, null, bin));
        // The stream the first build wrote, handed to the second build.
        DataSerialize stream = DataLayer.Instance.binerySerialize;

        // The first build released tables it parsed; the second starts from freshly loaded ones.
        Assert.True(TestData.LoadTables(data));
        // Emptying EffectList.xml shows that the second build takes effects from the stream, since
        // hit_spark is still found below.
        File.WriteAllText(data + "Common/EffectList.xml", "<EffectList/>");
        List<string> failed = BuildDataLayer(data, stream, bin);

        Assert.Empty(failed);
        DataLayer dl = DataLayer.Instance;
        BinaryReader reader = dl.GetStreamReader();
        // A position equal to the stream length means the templates together read exactly what was
        // written, no more and no less.
        Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
        Assert.Equal("Clear the first stage", dl.copyTipsData.GetCopyTipsByStageId(101).sPromptDesc);
        sEffectBase effect = sEffectBase.Clear;
        dl.effectData.GetEffectDataByID("hit_spark", ref effect);
        Assert.Equal("fx_hit_spark", effect.strAssetID);
        Assert.Equal("East region", dl.languageData.LanguageKeyData.dictLanKeyValue["key_region_east"]);
        Assert.Equal("OK", dl.languageData.LanguageKeyData.dictLanUIKeyValue["key_ui_ok"]);
    }

    [Fact]
    public void AMissingXmlFileGivesAnEmptyTextThatTheTableCannotParse()
    {
        string empty = TempDir();
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(empty), new LocalUtils());
        DataLayer.Instance = new DataLayer();
        // A missing XML file yields an empty string from the loader rather than an exception.
        Assert.Equal(string.Empty, ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.EffectList));

        Effectdata effects = new Effectdata();
        effects.Initialize();
        // The exception comes later, when LoadGameData tries to parse that empty text.
        Assert.Throws<XmlException>(() => effects.LoadGameData());
    }

    [Fact]
    public void ATableInItsOwnBinaryReadsBackThroughTheLoader()
    {
        string data = TestData.Copy();
        File.WriteAllText(data + "language/cn/language.txt", "language\nkey\tvalue\nkey_ok\tOK\n");
        string bin = TempDir();
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(data, bin), new LocalUtils());

        // Created as CN, yet the file lands at language/cn.bytes, so reading back with cn finds it
        // while en finds nothing. The calls that follow run in the order that produces the file:
        // create, initialize, load, serialize, save.
        LanguageKey built = new LanguageKey("CN");
        built.CreateBinery(bin);
        built.Initialize();
        built.LoadGameData();
        built.Serialize();
        built.SaveStreamData();
        Assert.True(File.Exists(bin + "language/cn.bytes"));

        LanguageKey read = new LanguageKey("cn");
        Assert.True(read.LoadBinery(true));
        Assert.Equal("OK", read.dictLanKeyValue["key_ok"]);
        Assert.False(new LanguageKey("en").LoadBinery(true));
    }

    [Fact]
    public void APitWithoutSkillsIsBuiltWithTheOtherTemplates()
    {
        string data = TestData.Copy();
        // Forty-nine cells, all 0 except id 9 in the first and 1;0;0 in cell 47. The pit's skill
        // list 0 must come out empty without failing the build.
        string[] cells = new string[49];
        for (int i = 0; i < cells.Length; i++)
            cells[i] = "0";
        cells[0] = "9";
        cells[47] = "1;0;0";
        File.AppendAllText(data + "tbdata/table/template_pit.txt", string.Join("\t", cells) + "\n");
        Assert.True(TestData.LoadTables(data));

        Assert.Empty(BuildDataLayer(data, null, TempDir()));
        Assert.Empty(DataLayer.Instance.entityTempData.GetPitData()[9].dicListSkill[0]);
    }

    [Fact]
    public void AMixedArrayCopiesItsStringsAndPlainObjects()
    {
        object[] to = new object[3];
        object plain = new object();
        // Overwrite copies each element: the string, the same plain object reference and the boxed
        // 4, so the arrays compare equal element by element.
        to.Overwrite(new object[] { "text", plain, 4 });
        Assert.Equal(new object[] { "text", plain, 4 }, to);
    }
}
