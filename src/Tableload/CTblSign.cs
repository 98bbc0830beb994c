/*
 * Loads a tab-separated table into lists of StrucCTblSign grouped by integer MonthId, and can
 * write the loaded rows back to a text file. The bytes come from one of two places:
 * PreLoadFileBundle stores them for the next LoadFromFile, or LoadFromFile fetches them itself
 * through LoadTableTxt. LoadFromFile keeps the raw lines, maps header columns to field names in
 * anIndex, parses each data row and files it through _AddItem. A row whose MonthId is empty or
 * parses to 0 joins the group of the last keyed row through the static m_nLastKey. SaveToFile
 * rebuilds the same layout from oVecLines, anIndex, spaceList and cellList, so it depends on state
 * left by the last LoadFromFile.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace Tableload
{
	public class CTblSign
	{
        /// <summary>
        /// Each MonthId maps to its rows in file order. The first entry is the row that carried the
        /// key, and the rest are later rows whose key cell was empty or parsed to 0.
        /// </summary>
        public Dictionary<int, List<StrucCTblSign> > m_hTblSign = new Dictionary<int, List<StrucCTblSign> >();

	    /// <summary>
	    /// Set only when LoadFromFile fetches through LoadTableTxt. While it is null or empty,
	    /// SaveToFile returns without writing.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// Every line of the last loaded text, blank ones included. Index 0 is written back
	    /// verbatim, and index 1 holds the tab-separated column names.
	    /// </summary>
	    private List<string> oVecLines;
	    public System.Text.StringBuilder sb;
	    /// <summary>
	    /// Raw bytes waiting for LoadFromFile. They are set by the PreLoadFileBundle callback or by
	    /// LoadTableTxt, and cleared when a load ends or a row is rejected.
	    /// </summary>
	    private byte[] textBytes;
	
	    /// <summary>
	    /// Starts an asynchronous bundle read and keeps the bytes for the next LoadFromFile, which
	    /// then skips LoadTableTxt and leaves filePath unchanged. The callback receives m_strFile,
	    /// not the substituted name. A LoadFromFile that runs before the callback fires finds
	    /// textBytes null and falls back to LoadTableTxt.
	    /// </summary>
	    public void PreLoadFileBundle(string path = "",string area = "land", Action<string> callback = null)
	    {
	        // With the default m_strFile, which contains no $area$, the area argument leaves the
	        // name unchanged.
	        string file = m_strFile.Replace("$area$", area);
	        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
	        {
	            this.textBytes = bytes;
	            callback?.Invoke(m_strFile);
	        });
	    }
	    public bool LoadFromFile(string path = "",string area = "land")
	    {
	        m_hTblSign.Clear();
	        anIndex.Clear();
	        // Resetting the key here means a first data row with an empty MonthId is rejected,
	        // instead of joining a group left over from an earlier load.
	        m_nLastKey = 0;
	        spaceList.Clear();
	        cellList.Clear();
	        oVecLines = new List<string> ();
	        string outFileName = m_strFile.Replace("$area$", area);
	
	        if (textBytes == null)
	        {
	            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, outFileName);
	            // For the default name, Substring(9) drops "gamedata/", so filePath becomes path +
	            // "tbdata/table/sign.txt".
	            filePath = path + outFileName.Substring(9) + ".txt";
	        }
	
	        // Reached when LoadTableTxt returns null. The old table was already cleared above, so
	        // it is left empty.
	        if (textBytes == null)
	        {
	            return false;
	        }
	
        
	        Stream tS = new MemoryStream (textBytes);
	        
	        StreamReader tSR = new StreamReader (tS);
	        
	        string line = tSR.ReadLine ();
	        // The first line is added before the null check, so index 0 exists even for empty
	        // input. The code below still needs a second line, because it reads oVecLines[1].
	        oVecLines.Add (line);
	        while (line != null) {
	            line = tSR.ReadLine ();
	            // The row number is 1-based: the count before this line is added, plus one. Blank
	            // lines are still added, but skipped as rows.
	            if (line != null && string.IsNullOrEmpty(line.Trim()))
	                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
	            if (line != null)
	            {
	                oVecLines.Add (line);
	            }
	        }
	        tSR.Close ();
        
	        // Read Index
	        string[] indexLine = oVecLines[1].Split ('\t');
	        // A column count that differs from keyList is only logged, and loading continues with
	        // the columns as found.
	        if (indexLine.Length != keyList.Count)
	        {
	            LSLog.Log(LSLogTag.Normal, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	        }
	        // Positions come from the header, so columns may appear in any order. For example, a
	        // header "DayId\tMonthId" maps DayId to 0 and MonthId to 1.
	        for (uint i = 0; i < indexLine.Length; ++i)
	        {
	            var key = indexLine[i];
	            // A column the code does not know is mapped to "NODEFINE". Its values are kept
	            // on load and written back on save.
	            if (!keyList.Contains(key))
	            {
	                LSLog.Log(LSLogTag.Normal, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexLine[i]));
	                key = "NODEFINE";
	            }
	            if (anIndex.ContainsKey((int)i))
	            {
	                anIndex[(int)i] = key;
	            }
	            else
	            {
	                anIndex.Add((int)i, key);
	            }
            
	        }
	        // Data starts at index 2, after the two header lines. The i + 1 in the error logs is
	        // the 1-based line number in the file.
	        for (uint i = 2; i < oVecLines.Count; ++i)
	        {
	            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	                continue;
	            // Split keeps empty strings, so each cell stays at its header position. For
	            // example, "5\t\t100" yields three cells with an empty middle one.
	            string[] aStr = oVecLines[(int)i].Split('\t');
	            StrucCTblSign aInfo = new StrucCTblSign ();
	
	            int j = 0;
	            foreach (string value in aStr)
	            {
	                // Cells beyond the last header column are ignored. The loop runs on without
	                // advancing j.
	                if (j > anIndex.Count - 1)
	                {
	                    continue;
	                }
	                switch (anIndex[j])
	                {
	                    case "MonthId":
	                        if (value.Length > 0)
	                        {
	                            // int.TryParse sets the field to 0 on failure, so an unparsable
	                            // MonthId is logged and then treated by _AddItem like an empty
	                            // one.
	                            if (!(int.TryParse(value, out aInfo.m_nMonthId)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMonthId");
	                            }
	                        }
	                        else
	                        {
	                            // An empty cell is stored as 0, and its column index is recorded
	                            // in spaceList under this row object. SaveToFile then writes it
	                            // back empty rather than as 0.
	                            aInfo.m_nMonthId = 0;
	                            List<int> spaceLines;
	                            if (spaceList.TryGetValue(aInfo, out spaceLines))
	                                spaceLines.Add(j);
	                            else
	                            {
	                                spaceLines = new List<int>();
	                                spaceLines.Add(j);
	                                spaceList.Add(aInfo, spaceLines);
	                            }
	                        }
	                        break;

	                    case "DayId":
	                        if (value.Length > 0)
	                        {
	                            if (!(int.TryParse(value, out aInfo.m_nDayId)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDayId");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nDayId = 0;
	                            List<int> spaceLines;
	                            if (spaceList.TryGetValue(aInfo, out spaceLines))
	                                spaceLines.Add(j);
	                            else
	                            {
	                                spaceLines = new List<int>();
	                                spaceLines.Add(j);
	                                spaceList.Add(aInfo, spaceLines);
	                            }
	                        }
	                        break;

	                    // String cells are copied as they are, empty ones included. They need no
	                    // spaceList entry, since an empty string is written back as nothing.
	                    case "Reward":
	                        if (indexLine.Length > j)
	                        {
	                            aInfo.m_strReward = value;
	                        }
	                        break;

	                    case "DoubleVip":
	                        if (value.Length > 0)
	                        {
	                            if (!(int.TryParse(value, out aInfo.m_nDoubleVip)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDoubleVip");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nDoubleVip = 0;
	                            List<int> spaceLines;
	                            if (spaceList.TryGetValue(aInfo, out spaceLines))
	                                spaceLines.Add(j);
	                            else
	                            {
	                                spaceLines = new List<int>();
	                                spaceLines.Add(j);
	                                spaceList.Add(aInfo, spaceLines);
	                            }
	                        }
	                        break;

	                    case "TotalReward":
	                        if (indexLine.Length > j)
	                        {
	                            aInfo.m_strTotalReward = value;
	                        }
	                        break;
	                    case "NODEFINE":
	                        // The whole split row is kept, and SaveToFile picks out the cell at
	                        // each NODEFINE position. With several unknown columns, the same array
	                        // is simply stored again.
	                        cellList[aInfo] = aStr;
	                        break;
	                }
	                ++j;
	            }
	            // The row is grouped by its parsed MonthId. A rejected row stops the load and
	            // drops the pending bytes.
	            if (!_AddItem(aInfo.m_nMonthId, aInfo)) { textBytes = null; return false; }
	        }
	        // The logged line count includes both header lines and any blank lines.
	        LSLog.Log(LSLogTag.Normal, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count, keyList.Count));
	        // Clearing the bytes makes the next LoadFromFile fetch again instead of reparsing the
	        // same data.
	        textBytes = null;
	        return true;
	    }
	    /// <summary>
	    /// Writes both header lines unchanged, then one line per stored row, group by group in
	    /// m_hTblSign enumeration order, ending data lines with \r\n. Values are taken from the row
	    /// objects, so changes made to them after loading are saved. Blank cells and unknown
	    /// columns come from spaceList and cellList.
	    /// </summary>
	    public void SaveToFile()
	    {
	        if (string.IsNullOrEmpty(filePath))
	            return;
	        sb = new System.Text.StringBuilder();
	        sb.Append(oVecLines[0]);
	        sb.AppendLine();
	        sb.Append(oVecLines[1]);
	        sb.AppendLine();
	        foreach (KeyValuePair<int, List<StrucCTblSign> > kv in m_hTblSign)
            {
                for (var q = 0; q < kv.Value.Count; ++q)
                {
                    var rValue = kv.Value[q];
                    List<int> spaceLines;
                    bool space = spaceList.TryGetValue(rValue, out spaceLines);
                    for (int i = 0, j = anIndex.Count; i < j; ++i)
                    {
                        // Column 0 of a group's first entry skips the blank check and always goes
                        // through the switch. Every other cell recorded in spaceList is written
                        // empty.
                        if (q != 0 || i != 0)
                        {
                            if (space && spaceLines.Contains((int) i))
                            {
                                sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }

                        switch (anIndex[i])
                        {
                            case "MonthId":
                                // Only the first entry of a group shows MonthId, and later entries
                                // get an empty cell, which a reload again reads as the same group.
                                // For example, group 5 with two rows saves as "5\t..." followed by
                                // "\t...".
                                if (q == 0)
                                    sb.Append(rValue.m_nMonthId);
                                else
                                    sb.Append("");
                                break;
                            case "DayId":
                                sb.Append(rValue.m_nDayId);
                                break;
                            case "Reward":
                                sb.Append(rValue.m_strReward);
                                break;
                            case "DoubleVip":
                                sb.Append(rValue.m_nDoubleVip);
                                break;
                            case "TotalReward":
                                sb.Append(rValue.m_strTotalReward);
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell is looked up in the stored row by the same column
                                // index, so it appears only if that row was split with at least i
                                // + 1 cells.
                                if (cellList.TryGetValue(rValue, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
                }
            }
            // Resets attributes such as read-only so that the StreamWriter below can overwrite the
            // file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
	
		    // Overwrites the whole file as UTF-16 little-endian text, which Encoding.Unicode
		    // prefixes with a byte order mark.
		    StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
		    sw.Write(sb);
		    sw.Close();
		    sw.Dispose();
	    }
        /// <summary>
        /// Returns the stored group for a key, or null when the key is absent. The list is the one
        /// held in the table, so adding to it changes the table.
        /// </summary>
        public List< StrucCTblSign> Get( int nMonthId )
        {
            if (this.m_hTblSign.ContainsKey(nMonthId))
                return this.m_hTblSign[nMonthId];
            return null;
        }
        /// <summary>
        /// A key of 0 appends the row to the group of m_nLastKey and writes that key into the row.
        /// A nonzero key must be new and starts a group. For example, rows keyed 3, 0, 0, 4 give
        /// group 3 with three rows and group 4 with one. It returns false for a 0 key before any
        /// group exists, or for a key already used anywhere earlier.
        /// </summary>
        public bool _AddItem( int nMonthId,StrucCTblSign poItem)
        {
            if (nMonthId == 0)
            {
                nMonthId = m_nLastKey;
                if (nMonthId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                poItem.m_nMonthId = nMonthId;
                Get(nMonthId).Add(poItem);
            }
            else
            {
                if (Get(nMonthId) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMonthId:{1} is repeated!", m_strFile, nMonthId));
                    return false;
                }

                var index = new List<StrucCTblSign>();
                index.Add(poItem);
                this.m_hTblSign.Add(nMonthId, index);
                // Only a row that brings its own key moves m_nLastKey.
                m_nLastKey = nMonthId;
            }
            return true;
        }

		/// <summary>
		/// Maps column position to field name, with NODEFINE for unknown names. Its Count is the
		/// number of cells SaveToFile writes per row.
		/// </summary>
		private Dictionary< int, string > anIndex = new Dictionary< int, string >();
        /// <summary>
        /// Lists the column positions that were empty on load, for each row object. Only the
        /// numeric columns record entries here.
        /// </summary>
        private Dictionary<StrucCTblSign, List<int>> spaceList = new Dictionary<StrucCTblSign, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblSign, string[]> cellList = new Dictionary<StrucCTblSign, string[]>();
        /// <summary>
        /// Field names handled by the switch statements. Their order does not matter, because
        /// positions are taken from the header.
        /// </summary>
        public List<string> keyList = new List<string> { "MonthId", "DayId", "Reward", "DoubleVip", "TotalReward" };
        /// <summary>
        /// Table name, after $area$ substitution, passed to LoadTableTxt and LoadBundleFileAsync.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/sign";
        /// <summary>
        /// This field is static, so it is shared by all instances. LoadFromFile resets it.
        /// </summary>
        public static int m_nLastKey = 0;
	};
}
