/*
 * Reads a tab-separated hurt-ratio table into one StrucCTblSkillHurtRatio per Level, and can write
 * it back as text. Input bytes come either from an earlier PreLoadFileBundle callback or from
 * LoadTableTxt, which also sets the save path. Each data line is split, its cells are matched to
 * fields through the header map in anIndex, and the row is added under its Level, with a repeated
 * Level ending the load. Unlike the grouped tables, there are no continuation rows, so SaveToFile
 * writes exactly one line per entry, restoring blank cells and unknown columns from spaceList and
 * cellList.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace Tableload
{
	public class CTblSkillHurtRatio
	{
        /// <summary>
        /// One row object per Level, with no grouping.
        /// </summary>
        public Dictionary< int, StrucCTblSkillHurtRatio > m_hTblSkillHurtRatio = new Dictionary< int, StrucCTblSkillHurtRatio >();

	    /// <summary>
	    /// Filled only when LoadFromFile reads through LoadTableTxt. If it was never set,
	    /// SaveToFile returns without writing.
	    /// </summary>
	    private string filePath;
	    private List<string> oVecLines;
	    public System.Text.StringBuilder sb;
	    private byte[] textBytes;
	
	    public void PreLoadFileBundle(string path = "",string area = "land", Action<string> callback = null)
	    {
	        string file = m_strFile.Replace("$area$", area);
	        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
	        {
	            this.textBytes = bytes;
	            callback?.Invoke(m_strFile);
	        });
	    }
	    /// <summary>
	    /// Resets the table and its side collections before reading. It returns false if no bytes
	    /// are found or if a Level repeats, leaving earlier rows in place.
	    /// </summary>
	    public bool LoadFromFile(string path = "",string area = "land")
	    {
	        m_hTblSkillHurtRatio.Clear();
	        anIndex.Clear();
	        spaceList.Clear();
	        cellList.Clear();
	        oVecLines = new List<string> ();
	        string outFileName = m_strFile.Replace("$area$", area);
	
	        if (textBytes == null)
	        {
	            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, outFileName);
	            // For the default name, dropping "gamedata/" yields path +
	            // "tbdata/table/skillhurtratio.txt".
	            filePath = path + outFileName.Substring(9) + ".txt";
	        }
	
	        if (textBytes == null)
	        {
	            return false;
	        }
	
        
	        Stream tS = new MemoryStream (textBytes);
	        
	        StreamReader tSR = new StreamReader (tS);
	        
	        string line = tSR.ReadLine ();
	        oVecLines.Add (line);
	        while (line != null) {
	            line = tSR.ReadLine ();
	            // A whitespace-only line is reported with its file line number, Count + 1. It is
	            // still kept in oVecLines, and the parse loop skips it later.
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
	        // A changed column count is only logged. Parsing proceeds with the header as given.
	        if (indexLine.Length != keyList.Count)
	        {
	            LSLog.Log(LSLogTag.Normal, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	        }
	        for (uint i = 0; i < indexLine.Length; ++i)
	        {
	            var key = indexLine[i];
	            // Names the switch does not handle are stored as NODEFINE, so their cells travel
	            // through cellList to SaveToFile.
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
	        // Data lines start at index 2. Logged row numbers, i + 1, are 1-based file lines.
	        for (uint i = 2; i < oVecLines.Count; ++i)
	        {
	            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	                continue;
	            string[] aStr = oVecLines[(int)i].Split('\t');
	            StrucCTblSkillHurtRatio aInfo = new StrucCTblSkillHurtRatio ();
	
	            int j = 0;
	            foreach (string value in aStr)
	            {
	                if (j > anIndex.Count - 1)
	                {
	                    continue;
	                }
	                switch (anIndex[j])
	                {
	                    case "Level":
	                        if (value.Length > 0)
	                        {
	                            // A failed parse leaves Level at 0 and logs the row. The row is
	                            // still added under key 0.
	                            if (!(int.TryParse(value, out aInfo.m_nLevel)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
	                            }
	                        }
	                        else
	                        {
	                            // A blank Level also becomes key 0. For example, two rows with
	                            // blank or unparsable Level both use key 0, and the second one
	                            // fails the load as a repeat.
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

	                    case "Ratio":
	                        if (value.Length > 0)
	                        {
	                            // double.TryParse without a culture argument uses the current
	                            // culture's number format.
	                            if (!(double.TryParse(value, out aInfo.m_dRatio)))
	                            {
	                                if (!string.IsNullOrEmpty(value))
	                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "dRatio");
	                            }
	                        }
	                        else
	                        {
	                            // A blank ratio is stored as 0 and its position is recorded, so it
	                            // is saved empty rather than as 0.
	                            aInfo.m_dRatio = 0;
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
	                        cellList[aInfo] = aStr;
	                        break;
	                }
	                ++j;
	            }
	            // Each row goes in under its parsed Level. A repeat stops the load and discards
	            // the pending bytes.
	            if (!_AddItem(aInfo.m_nLevel, aInfo)) { textBytes = null; return false; }
	        }
	        LSLog.Log(LSLogTag.Normal, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count, keyList.Count));
	        textBytes = null;
	        return true;
	    }
	    /// <summary>
	    /// Writes the header lines unchanged, then one line per entry in dictionary enumeration
	    /// order. Numbers come from the row objects, and blank or unknown cells from spaceList and
	    /// cellList.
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
	        foreach (KeyValuePair<int, StrucCTblSkillHurtRatio > kv in m_hTblSkillHurtRatio)
            {
                var rValue = kv.Value;
                List<int> spaceLines;
                bool space = spaceList.TryGetValue(rValue, out spaceLines);
                for (int i = 0, j = anIndex.Count; i < j; ++i)
                {
                    // Every recorded blank is written empty here, column 0 included, since there
                    // is no first-row exception in this table.
                    if (space && spaceLines.Contains((int)i))
                    {
                        sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[i])
                    {
                        case "Level":
                            sb.Append(rValue.m_nLevel);
                            break;
                        case "Ratio":
                            // Append formats the double in its shortest default form, so a cell
                            // such as "0.50" comes back as "0.5".
                            sb.Append(rValue.m_dRatio);
                            break;
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(rValue, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
            // Removes attributes such as read-only before overwriting.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
	
		    // The file is rewritten as UTF-16 little-endian text with a byte order mark.
		    StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
		    sw.Write(sb);
		    sw.Close();
		    sw.Dispose();
	    }
        /// <summary>
        /// Returns null when no row has this Level.
        /// </summary>
        public StrucCTblSkillHurtRatio Get( int nLevel )
        {
            if (this.m_hTblSkillHurtRatio.ContainsKey(nLevel))
                return this.m_hTblSkillHurtRatio[nLevel];
            return null;
        }
        /// <summary>
        /// Adds the row only if its Level is new. The log casts the key to UInt32, so -1 appears as
        /// 4294967295.
        /// </summary>
        public bool _AddItem( int nLevel,StrucCTblSkillHurtRatio poItem)
        {
            if (Get(nLevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile,(UInt32)(nLevel)));
                return false;
            }
            this.m_hTblSkillHurtRatio.Add(nLevel, poItem);
            return true;
        }

		/// <summary>
		/// Maps header position to field name, with NODEFINE for unknown columns. Its Count sets
		/// the number of cells per saved line.
		/// </summary>
		private Dictionary< int, string > anIndex = new Dictionary< int, string >();
        /// <summary>
        /// Per row object, the positions of Level or Ratio cells that were empty on load.
        /// </summary>
        private Dictionary<StrucCTblSkillHurtRatio, List<int>> spaceList = new Dictionary<StrucCTblSkillHurtRatio, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblSkillHurtRatio, string[]> cellList = new Dictionary<StrucCTblSkillHurtRatio, string[]>();
        /// <summary>
        /// Field names the switch handles. The header may list them in any order.
        /// </summary>
        public List<string> keyList = new List<string> { "Level", "Ratio" };
        /// <summary>
        /// Table name passed to LoadTableTxt and LoadBundleFileAsync.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/skillhurtratio";
	};
}
