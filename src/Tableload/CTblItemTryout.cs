/*
 * Parses the item tryout table, tab-separated text, into m_hTblItemTryout keyed by ItemID, and
 * writes it back to disk. LoadFromFile uses bytes left by PreLoadFileBundle if there are any;
 * otherwise it reads the table itself and remembers filePath for SaveToFile. It keeps the two
 * header lines and maps each header position through anIndex. Each later non-blank line becomes a
 * StrucCTblItemTryout, with blank integer cells noted in spaceList and rows holding unknown
 * columns kept in cellList. SaveToFile rebuilds the text from that state, so it only makes sense
 * after a successful load.
 */
namespace Tableload {
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CTblItemTryout
{
	/// <summary>
	/// Keyed by ItemID. A repeated ID aborts the load, and a blank ItemID cell counts as 0.
	/// </summary>
	public Dictionary<int, StrucCTblItemTryout> m_hTblItemTryout = new Dictionary<int, StrucCTblItemTryout>();
	#region  按列判空相关
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Rows are matched by reference, since StrucCTblItemTryout overrides neither Equals nor
	/// GetHashCode. One row can collect several positions: if OriginID and TimeLimit sit at
	/// positions 2 and 3 and both are blank, that row's list becomes [2, 3].
	/// </summary>
	private Dictionary<StrucCTblItemTryout, List<int>> spaceList = new Dictionary<StrucCTblItemTryout, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblItemTryout, string[]> cellList = new Dictionary<StrucCTblItemTryout, string[]>();
	/// <summary>
	/// Headers that have a case in the load and save switches. Any other header becomes NODEFINE,
	/// and a count that differs from the header width only logs a message.
	/// </summary>
	public List<string> keyList = new List<string>() {"ItemID", "Comment", "OriginID", "TimeLimit", "ActiveTip", "OwnedTip"};
	#endregion
	/// <summary>
	/// Stays unset when the bytes came from PreLoadFileBundle, in which case SaveToFile writes
	/// nothing.
	/// </summary>
	private string filePath;
	/// <summary>
	/// The bytes are only parked in textBytes; parsing waits for the next LoadFromFile.
	/// </summary>
	public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	{
		string strFile = m_strFile.Replace("$area$", area);
		tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
		{
			textBytes = bytes;
			if (callback != null) callback(m_strFile);
		});
	}
	byte[] textBytes;
	private List<string> oVecLines;
	public StringBuilder sb;
	/// <summary>
	/// Returns false when no bytes are available or an ItemID repeats. Entries added before the
	/// repeat remain.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblItemTryout.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string strFile = m_strFile.Replace("$area$", area);
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
			// Removing the first 9 characters strips "gamedata/", giving path +
			// "tbdata/table/itemtryout.txt".
			filePath = path + strFile.Substring(9) + ".txt";
		}
		if (textBytes == null) return false;
		Stream stream = new MemoryStream(textBytes);
		// Dropped at once, so a later load without a new preload reads the table again even if
		// this one fails.
		textBytes = null;
		StreamReader oStreamReader = new StreamReader(stream);
		String oString = oStreamReader.ReadLine();
		oVecLines.Add(oString);
		// Whitespace-only lines are logged and kept in oVecLines, but skipped as data rows.
		while (oString != null)
		{
			oString = oStreamReader.ReadLine();
			if (oString != null && string.IsNullOrEmpty(oString.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (oString != null) oVecLines.Add(oString);
		}
		oStreamReader.Close();
		// The second line gives the column names; the first is only copied through to the save.
		string[] oColumnCountLine = oVecLines[1].Split('\t');
		if (oColumnCountLine.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.EditorOption, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		// Unknown headers map to NODEFINE; those cells are kept on load and written back on save.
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
		// Index 2 is the first data line. Cells past the header width are ignored.
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] oStrString = oVecLines[(int)i].Split('\t');
			StrucCTblItemTryout oElementInfo = new StrucCTblItemTryout();  
			for (int j = 0, jj = oStrString.Length; j < jj; j++)
			{
				var strColumn = oStrString[j];
				if (j > anIndex.Count - 1) continue;
				switch (anIndex[j])
				{
					case "ItemID":
					{ 
						// An unparsable non-empty cell is logged with row i + 1 and leaves the
						// field 0. An empty cell also leaves 0 but is remembered in spaceList so
						// the save restores the blank.
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nItemID))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nItemID");
							}
						}
						else
						{
							oElementInfo.m_nItemID = 0;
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
					case "Comment":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strComment = strColumn; 
						}
					}
					break;
					case "OriginID":
					{ 
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nOriginID))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nOriginID");
							}
						}
						else
						{
							oElementInfo.m_nOriginID = 0;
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
					case "TimeLimit":
					{ 
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nTimeLimit))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nTimeLimit");
							}
						}
						else
						{
							oElementInfo.m_nTimeLimit = 0;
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
					case "ActiveTip":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strActiveTip = strColumn; 
						}
					}
					break;
					case "OwnedTip":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strOwnedTip = strColumn; 
						}
					}
					break;
					case "NODEFINE":
						// Keeps the full cell array once per row, whichever NODEFINE column set it
						// last.
						cellList[oElementInfo] = oStrString;
					break;
				}
			}
			if (!_AddItem(oElementInfo.m_nItemID, oElementInfo))
			{
				return false;
			}
		}
		#endregion
		LSLog.Log(LSLogTag.EditorOption, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
		textBytes = null;
		return true;
	}
	/// <summary>
	/// Writes both header lines and then one line per dictionary entry, with cells in anIndex
	/// order. Blank lines from the source file are therefore lost.
	/// </summary>
	public void SaveToFile()
	{
		if (string.IsNullOrEmpty(filePath))  return;
		sb = new StringBuilder();
		sb.Append(oVecLines[0]);   
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		foreach (KeyValuePair<int, StrucCTblItemTryout> item in m_hTblItemTryout)
		{
			StrucCTblItemTryout element = item.Value;
			List<int> tList;
			var hasKey = spaceList.TryGetValue(element, out tList);
			for (int index = 0, iCount = anIndex.Count; index < iCount; index++)
			{
				// Cells that were empty integers on load are written empty, not as 0.
				if (hasKey && tList.Contains(index))
				{
					sb.Append("");
				}
				else
				{
					switch (anIndex[index])
					{
						case "ItemID":
						sb.Append(element.m_nItemID); 
						 
						break;
						case "Comment":
						sb.Append(element.m_strComment); 
						 
						break;
						case "OriginID":
						sb.Append(element.m_nOriginID); 
						 
						break;
						case "TimeLimit":
						sb.Append(element.m_nTimeLimit); 
						 
						break;
						case "ActiveTip":
						sb.Append(element.m_strActiveTip); 
						 
						break;
						case "OwnedTip":
						sb.Append(element.m_strOwnedTip); 
						 
						break;
						case "NODEFINE":
						string[] cells;
						// Writes nothing when the stored row has no cell at this position.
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
		// Removes a read-only flag before overwriting; skipped if the file does not exist.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);//第二个参数为是否追加数据
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}
	public StrucCTblItemTryout Get(int nItemID)
	{
		if (m_hTblItemTryout.ContainsKey(nItemID)) return m_hTblItemTryout[nItemID];
		return null;
	}
	public bool _AddItem(int nItemID, StrucCTblItemTryout poItem)
	{
		if (Get(nItemID) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, nItemID));
			return false;
		}
		m_hTblItemTryout.Add(nItemID, poItem);
		return true;
	}
	public static string m_strFile = "gamedata/tbdata/table/itemtryout";
}
}
