/*
 * Loads the item-source table, tab-separated text, into m_hTblItemSource keyed by the integer
 * SourceType column, and can write it back to disk. PreLoadFileBundle may supply the raw bytes
 * ahead of time. LoadFromFile then parses those bytes, or reads the table itself and records
 * filePath if none are waiting. The first two lines are kept as headers, the second naming the
 * columns, and each later non-blank line becomes one StrucCTblItemSource. anIndex, spaceList and
 * cellList hold the column layout, the blank integer cells and the raw rows with unknown columns,
 * and SaveToFile depends on that state, so it must follow a successful load.
 */
namespace Tableload {
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CTblItemSource
{
	/// <summary>
	/// A second row with the same SourceType makes the whole load fail through _AddItem. An empty
	/// SourceType cell becomes 0, so two rows with that cell blank collide on key 0.
	/// </summary>
	public Dictionary<int, StrucCTblItemSource> m_hTblItemSource = new Dictionary<int, StrucCTblItemSource>();
	#region  按列判空相关
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// Maps each row to the column positions whose integer cell was empty. StrucCTblItemSource
	/// overrides neither Equals nor GetHashCode, so rows are matched by reference. The save writes
	/// these cells empty instead of as 0.
	/// </summary>
	private Dictionary<StrucCTblItemSource, List<int>> spaceList = new Dictionary<StrucCTblItemSource, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblItemSource, string[]> cellList = new Dictionary<StrucCTblItemSource, string[]>();
	public List<string> keyList = new List<string>() {"SourceType", "name", "name_Note", "Atlas", "Icon", "Description1", "Description1_Note", "Description2", "Description2_Note", "Description3", "Description3_Note"};
	#endregion
	/// <summary>
	/// Assigned only when LoadFromFile reads the table itself rather than using preloaded bytes.
	/// SaveToFile returns at once while this is null or empty.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Stores the bytes in textBytes when they arrive, so the next LoadFromFile parses them instead
	/// of reading the table. The callback receives m_strFile, not the area-adjusted name.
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
	/// Every call first empties all four collections, so nothing from an earlier load mixes in. It
	/// returns false if no bytes are obtained or a SourceType repeats; after a repeat, the rows
	/// added before it stay in m_hTblItemSource.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblItemSource.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string strFile = m_strFile.Replace("$area$", area);
		if (textBytes == null)
		{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
			// Substring(9) drops the leading "gamedata/", so with an empty path the result is
			// "tbdata/table/itemsource.txt".
			filePath = path + strFile.Substring(9) + ".txt";
		}
		if (textBytes == null) return false;
		Stream stream = new MemoryStream(textBytes);
		// Clearing the field here means a later call without fresh preloaded data reads the table
		// again instead of reusing these bytes.
		textBytes = null;
		StreamReader oStreamReader = new StreamReader(stream);
		String oString = oStreamReader.ReadLine();
		oVecLines.Add(oString);
		// Blank lines are logged and kept in oVecLines, but skipped as rows.
		while (oString != null)
		{
			oString = oStreamReader.ReadLine();
			// The row number is 1-based: oVecLines already holds Count lines, so with both headers
			// stored a blank third line is reported as row 3.
			if (oString != null && string.IsNullOrEmpty(oString.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
			if (oString != null) oVecLines.Add(oString);
		}
		oStreamReader.Close();
		string[] oColumnCountLine = oVecLines[1].Split('\t');
		if (oColumnCountLine.Length != keyList.Count)
		{
			LSLog.Log(LSLogTag.EditorOption, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}
		// Maps each column position to its header. Unknown headers become NODEFINE, whose case
		// keeps their cells on load so the save writes them back.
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
		// Data begins at index 2. A row shorter than the header leaves its remaining fields at
		// their constructor defaults.
		for (uint i = 2; i < oVecLines.Count; i++)
		{
			if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			    continue;
			string[] oStrString = oVecLines[(int)i].Split('\t');
			StrucCTblItemSource oElementInfo = new StrucCTblItemSource();  
			for (int j = 0, jj = oStrString.Length; j < jj; j++)
			{
				var strColumn = oStrString[j];
				if (j > anIndex.Count - 1) continue;
				switch (anIndex[j])
				{
					case "SourceType":
					{ 
						// A non-empty cell that fails to parse is logged with its 1-based row (i +
						// 1) and leaves 0, because TryParse zeroes its out value on failure. An
						// empty cell also gives 0, but it is recorded in spaceList instead of
						// being logged.
						if (strColumn.Length > 0)
						{
							if (!int.TryParse(strColumn, out oElementInfo.m_nSourceType))
							{
								if (!string.IsNullOrEmpty(strColumn)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSourceType");
							}
						}
						else
						{
							oElementInfo.m_nSourceType = 0;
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
					case "name":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strname = strColumn; 
						}
					}
					break;
					case "name_Note":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strname_Note = strColumn; 
						}
					}
					break;
					case "Atlas":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strAtlas = strColumn; 
						}
					}
					break;
					case "Icon":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strIcon = strColumn; 
						}
					}
					break;
					case "Description1":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription1 = strColumn; 
						}
					}
					break;
					case "Description1_Note":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription1_Note = strColumn; 
						}
					}
					break;
					case "Description2":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription2 = strColumn; 
						}
					}
					break;
					case "Description2_Note":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription2_Note = strColumn; 
						}
					}
					break;
					case "Description3":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription3 = strColumn; 
						}
					}
					break;
					case "Description3_Note":
					{ 
						if (oColumnCountLine.Length > j)
						{
							oElementInfo.m_strDescription3_Note = strColumn; 
						}
					}
					break;
					case "NODEFINE":
						// The whole row array is stored, the same one for every NODEFINE column in
						// the row, so the save can pick the cell at each such position.
						cellList[oElementInfo] = oStrString;
					break;
				}
			}
			if (!_AddItem(oElementInfo.m_nSourceType, oElementInfo))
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
	/// Emits the two stored header lines and then one line per entry in m_hTblItemSource, so blank
	/// source lines are not written back. It uses oVecLines and anIndex from the last load.
	/// </summary>
	public void SaveToFile()
	{
		if (string.IsNullOrEmpty(filePath))  return;
		sb = new StringBuilder();
		sb.Append(oVecLines[0]);   
		sb.AppendLine();
		sb.Append(oVecLines[1]);
		sb.AppendLine();
		foreach (KeyValuePair<int, StrucCTblItemSource> item in m_hTblItemSource)
		{
			StrucCTblItemSource element = item.Value;
			List<int> tList;
			var hasKey = spaceList.TryGetValue(element, out tList);
			for (int index = 0, iCount = anIndex.Count; index < iCount; index++)
			{
				// A cell that was empty on load stays empty, so a blank SourceType is not saved as
				// the 0 it was loaded as.
				if (hasKey && tList.Contains(index))
				{
					sb.Append("");
				}
				else
				{
					switch (anIndex[index])
					{
						case "SourceType":
						sb.Append(element.m_nSourceType); 
						 
						break;
						case "name":
						sb.Append(element.m_strname); 
						 
						break;
						case "name_Note":
						sb.Append(element.m_strname_Note); 
						 
						break;
						case "Atlas":
						sb.Append(element.m_strAtlas); 
						 
						break;
						case "Icon":
						sb.Append(element.m_strIcon); 
						 
						break;
						case "Description1":
						sb.Append(element.m_strDescription1); 
						 
						break;
						case "Description1_Note":
						sb.Append(element.m_strDescription1_Note); 
						 
						break;
						case "Description2":
						sb.Append(element.m_strDescription2); 
						 
						break;
						case "Description2_Note":
						sb.Append(element.m_strDescription2_Note); 
						 
						break;
						case "Description3":
						sb.Append(element.m_strDescription3); 
						 
						break;
						case "Description3_Note":
						sb.Append(element.m_strDescription3_Note); 
						 
						break;
						case "NODEFINE":
						string[] cells;
						// If the stored row is shorter than this position, the cell is left empty.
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
		// Clears a read-only flag so the overwrite does not fail; this is skipped if the file does
		// not exist.
		if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
		StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);//第二个参数为是否追加数据
		sw.Write(sb);
		sw.Close();
		sw.Dispose();
	}
	public StrucCTblItemSource Get(int nSourceType)
	{
		if (m_hTblItemSource.ContainsKey(nSourceType)) return m_hTblItemSource[nSourceType];
		return null;
	}
	public bool _AddItem(int nSourceType, StrucCTblItemSource poItem)
	{
		if (Get(nSourceType) != null)
		{
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSourceType {1} repeat", m_strFile, nSourceType));
			return false;
		}
		m_hTblItemSource.Add(nSourceType, poItem);
		return true;
	}
	public static string m_strFile = "gamedata/tbdata/table/itemsource";
}
}
