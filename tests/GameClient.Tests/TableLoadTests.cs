using System;
using System.IO;
using System.Threading;
using Xunit;

public class TableLoadTests
{
    [Fact]
    public void TheAsyncLoadReachesOneAndLoadsWhatTheSyncLoadLoads()
    {
        tablemgr.empty();
        var helper = new FileTableHelper(TestData.Root);
        tablemgr.Instance.tableHelper = helper;
        float last = 0;
        tablemgr.Instance.LoadAllTables_Async(TestData.Root, "land", (progress, file) => last = Math.Max(last, progress));
        for (int frame = 0; frame < 3000 && last < 1f; frame++)
        {
            helper.UpdateLoadFile();
            Thread.Sleep(10);
        }
        Assert.Equal(1f, last);
        Assert.Equal("Local server", tablemgr.Instance.g_oTblArea.Get(1).m_strDesc);
        Assert.Equal(1001, tablemgr.Instance.g_oTblNpc.Get(1).m_nTemplateID);
    }

    [Fact]
    public void SaveThenReloadKeepsARowWithABlankNumericCell()
    {
        string copy = TestData.Copy();
        Assert.True(TestData.LoadTables(copy));
        tablemgr.Instance.SaveAllTables();

        Assert.True(TestData.LoadTables(copy));
        Tableload.StrucCTblNpc npc = tablemgr.Instance.g_oTblNpc.Get(1);
        Assert.Equal(0, npc.m_nCity);
        Assert.Equal("10,0,20", npc.m_strXYZ);
        Assert.Equal(1, npc.m_nCamp);
        Assert.Equal("1\t1001\tGuide\t\t10,0,20\t2\t0\tWelcome\tBye\tHello\tidle\t50\t90\t1",
            File.ReadAllLines(copy + "tbdata/table/npc.txt")[2]);
    }

    [Fact]
    public void CheckStringValidLogsAnErrorOnlyForAValueWithAFullWidthCommaOrSpace()
    {
        var error = new StringWriter();
        TextWriter was = Console.Error;
        Console.SetError(error);
        try
        {
            tablemgr.CheckStringValid("npc", 3, "Name", "Guide");
            Assert.Equal("", error.ToString());
            tablemgr.CheckStringValid("npc", 3, "Name", "Gui de");
            tablemgr.CheckStringValid("npc", 4, "Name", "Guide，Two");
            Assert.Contains("File:npc row:3 column:Name is incorrect!", error.ToString());
            Assert.Contains("File:npc row:4 column:Name is incorrect!", error.ToString());
        }
        finally
        {
            Console.SetError(was);
        }
    }
}
