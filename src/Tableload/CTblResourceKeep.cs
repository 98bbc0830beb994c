/*
 * Loads a tab-separated table of resource-keep rows into m_hTblResourceKeep, keyed by Id, and can
 * write the table back to a text file. The bytes come either from PreLoadFileBundle, which stores
 * an asynchronously loaded bundle in textBytes, or from LoadTableTxt inside LoadFromFile, which
 * also sets filePath. LoadFromFile uses up textBytes and then clears it. The first line is kept
 * verbatim, the second names the columns, and each later non-blank line becomes one row. Blank
 * cells and raw cells of unknown columns are recorded so that SaveToFile, which needs a completed
 * load first, can reproduce them.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class CTblResourceKeep
    {
        /// <summary>
        /// Rows by Id, filled by _AddItem during LoadFromFile. The dictionary is cleared at the
        /// start of each load, so after a stopped load it holds only the rows read before the stop.
        /// </summary>
        public Dictionary<int, StrucCTblResourceKeep> m_hTblResourceKeep = new Dictionary<int, StrucCTblResourceKeep>();
        /// <summary>
        /// Resource path without an extension. Both loaders pass it to the table helper after
        /// replacing any "$area$" with the area argument, and it appears in every log message.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/resourcekeep";

        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile fetches the data through
        /// LoadTableTxt, and a load that uses preloaded bytes leaves it as it was.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Maps each column index to its header name, with unknown names stored as "NODEFINE". The
        /// parse and SaveToFile both walk the columns through this map, so its count sets the width
        /// of every saved row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Every line read, blank ones included. Index 0 is the first header line, index 1 holds
        /// the column names, and row data starts at index 2. SaveToFile copies indexes 0 and 1 back
        /// out.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row item, the column indexes whose cells were empty at load. The field is still
        /// set to 0 for those cells, and this list lets SaveToFile write an empty cell instead of
        /// "0".
        /// </summary>
        private Dictionary<StrucCTblResourceKeep, List<int>> spaceList = new Dictionary<StrucCTblResourceKeep, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblResourceKeep, string[]> cellList = new Dictionary<StrucCTblResourceKeep, string[]>();
        /// <summary>
        /// Holds the text built by the most recent SaveToFile call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw table bytes waiting to be parsed. PreLoadFileBundle fills this field, and
        /// LoadFromFile uses it if set and otherwise fetches the bytes. A load that parses to the
        /// end, or stops on a duplicate Id, sets it back to null.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// The column names the parser understands. A header name not in this list is mapped to
        /// "NODEFINE", and its cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "Id",
            "Level",
            "Exp",
            "ExpDiamond",
            "Gold",
            "GoldDiamond",
            "DaysLimit",
            "MaxDiamond"
        };

        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for the next LoadFromFile call,
        /// which then parses them without calling LoadTableTxt. The callback, if given, receives
        /// m_strFile, not the resolved path.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundleFilePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundleFilePath, bytes =>
            {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table into m_hTblResourceKeep and returns true on success. It returns false
        /// when no bytes can be obtained, which leaves the collections empty, or when a row repeats
        /// an Id. All four collections are reset first, so a reload never mixes old and new rows.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            string[] strs;
            this.m_hTblResourceKeep.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            this.oVecLines = new List<string>();
            string sAreaFile = m_strFile.Replace("$area$", area);
            if (this.textBytes == null)
            {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
                // Substring(9) drops "gamedata/", so with path "out/" the save target is
                // "out/tbdata/table/resourcekeep.txt".
                this.filePath = path + sAreaFile.Substring(9) + ".txt";
            }
            // Null here means neither a preload nor LoadTableTxt produced data. The collections
            // are already cleared, so the table stays empty.
            if (this.textBytes == null)
            {
                return false;
            }
            Stream stream = new MemoryStream(this.textBytes);
            StreamReader reader = new StreamReader(stream);
            // The first line is stored even when it is null because the data is empty. The loop
            // then adds every following line until ReadLine returns null.
            string line = reader.ReadLine();
            this.oVecLines.Add(line);
            while (line != null)
            {
                line = reader.ReadLine();
                // A whitespace-only line is reported and kept, but skipped as a row later. The row
                // number printed is 1-based.
                if ((line != null) && string.IsNullOrEmpty(line.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[] { m_strFile, this.oVecLines.Count + 1 });
                }
                if (line != null)
                {
                    this.oVecLines.Add(line);
                }
            }
            reader.Close();
            // Column names come from the second line. If the data has fewer than two lines, this
            // list index throws before any row is read.
            string[] vecDesc = this.oVecLines[1].Split(new char[] { '\t' });
            // A width mismatch is only logged, and parsing continues with whatever columns the
            // header names.
            if (vecDesc.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < vecDesc.Length; i++)
            {
                string strKey = vecDesc[i];
                // A header name outside keyList still keeps its column index, so the later columns
                // keep their positions. For example, the headers "Id", "Note", "Level" map 0 to
                // Id, 1 to NODEFINE and 2 to Level.
                if (!this.keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[i]));
                    strKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = strKey;
                }
                else
                {
                    this.anIndex.Add((int)i, strKey);
                }
            }
            // Each non-blank line from the third on becomes one new item. Error messages print j +
            // 1, which is the 1-based line number in the data.
            for (uint j = 2; j < this.oVecLines.Count; j++)
            {
                if (string.IsNullOrEmpty(this.oVecLines[(int)j].Trim())) continue;
                strs = this.oVecLines[(int)j].Split(new char[] { '\t' });
                StrucCTblResourceKeep item = new StrucCTblResourceKeep();
                int iCol = 0;
                // Cells are matched to names by position through anIndex. A row with fewer cells
                // than the header leaves the remaining fields at their initial values and records
                // nothing in spaceList for them, so a save writes those values rather than empty
                // cells.
                for (int size = strs.Length; iCol < size; iCol = iCol + 1)
                {
                    string str = strs[iCol];
                    // Cells beyond the header's width have no name, so they are ignored here and
                    // are not written back on save.
                    if (iCol > (this.anIndex.Count - 1))
                    {
                        continue;
                    }
                    string strKey = this.anIndex[iCol];  // 当前键
                    switch (strKey)
                    {
                        case "Id":
                            // Every known column follows the same pattern. A non-empty cell is
                            // parsed, and on failure int.TryParse leaves 0 and the error is
                            // logged. An empty cell sets 0 and records its column in spaceList.
                            // For example, "12" gives 12, "abc" gives 0 with an error, and ""
                            // gives 0 with the cell saved back as empty.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nId))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nId" });
                                    }
                                }
                                break;
                            }
                            item.m_nId = 0;
                            // spaceList is keyed by the row item itself. The first empty cell of a
                            // row creates the list, and later empty cells in the same row append
                            // to it.
                            if (!this.spaceList.TryGetValue(item, out List<int> idPos))
                            {
                                idPos = new List<int>();
                                idPos.Add(iCol);
                                this.spaceList.Add(item, idPos);
                            }
                            else
                            {
                                idPos.Add(iCol);
                            }
                            break;

                        case "Level":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nLevel" });
                                    }
                                }
                                break;
                            }
                            item.m_nLevel = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> levelPos))
                            {
                                levelPos = new List<int>();
                                levelPos.Add(iCol);
                                this.spaceList.Add(item, levelPos);
                            }
                            else
                            {
                                levelPos.Add(iCol);
                            }
                            break;

                        case "Exp":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nExp))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nExp" });
                                    }
                                }
                                break;
                            }
                            item.m_nExp = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> expPos))
                            {
                                expPos = new List<int>();
                                expPos.Add(iCol);
                                this.spaceList.Add(item, expPos);
                            }
                            else
                            {
                                expPos.Add(iCol);
                            }
                            break;

                        case "ExpDiamond":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nExpDiamond))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nExpDiamond" });
                                    }
                                }
                                break;
                            }
                            item.m_nExpDiamond = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> expDiamondPos))
                            {
                                expDiamondPos = new List<int>();
                                expDiamondPos.Add(iCol);
                                this.spaceList.Add(item, expDiamondPos);
                            }
                            else
                            {
                                expDiamondPos.Add(iCol);
                            }
                            break;

                        case "Gold":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nGold))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nGold" });
                                    }
                                }
                                break;
                            }
                            item.m_nGold = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> goldPos))
                            {
                                goldPos = new List<int>();
                                goldPos.Add(iCol);
                                this.spaceList.Add(item, goldPos);
                            }
                            else
                            {
                                goldPos.Add(iCol);
                            }
                            break;

                        case "GoldDiamond":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nGoldDiamond))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nGoldDiamond" });
                                    }
                                }
                                break;
                            }
                            item.m_nGoldDiamond = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> goldDiamondPos))
                            {
                                goldDiamondPos = new List<int>();
                                goldDiamondPos.Add(iCol);
                                this.spaceList.Add(item, goldDiamondPos);
                            }
                            else
                            {
                                goldDiamondPos.Add(iCol);
                            }
                            break;

                        case "DaysLimit":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nDaysLimit))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nDaysLimit" });
                                    }
                                }
                                break;
                            }
                            item.m_nDaysLimit = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> daysLimitPos))
                            {
                                daysLimitPos = new List<int>();
                                daysLimitPos.Add(iCol);
                                this.spaceList.Add(item, daysLimitPos);
                            }
                            else
                            {
                                daysLimitPos.Add(iCol);
                            }
                            break;

                        case "MaxDiamond":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nMaxDiamond))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nMaxDiamond" });
                                    }
                                }
                                break;
                            }
                            item.m_nMaxDiamond = 0;
                            if (!this.spaceList.TryGetValue(item, out List<int> maxDiamondPos))
                            {
                                maxDiamondPos = new List<int>();
                                maxDiamondPos.Add(iCol);
                                this.spaceList.Add(item, maxDiamondPos);
                            }
                            else
                            {
                                maxDiamondPos.Add(iCol);
                            }
                            break;

                        // The row's whole cell array is stored once per row. Several unknown
                        // columns in one row store the same array again, and SaveToFile picks the
                        // cell by column index.
                        case "NODEFINE":
                            this.cellList[item] = strs;
                            break;
                    }
                }
                // A repeated Id aborts the whole load. The following rows are not read, and
                // textBytes is cleared so the next load reads the file again.
                if (!this._AddItem(item.m_nId, item))
                {
                    this.textBytes = null;
                    return false;
                }
            }
            // The reported line count includes both header lines and any blank lines, and the
            // column count is the size of keyList, not of the header.
            LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} ok, {1} lines, {2} cols", new object[] { m_strFile, this.oVecLines.Count, this.keyList.Count }));
            // Because the bytes are dropped after success, the next LoadFromFile fetches through
            // LoadTableTxt again unless PreLoadFileBundle has run in between.
            this.textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the two header lines as read, then one line per row in dictionary order, with
        /// "\r\n" endings and UTF-16 encoding. This requires a prior load, because oVecLines must
        /// be set. A null filePath, which occurs after a bundle-only load, skips the save.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            this.sb = new StringBuilder();
            // The header lines are copied as read and ended with AppendLine, which uses
            // Environment.NewLine. Data rows below end with a literal "\r\n" instead.
            this.sb.Append(this.oVecLines[0]);
            this.sb.AppendLine();
            this.sb.Append(this.oVecLines[1]);
            this.sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblResourceKeep> pair in this.m_hTblResourceKeep)
            {
                StrucCTblResourceKeep item = pair.Value;
                // bEmpty is true when the row had at least one empty cell at load time. Those
                // columns are written empty, even if the field was changed in code since, so a
                // reload parses them the same way.
                bool bEmpty = this.spaceList.TryGetValue(item, out var arlInfo);
                int i = 0;
                // Every row is written with exactly as many cells as the header had columns,
                // whatever length the row had when read.
                int count = this.anIndex.Count;
                while (i < count)
                {
                    if (bEmpty && arlInfo.Contains(i))
                    {
                        this.sb.Append("");
                    }
                    else
                    {
                        switch (this.anIndex[i])
                        {
                            case "Id":
                                this.sb.Append(item.m_nId.ToString());
                                break;

                            case "Level":
                                this.sb.Append(item.m_nLevel.ToString());
                                break;

                            case "Exp":
                                this.sb.Append(item.m_nExp.ToString());
                                break;

                            case "ExpDiamond":
                                this.sb.Append(item.m_nExpDiamond.ToString());
                                break;

                            case "Gold":
                                this.sb.Append(item.m_nGold.ToString());
                                break;

                            case "GoldDiamond":
                                this.sb.Append(item.m_nGoldDiamond.ToString());
                                break;

                            case "DaysLimit":
                                this.sb.Append(item.m_nDaysLimit.ToString());
                                break;

                            case "MaxDiamond":
                                this.sb.Append(item.m_nMaxDiamond.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // An unknown column takes the cell at the same index from the
                                // row's stored cells. If the row has no stored cells or none at
                                // this index, nothing is written and only the separator follows.
                                if (this.cellList.TryGetValue(item, out cells) && i < cells.Length) this.sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab follows every cell but the last, and the last cell ends the line.
                    if (i < (this.anIndex.Count - 1))
                    {
                        this.sb.Append("\t");
                    }
                    else
                    {
                        this.sb.Append("\r\n");
                    }
                    i++;
                }
            }
            // Resetting the attributes clears a read-only flag that would otherwise stop the
            // writer from overwriting an existing file.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // The false argument replaces the file instead of appending to it.
            StreamWriter writer = new StreamWriter(this.filePath, false, Encoding.Unicode);
            writer.Write(this.sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns the row for nId, or null when no row has that Id.
        /// </summary>
        public StrucCTblResourceKeep Get(int nId)
        {
            if (this.m_hTblResourceKeep.ContainsKey(nId))
            {
                return this.m_hTblResourceKeep[nId];
            }
            return null;
        }

        /// <summary>
        /// Adds a row unless its Id is already present, and in that case logs it and returns false
        /// so the load stops. The Id is logged as uint, so -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nId, StrucCTblResourceKeep poItem)
        {
            if (this.Get(nId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId), new object[0]);
                return false;
            }
            this.m_hTblResourceKeep.Add(nId, poItem);
            return true;
        }
    }
}
