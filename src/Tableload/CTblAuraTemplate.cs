using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
public class CTblAuraTemplate
{
	/// <summary>
	/// Resource path of the table. LoadFromFile swaps any "$area$" placeholder for the area
	/// argument; the value shown has none, so the path is used unchanged.
	/// </summary>
	public static string m_strFile = "gamedata/tbdata/table/tbl_aura";
	/// <summary>
	/// Loaded rows keyed by their AuraID value. A row whose AuraID cell is empty or not an integer
	/// is stored under 0, so a second such row makes _AddItem report a repeat.
	/// </summary>
	public Dictionary<int,StrucCTblAuraTemplate> m_hTblAuraTemplate  = new Dictionary<int,StrucCTblAuraTemplate> ();

    /// <summary>
    /// Column position to column name, rebuilt from the header line on each load; names not found
    /// in keyList are stored as "NODEFINE". SaveToFile walks these positions, so the saved column
    /// order follows the loaded file, not keyList.
    /// </summary>
    Dictionary<int,string> anIndex = new Dictionary<int,string>();
    /// <summary>
    /// For each row object, the positions of integer cells that were empty in the file. The field
    /// is set to 0 on load, and SaveToFile writes an empty cell at these positions instead of "0".
    /// </summary>
    Dictionary<StrucCTblAuraTemplate,List<int>> spaceList = new Dictionary<StrucCTblAuraTemplate,List<int>> ();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblAuraTemplate,string[]> cellList = new Dictionary<StrucCTblAuraTemplate,string[]> ();
	/// <summary>
	/// Column names this class knows. Only membership and the count are used; where a column sits
	/// comes from the header line, so a file with the same names in another order still loads.
	/// </summary>
	public List<string> keyList = new List<string>(){
"AuraID",
"AuraRange",
"BuffKind",
"BuffAttachMode",
"LanguageName",
"LanguageDescription",
"Description",
"Interval",
"Duration",
"AuraRadius",
"AuraBuffID",
"AuraFollow",
"AuraAutoEnd",
};
	/// <summary>
	/// Target of SaveToFile, set only when LoadFromFile reads the table synchronously. With the
	/// shown m_strFile and a path of "out/", Substring(9) drops the leading "gamedata/" and this
	/// becomes "out/tbdata/table/tbl_aura.txt".
	/// </summary>
	private string filePath;

    //工具保存
	private List<string> oVecLines;
	public StringBuilder sb;

    
    byte[] textBytes;//预加载的Bundle表文件
	/// <summary>
	/// Starts an asynchronous bundle load and, when the helper calls back, stores the bytes in
	/// textBytes so the next LoadFromFile parses them instead of reading the table itself. The path
	/// argument is not used here, and the callback receives m_strFile rather than the
	/// area-substituted path. LoadFromFile should run after the callback fires; before that
	/// textBytes is still null and LoadFromFile falls back to its own read.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
        var sources = m_strFile.Replace("$area$", area);

