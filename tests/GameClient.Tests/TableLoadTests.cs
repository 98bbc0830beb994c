/*
 * Tests the tablemgr table manager: loading every table file asynchronously or at once, saving all
 * tables back, and how blank cells, blank lines, unknown columns, repeated keys, missing keys and
 * dot-decimal numbers under a comma culture come through. Tests share the tablemgr singleton. The
 * async tests reset it with tablemgr.empty and attach a FileTableHelper whose UpdateLoadFile they
 * call in a loop, while the others go through TestData.LoadTables on a private copy of the data.
 * SaveAllTables rewrites files in the loaded folder, so tests compare the written lines or bytes
 * afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

public class TableLoadTests
{
    [Fact]
    public void TheAsyncLoadReachesOneAndLoadsWhatTheSyncLoadLoads()
    {
        // Resets the manager before attaching the file helper that serves this load.
        tablemgr.empty();
        var helper = new FileTableHelper(TestData.Root);
        tablemgr.Instance.tableHelper = helper;
        float last = 0;
        // Only the highest progress reported is kept. The loop below stops once it reaches 1 or
        // after 3000 frames of 10 ms each.
        tablemgr.Instance.LoadAllTables_Async(TestData.Root, "land", (progress, file) => last = Math.Max(last, progress));
        for (int frame = 0; frame < 3000 && last < 1f; frame++)
        {
            // Each call lets the helper move the pending file loads on.
            helper.UpdateLoadFile();
            Thread.Sleep(10);
        }
        // Progress must reach exactly 1, after which rows from the area and npc tables are
        // available.
        Assert.Equal(1f, last);
        Assert.Equal("Local server", tablemgr.Instance.g_oTblArea.Get(1).m_strDesc);
        Assert.Equal(1001, tablemgr.Instance.g_oTblNpc.Get(1).m_nTemplateID);
    }

    [Fact]
    public void SaveThenReloadKeepsARowWithABlankNumericCell()
    {
        string copy = TestData.Copy();
        Assert.True(TestData.LoadTables(copy));
        // Writes every table over the copy's files, and the next line loads what was written.
        tablemgr.Instance.SaveAllTables();

        Assert.True(TestData.LoadTables(copy));
        Tableload.StrucCTblNpc npc = tablemgr.Instance.g_oTblNpc.Get(1);
        Assert.Equal(0, npc.m_nCity);
        Assert.Equal("10,0,20", npc.m_strXYZ);
        Assert.Equal(1, npc.m_nCamp);
        // The third line of the file must match this text exactly: the city cell stays blank,
        // although the loaded value is 0.
        Assert.Equal("1\t1001\tGuide\t\t10,0,20\t2\t0\tWelcome\tBye\tHello\tidle\t50\t90\t1",
            File.ReadAllLines(copy + "tbdata/table/npc.txt")[2]);
    }

    [Fact]
    public void SaveKeepsTheCellsOfAColumnTheCodeDoesNotKnow()
    {
        string copy = TestData.Copy();
        // Both tables get a Note column that the code has no field for, with values keep and soft.
        File.WriteAllLines(copy + "tbdata/table/itemtypeuse.txt", new[] { "TblItemTypeUse", "id\tbutton1\tbutton2\tsortID\tNote", "7\tUse\tSell\t3\tkeep" });
        File.WriteAllLines(copy + "tbdata/table/scenegroundmove.txt", new[] { "TblSceneGroundMove", "Id\tMoveSpeed\tStr\tNote", "1\t1000\tgrass\tsoft" });
        // Every other table gets a Note column too, each row a cell of its own; a table without rows gets a row of 1s.
        var notes = new System.Collections.Generic.Dictionary<string, string[]>();
        foreach (string file in Directory.GetFiles(copy + "tbdata", "*.txt", SearchOption.AllDirectories))
        {
            string[] lines = File.ReadAllLines(file);
            if (file.EndsWith("itemtypeuse.txt") || file.EndsWith("scenegroundmove.txt"))
                continue;
            // The header width before Note is added. Each row is cut or padded to it, where
            // padding adds null cells that join as empty, so the note lands in the new last
            // column.
            int width = lines[1].Split('\t').Length;
            if (lines.Length < 3)
                lines = new[] { lines[0], lines[1], string.Join("\t", System.Linq.Enumerable.Repeat("1", width)) };
            lines[1] += "\tNote";
            for (int i = 2; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('\t');
                System.Array.Resize(ref cells, width);
                lines[i] = string.Join("\t", cells) + "\tnote" + i;
            }
            File.WriteAllLines(file, lines);
            notes[file] = lines;
            // An old write time lets the test see afterwards that the save rewrote every one of
            // these files.
            File.SetLastWriteTimeUtc(file, new System.DateTime(2000, 1, 1));
        }
        Assert.True(TestData.LoadTables(copy));
        tablemgr.Instance.SaveAllTables();
        Assert.Equal("7\tUse\tSell\t3\tkeep", File.ReadAllLines(copy + "tbdata/table/itemtypeuse.txt")[2]);
        Assert.Equal("1\t1000\tgrass\tsoft", File.ReadAllLines(copy + "tbdata/table/scenegroundmove.txt")[2]);
        // Guards that the loop above really touched many tables.
        Assert.True(notes.Count > 300);
        foreach (var note in notes)
        {
            Assert.NotEqual(2000, File.GetLastWriteTimeUtc(note.Key).Year);
            var lastCells = new System.Collections.Generic.HashSet<string>();
            foreach (string line in File.ReadAllLines(note.Key))
                lastCells.Add(line.Substring(line.LastIndexOf('\t') + 1));
            for (int i = 2; i < note.Value.Length; i++)
                Assert.True(lastCells.Contains("note" + i), note.Key + " lost note" + i);
        }
    }

    [Fact]
    public void CheckStringValidLogsAnErrorOnlyForAValueWithAFullWidthCommaOrSpace()
    {
        var error = new StringWriter();
        TextWriter was = Console.Error;
        Console.SetError(error);
        try
        {
            // A plain value logs nothing.
            tablemgr.CheckStringValid("npc", 3, "Name", "Guide");
            Assert.Equal("", error.ToString());
            // Each of these two values must log its file, row and column.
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

    [Fact]
    public void SaveAfterTheAsyncLoadLeavesThePreloadedTablesAsTheyAre()
    {
        string copy = TestData.Copy();
        // The same async load as above, but on a copy, so that the save cannot change the shared
        // data.
        tablemgr.empty();
        var helper = new FileTableHelper(copy);
        tablemgr.Instance.tableHelper = helper;
        float last = 0;
        tablemgr.Instance.LoadAllTables_Async(copy, "land", (progress, file) => last = Math.Max(last, progress));
        for (int frame = 0; frame < 3000 && last < 1f; frame++)
        {
            helper.UpdateLoadFile();
            Thread.Sleep(10);
        }
        byte[] npc = File.ReadAllBytes(copy + "tbdata/table/npc.txt");

        tablemgr.Instance.SaveAllTables();
        // Saving right after the async load must leave the npc file byte for byte as it was.
        Assert.Equal(npc, File.ReadAllBytes(copy + "tbdata/table/npc.txt"));
    }

    [Fact]
    public void BlankLinesAmongTheRowsAreSkipped()
    {
        string copy = TestData.Copy();
        string file = copy + "tbdata/table/npc.txt";
        string[] lines = File.ReadAllLines(file);
        // An empty line and a line holding one space surround the single row, and only key 1 may
        // result.
        File.WriteAllLines(file, new[] { lines[0], lines[1], "", lines[2], " " });
        Assert.True(TestData.LoadTables(copy));
        Assert.Equal(new[] { 1 }, tablemgr.Instance.g_oTblNpc.m_hTblNpc.Keys);
    }

    [Fact]
    public void ATableThatFailedOnARepeatedKeyLoadsTheFixedFileNextTime()
    {
        string copy = TestData.Copy();
        string file = copy + "tbdata/table/stage.txt";
        string[] header = File.ReadAllLines(file);
        // Two rows with key 5 make the whole load fail.
        File.AppendAllLines(file, new[] { "5\tFirst", "5\tSecond" });
        Assert.False(TestData.LoadTables(copy));

        File.WriteAllLines(file, new[] { header[0], header[1], "5\tFirst", "6\tSecond" });
        // Reloading only stage.txt after rewriting it with distinct keys succeeds, so the failed
        // load left nothing behind that blocks it.
        Assert.True(tablemgr.Instance.g_oTblStage.LoadFromFile(copy));
        Assert.Equal("Second", tablemgr.Instance.g_oTblStage.Get(6).m_strName);
    }

    [Fact]
    public void AReloadWhoseFirstRowHasNoKeyFailsInsteadOfThrowing()
    {
        // skill_charge.txt in data/ ends its load on ChargeId 1.
        Assert.True(TestData.LoadTables(TestData.Root));
        string copy = TestData.Copy();
        string file = copy + "tbdata/table/skill_charge.txt";
        string[] lines = File.ReadAllLines(file);
        // Keeps the two header lines and the fourth line only, dropping the first data row. Per
        // the test name, the new first row has no key, and the load must return false rather than
        // throw.
        File.WriteAllLines(file, new[] { lines[0], lines[1], lines[3] });
        Assert.False(TestData.LoadTables(copy));
    }

    [Fact]
    public void DotDecimalRatiosLoadAndSaveTheSameUnderACommaCulture()
    {
        CultureInfo was = CultureInfo.CurrentCulture;
        // German culture writes decimals with a comma. The finally block restores the previous
        // culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            string copy = TestData.Copy();
            File.AppendAllText(copy + "tbdata/table/armor.txt", "1\t1\tLight\t1.5\t0.25\t10\t3\n");
            Assert.True(TestData.LoadTables(copy));
            Tableload.StrucCTblArmor armor = tablemgr.Instance.g_oTblArmor.Get(1)[0];
            // 1.5 and 0.25 parse as written, so the parsing does not follow the comma culture.
            Assert.Equal(1.5, armor.m_dMoveSpeedRatio);
            Assert.Equal(0.25, armor.m_dActionSpeedRatio);
            tablemgr.Instance.SaveAllTables();
            // Saving writes them back with dots, giving the same line as the one appended.
            Assert.Equal("1\t1\tLight\t1.5\t0.25\t10\t3", File.ReadAllLines(copy + "tbdata/table/armor.txt")[2]);
        }
        finally
        {
            CultureInfo.CurrentCulture = was;
        }
    }
}
