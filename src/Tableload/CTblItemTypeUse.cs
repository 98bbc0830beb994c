/*
 * Reads the item type-use table, tab-separated text, into m_hTblItemTypeUse keyed by the integer
 * id column, and can rewrite it to disk. Bytes from PreLoadFileBundle are parsed if present;
 * otherwise LoadFromFile reads the table itself and sets filePath. The load records column
 * positions in anIndex, blank id and sortID cells in spaceList, and raw rows with unknown columns
 * in cellList. SaveToFile needs all three from the latest load to rebuild the text.
 */
namespace Tableload {
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CTblItemTypeUse
{
	/// <summary>
	/// A repeated id fails the load. A blank id is stored as 0, so only one such row fits.
	/// </summary>
	public Dictionary<int, StrucCTblItemTypeUse> m_hTblItemTypeUse = new Dictionary<int, StrucCTblItemTypeUse>();
	#region  按列判空相关
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Rows are matched by reference, since StrucCTblItemTypeUse does not override Equals or
	/// GetHashCode. The listed positions are saved as empty cells.
	/// </summary>
	private Dictionary<StrucCTblItemTypeUse, List<int>> spaceList = new Dictionary<StrucCTblItemTypeUse, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblItemTypeUse, string[]> cellList = new Dictionary<StrucCTblItemTypeUse, string[]>();
	public List<string> keyList = new List<string>() {"id", "button1", "button2", "sortID"};
	#endregion
	private string filePath;
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
		string strFile = m_strFile.Replace("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
		{
			textBytes = bytes;
			if (callback != null) callback(m_strFile);
		});
	}
	/// <summary>
	/// Filled by PreLoadFileBundle and cleared on both return paths after parsing starts, success
	/// and duplicate id.
	/// </summary>
	byte[] textBytes;
	private List<string> oVecLines;
	public StringBuilder sb;
	/// <summary>
	/// Clears all collections first. It returns false if no bytes are found or an id repeats,
	/// keeping the rows added before the repeat.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblItemTypeUse.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string strFile = m_strFile.Replace("$area$", area);
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
			// Substring(9) removes "gamedata/", so an empty path gives
			// "tbdata/table/itemtypeuse.txt".
			filePath = path + strFile.Substring(9) + ".txt";
		}
		if (textBytes == null) return false;
		Stream stream = new MemoryStream(textBytes);
		StreamReader oStreamReader = new StreamReader(stream);
		String oString = oStreamReader.ReadLine();
		oVecLines.Add(oString);
		// Blank lines are logged and kept, but skipped as rows.
		while (oString != null)
		{
			oString = oStreamReader.ReadLine();
			// Count + 1 is the 1-based number of the line just read, because Count lines are
			// already stored.
			if (oString != null && string.IsNullOrEmpty(oString.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (oString != null) oVecLines.Add(oString);
		}
		oStreamReader.Close();
		string[] oColumnCountLine = oVecLines[1].Split('\t');
		if (oColumnCountLine.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.EditorOption, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		for (uint i = 0; i < oColumnCountLine.Length; i++)
		{
			var key = oColumnCountLine[i];
			if (!keyList.Contains(key))
			{
				LSLog.Log(LSLogTag.EditorOption, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oColumnCountLine[i]));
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
		#region for处理注释行和空行
		// Cells beyond the header count are ignored; cells under NODEFINE headers are kept for the save.
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] oStrString = oVecLines[(int)i].Split('\t');
			StrucCTblItemTypeUse oElementInfo = new StrucCTblItemTypeUse();  
			for (int j = 0, jj = oStrString.Length; j < jj; j++)
			{
				var strColumn = oStrString[j];
				if (j > anIndex.Count - 1) continue;
				switch (anIndex[j])
				{
					case "id":
					{ 
						// A non-empty cell that fails to parse is logged with row i + 1 and yields
						// 0. An empty cell yields 0 and is added to spaceList.
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nid))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nid");
							}
						}
						else
						{
							oElementInfo.m_nid = 0;
							List<int> tList;
							if (spaceList.TryGetValue(oElementInfo, out tList))
							{
								tList.Add(j);
							}
							else
							{
								tList = new List<int>();
								tList.Add(j);
								spaceList.Add(oElementInfo, tList);
							}
						}
					}
					break;
					case "button1":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strbutton1 = strColumn; 
						}
					}
					break;
					case "button2":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strbutton2 = strColumn; 
						}
					}
					break;
					case "sortID":
					{ 
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nsortID))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nsortID");
							}
						}
						else
						{
							oElementInfo.m_nsortID = 0;
							List<int> tList;
							if (spaceList.TryGetValue(oElementInfo, out tList))
							{
								tList.Add(j);
							}
							else
							{
								tList = new List<int>();
								tList.Add(j);
								spaceList.Add(oElementInfo, tList);
							}
						}
					}
					break;
					case "NODEFINE":
						cellList[oElementInfo] = oStrString;
					break;
				}
			}
			if (!_AddItem(oElementInfo.m_nid, oElementInfo))
			{
				// Dropping the bytes on this exit too makes the next call read the table again.
				textBytes = null;
				return false;
			}
		}
		#endregion
		LSLog.Log(LSLogTag.EditorOption, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		textBytes = null;
		return true;
	}
	/// <summary>
	/// Rows come from m_hTblItemTypeUse rather than oVecLines, so edits to the entries are saved
	/// and blank source lines are not.
	/// </summary>
	public void SaveToFile()
	{
		if (string.IsNullOrEmpty(filePath))  return;
		sb = new StringBuilder();
		sb.Append(oVecLines[0]);   
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		foreach (KeyValuePair<int, StrucCTblItemTypeUse> item in m_hTblItemTypeUse)
		{
			StrucCTblItemTypeUse element = item.Value;
			List<int> tList;
			var hasKey = spaceList.TryGetValue(element, out tList);
			for (int index = 0, iCount = anIndex.Count; index < iCount; index++)
			{
				// An id or sortID that was blank on load is written blank again instead of 0.
				if (hasKey && tList.Contains(index))
				{
					sb.Append("");
				}
				else
				{
					switch (anIndex[index])
					{
						case "id":
						sb.Append(element.m_nid); 
						 
						break;
						case "button1":
						sb.Append(element.m_strbutton1); 
						 
						break;
						case "button2":
						sb.Append(element.m_strbutton2); 
						 
						break;
						case "sortID":
						sb.Append(element.m_nsortID); 
						 
						break;
						case "NODEFINE":
						string[] cells;
						// Copies the cell from the row's stored array, or leaves it empty if the
						// row was shorter.
						if (cellList.TryGetValue(element, out cells) && index < cells.Length) sb.Append(cells[index]);
						break;
					}
				}
				if (index < anIndex.Count - 1) sb.Append("\t");
				else
				{
					sb.Append("\r\n");
				}
			}
		}
		// Clears any read-only attribute so the overwrite can proceed, but only when the file
		// already exists.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);//第二个参数为是否追加数据
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}
	public StrucCTblItemTypeUse Get(int nid)
	{
		if (m_hTblItemTypeUse.ContainsKey(nid)) return m_hTblItemTypeUse[nid];
		return null;
	}
	public bool _AddItem(int nid, StrucCTblItemTypeUse poItem)
	{
		if (Get(nid) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, nid));
			return false;
		}
		m_hTblItemTypeUse.Add(nid, poItem);
		return true;
	}
	public static string m_strFile = "gamedata/tbdata/table/itemtypeuse";
}
}