        tablemgr.Instance.tableHelper.LoadBundleFileAsync(sources , (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
	}

	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblAuraTemplate.Clear();
        spaceList.Clear();
        cellList.Clear();
        anIndex.Clear();
		oVecLines = new List<string>();


        var sources = m_strFile.Replace("$area$", area);
        // A buffer left by PreLoadFileBundle takes priority; only when none is present is the
        // table read here and the save path computed.
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sources);
            filePath = path + sources.Substring(9) + ".txt";
        }

        if (textBytes == null) 
            return false; //空的原因是LoadBundleFileAsync回调慢于本方法调用

		//使用System.IO.FileMode.Open，if: read file twice, error:file used by others 
        
        Stream stream = new MemoryStream(textBytes);
        StreamReader sr = new StreamReader(stream);
		// The first line is stored before the loop, so index 0 holds the first line and index 1
		// the header line.
		string strLine = sr.ReadLine();
		oVecLines.Add (strLine);
		while (strLine != null) {
			strLine = sr.ReadLine();
			// A blank line is logged and kept, but skipped as a row.
			if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
				LSLog.LogErrorFormat ("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
			// The logged row number is 1-based: with two lines already stored, a blank third line
			// is reported as row 3 and then stored at index 2.
			if (strLine != null)
				oVecLines.Add(strLine);
		}
		sr.Close ();

		// The header line's tab-separated names decide which field each cell of a row goes to.
		var keySplits = oVecLines[1].Split ('\t');
		// A column count mismatch is only logged. Loading carries on, with the cells of unknown
		// columns kept for the save.
		if (keySplits.Length != keyList.Count) {
			LSLog.Log (LSLogTag.DREAMTEST, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
        // Example: a header "AuraID\tTag\tAuraRange" gives positions 0 to AuraID, 1 to NODEFINE
        // and 2 to AuraRange, and the unknown name is logged once per load.
        for (uint j = 0; j < keySplits.Length; j++)
        {
            var key = keySplits[j];
            if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.DREAMTEST, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keySplits[j]));
                key = "NODEFINE";
            }
            // anIndex is cleared at the start of each load, so each position is added once.
            if (anIndex.ContainsKey((int)j))
            {
                anIndex[(int)j] = key;
            }
            else
            {
                anIndex.Add((int)j, key);
            }
        }
		
		// Data rows start at index 2. Blank lines kept in oVecLines are skipped here and are not
		// reproduced by SaveToFile, which writes rows from the dictionary.
		for (uint i = 2; i < oVecLines.Count; i++) {
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
			var splits = oVecLines[(int)i].Split ('\t');
			StrucCTblAuraTemplate stItem = new StrucCTblAuraTemplate ();
			for (int sj = 0;sj < splits.Length;sj++)
			{
				string cell = splits [sj];

				// Cells past the last header position have no name and are dropped, so SaveToFile
				// never writes them.
				if(sj>anIndex.Count-1)
				{
					continue;
				}
				switch (anIndex[sj])
				{
                    case "AuraID":
                        // Integer columns share one pattern. A non-empty cell goes through
                        // int.TryParse, which leaves 0 in the field when it fails, and the 1-based
                        // row i+1 is logged. An empty cell sets 0 and adds the column position to
                        // the row's spaceList entry, creating the list on the row's first empty
                        // cell.
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nAuraID))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAuraID");
                            }
                        }
                        else
                        {
                            stItem.m_nAuraID = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "AuraRange":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nAuraRange))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAuraRange");
                            }
                        }
                        else
                        {
                            stItem.m_nAuraRange = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "BuffKind":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nBuffKind))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffKind");
                            }
                        }
                        else
                        {
                            stItem.m_nBuffKind = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "BuffAttachMode":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nBuffAttachMode))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffAttachMode");
                            }
                        }
                        else
                        {
                            stItem.m_nBuffAttachMode = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    // String columns take the cell text unchanged, including an empty string, so
                    // they need no spaceList mark.
                    case "LanguageName":
                        if (keySplits.Length > sj)
                        {
                            stItem.m_strLanguageName = cell;
                        }
                        break;
                    case "LanguageDescription":
                        if (keySplits.Length > sj)
                        {
                            stItem.m_strLanguageDescription = cell;
                        }
                        break;
                    case "Description":
                        if (keySplits.Length > sj)
                        {
                            stItem.m_strDescription = cell;
                        }
                        break;
                    case "Interval":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nInterval))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nInterval");
                            }
                        }
                        else
                        {
                            stItem.m_nInterval = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "Duration":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nDuration))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDuration");
                            }
                        }
                        else
                        {
                            stItem.m_nDuration = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "AuraRadius":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nAuraRadius))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAuraRadius");
                            }
                        }
                        else
                        {
                            stItem.m_nAuraRadius = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "AuraBuffID":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nAuraBuffID))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAuraBuffID");
                            }
                        }
                        else
                        {
                            stItem.m_nAuraBuffID = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
                    case "AuraFollow":
                        if (keySplits.Length > sj)
                        {
                            stItem.m_strAuraFollow = cell;
                        }
                        break;
                    case "AuraAutoEnd":
                        if (cell.Length > 0)
                        {
                            if (!int.TryParse(cell, out stItem.m_nAuraAutoEnd))
                            {
                                if (!string.IsNullOrEmpty(cell))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAuraAutoEnd");
                            }
                        }
                        else
                        {
                            stItem.m_nAuraAutoEnd = 0;
                            List<int> tempList;
                            if (spaceList.TryGetValue(stItem, out tempList))
                            {
                                tempList.Add(sj);
                            }
                            else
                            {
                                tempList = new List<int>();
                                tempList.Add(sj);
                                spaceList.Add(stItem, tempList);
                            }
                        }
                        break;
					// The whole split row is stored, not just this cell, so one entry serves every
					// unknown column of the row; with two unknown columns the same array is stored
					// twice.
					case "NODEFINE":
						cellList[stItem] = splits;
						break;
				}
			}
			// The row is keyed by its AuraID. On a repeat the load stops with false and drops the
			// buffer, and rows added before it stay in m_hTblAuraTemplate.
			if (!_AddItem (stItem.m_nAuraID, stItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.DREAMTEST, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        // Clearing the buffer means preloaded bytes serve one load only; a later LoadFromFile
        // reads the table again unless PreLoadFileBundle runs first.
        textBytes = null;
		return true;
	}

	public void SaveToFile()
	{
		// Nothing is written when no synchronous load has set filePath, for example when the only
		// load used preloaded bytes.
		if (string.IsNullOrEmpty(filePath))
			return;

		sb = new StringBuilder ();
		// The first two source lines go out unchanged, each ended by AppendLine's
		// Environment.NewLine, while data rows end with "\r\n".
		sb.Append (oVecLines[0]);
		sb.AppendLine ();
		sb.Append (oVecLines[1]);
		sb.AppendLine ();
		
		// Rows come out in the dictionary's enumeration order, one line per row, with one cell per
		// header position.
		foreach (var pair in m_hTblAuraTemplate) 
		{
			var o = pair.Value;
			bool exist = spaceList.TryGetValue (o, out List<int> spaceIndexs);

			for(int sj=0,sl = anIndex.Count;sj<sl;sj++)
			{
				// A position marked empty on load is written as an empty cell, even if the field
				// has been set to another value since.
				if (exist && spaceIndexs.Contains (sj)) 
				{
					sb.Append ("");
				}
				else {
					switch (anIndex[sj])
					{
						case "AuraID":
						sb.Append (o.m_nAuraID.ToString());
						break;
						case "AuraRange":
						sb.Append (o.m_nAuraRange.ToString());
						break;
						case "BuffKind":
						sb.Append (o.m_nBuffKind.ToString());
						break;
						case "BuffAttachMode":
						sb.Append (o.m_nBuffAttachMode.ToString());
						break;
						case "LanguageName":
						sb.Append (o.m_strLanguageName.ToString());
						break;
						case "LanguageDescription":
						sb.Append (o.m_strLanguageDescription.ToString());
						break;
						case "Description":
						sb.Append (o.m_strDescription.ToString());
						break;
						case "Interval":
						sb.Append (o.m_nInterval.ToString());
						break;
						case "Duration":
						sb.Append (o.m_nDuration.ToString());
						break;
						case "AuraRadius":
						sb.Append (o.m_nAuraRadius.ToString());
						break;
						case "AuraBuffID":
						sb.Append (o.m_nAuraBuffID.ToString());
						break;
						case "AuraFollow":
						sb.Append (o.m_strAuraFollow.ToString());
						break;
						case "AuraAutoEnd":
						sb.Append (o.m_nAuraAutoEnd.ToString());
						break;
						case "NODEFINE":
						// Columns unknown to this class are written back from the cells kept on load, so
						// their contents from the source file survive.
						string[] cells;
						if (cellList.TryGetValue(o, out cells) && sj < cells.Length) sb.Append(cells[sj]);
						break;
					}
				}
				// Cells are separated by tabs and the last position ends the line, so each row has
				// exactly anIndex.Count cells.
				if (sj < anIndex.Count - 1)
					sb.Append ("\t");
				else {
					sb.Append ("\r\n");
				}
			}
		}

		// Clears a read-only flag so the writer can open the file; skipped when the file does not
		// exist, and the writer then creates it.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath,false,Encoding.Unicode);
		sw.Write (sb);
		sw.Close ();
		sw.Dispose();
	}

	/// <summary>
	/// Returns the row for the ID, or null when no row has it.
	/// </summary>
	public StrucCTblAuraTemplate Get(int nAuraID)
	{
		if (m_hTblAuraTemplate.ContainsKey (nAuraID))
			return m_hTblAuraTemplate [nAuraID];
		else
			return null;
	}
	/// <summary>
	/// Adds a row only if its ID is new; on a repeat it logs and returns false without changing the
	/// dictionary. The ID is cast to uint for the log, so -1 appears as 4294967295.
	/// </summary>
	public bool _AddItem(int nAuraID,StrucCTblAuraTemplate poItem)
	{
		if (Get(nAuraID)!=null) 
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nAuraID {1} repeat", m_strFile, (uint)nAuraID));
			return false;
		}
		m_hTblAuraTemplate.Add (nAuraID, poItem);
		return true;
	}
}
}
