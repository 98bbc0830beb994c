/*
 * Parses the show-level table into rows keyed by ID, each with a name and a show level, and saves
 * them back as tab-separated text. A load clears every map, takes preloaded bytes or fetches the
 * text, maps the second line's column names to positions and turns each later non-blank line into
 * one row. The save rebuilds each row column by column through anIndex. It uses spaceList to
 * restore empty integer cells and cellList to restore the cells of unrecognised columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
	[System.Serializable]
	public class StrucCTblPkShowLevel
	{
		public int m_nID;
		public string m_strName;
		public int m_nShowLevel;
		public  StrucCTblPkShowLevel()
		{
			m_nID = 0;
			m_strName = "";
			m_nShowLevel = 0;
		}
		/// <summary>
		/// Reads ID, name and show level in the order Serialize writes them, so a stream written by
		/// one is read back by the other.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nShowLevel = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			DataUtil.Write(bw, m_strName);
			bw.Write(m_nShowLevel);
		}
	}
	public class CTblPkShowLevel
	{
		public static string m_strFile = "gamedata/tbdata/table/pkshowlevel";//路径。property : T
		public Dictionary<int, StrucCTblPkShowLevel> m_hTblPkShowLevel = new Dictionary<int, StrucCTblPkShowLevel>(); //查找表。 property：F
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblPkShowLevel, List<int>> spaceList = new Dictionary<StrucCTblPkShowLevel, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblPkShowLevel, string[]> cellList = new Dictionary<StrucCTblPkShowLevel, string[]>();
		/// <summary>
		/// Columns may appear in any order in the file, since each position looks up its own name
		/// in anIndex.
		/// </summary>
		public List<string> keyList = new List<string>{"ID","Name","ShowLevel"};//表格Tag命名列表
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string realPath = m_strFile.Replace("$area$", area);
			// The callback receives m_strFile, not the area-substituted path.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(realPath, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
					callback(m_strFile);
			});
		}
		/// \brief 从文件载入配置数据
		public bool LoadFromFile(string path="",string area="land")
		{
			m_hTblPkShowLevel.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string realPath = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
				filePath = path + realPath.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);


			string line = reader.ReadLine();
			oVecLines.Add(line);
			
			while (line != null)
			{
				line = reader.ReadLine();
				if ((line != null) && string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
				if (line != null)
					oVecLines.Add(line);
			}
			reader.Close();

			// 表tag的转换
			string[] index = oVecLines[1].Split('\t');
			// 确保表列跟CTbl.keyList同一个变量值。
			if (index.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ConfigLoader,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			// Each position gets its column name, or NODEFINE when the name is not in keyList; a
			// column whose name is missing from the file is simply never filled.
			for (uint i = 0; i < index.Length; ++i)
			{
				string val = index[i];
				if (false == keyList.Contains(val))
				{
					// 列名不被支持。不解析这一列，其单元格在保存时原样写回
					LSLog.Log(LSLogTag.ConfigLoader,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, index[i]));
					val = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = val;
				}
				else
				{
					anIndex.Add((int)i, val);
				}
			}

			// 内容
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				// Blank data lines produce no row, so a later save drops them.
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] items = oVecLines[(int)i].Split('\t');

				StrucCTblPkShowLevel stItem = new StrucCTblPkShowLevel();
				for (int j = 0, k = items.Length; j < k; j++)
				{
					string value = items[j];

					if (j > anIndex.Count -1)
					{
						continue;
					}

					switch (anIndex[j])
					{
					case "ID":
						if (value.Length > 0)
						{
							bool bret = int.TryParse(value, out stItem.m_nID);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
							}
						}
						else
						{
							stItem.m_nID = 0;
							List<int> colList;
							if (spaceList.TryGetValue(stItem,out colList))
							{
								colList.Add(j);
							}
							else
							{
								colList = new List<int>();
								colList.Add(j);
								spaceList.Add(stItem, colList);
							}
						}
						break;
					case "Name":
						if (index.Length > j)
						{
							stItem.m_strName = value;
						}
						break;
					case "ShowLevel":
						if (value.Length > 0)
						{
							bool bret = int.TryParse(value, out stItem.m_nShowLevel);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nShowLevel");
							}
						}
						else
						{
							// Both empty integer columns of a row go into that row's one list: for
							// a file with ID in column 0 and ShowLevel in column 2, two empty
							// cells give [0, 2].
							stItem.m_nShowLevel = 0;
							List<int> colList;
							if (spaceList.TryGetValue(stItem,out colList))
							{
								colList.Add(j);
							}
							else
							{
								colList = new List<int>();
								colList.Add(j);
								spaceList.Add(stItem, colList);
							}
						}
						break;
					case "NODEFINE":
						cellList[stItem] = items;
						break;
					default:
						break;
					}
				}
				// Rows whose ID is empty or unparsable all get key 0, so a second such row fails
				// here as a repeat.
				if (!_AddItem(stItem.m_nID, stItem))
				{
					// Clearing the bytes makes the next load fetch the text again instead of
					// reparsing these.
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.ConfigLoader,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			// TAG
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			// desc
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblPkShowLevel> kv in m_hTblPkShowLevel)
			{
				StrucCTblPkShowLevel stItem = kv.Value;
				List<int> colList;
				bool bret = spaceList.TryGetValue(stItem,out colList);

				for (int j = 0, k = anIndex.Count; j < k; j++)
				{
					// A cell recorded as empty at load is written empty, whatever its field now
					// holds.
					if (bret && colList.Contains(j))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[j])
						{
						case "ID":
							sb.Append(stItem.m_nID.ToString());
							break;
						case "Name":
							sb.Append(stItem.m_strName.ToString());
							break;
						case "ShowLevel":
							sb.Append(stItem.m_nShowLevel.ToString());
							break;
						case "NODEFINE":
							string[] cells;
							// The cell comes from the row's original cells at the same position; a
							// row with no stored cells leaves it empty.
							if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
							break;
						}
					}
					// tab
					if (j < anIndex.Count -1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// \brief 根据ID域搜索并返回数据结构
		/// \return	数据结构的引用
		public StrucCTblPkShowLevel Get(int nID)
		{
			// Returns null for an ID with no row.
			if (m_hTblPkShowLevel.ContainsKey(nID))
				return m_hTblPkShowLevel[nID];
			return null;
		}

		/// \brief 为数据结构增加一项
		/// \return	增加是否成功
		public bool _AddItem(int nID, StrucCTblPkShowLevel poItem)
		{
			// Get serves as the existence test, so on a duplicate ID the first row stays in place.
			if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
				return false;
			}
			m_hTblPkShowLevel.Add(nID, poItem);
			return true;
		}
	}
}
