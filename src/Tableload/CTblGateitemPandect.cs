/*
 * Loads the pandect table into one row record per level from tab-separated text and can save it
 * back. After the passed-through first line and the header line, each line fills the level, exp
 * and attr fields of a record by column position, and empty numeric cells are remembered so the
 * save writes them empty again. Every row stands alone: _AddItem keys it by its own level,
 * including 0, and rejects a repeat. SaveToFile relies on the lines, column map and path left by
 * the last LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
public class CTblGateitemPandect
{
	public static string m_strFile = "gamedata/tbdata/table/gateitemPandect";

	/// <summary>
	/// Level to row. A row whose level cell was empty or unreadable is stored under level 0, and a
	/// second such row fails the load.
	/// </summary>
	public Dictionary<int, StrucCTblGateitemPandect> m_hTblGateitemPandect = new Dictionary<int, StrucCTblGateitemPandect>();
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();       //索引0, 1, 2, 3, ... 到列名字符串的映射
	/// <summary>
	/// Rows are matched by reference. Each list gives the numeric columns that were empty in that
	/// row.
	/// </summary>
	private Dictionary<StrucCTblGateitemPandect, List<int>> spaceList = new Dictionary<StrucCTblGateitemPandect, List<int>>(); //记录空白列，及所在行  
	// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	private Dictionary<StrucCTblGateitemPandect, string[]> cellList = new Dictionary<StrucCTblGateitemPandect, string[]>();
	/// <summary>
	/// Column names mapped to fields; other headers are treated as NODEFINE.
	/// </summary>
	public List<string> keyList = new List<string>() { "Level", "Exp", "Attr" };
	/// <summary>
	/// Set only when the bytes come from disk. Save is skipped until a disk load has set it.
	/// </summary>
	private string filePath;
	private List<string> oVecLines;
	public StringBuilder sb;
    private byte[] textBytes;
	/// <summary>
	/// Stores the bundle bytes for the next LoadFromFile and then reports m_strFile to the
	/// callback.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
	{
		var file = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
        {
            textBytes = bytes;
            callback?.Invoke(m_strFile);
        });
    }
	/// <summary>
	/// Returns false when no bytes can be found or a level repeats; rows accepted before a repeat
	/// remain in the table.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblGateitemPandect.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
		oVecLines = new List<string>();

        var file = m_strFile.Replace("$area$", area);

        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
            // With path "res/", this yields "res/tbdata/table/gateitemPandect.txt".
            filePath = path + file.Substring(9) + ".txt";
		}

		if (textBytes == null)
		{
			return false;
		}
		Stream stream = new MemoryStream(textBytes);
		StreamReader oReader = new StreamReader(stream);
		string tempText = oReader.ReadLine();	//注释
		oVecLines.Add(tempText);
		while (tempText != null)
		{
			tempText = oReader.ReadLine();
			// Whitespace-only rows are reported and stored in oVecLines, but not parsed as data rows.
			if (tempText != null && string.IsNullOrEmpty(tempText.Trim()))
				LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (tempText != null)
				oVecLines.Add(tempText);
		}
		oReader.Close();
        //解析列标题
        string[] keys = oVecLines[1].Split('\t');
        // Only a log message; parsing uses the headers actually present.
        if (keys.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
		for (uint i = 0; i < keys.Length; i++)
		{
			string key = keys[i];
			if (!keyList.Contains(key))
			{
				LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
				// Unknown headers map to NODEFINE so their cells are kept on load and written
				// back on save.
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
		//从第三行开始为数据
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] cols = oVecLines[(int)i].Split('\t');
			StrucCTblGateitemPandect stItem = new StrucCTblGateitemPandect();
			// Cells past the header count are skipped, and absent trailing cells keep defaults
			// without a blank mark.
			for (int j = 0, jcmp = cols.Length; j < jcmp; ++j)
			{
				string cell = cols[j];
				if (j > anIndex.Count - 1) { continue; }
				switch (anIndex[j])
				{
					case "Level":
						// An empty cell gives 0 and a blank mark. An unparsable cell is logged and
						// becomes 0 through TryParse, so that row is keyed under level 0.
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nLevel))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
							}
						}
						else
						{
							stItem.m_nLevel = 0;
							List<int> indeList;
							if (spaceList.TryGetValue(stItem, out indeList))
							{
								indeList.Add(j);
							}
							else
							{
								indeList = new List<int>();
								indeList.Add(j);
								spaceList.Add(stItem, indeList);
							}
						}
						break;
					case "Exp":
						if (cell.Length > 0)
						{
							if (!int.TryParse(cell, out stItem.m_nExp))
							{
								if (!string.IsNullOrEmpty(cell))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
							}
						}
						else
						{
							stItem.m_nExp = 0;
							List<int> indeList;
							if (spaceList.TryGetValue(stItem, out indeList))
							{
								indeList.Add(j);
							}
							else
							{
								indeList = new List<int>();
								indeList.Add(j);
								spaceList.Add(stItem, indeList);
							}
						}
						break;
					case "Attr":
						// Attr is stored as the raw cell text.
						if (keys.Length > j)
						{
							stItem.m_strAttr = cell;
						}
						break;

					case "NODEFINE":
						// Keeps the whole cell array for the save to read unknown columns by
						// index.
						cellList[stItem] = cols;
						break;
				}
			}
			// Rejection clears textBytes so the next attempt reloads from disk.
			if (!_AddItem(stItem.m_nLevel, stItem))
			{
				textBytes = null;
				return false;
			}
		}
		LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}
    public void SaveToFile()
    {
        // Saving is skipped when filePath is null or empty, as when no load from disk ever set
        // it.
        if (string.IsNullOrEmpty(filePath))
            return;
        // Blank cells are written empty in every column, the key column included, since each row
        // carries its own level.
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (KeyValuePair<int, StrucCTblGateitemPandect> pair in m_hTblGateitemPandect)
        {
            StrucCTblGateitemPandect stItem = pair.Value;
            List<int> intList;
            bool bHaveSpace = spaceList.TryGetValue(stItem, out intList);
            for (int j = 0, jcmp = anIndex.Count; j < jcmp; j++)
            {
                if (bHaveSpace && intList.Contains(j))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[j])
                    {
                        case "Level":
                            sb.Append(stItem.m_nLevel.ToString());
                            break;
                        case "Exp":
                            sb.Append(stItem.m_nExp.ToString());
                            break;
                        case "Attr":
                            sb.Append(stItem.m_strAttr.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // A short stored row leaves this unknown column empty.
                            if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }
                }

                if (j < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }//end foreach

        // Resets attributes so the overwrite of a read-only file can go ahead.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        StreamWriter oStreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
        oStreamWriter.Write(sb);
        oStreamWriter.Close();
        oStreamWriter.Dispose();
    }
    #region function
	/// <summary>
	/// Returns the row for a level, or null if none was loaded.
	/// </summary>
	public StrucCTblGateitemPandect Get(int nLevel)
	{
		if (m_hTblGateitemPandect.ContainsKey(nLevel))
			return m_hTblGateitemPandect[nLevel];
		return null;
	}
    /// <summary>
    /// Level 0 is an ordinary key here, with no grouping. The log casts the level to uint, so a
    /// repeated -1 prints as 4294967295.
    /// </summary>
    public bool _AddItem(int nLevel, StrucCTblGateitemPandect poItem)
	{
		if (Get(nLevel) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
			return false;
		}
		m_hTblGateitemPandect.Add(nLevel, poItem);
		return true;
	}

    #endregion function
}
}
