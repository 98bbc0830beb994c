/*
 * Loads a tab-separated table into a dictionary of reward rows keyed by season, and can write that
 * dictionary back to the text file it came from. PreLoadFileBundle may deliver the bytes ahead of
 * time. Otherwise LoadFromFile fetches the text itself, and either way it clears the bytes once
 * parsing ends. The second line holds the column names, which anIndex maps to positions, and data
 * rows start on the third line. Empty integer cells are recorded in spaceList and the cells of
 * unrecognised columns in cellList, so SaveToFile can reproduce them. SaveToFile needs a prior
 * LoadFromFile for its two header lines and its path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
	[System.Serializable]
	public class StrucCTblPkReward
	{
		public int m_nSeason;
		public string m_strReward;
		public  StrucCTblPkReward()
		{
			m_nSeason = 0;
			m_strReward = "";
		}
		/// <summary>
		/// Reads the season as a 4-byte integer and then the reward through DataUtil, in the same
		/// order Serialize writes them.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nSeason = br.ReadInt32();
			m_strReward = DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nSeason);
			DataUtil.Write(bw, m_strReward);
		}
	}
	public class CTblPkReward
	{
		public static string m_strFile = "gamedata/tbdata/table/pkreward";//路径。property : T
		public Dictionary<int, StrucCTblPkReward> m_hTblPkReward = new Dictionary<int, StrucCTblPkReward>(); //查找表。 property：F
		/// <summary>
		/// Maps each column position of the name line to its key name, or to NODEFINE for a name
		/// not in keyList; both load and save reach columns only through this map.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the positions of integer columns whose cell was empty in the file, so the
		/// save writes an empty cell there instead of the 0 the field holds.
		/// </summary>
		private Dictionary<StrucCTblPkReward, List<int>> spaceList = new Dictionary<StrucCTblPkReward, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblPkReward, string[]> cellList = new Dictionary<StrucCTblPkReward, string[]>();
		public List<string> keyList = new List<string>{"Season","Reward"};//表格Tag命名列表
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Set by PreLoadFileBundle's callback; when present at load time, LoadFromFile parses
		/// these bytes instead of loading the text.
		/// </summary>
		private byte[] textBytes;
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string realPath = m_strFile.Replace("$area$", area);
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
			m_hTblPkReward.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string realPath = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
				// Substring(9) drops the first nine characters, here "gamedata/", so path "root/"
				// gives "root/tbdata/table/pkreward.txt". The path is set only on this branch, so
				// a load from preloaded bytes keeps any path an earlier load set.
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
				// Blank lines are logged but still stored, which makes oVecLines.Count+1 the
				// 1-based number of the line being read: with two lines stored, a blank third line
				// logs row 3.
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
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] items = oVecLines[(int)i].Split('\t');

				StrucCTblPkReward stItem = new StrucCTblPkReward();
				for (int j = 0, k = items.Length; j < k; j++)
				{
					string value = items[j];

					if (j > anIndex.Count -1)
					{
						continue;
					}

					switch (anIndex[j])
					{
					case "Season":
						if (value.Length > 0)
						{
							// On a failed or overflowing parse TryParse leaves the field at 0 and
							// the row is still added, so a season such as "x" ends up with key 0.
							bool bret = int.TryParse(value, out stItem.m_nSeason);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSeason");
							}
						}
						else
						{
							// The row still gets key 0, and the column is recorded so a save
							// writes the cell back empty rather than "0".
							stItem.m_nSeason = 0;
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
					case "Reward":
						if (index.Length > j)
						{
							stItem.m_strReward = value;
						}
						break;
					case "NODEFINE":
						cellList[stItem] = items;
						break;
					default:
						break;
					}
				}
				// A repeated season stops the load with false, and the rows added before it stay
				// in the table.
				if (!_AddItem(stItem.m_nSeason, stItem))
				{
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
			// Without a path from an earlier load that fetched the text itself, nothing is
			// written.
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			// TAG
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			// desc
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblPkReward> kv in m_hTblPkReward)
			{
				StrucCTblPkReward stItem = kv.Value;
				List<int> colList;
				bool bret = spaceList.TryGetValue(stItem,out colList);

				for (int j = 0, k = anIndex.Count; j < k; j++)
				{
					if (bret && colList.Contains(j))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[j])
						{
						case "Season":
							sb.Append(stItem.m_nSeason.ToString());
							break;
						case "Reward":
							sb.Append(stItem.m_strReward.ToString());
							break;
						case "NODEFINE":
							string[] cells;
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
			// Encoding.Unicode writes UTF-16 little-endian with a byte order mark, whatever
			// encoding the source text used.
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// \brief 根据ID域搜索并返回数据结构
		/// \return	数据结构的引用
		public StrucCTblPkReward Get(int nSeason)
		{
			if (m_hTblPkReward.ContainsKey(nSeason))
				return m_hTblPkReward[nSeason];
			return null;
		}

		/// \brief 为数据结构增加一项
		/// \return	增加是否成功
		public bool _AddItem(int nSeason, StrucCTblPkReward poItem)
		{
			if (Get(nSeason) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSeason {1} repeat", m_strFile, (uint)nSeason));
				return false;
			}
			m_hTblPkReward.Add(nSeason, poItem);
			return true;
		}
	}
}
