/*
 * Reads a tab-separated skill-develop table into lists of StrucCTblSkillDevelop keyed by
 * DevelopId, and can write the loaded rows back as text. PreLoadFileBundle may hand bytes to the
 * next LoadFromFile; otherwise LoadFromFile reads them through LoadTableTxt and records filePath
 * for saving. Each data line is split, its cells are routed by header position through anIndex,
 * and the finished row goes to _AddItem. A row with an empty or zero DevelopId continues the group
 * of the last keyed row via the static m_nLastKey. SaveToFile uses the lines, column map,
 * blank-cell records and unknown-column cells from the last LoadFromFile to reproduce that layout.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace Tableload
{
	public class CTblSkillDevelop
	{
        /// <summary>
        /// Each DevelopId maps to its rows in file order. The first row carried the key, and any
        /// later ones had it blank or 0 in the file.
        /// </summary>
        public Dictionary< int, List< StrucCTblSkillDevelop > > m_hTblSkillDevelop = new Dictionary< int, List< StrucCTblSkillDevelop > >();

	    /// <summary>
	    /// Assigned only on the LoadTableTxt path. Data that arrived through PreLoadFileBundle
	    /// alone leaves it unset, and SaveToFile then does nothing.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// Holds all lines of the last load, including blank ones. The first two are the header
	    /// lines that SaveToFile copies.
	    /// </summary>
	    private List<string> oVecLines;
	    public System.Text.StringBuilder sb;
	    /// <summary>
	    /// Pending input for LoadFromFile, filled by the bundle callback or by LoadTableTxt, and
	    /// set to null once a load finishes or fails on a row.
	    /// </summary>
	    private byte[] textBytes;
	
	    /// <summary>
	    /// Requests the bundle asynchronously and only stores the bytes. Parsing waits for the next
	    /// LoadFromFile, which uses them if the callback has already fired. The callback is passed
	    /// m_strFile itself.
	    /// </summary>
	    public void PreLoadFileBundle(string path = "",string area = "land", Action<string> callback = null)
	    {
	        // The default m_strFile has no $area$ placeholder, so this replacement does not change
	        // it.
	        string file = m_strFile.Replace("$area$", area);
	        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
	        {
	            this.textBytes = bytes;
	            callback?.Invoke(m_strFile);
	        });
	    }
	    /// <summary>
	    /// Clears every per-load collection and the shared m_nLastKey, splits the text into lines,
	    /// maps header columns, then builds one row object per non-blank data line. It returns
	    /// false on missing bytes or on the first row _AddItem refuses, keeping the rows added
	    /// before that one.
	    /// </summary>
	    public bool LoadFromFile(string path = "",string area = "land")
	    {
	        m_hTblSkillDevelop.Clear();
	        anIndex.Clear();
	        // Without this reset, a blank DevelopId in the first data row could attach to a group
	        // from an earlier load, instead of failing.
	        m_nLastKey = 0;
	        spaceList.Clear();
	        cellList.Clear();
	        oVecLines = new List<string> ();
	        string outFileName = m_strFile.Replace("$area$", area);
	
	        if (textBytes == null)
	        {
	            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, outFileName);
	            // For the default name, the nine dropped characters are "gamedata/", giving path +
	            // "tbdata/table/skilldevelop.txt".
	            filePath = path + outFileName.Substring(9) + ".txt";
	        }
	
	        // LoadTableTxt returned null. The table was already cleared, so it stays empty.
	        if (textBytes == null)
	        {
	            return false;
	        }
	
        
	        Stream tS = new MemoryStream (textBytes);
	        
	        StreamReader tSR = new StreamReader (tS);
	        
	        string line = tSR.ReadLine ();
	        // The first ReadLine result is stored even when it is null. The header parsing below
	        // requires at least two lines.
	        oVecLines.Add (line);
	        while (line != null) {
	            line = tSR.ReadLine ();
	            // The logged row is 1-based. An empty line is still added, but skipped as a row.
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
	        // Only a log entry results from a changed column count. Parsing continues with
	        // whatever columns the header lists.
	        if (indexLine.Length != keyList.Count)
	        {
	            LSLog.Log(LSLogTag.Normal, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	        }
	        // Each header position gets a field name, so a reordered header still parses. For
	        // example, "Level\tDevelopId" puts Level at 0 and DevelopId at 1.
	        for (uint i = 0; i < indexLine.Length; ++i)
	        {
	            var key = indexLine[i];
	            // A header name missing from keyList becomes "NODEFINE". Its cells are kept on
	            // load and written back on save.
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
	        // Starts after both header lines. Error logs use i + 1, the 1-based line number of the
	        // file.
	        for (uint i = 2; i < oVecLines.Count; ++i)
	        {
	            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	                continue;
	            // Empty cells survive Split, so "7\t\t50" gives three cells and keeps each one
	            // aligned with its header column.
	            string[] aStr = oVecLines[(int)i].Split('\t');
	            StrucCTblSkillDevelop aInfo = new StrucCTblSkillDevelop ();
	
	            int j = 0;
	            foreach (string value in aStr)
	            {
	                // Extra cells beyond the header width fall through here without advancing j.
	                if (j > anIndex.Count - 1)
	                {
	                    continue;
	                }
	                switch (anIndex[j])
	                {
	                    case "DevelopId":
	                        if (value.Length > 0)
	                        {
	                            // On a parse failure TryParse leaves 0 in the field, so the row is
	                            // logged and then treated by _AddItem as a continuation row.
	                            if (!(int.TryParse(value, out aInfo.m_nDevelopId)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDevelopId");
	                            }
	                        }
	                        else
	                        {
	                            // The empty key cell becomes 0, and its position is noted in
	                            // spaceList for this row object, so saving reproduces the blank.
	                            aInfo.m_nDevelopId = 0;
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

	                    case "Level":
	                        if (value.Length > 0)
	                        {
	                            // Every int column handles blanks the same way. For example, an
	                            // empty Level in column 1 stores 0 and adds 1 to this row's
	                            // spaceList entry.
	                            if (!(int.TryParse(value, out aInfo.m_nLevel)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nLevel = 0;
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

	                    case "SPercent":
	                        if (value.Length > 0)
	                        {
	                            // Parsed as a plain integer; no range check is made here.
	                            if (!(int.TryParse(value, out aInfo.m_nSPercent)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSPercent");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nSPercent = 0;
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

	                    case "SValue":
	                        if (value.Length > 0)
	                        {
	                            if (!(int.TryParse(value, out aInfo.m_nSValue)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSValue");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nSValue = 0;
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

	                    case "SConsume":
	                        if (indexLine.Length > j)
	                        {
	                            // The string is taken as is, so an empty cell stays "" and needs
	                            // no spaceList record.
	                            aInfo.m_strSConsume = value;
	                        }
	                        break;

	                    case "SFightScore":
	                        if (value.Length > 0)
	                        {
	                            if (!(int.TryParse(value, out aInfo.m_nSFightScore)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSFightScore");
	                            }
	                        }
	                        else
	                        {
	                            aInfo.m_nSFightScore = 0;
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
	                    case "NODEFINE":
	                        // The full cell array is kept, so SaveToFile can reproduce each
	                        // unknown column by position. Several unknown columns store the same
	                        // array again.
	                        cellList[aInfo] = aStr;
	                        break;
	                }
	                ++j;
	            }
	            // Groups the row under its parsed key. A refusal ends the load and discards the
	            // pending bytes.
	            if (!_AddItem(aInfo.m_nDevelopId, aInfo)) { textBytes = null; return false; }
	        }
	        // The line count includes the two header lines and any blank lines.
	        LSLog.Log(LSLogTag.Normal, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count, keyList.Count));
	        // Forces the next LoadFromFile to fetch fresh bytes.
	        textBytes = null;
	        return true;
	    }
	    /// <summary>
	    /// Emits the two header lines unchanged, then every stored row, group by group in
	    /// dictionary enumeration order, with tabs between cells and \r\n after each data row.
	    /// Current field values are written, so in-memory edits are saved. Recorded blanks and
	    /// unknown columns are restored from spaceList and cellList.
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
	        foreach (KeyValuePair<int, List<StrucCTblSkillDevelop> > kv in m_hTblSkillDevelop)
            {
                for (var q = 0; q < kv.Value.Count; ++q)
                {
                    var rValue = kv.Value[q];
                    List<int> spaceLines;
                    bool space = spaceList.TryGetValue(rValue, out spaceLines);
                    for (int i = 0, j = anIndex.Count; i < j; ++i)
                    {
                        // The first entry's column 0 is never blanked. Any other cell recorded as
                        // blank on load is written as an empty cell.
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
                            case "DevelopId":
                                // Continuation rows get an empty DevelopId so a reload groups them
                                // again. For example, group 12 with three rows saves as "12\t...",
                                // "\t...", "\t...".
                                if (q == 0)
                                    sb.Append(rValue.m_nDevelopId);
                                else
                                    sb.Append("");
                                break;
                            case "Level":
                                sb.Append(rValue.m_nLevel);
                                break;
                            case "SPercent":
                                sb.Append(rValue.m_nSPercent);
                                break;
                            case "SValue":
                                sb.Append(rValue.m_nSValue);
                                break;
                            case "SConsume":
                                sb.Append(rValue.m_strSConsume);
                                break;
                            case "SFightScore":
                                sb.Append(rValue.m_nSFightScore);
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Looks up the cell at the same index in the row's stored array,
                                // and writes it only if that array is long enough.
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
            // Drops attributes such as read-only before the file is overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
	
		    // Replaces the file contents with UTF-16 little-endian text, including a byte order
		    // mark.
		    StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
		    sw.Write(sb);
		    sw.Close();
		    sw.Dispose();
	    }
        /// <summary>
        /// Returns null for an unknown key. Otherwise it returns the live list held by the table.
        /// </summary>
        public List< StrucCTblSkillDevelop> Get( int nDevelopId )
        {
            if (this.m_hTblSkillDevelop.ContainsKey(nDevelopId))
                return this.m_hTblSkillDevelop[nDevelopId];
            return null;
        }
        /// <summary>
        /// A key of 0 means "same group as the previous keyed row". The row is appended there and
        /// given that key. A nonzero key must not exist yet and opens a new group. For example,
        /// keys 10, 0, 20, 0 give two groups of two rows each. It fails when the first data row has
        /// key 0, or when a nonzero key repeats anywhere in the file.
        /// </summary>
        public bool _AddItem( int nDevelopId,StrucCTblSkillDevelop poItem)
        {
            if (nDevelopId == 0)
            {
                nDevelopId = m_nLastKey;
                if (nDevelopId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // The row now carries the group key in memory. SaveToFile still writes it blank
                // because it is not the first entry.
                poItem.m_nDevelopId = nDevelopId;
                Get(nDevelopId).Add(poItem);
            }
            else
            {
                if (Get(nDevelopId) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDevelopId:{1} is repeated!", m_strFile, nDevelopId));
                    return false;
                }

                var index = new List<StrucCTblSkillDevelop>();
                index.Add(poItem);
                this.m_hTblSkillDevelop.Add(nDevelopId, index);
                // Only rows with their own key update m_nLastKey, so several continuation rows in
                // a row all join the same group.
                m_nLastKey = nDevelopId;
            }
            return true;
        }

		/// <summary>
		/// Maps header position to field name, with NODEFINE for unknown names. SaveToFile writes
		/// anIndex.Count cells per row.
		/// </summary>
		private Dictionary< int, string > anIndex = new Dictionary< int, string >();
        /// <summary>
        /// Records, per row object, the positions of numeric cells that were empty on load.
        /// </summary>
        private Dictionary<StrucCTblSkillDevelop, List<int>> spaceList = new Dictionary<StrucCTblSkillDevelop, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblSkillDevelop, string[]> cellList = new Dictionary<StrucCTblSkillDevelop, string[]>();
        /// <summary>
        /// Field names the switch statements understand. Their order is irrelevant, since positions
        /// come from the header.
        /// </summary>
        public List<string> keyList = new List<string> { "DevelopId", "Level", "SPercent", "SValue", "SConsume", "SFightScore" };
        /// <summary>
        /// Table name passed, after $area$ replacement, to LoadTableTxt and LoadBundleFileAsync.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/skilldevelop";
        /// <summary>
        /// This field is static, so it is shared across instances. LoadFromFile resets it.
        /// </summary>
        public static int m_nLastKey = 0;
	};
}
