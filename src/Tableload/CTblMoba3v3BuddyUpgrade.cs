using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
#if OTHER_VERSION
	// Another copy of StrucCTblMoba3v3BuddyUpgrade (the row with Serialize/Deserialize in StrucCTblMoba3v3BuddyUpgrade.cs is built).
	//Table字段结构类
	[Serializable]
	public class StrucCTblMoba3v3BuddyUpgrade
	{
		public int	m_nlevel;
		public int	m_nexp;
		public string	m_strpost;
		public string	m_strbuffs;
		public string	m_strabilities;
		public int	m_nunlockskill;
		public int	m_nstars;
		public string	m_strpost2;
		public StrucCTblMoba3v3BuddyUpgrade()
		{
			m_nlevel = 0;
			m_nexp = 0;
			m_strpost = "";
			m_strbuffs = "";
			m_strabilities = "";
			m_nunlockskill = 0;
			m_nstars = 0;
			m_strpost2 = "";
		}
	}
#endif

	//Tab表主类
	public class CTblMoba3v3BuddyUpgrade
	{
		private string filePath;
		private List<string>   oVecLines;
		public StringBuilder sb;

		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var name = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(name, (bytes) =>
			{
				textBytes = bytes;
				callback?. Invoke(m_strFile);
			});
		}

		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Clears the rows and the blank-cell record so a reload never mixes old rows with new
			// ones; anIndex is cleared too.
			m_hTblMoba3v3BuddyUpgrade.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var name = m_strFile.Replace("$area$", area);
			// Bytes handed over by PreLoadFileBundle are used as they are, and filePath is then
			// left unset, so SaveToFile does nothing after a bundle load.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, name);
				// The path drops the first 9 characters of the resolved name; with the default
				// name that strips "gamedata/", so "tbdata/table/moba3v3_buddyupgrade.txt" is
				// appended to path. A name shorter than 9 characters throws here.
				filePath = path + (name.Substring(9, name.Length - 9)) + ".txt";
			}

			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string strLine = sr.ReadLine();
			// Line 0 is kept as read and written back unchanged by SaveToFile; line 1 holds the
			// column names; data starts at line 2.
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// A blank line is logged and kept here; the data-row loop skips it.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
				if (strLine != null) oVecLines.Add(strLine);
			}
			sr.Close();

			// Throws if the file has fewer than two lines, since the column-name line is required.
			var KeyNames = oVecLines[1].Split('\t');
			if (KeyNames.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.NetWorking, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for (uint i = 0; i < KeyNames.Length; i++)
			{
				string key = KeyNames[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.NetWorking, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, KeyNames[i]));
					// An unknown column maps to "NODEFINE", so its cells are kept on load and
					// written back on save.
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
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] values = oVecLines[(int)i].Split('\t');
				StrucCTblMoba3v3BuddyUpgrade oStruc = new StrucCTblMoba3v3BuddyUpgrade();
				for (int j = 0, l = values.Length; j < l; j++)
				{
					string strValue = values[j];
					// Cells beyond the known column count are dropped, so rows with extra trailing
					// tabs still load.
					if (j > anIndex.Count - 1)//兼容旧的减列数据
					{
						continue;
					}
					switch (anIndex[j])
					{
						case "level":
							if (strValue.Length>0)
							{
								// On a parse failure TryParse leaves the field at 0 and the row
								// still loads, keyed by 0 if this is the key column.
								if (!int.TryParse(strValue, out oStruc.m_nlevel))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nlevel");
								}
							}
							else
							{
								// An empty cell is recorded per row object in spaceList so
								// SaveToFile writes it back empty instead of as "0".
								oStruc.m_nlevel = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "exp":
							if (strValue.Length>0)
							{
								if (!int.TryParse(strValue, out oStruc.m_nexp))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nexp");
								}
							}
							else
							{
								oStruc.m_nexp = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "post":
							if (KeyNames.Length > j)
							{
								// Strings are kept untrimmed so surrounding spaces survive a save
								// round trip.
								oStruc.m_strpost = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "buffs":
							if (KeyNames.Length > j)
							{
								oStruc.m_strbuffs = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "abilities":
							if (KeyNames.Length > j)
							{
								oStruc.m_strabilities = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "unlockskill":
							if (strValue.Length>0)
							{
								if (!int.TryParse(strValue, out oStruc.m_nunlockskill))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nunlockskill");
								}
							}
							else
							{
								oStruc.m_nunlockskill = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "stars":
							if (strValue.Length>0)
							{
								if (!int.TryParse(strValue, out oStruc.m_nstars))
								{
									if (!string.IsNullOrEmpty(strValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nstars");
								}
							}
							else
							{
								oStruc.m_nstars = 0;
								List<int> columns;
								if (spaceList.TryGetValue(oStruc, out columns))
								{
									columns.Add(j);
								}
								else
								{
									columns = new List<int>();
									columns.Add(j);
									spaceList.Add(oStruc, columns);
								}
							}
							break;
						case "post2":
							if (KeyNames.Length > j)
							{
								oStruc.m_strpost2 = strValue;//不能strValue.Trim()以后字符串会有问题
							}
							break;
						case "NODEFINE":
							cellList[oStruc] = values;
							break;
					}
				}
				// A duplicate level aborts the whole load with false; rows added before it stay in
				// the table.
				if (!_AddItem(oStruc.m_nlevel, oStruc))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.NetWorking, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
			// Dropping the bytes makes the next load read from disk unless PreLoadFileBundle runs
			// again.
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes the two header lines, then one line per row in dictionary order, as UTF-16 with
		/// tab separators and CRLF line ends; fields are not escaped, so a tab in a string would
		/// shift the columns.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (var item in m_hTblMoba3v3BuddyUpgrade)
			{
				StrucCTblMoba3v3BuddyUpgrade poItem = item.Value;
				List<int> ColumnList;
				// The lookup is by object reference, so only the exact row instances that were
				// loaded keep their blank cells.
				bool NullCol = spaceList.TryGetValue(poItem, out ColumnList);
				for (int i = 0, l = anIndex.Count; i < l; i++)
				{
					if (NullCol && ColumnList.Contains(i))
					{
						sb.Append("");
					}
					else
						switch (anIndex[i])
						{
							case "level":
								sb.Append(poItem.m_nlevel.ToString());
								break;
							case "exp":
								sb.Append(poItem.m_nexp.ToString());
								break;
							case "post":
								sb.Append(poItem.m_strpost.ToString());
								break;
							case "buffs":
								sb.Append(poItem.m_strbuffs.ToString());
								break;
							case "abilities":
								sb.Append(poItem.m_strabilities.ToString());
								break;
							case "unlockskill":
								sb.Append(poItem.m_nunlockskill.ToString());
								break;
							case "stars":
								sb.Append(poItem.m_nstars.ToString());
								break;
							case "post2":
								sb.Append(poItem.m_strpost2.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					if (i < anIndex.Count - 1) sb.Append("\t"); else sb.Append("\r\n");
				}
			}
			// Clearing attributes lets a read-only file be overwritten; skipped if the file does
			// not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter fh = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			fh.Write(sb);
			fh.Close();
			fh.Dispose();
		}

		public Dictionary<int, StrucCTblMoba3v3BuddyUpgrade> m_hTblMoba3v3BuddyUpgrade = new Dictionary<int, StrucCTblMoba3v3BuddyUpgrade>();

		public StrucCTblMoba3v3BuddyUpgrade Get(int nlevel)
		{
			if (m_hTblMoba3v3BuddyUpgrade.ContainsKey(nlevel))
				return m_hTblMoba3v3BuddyUpgrade[nlevel];
			else
				return null;
		}

		/// <summary>
		/// Returns false and logs on a duplicate key; the first row with that key is kept.
		/// </summary>
		public bool _AddItem(int nlevel, StrucCTblMoba3v3BuddyUpgrade poItem)
		{
			if (Get(nlevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nlevel {1} repeat",m_strFile, (uint)nlevel));
				return false;
			}
			m_hTblMoba3v3BuddyUpgrade.Add(nlevel, poItem);
			return true;
		}

		private Dictionary<int, string>   anIndex = new Dictionary<int, string>();
		private Dictionary<StrucCTblMoba3v3BuddyUpgrade, List<int>> spaceList = new Dictionary<StrucCTblMoba3v3BuddyUpgrade, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblMoba3v3BuddyUpgrade, string[]> cellList = new Dictionary<StrucCTblMoba3v3BuddyUpgrade, string[]>();
		/// <summary>
		/// The expected column names; a header that differs in count or names is only logged, not
		/// rejected.
		/// </summary>
		public List<string>   keyList = new List<string> {"level", "exp", "post", "buffs", "abilities", "unlockskill", "stars", "post2" };
		public static string m_strFile = "gamedata/tbdata/table/moba3v3_buddyupgrade";
	}
}
