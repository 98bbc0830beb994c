/*
 * These tests load the data folder into the tablemgr singleton and look up rows by id. They check
 * that a missing table file makes the load return false at that table, and that LSUtils.Clone
 * returns a separate row with the same values.
 */
using System.IO;
using Xunit;

public class TableTests
{
    [Fact]
    public void LoadsTheDataFolderAndGetsARowById()
    {
        Assert.True(TestData.LoadTables(TestData.Root));
        Tableload.StrucCTblArea row = tablemgr.Instance.g_oTblArea.Get(1);
        Assert.Equal("127.0.0.1", row.m_strlink);
        Assert.Equal("Local server", row.m_strDesc);
    }

    [Fact]
    public void AMissingTableFileStopsTheLoadAtThatTable()
    {
        string copy = TestData.Copy();
        // Deleting area.txt from a copy leaves the shared data/ folder intact.
        File.Delete(copy + "tbdata/table/area.txt");
        Assert.False(TestData.LoadTables(copy));
        // The table before it loaded; the one after it was never read.
        Assert.NotNull(tablemgr.Instance.g_oTblCopyTips.Get(101));
        // LoadTables clears the tables first, so this table is empty only if the load stopped
        // before reading it.
        Assert.Empty(tablemgr.Instance.g_oTblSceneGroundMove.m_hTblSceneGroundMove);
    }

    [Fact]
    public void CloneCopiesARowDeeply()
    {
        var row = new Tableload.StrucCTblArea { m_nID = 7, m_strlink = "127.0.0.1" };
        Tableload.StrucCTblArea copy = LSUtils.Clone(row);
        // A different object with equal fields shows a copy was made, not the same reference
        // returned.
        Assert.NotSame(row, copy);
        Assert.Equal(7, copy.m_nID);
        Assert.Equal("127.0.0.1", copy.m_strlink);
    }
}
