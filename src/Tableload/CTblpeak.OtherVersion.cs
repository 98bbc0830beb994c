/*
 * Parses the peak table, in which consecutive lines can share one CopyID, into lists of rows keyed
 * by CopyID, and writes them back as text. A line with an empty or zero CopyID joins the group of
 * the last nonzero CopyID above it, which is tracked in the static m_nLastKey. The save writes
 * each group's first row with its CopyID and the later rows with that cell empty, so a reload
 * regroups them the same way. Empty integer cells are recorded in spaceList and written back
 * empty, while cells of unrecognised columns are not kept and come out empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
	[System.Serializable]
	public class StrucCTblpeak
	{
		/// <summary>
		/// After a load, every row in a group holds the group's CopyID, including rows whose cell
		/// was empty.
		/// </summary>
		public int m_nCopyID;
		public int m_nLevel;
		public int m_nSkillLevel;
		/// <summary>
		/// The attribute columns stay as the strings found in the file; nothing here parses them.
		/// </summary>
		public string m_strLife;//生命
		public string m_strAttack;//物理攻击
		public string m_strDefence;//物理防御
		public string m_strLifePercent;//生命(万分比)
		public string m_strAttackPercent;//物理攻击(万分比)
		public string m_strDefencePercent;//物理防御(万分比)
		public string m_strWuxingAttack;//同属性攻击强化
		public string m_strWuxingDefence;//同属性防御强化
		public string m_strWuxingPercent;//属性强化(万分比)
		public string m_strSecondary;//次元攻击
		public string m_strSecondaryPercent;//次元攻击(万分比)
		public  StrucCTblpeak()
		{
			m_nCopyID = 0;
			m_nLevel = 0;
			m_nSkillLevel = 0;
			m_strLife = "";
			m_strAttack = "";
			m_strDefence = "";
			m_strLifePercent = "";
			m_strAttackPercent = "";
			m_strDefencePercent = "";
			m_strWuxingAttack = "";
			m_strWuxingDefence = "";
			m_strWuxingPercent = "";
			m_strSecondary = "";
			m_strSecondaryPercent = "";
		}
	}
	public class CTblpeak
	{
		public static string m_strFile = "gamedata/tbdata/table/peak";//路径。property : T
		/// <summary>
		/// Static, so it is shared by every instance; LoadFromFile resets it. Blank-key rows are
		/// attached to this key.
		/// </summary>
		public static int m_nLastKey = 0; //读取index时记录该值
		/// <summary>
		/// Each list keeps rows in file order: first the line that named the CopyID, then the lines
		/// after it with an empty CopyID.
		/// </summary>
		public Dictionary<int, List<StrucCTblpeak>> m_hTblpeak = new Dictionary<int, List<StrucCTblpeak>>(); //查找表。 property：F
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the positions of integer columns that were empty in the file; no map here
		/// keeps the cells of unknown columns.
		/// </summary>
		private Dictionary<StrucCTblpeak, List<int>> spaceList = new Dictionary<StrucCTblpeak, List<int>>();
		public List<string> keyList = new List<string>{"CopyID","Level","SkillLevel","Life","Attack","Defence","LifePercent","AttackPercent","DefencePercent","WuxingAttack","WuxingDefence","WuxingPercent","Secondary","SecondaryPercent"};//表格Tag命名列表
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string realPath = m_strFile.Replace("$area$", area);
			// The bytes wait in textBytes until the next LoadFromFile parses and clears them.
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
			// Clearing first means a reload starts with no rows from an earlier load. m_nLastKey
			// is reset too.
			m_hTblpeak.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			oVecLines = new List<string>();

			string realPath = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
				// Substring(9) drops "gamedata/", so path "root/" gives the save path
				// "root/tbdata/table/peak.txt".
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
				// Blank lines are logged and still stored, so oVecLines positions keep matching
				// file lines.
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

			// Each column position maps to its name, or to NODEFINE for a name outside keyList.
			for (uint i = 0; i < index.Length; ++i)
			{
				string val = index[i];
				if (false == keyList.Contains(val))
				{
					// 列名不被支持。直接跳过这一列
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

				// A fresh row per line; its CopyID stays 0 when the cell is empty, zero or fails
				// to parse, and _AddItem treats that as joining the previous group.
				StrucCTblpeak stItem = new StrucCTblpeak();
				for (int j = 0, k = items.Length; j < k; j++)
				{
					string value = items[j];

					if (j > anIndex.Count -1)
					{
						continue;
					}

					switch (anIndex[j])
					{
					case "CopyID":
						if (value.Length > 0)
						{
							bool bret = int.TryParse(value, out stItem.m_nCopyID);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCopyID");
							}
						}
						else
						{
							// For an empty CopyID cell its position is recorded, which the save
							// uses to leave that cell empty on every row after a group's first.
							stItem.m_nCopyID = 0;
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
					case "Level":
						if (value.Length > 0)
						{
							bool bret = int.TryParse(value, out stItem.m_nLevel);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLevel");
							}
						}
						else
						{
							stItem.m_nLevel = 0;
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
					case "SkillLevel":
						if (value.Length > 0)
						{
							bool bret = int.TryParse(value, out stItem.m_nSkillLevel);
							if (!bret && !string.IsNullOrEmpty(value))
							{
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSkillLevel");
							}
						}
						else
						{
							stItem.m_nSkillLevel = 0;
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
					case "Life":
						if (index.Length > j)
						{
							stItem.m_strLife = value;
						}
						break;
					case "Attack":
						if (index.Length > j)
						{
							stItem.m_strAttack = value;
						}
						break;
					case "Defence":
						if (index.Length > j)
						{
							stItem.m_strDefence = value;
						}
						break;
					case "LifePercent":
						if (index.Length > j)
						{
							stItem.m_strLifePercent = value;
						}
						break;
					case "AttackPercent":
						if (index.Length > j)
						{
							stItem.m_strAttackPercent = value;
						}
						break;
					case "DefencePercent":
						if (index.Length > j)
						{
							stItem.m_strDefencePercent = value;
						}
						break;
					case "WuxingAttack":
						if (index.Length > j)
						{
							stItem.m_strWuxingAttack = value;
						}
						break;
					case "WuxingDefence":
						if (index.Length > j)
						{
							stItem.m_strWuxingDefence = value;
						}
						break;
					case "WuxingPercent":
						if (index.Length > j)
						{
							stItem.m_strWuxingPercent = value;
						}
						break;
					case "Secondary":
						if (index.Length > j)
						{
							stItem.m_strSecondary = value;
						}
						break;
					case "SecondaryPercent":
						if (index.Length > j)
						{
							stItem.m_strSecondaryPercent = value;
						}
						break;
					// The cells of unknown columns are dropped here, so a save writes those
					// columns empty.
					case "NODEFINE":
						break;
					default:
						break;
					}
				}
				// Example: CopyID cells 101, empty, empty, 102 give key 101 with three rows and
				// key 102 with one. An empty first row, or 101 again after 102, fails the load.
				if (!_AddItem(stItem.m_nCopyID, stItem))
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
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			// TAG
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			// desc
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Groups are written one after another, each in list order, so the lines that followed
			// a group's first line stay together under it.
			foreach (KeyValuePair<int, List<StrucCTblpeak>> kv in m_hTblpeak)
			{
				for (int i = 0; i < kv.Value.Count; i++)
				{
					StrucCTblpeak stItem = kv.Value[i];
					List<int> colList;
					bool bret = spaceList.TryGetValue(stItem,out colList);

					for (int j = 0, k = anIndex.Count; j < k; j++)
					{
						// The empty-cell rule covers every cell except column 0 of a group's first
						// row. A later row's CopyID comes out empty either way, so a "0" in the
						// file is saved as an empty cell.
						if ((i != 0 || j != 0) && bret && colList.Contains(j))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[j])
							{
							case "CopyID":
								// Only the group's first row writes the key; later rows leave it
								// empty so a reload attaches them to this group again.
								if (i == 0)
									sb.Append(stItem.m_nCopyID.ToString());
								else
									sb.Append("");
								break;
							case "Level":
								sb.Append(stItem.m_nLevel.ToString());
								break;
							case "SkillLevel":
								sb.Append(stItem.m_nSkillLevel.ToString());
								break;
							case "Life":
								sb.Append(stItem.m_strLife.ToString());
								break;
							case "Attack":
								sb.Append(stItem.m_strAttack.ToString());
								break;
							case "Defence":
								sb.Append(stItem.m_strDefence.ToString());
								break;
							case "LifePercent":
								sb.Append(stItem.m_strLifePercent.ToString());
								break;
							case "AttackPercent":
								sb.Append(stItem.m_strAttackPercent.ToString());
								break;
							case "DefencePercent":
								sb.Append(stItem.m_strDefencePercent.ToString());
								break;
							case "WuxingAttack":
								sb.Append(stItem.m_strWuxingAttack.ToString());
								break;
							case "WuxingDefence":
								sb.Append(stItem.m_strWuxingDefence.ToString());
								break;
							case "WuxingPercent":
								sb.Append(stItem.m_strWuxingPercent.ToString());
								break;
							case "Secondary":
								sb.Append(stItem.m_strSecondary.ToString());
								break;
							case "SecondaryPercent":
								sb.Append(stItem.m_strSecondaryPercent.ToString());
								break;
							case "NODEFINE":
								// No cells were kept for unknown columns, so these come out empty.
								sb.Append("");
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
			}
			// Clears a read-only flag before overwriting, then writes UTF-16 little-endian text
			// with a byte order mark.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
			writer.Write(sb);
			writer.Close();
			writer.Dispose();
		}

		/// \brief 根据ID域搜索并返回数据结构
		/// \return	数据结构的引用
		public List<StrucCTblpeak> Get(int nCopyID)
		{
			// Returns the whole group, or null when the CopyID has no rows.
			if (m_hTblpeak.ContainsKey(nCopyID))
				return m_hTblpeak[(int)nCopyID];
			return null;
		}

		/// \brief 为数据结构增加一项
		/// \return	增加是否成功
		public bool _AddItem(int nCopyID, StrucCTblpeak poItem)
		{
			// A CopyID of 0 means the row continues the group most recently started in this load.
			if (nCopyID == 0)
			{
				nCopyID = m_nLastKey;
				if (nCopyID == 0)
				{
					// The first data row has no group to join, so the load fails.
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				else
				{
					// The row takes the group's key, so Get and a later save see it under that
					// group.
					poItem.m_nCopyID = nCopyID;
					Get(nCopyID).Add(poItem);
					return true;
				}
			}
			// Only a nonzero CopyID reaches here; repeating one already used, even after other
			// groups, fails.
			if (Get(nCopyID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCopyID:{1} is repeated!", m_strFile, nCopyID));
				return false;
			}
			List<StrucCTblpeak> rec = new List<StrucCTblpeak>();
			rec.Add(poItem);
			m_hTblpeak.Add(nCopyID, rec);
			// Remembering the key lets the following blank-key rows attach to this group.
			m_nLastKey = nCopyID;
			return true;
		}
	}
}
