using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GameData;
using Xunit;

public class GameDataTests
{
    /// <summary>
    /// What the start runs after the tables: the ManagerLayer on the data folder, the DataLayer, then
    /// every queued table in turn (built from the tables and XML and written to the stream, or read
    /// back from a stream that holds data). Returns the names of the tables that failed.
    /// </summary>
    static List<string> BuildDataLayer(string dataPath, DataSerialize stream, string bineryDir)
    {
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(dataPath, bineryDir), new LocalUtils());
        DataLayer dl = new DataLayer();
        if (stream != null)
            dl.binerySerialize = stream;
        DataLayer.Instance = dl;
        dl.Initialize();
        bool fromStream = dl.HasStreamData();
        List<string> failed = new List<string>();
        Queue<DataBase> queue = dl.GetNeetParseDataQue();
        while (queue.Count > 0)
        {
            StaticData data = (StaticData)queue.Dequeue();
            try
            {
                data.Initialize();
                if (fromStream)
                    data.Deserialize();
                else
                {
                    try { data.LoadGameData(); }
                    finally { data.Serialize(); data.SerializeSingle(bineryDir); }
                }
            }
            catch (Exception e)
            {
                failed.Add(data.GetType().Name);
                Console.WriteLine("data: {0} failed: {1}", data.GetType().Name, e);
            }
        }
        return failed;
    }

    // Read back from the stream, EntityTempData fails: its Deserialize_End looks up the
    // "default_acting" acting set, which LoadGameData stores under XmlFile.ActingDef.
    static readonly string[] NotReadBack = { "EntityTempData" };

    static string DataWithRows()
    {
        string copy = TestData.Copy();
        File.AppendAllText(copy + "tbdata/table/country_code.txt", "1\tchina\tChina\t1\t156\tflag_cn\tflags\tCN\n2\thidden\tHidden\t0\t1\tflag_xx\tflags\tXX\n");
        File.AppendAllText(copy + "tbdata/table/masterhalidom.txt", "5001\t0\tRing\ticon\tatlas\t1\t1;100\tdesc\t0\n\t1\tRing\ticon\tatlas\t1\t1;200\tdesc\t0\n");
        Assert.True(TestData.LoadTables(copy));
        return copy;
    }

    static string TempDir()
    {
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
        DataSerialize stream = DataLayer.Instance.binerySerialize;

        // The first build released tables it parsed; the second starts from freshly loaded ones.
        Assert.True(TestData.LoadTables(data));
        File.WriteAllText(data + "Common/EffectList.xml", "<EffectList/>");
        List<string> failed = BuildDataLayer(data, stream, bin);

        Assert.Equal(NotReadBack, failed);
        DataLayer dl = DataLayer.Instance;
        BinaryReader reader = dl.GetStreamReader();
        Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
        Assert.Equal("Clear the first stage", dl.copyTipsData.GetCopyTipsByStageId(101).sPromptDesc);
        sEffectBase effect = sEffectBase.Clear;
        dl.effectData.GetEffectDataByID("hit_spark", ref effect);
        Assert.Equal("fx_hit_spark", effect.strAssetID);
    }

    [Fact]
    public void AMissingXmlFileGivesAnEmptyTextThatTheTableCannotParse()
    {
        string empty = TempDir();
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(empty), new LocalUtils());
        DataLayer.Instance = new DataLayer();
        Assert.Equal(string.Empty, ManagerLayer.Instance.dataLoader.LoadXmlFile(XmlFile.EffectList));

        Effectdata effects = new Effectdata();
        effects.Initialize();
        Assert.Throws<XmlException>(() => effects.LoadGameData());
    }

    [Fact]
    public void ATableInItsOwnBinaryReadsBackThroughTheLoader()
    {
        string data = TestData.Copy();
        File.WriteAllText(data + "language/cn/language.txt", "language\nkey\tvalue\nkey_ok\tOK\n");
        string bin = TempDir();
        ManagerLayer.Instance = new ManagerLayer(new FileDataLoader(data, bin), new LocalUtils());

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
}
