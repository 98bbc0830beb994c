using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
	public class CTblGuildPkBattleOrder
	{
		/// <summary>
		/// Set only when LoadFromFile reads the bytes itself, never by PreLoadFileBundle; while it
		/// is null or empty, SaveToFile returns without writing anything.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public static string m_strFile = "gamedata/tbdata/table/guildpkbattleorder";
		/// <summary>
		/// Static, so it is shared by every instance; LoadFromFile resets it. It carries the last
		/// non-zero ID between rows.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Each ID maps to its rows in file order. The first entry is the row that carried the ID;
		/// the rest are continuation rows whose m_nID _AddItem set to that ID.
		/// </summary>
		public Dictionary<int, List<StrucCTblGuildPkBattleOrder>> m_hTblGuildPkBattleOrder = new Dictionary<int, List<StrucCTblGuildPkBattleOrder>>();
		public StringBuilder sb;
		/// <summary>
		/// Maps each column position to its header name, or to NODEFINE for a header not in
		/// keyList. Each load rebuilds it, and SaveToFile walks it to write one cell per header.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column positions whose numeric cell was empty in the file, so
		/// the save writes an empty cell instead of the 0 the field holds.
		/// </summary>
		private Dictionary<StrucCTblGuildPkBattleOrder, List<int>> spaceList = new Dictionary<StrucCTblGuildPkBattleOrder, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblGuildPkBattleOrder, string[]> cellList = new Dictionary<StrucCTblGuildPkBattleOrder, string[]>();
		public List<string> keyList = new List<string>
		{
			"ID",
			"BattleRank",
			"Rank",
			"Group"
		};
		/// <summary>
		/// Raw table text. PreLoadFileBundle or LoadFromFile fills it, and a load clears it once
		/// parsing ends or a key is rejected, so the next load fetches the text again.
		/// </summary>
		private byte[] textBytes;
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// m_strFile contains no "$area$", so tableFile is the same as m_strFile.
			string tableFile = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableFile, delegate(byte[] bytes)
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every cache is reset before parsing, so a reload never mixes in rows from the
			// previous load.
			this.m_hTblGuildPkBattleOrder.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			this.oVecLines = new List<string>();
            //为了兼容单机包，用字符串替换的方式来使用语言版本和地区版本的文件
            string tableFile = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableFile);
				// Substring(9) drops the 9-character "gamedata/" prefix: with path "D:/data/",
				// filePath becomes "D:/data/tbdata/table/guildpkbattleorder.txt".
				filePath = path + tableFile.Substring(9) + ".txt";
			}
			if (textBytes == null)
			{
				return false;
			}
       // Blank lines are kept in oVecLines, so its indices match file lines. The logged row number
       // is oVecLines.Count + 1, the 1-based number of the line just read: after two lines, a
       // blank third line logs row 3.
       Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
			string sLine = streamReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = streamReader.ReadLine();
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
				{
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[]
					{
						m_strFile,
						oVecLines.Count + 1
					});
				}
				if (sLine != null)
				{
					oVecLines.Add(sLine);
				}
			}
			streamReader.Close();
			string[] vecDesc = oVecLines[1].Split(new char[]
			{
				'\t'
			});
			if (vecDesc.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0u; i < vecDesc.Length; i += 1u)
			{
				string strKey = vecDesc[(int)i];
				// Unknown header names map to NODEFINE, so their cells are kept on load and
				// written back on save.
				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[(int)i]));
					strKey = "NODEFINE";
				}
				if (this.anIndex.ContainsKey((int)i))
				{
					this.anIndex[(int)i] = strKey;
				}
				else
				{
					this.anIndex.Add((int)i, strKey);
				}
			}
			for (uint j = 2u; j < this.oVecLines.Count; j += 1u)
			{
				if (string.IsNullOrEmpty(this.oVecLines[(int)j].Trim()))
				    continue;
				string[] strs = this.oVecLines[(int)j].Split(new char[]
				{
					'\t'
				});
				StrucCTblGuildPkBattleOrder strucCTblGuildPkBattleOrder = new StrucCTblGuildPkBattleOrder();
				int i = 0;
				// Cells past the last header fail the check below and are ignored. A row shorter
				// than the header leaves the missing fields as constructed and does not record
				// them in spaceList.
				int size = strs.Length;
				while (i < size)
				{
					string str = strs[i];
					if (i <= this.anIndex.Count - 1)
					{
						switch (this.anIndex[i])
						{
						case "ID":
							// An empty cell sets 0 and records this column for the row in
							// spaceList.
							if (str.Length > 0)
							{
								// A non-numeric cell is logged and left at 0 by the failed
								// TryParse. It is not recorded, so a save writes "0" there.
								if (!int.TryParse(str, out strucCTblGuildPkBattleOrder.m_nID) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nID"
									});
								}
							}
							else
							{
								strucCTblGuildPkBattleOrder.m_nID = 0;
								List<int> arlInfo;
								// The row object itself is the key, so a second empty column in
								// the same row appends to the same list.
								if (spaceList.TryGetValue(strucCTblGuildPkBattleOrder, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkBattleOrder, arlInfo);
								}
							}
							break;
						case "BattleRank":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkBattleOrder.m_nBattleRank) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nBattleRank"
									});
								}
							}
							else
							{
								strucCTblGuildPkBattleOrder.m_nBattleRank = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkBattleOrder, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkBattleOrder, arlInfo);
								}
							}
							break;
						case "Rank":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkBattleOrder.m_nRank) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nRank"
									});
								}
							}
							else
							{
								strucCTblGuildPkBattleOrder.m_nRank = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkBattleOrder, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkBattleOrder, arlInfo);
								}
							}
							break;
						case "Group":
							if (str.Length > 0)
							{
								if (!int.TryParse(str, out strucCTblGuildPkBattleOrder.m_nGroup) && !string.IsNullOrEmpty(str))
								{
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[]
									{
										m_strFile,
										j + 1u,
										"nGroup"
									});
								}
							}
							else
							{
								strucCTblGuildPkBattleOrder.m_nGroup = 0;
								List<int> arlInfo;
								if (spaceList.TryGetValue(strucCTblGuildPkBattleOrder, out arlInfo))
								{
									arlInfo.Add(i);
								}
								else
								{
									arlInfo = new List<int>();
									arlInfo.Add(i);
									spaceList.Add(strucCTblGuildPkBattleOrder, arlInfo);
								}
							}
							break;
						// Each NODEFINE column stores the same whole-row array; the save picks
						// cells out of it by position.
						case "NODEFINE":
							cellList[strucCTblGuildPkBattleOrder] = strs;
							break;
						}
					}
					i++;
				}
				// An ID of 0 makes this a continuation row. On failure the load stops, the rows
				// added so far stay in the table, and textBytes is cleared.
				if (!this._AddItem(strucCTblGuildPkBattleOrder.m_nID, strucCTblGuildPkBattleOrder))
				{
					textBytes = null;
					return false;
				}
			}
			// The logged column count is keyList.Count, not the number of columns in the file.
			LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
			textBytes = null;
			return true;
		}
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Groups come out in dictionary enumeration order, and rows within a group in list
			// order.
			foreach (KeyValuePair<int, List<StrucCTblGuildPkBattleOrder>> current in this.m_hTblGuildPkBattleOrder)
			{
				for (int i = 0; i < current.Value.Count; i++)
				{
					StrucCTblGuildPkBattleOrder strucCTblGuildPkBattleOrder = current.Value[i];
					List<int> arlInfo;
					bool bEmpty = spaceList.TryGetValue(strucCTblGuildPkBattleOrder, out arlInfo);
					int j = 0;
					int count = anIndex.Count;
					while (j < count)
					{
						// Recorded empty cells are written empty, except column 0 of a group's
						// first row, which always goes through the switch.
						if ((i != 0 || j != 0) && bEmpty && arlInfo.Contains(j))
						{
							this.sb.Append("");
						}
						else
						{
							switch (this.anIndex[j])
							{
							case "ID":
								// Only a group's first row writes the ID. For example, group 5
								// with rows A and B saves as "5\t..." then "\t...", which reloads
								// into the same group.
								if (i == 0)
								{
									this.sb.Append(strucCTblGuildPkBattleOrder.m_nID.ToString());
								}
								else
								{
									this.sb.Append("");
								}
								break;
							case "BattleRank":
								this.sb.Append(strucCTblGuildPkBattleOrder.m_nBattleRank.ToString());
								break;
							case "Rank":
								this.sb.Append(strucCTblGuildPkBattleOrder.m_nRank.ToString());
								break;
							case "Group":
								this.sb.Append(strucCTblGuildPkBattleOrder.m_nGroup.ToString());
								break;
							// Writes the original cell at this position; a row too short to have
							// one gets an empty cell.
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(strucCTblGuildPkBattleOrder, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
							}
						}
						// A tab goes between cells and "\r\n" after the last one; the two header
						// lines end with AppendLine instead.
						if (j < this.anIndex.Count - 1)
						{
							this.sb.Append("\t");
						}
						else
						{
							this.sb.Append("\r\n");
						}
						j++;
					}
				}
			}
			// Clears read-only and other attributes so the overwrite does not fail; skipped if the
			// file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Encoding.Unicode writes UTF-16 little-endian, overwriting the whole file.
			StreamWriter streamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			streamWriter.Write(sb);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		/// <summary>
		/// Returns the rows for an ID, or null when the ID is absent; _AddItem uses the null to
		/// detect a new group.
		/// </summary>
		public List<StrucCTblGuildPkBattleOrder> Get(int nID)
		{
			if (this.m_hTblGuildPkBattleOrder.ContainsKey(nID))
			{
				return this.m_hTblGuildPkBattleOrder[nID];
			}
			return null;
		}
		/// <summary>
		/// A non-zero ID must be new; it starts a group and becomes m_nLastKey. An ID of 0 joins
		/// m_nLastKey's group and has that ID written into the row. Trace: IDs 5, 0, 0, 7 give 5
		/// with three rows and 7 with one; 5, 0, 5 fails on the repeat; a first row of 0 fails
		/// because m_nLastKey is still 0.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblGuildPkBattleOrder poItem)
		{
			if (nID == 0)
			{
				nID = m_nLastKey;
				if (nID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile), new object[0]);
					return false;
				}
				poItem.m_nID = nID;
				Get(nID).Add(poItem);
				return true;
			}
			else
			{
				if (Get(nID) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID), new object[0]);
					return false;
				}
				List<StrucCTblGuildPkBattleOrder> list = new List<StrucCTblGuildPkBattleOrder>();
				list.Add(poItem);
				this.m_hTblGuildPkBattleOrder.Add(nID, list);
				m_nLastKey = nID;
				return true;
			}
		}
	}
}
