/*
 * Loads a tab-separated table of refine entries into lists grouped by SlotID, and can write the
 * edited data back to the same text layout. The bytes come either from PreLoadFileBundle
 * beforehand or from LoadTableTxt inside LoadFromFile. LoadFromFile consumes them and clears them
 * afterwards. A row whose SlotID is empty joins the list of the last keyed row above it. While
 * loading, the class records which cells were empty and the full rows of unknown columns.
 * SaveToFile reuses these records, plus the two kept header lines, so the rewritten file keeps
 * blanks, row grouping and unknown columns.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	public class CTblFightSoulRefine
	{
	    /// <summary>
	    /// Set only when LoadFromFile reads the table from disk itself; SaveToFile does nothing
	    /// while it is empty, so a load from bundle bytes alone cannot be saved.
	    /// </summary>
	    string filePath;
	    /// <summary>
	    /// Every raw line of the last load; the first two are written back unchanged by SaveToFile,
	    /// and the second is the header row.
	    /// </summary>
	    List<string> oVecLines;
	    public StringBuilder sb;
	    /// <summary>
	    /// Bytes waiting to be parsed; filled by PreLoadFileBundle or LoadTableTxt and set to null
	    /// at the end of each load, success or failure.
	    /// </summary>
	    byte[] textBytes;
		
    	/// <summary>
    	/// Starts an asynchronous bundle load and stores the bytes for the next LoadFromFile call,
    	/// which then skips its own disk read. The callback receives m_strFile, not the
    	/// area-substituted name.
    	/// </summary>
    	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, delegate(byte[] bytes) {
                textBytes = bytes;
                if(callback != null)
                    callback(m_strFile);
            });
        }
		/// <summary>
		/// Resets all parsed state, then parses the bytes row by row. It returns false when no
		/// bytes are available or when _AddItem rejects a row; in that case the rows added so far
		/// stay in the table.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblFightSoulRefine.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			string fileName = m_strFile.Replace("$area$", area);
			// Preloaded bytes take priority; filePath is then left as it was.
			if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Drops the first nine characters of the name:
                // "gamedata/tbdata/table/fightsoul_refine" gives path +
                // "tbdata/table/fightsoul_refine.txt".
                filePath = path + fileName.Substring(9, fileName.Length - 9) + ".txt";
            }
			if (textBytes == null)
				return false;
			Stream oFile = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(oFile);
			string szLine = sr.ReadLine();
			// The first line is kept even though it is never parsed, because SaveToFile writes it
			// back first.
			oVecLines.Add(szLine);
			while (szLine != null)
			{
				szLine = sr.ReadLine();
				// Whitespace-only rows are reported and kept in oVecLines, but skipped as items.
				if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
				if (szLine != null)
					oVecLines.Add(szLine);
			}
			sr.Close();
			// The text must have at least two lines; the second line's tab-separated names decide
			// which field each column fills, whatever order keyList has.
			string[] lines = oVecLines[1].Split('\t');
			// A column count that differs from keyList is only logged; parsing goes on using the
			// header row.
			if(lines.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ResourceLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			// Maps each column position to its header name. Unknown headers map to NODEFINE, so
			// their cells are kept now and written back on save.
			for (uint i=0; i<lines.Length; ++i)
			{
				string key = lines[i];
				if (!keyList.Contains(key))
                {
					LSLog.Log(LSLogTag.ResourceLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, lines[i]));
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
			// Data starts at the third line, after the two header lines.
			for (uint line = 2; line < oVecLines.Count; ++line)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)line].Trim()))
				    continue;
				string[] oLineData = oVecLines[(int)line].Split('\t');
				// Fields whose cell is missing from a short row keep the values the new item
				// starts with.
				StrucCTblFightSoulRefine item = new StrucCTblFightSoulRefine();
				for (int i=0, j=oLineData.Length; i<j; ++i)
				{
					string szData = oLineData[i];
					// Cells beyond the known columns are ignored. anIndex is cleared at the start of
					// each load.
					if (i > anIndex.Count - 1)
					{
						continue;
					}
					switch (anIndex[i])
					{
						// Cases with the same shape: a non-empty cell is parsed; if parsing fails,
						// int.TryParse leaves 0 and an error is logged. An empty cell sets 0 and
						// records the column in spaceList, so a save writes it blank instead of
						// "0".
						case "SlotID":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nSlotID))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nSlotID");
							}
						}
						else
						{
							item.m_nSlotID = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "Name":
						if (lines.Length > i) //fill white content on the end of some file, so, make sure that this line is validate
						{
		                    item.m_strName = szData;
							break;
						}
						break;
						case "Cost":
						if (lines.Length > i) //fill white content on the end of some file, so, make sure that this line is validate
						{
		                    item.m_strCost = szData;
							break;
						}
						break;
						case "ActiveOdds":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nActiveOdds))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nActiveOdds");
							}
						}
						else
						{
							item.m_nActiveOdds = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "ActiveNextID":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nActiveNextID))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nActiveNextID");
							}
						}
						else
						{
							item.m_nActiveNextID = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "FailNextID":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nFailNextID))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nFailNextID");
							}
						}
						else
						{
							item.m_nFailNextID = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "Level":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nLevel))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nLevel");
							}
						}
						else
						{
							item.m_nLevel = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "DropID":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nDropID))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nDropID");
							}
						}
						else
						{
							item.m_nDropID = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "RoundTimes":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nRoundTimes))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nRoundTimes");
							}
						}
						else
						{
							item.m_nRoundTimes = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "SpecialDropID":
	                    if (szData.Length > 0)
						{
		                    if (!int.TryParse(szData, out item.m_nSpecialDropID))
							{
								if (!string.IsNullOrEmpty(szData)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nSpecialDropID");
							}
						}
						else
						{
							item.m_nSpecialDropID = 0;
							List<int> poList;
							if (spaceList.TryGetValue(item, out poList))
							{
								poList.Add(i);
							}
							else
							{
								poList = new List<int>();
								poList.Add(i);
								spaceList.Add(item, poList);
							}
						}
						break;
						case "NODEFINE":
							// The whole row is stored, once per item, and the save picks the cell
							// at the NODEFINE column's position.
							cellList[item] = oLineData;
							break;
					}
				}
                // A SlotID of 0, whether from an empty cell, bad text or a literal 0, makes
                // _AddItem attach the row to the previous key.
                if (!_AddItem(item.m_nSlotID, item))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.ResourceLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
			return true;
		}
		
		/// <summary>
		/// Rebuilds the text from the grouped items in the dictionary's enumeration order and
		/// overwrites filePath as UTF-16 (Encoding.Unicode). Rows removed as whitespace-only at
		/// load are not written.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Within each group, item 0 writes its SlotID and later items write an empty SlotID.
			// On the next load those rows fall back to the same key.
			foreach (var kv in m_hTblFightSoulRefine)
			{
				for (int i = 0; i < kv.Value.Count; i++)
				{
					StrucCTblFightSoulRefine item = kv.Value[i];
					List<int> poList;
					bool hasSpace = spaceList.TryGetValue(item, out poList);
					for (int m = 0, n = anIndex.Count; m < n; ++m)
					{
						// Columns that were empty at load are written blank, except the first
						// item's first column, so the group's key cell is always written.
						if ((i != 0 || m != 0) && hasSpace && poList.Contains(m))
						{
							sb.Append("");
						}
						else
						{
						switch (anIndex[m])
						{
						case "SlotID":
							if(i == 0)
								sb.Append(item.m_nSlotID.ToString());
							else
								sb.Append("");
							break;
						case "Name":
						sb.Append(item.m_strName.ToString());
						break;
						case "Cost":
						sb.Append(item.m_strCost.ToString());
						break;
						case "ActiveOdds":
						sb.Append(item.m_nActiveOdds.ToString());
						break;
						case "ActiveNextID":
						sb.Append(item.m_nActiveNextID.ToString());
						break;
						case "FailNextID":
						sb.Append(item.m_nFailNextID.ToString());
						break;
						case "Level":
						sb.Append(item.m_nLevel.ToString());
						break;
						case "DropID":
						sb.Append(item.m_nDropID.ToString());
						break;
						case "RoundTimes":
						sb.Append(item.m_nRoundTimes.ToString());
						break;
						case "SpecialDropID":
						sb.Append(item.m_nSpecialDropID.ToString());
						break;
						case "NODEFINE":
							string[] cells;
							if (cellList.TryGetValue(item, out cells) && m < cells.Length) sb.Append(cells[m]);
							break;
						}
						}
						// Tab between cells, CRLF after the last column of each row.
						if (m < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// This clears read-only and other attributes so the overwrite can succeed. It is skipped
			// if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sr = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sr.Write(sb);
			sr.Close();
			sr.Dispose();
		}
		
		/// <summary>
		/// Returns the live list for the key, so callers can add to or change the loaded rows; null
		/// when the key is absent.
		/// </summary>
		public List<StrucCTblFightSoulRefine> Get(int nSlotID)
		{
			if (m_hTblFightSoulRefine.ContainsKey(nSlotID))
				return m_hTblFightSoulRefine[nSlotID];
			return null;
		}
		/// <summary>
		/// Adds a row under its SlotID. A new key starts a list and becomes m_nLastKey. A key
		/// already present fails the load. Key 0 means "same as the row above": for rows keyed 7,
		/// then empty, the second row gets m_nSlotID 7 and is appended to list 7.
		/// </summary>
		public bool _AddItem(int nSlotID, StrucCTblFightSoulRefine poItem)
		{
			if (nSlotID == 0)
			{
				// m_nLastKey is static and is reset by LoadFromFile, so a table whose first SlotID
				// is empty fails the load.
				nSlotID = m_nLastKey;
				if (nSlotID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
                poItem.m_nSlotID = nSlotID;
				// The list exists because m_nLastKey is set only after its list is added.
				Get(nSlotID).Add(poItem);
				return true;
			}
			if (Get(nSlotID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSlotID:{1} is repeated!", m_strFile, nSlotID));
				return false;
			}
			List<StrucCTblFightSoulRefine> listItem = new List<StrucCTblFightSoulRefine>();
			listItem.Add(poItem);
			m_hTblFightSoulRefine.Add(nSlotID, listItem);
			m_nLastKey = nSlotID;
			return true;
		}

		/// <summary>
		/// SlotID to its rows; element 0 is the row that carried the key in the file, and later
		/// elements are rows that left it empty.
		/// </summary>
		public Dictionary<int, List<StrucCTblFightSoulRefine>> m_hTblFightSoulRefine = new Dictionary<int, List<StrucCTblFightSoulRefine>>();
    	/// <summary>
    	/// Column position to header name, or NODEFINE for a header not in keyList.
    	/// </summary>
    	Dictionary<int, string> anIndex = new Dictionary<int, string>();
	    /// <summary>
	    /// For each item, the column positions whose cells were empty at load.
	    /// </summary>
	    Dictionary<StrucCTblFightSoulRefine, List<int>> spaceList = new Dictionary<StrucCTblFightSoulRefine, List<int>>();
	    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
	    Dictionary<StrucCTblFightSoulRefine, string[]> cellList = new Dictionary<StrucCTblFightSoulRefine, string[]>();
		/// <summary>
		/// The headers the parser knows; any other header name is treated as NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>() {"SlotID","Name","Cost","ActiveOdds","ActiveNextID","FailNextID","Level","DropID","RoundTimes","SpecialDropID"} ;
		public static string m_strFile = "gamedata/tbdata/table/fightsoul_refine";
		public static int m_nLastKey = 0;
	}
}
