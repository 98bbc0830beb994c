/*
 * Loads a tab-separated text table of refine-lock settings, one row per quality, into a dictionary
 * and writes it back to its text file. PreLoadFileBundle can store asynchronously fetched bytes,
 * which the next LoadFromFile uses once in place of the text file. The second line names the
 * columns. anIndex maps each position to a known name or NODEFINE, and each data row is parsed
 * cell by cell through that map. Integer cells left blank load as 0 and are remembered in
 * spaceList, so SaveToFile writes them blank again, while unknown columns are replayed from
 * cellList.
 */
namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using GameData;
	
	[System.Serializable]
	public class StrucCTblMasterAccessoryRefineLock
	{
		public int m_nQuality; // * 主键 *品质
		public string m_strLockNum1; // 锁定数量1
		public string m_strLockNum2; // 锁定数量2
		public string m_strLockNum3; // 锁定数量3
		public string m_strLockNum4; // 锁定数量4
		public int m_nLockMax; // 最大锁定数量
		public int m_nRefineScoreRate; // 精炼分数倍率
		public int m_nCastScoreRate; // 分解分数倍率
	
		public StrucCTblMasterAccessoryRefineLock()
		{
			m_nQuality = 0;
			m_strLockNum1 = "";
			m_strLockNum2 = "";
			m_strLockNum3 = "";
			m_strLockNum4 = "";
			m_nLockMax = 0;
			m_nRefineScoreRate = 0;
			m_nCastScoreRate = 0;
		}
	
		/// <summary>
		/// Reads in the order Serialize writes: the int key, four strings through DataUtil, then
		/// three ints. Both methods must change together.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nQuality = br.ReadInt32();
			m_strLockNum1 = DataUtil.ReadString(br);
			m_strLockNum2 = DataUtil.ReadString(br);
			m_strLockNum3 = DataUtil.ReadString(br);
			m_strLockNum4 = DataUtil.ReadString(br);
			m_nLockMax = br.ReadInt32();
			m_nRefineScoreRate = br.ReadInt32();
			m_nCastScoreRate = br.ReadInt32();
		}
	
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			DataUtil.Write(bw, m_strLockNum1);
			DataUtil.Write(bw, m_strLockNum2);
			DataUtil.Write(bw, m_strLockNum3);
			DataUtil.Write(bw, m_strLockNum4);
			bw.Write(m_nLockMax);
			bw.Write(m_nRefineScoreRate);
			bw.Write(m_nCastScoreRate);
		}
	}
	
	//列表
	public class CTblMasterAccessoryRefineLock
	{
		public static string m_strFile = "gamedata/tbdata/table/masteraccessoryRefineLock";
		/// <summary>
		/// Maps each quality to its single row. A repeated quality fails the load in _AddItem.
		/// </summary>
		public Dictionary<int, StrucCTblMasterAccessoryRefineLock> m_hTblMasterAccessoryRefineLock = new Dictionary<int, StrucCTblMasterAccessoryRefineLock>();
		/// <summary>
		/// Maps each column position to a name from keyList or to NODEFINE. It is filled from the
		/// header line and walked by both load and save.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Set only when LoadFromFile reads the text file itself. SaveToFile does nothing while it
		/// is null or empty.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
	
		/// <summary>
		/// For each row object, the positions of integer cells that were blank on load. Keys match
		/// by instance because equality is not overridden.
		/// </summary>
		private Dictionary<StrucCTblMasterAccessoryRefineLock, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryRefineLock, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblMasterAccessoryRefineLock, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryRefineLock, string[]>();
		/// <summary>
		/// Column names this class parses. The file may list them in any order, since load and save
		/// follow the header's order through anIndex.
		/// </summary>
		public List<string> keyList = new List<string>
		{
		"Quality",
		"LockNum1",
		"LockNum2",
		"LockNum3",
		"LockNum4",
		"LockMax",
		"RefineScoreRate",
		"CastScoreRate",
		};
		/// <summary>
		/// Bytes from PreLoadFileBundle, consumed and reset to null by the next LoadFromFile.
		/// </summary>
		private byte[] textBytes;
	
		/// <summary>
		/// Stores the fetched bytes for the next LoadFromFile, then invokes the callback with
		/// m_strFile rather than the substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			string strNewFileName = m_strFile.Replace( "$area$", area );
			tablemgr.Instance.tableHelper.LoadBundleFileAsync( strNewFileName, (oBytes) =>
			{
				textBytes = oBytes;
				callback?.Invoke( m_strFile );
			} );
		}
	
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every map is cleared first, so a failed load leaves only the rows added before the
			// failing one.
			m_hTblMasterAccessoryRefineLock.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
	
			oVecLines = new List<string>();
			//params
			string strNewFileName = m_strFile.Replace("$area$", area);
	
			// Substring(9) drops the leading gamedata/ segment, so with path root/ the file
			// becomes root/tbdata/table/masteraccessoryRefineLock.txt. Preloaded bytes skip this
			// block and leave filePath as it was.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strNewFileName);
				filePath = path + strNewFileName.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;
			Stream stream = new MemoryStream(textBytes);
	
			StreamReader file = new StreamReader(stream);
	
			// The first line is added even if null, so the column-name line, when present, sits at
			// index 1. Blank lines are logged with their 1-based row number but kept, so list
			// indexes track file rows.
			string str = file.ReadLine();
			oVecLines.Add(str);// add title line
			while (str != null)
			{
				str = file.ReadLine();
	
				if (str != null && string.IsNullOrEmpty(str.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (str != null)
					oVecLines.Add(str);
			}
			file.Close();
	
			//init map
			var strRows = oVecLines[1].Split(new char[] { '\t' });
			// Splitting index 1 above needs at least two lines, or it throws. A column count that
			// differs from keyList is only logged, and parsing goes on by name.
			if (strRows.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.TablePT, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (var i = 0; i < strRows.Length; i++)
			{
				var key = strRows[i];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.TablePT,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
							m_strFile, strRows[i]));
					// Unrecognised columns map to NODEFINE, keeping later indexes aligned and
					// writing their kept cells back.
					key = "NODEFINE";
				}
	
				if (anIndex.ContainsKey(i))
				{
					anIndex[i] = key;
				}
				else{;
					anIndex.Add(i, key);
				}
			}
			//load data
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				// Data rows start at index 2, and whitespace-only rows are skipped after the
				// earlier log.
				if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
				    continue;
				var oVecSubLines = oVecLines[(int) i].Split(new char[] { '\t' });
				var pstuRefineLock = new StrucCTblMasterAccessoryRefineLock();
				var nCurIndex = 0;
				foreach (var pstr in oVecSubLines)
				{
					// Cells past the header's column count are dropped.
					if (nCurIndex > anIndex.Count - 1)
					{
					}
					else
						switch (anIndex[nCurIndex])
						{
                            case "Quality":
								{
										// An empty Quality becomes 0 and its column goes into
										// spaceList. A non-numeric one is logged and, because
										// int.TryParse writes 0 on failure, also becomes 0, but it
										// is not recorded, so a save writes 0 there.
										if (pstr.Length > 0)
								        {
									        if (!int.TryParse(pstr, out pstuRefineLock.m_nQuality))
									        {
										        if (!string.IsNullOrEmpty(pstr))
											        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
												        i + 1, "nQuality");
									        }
								        } else{
							pstuRefineLock.m_nQuality = 0;
									if (spaceList.TryGetValue(pstuRefineLock, out var list))
									{
										list.Add(nCurIndex);
									}
									else
									{
										list = new List<int>();
										list.Add(nCurIndex);
										spaceList.Add(pstuRefineLock, list);
									}
								}
								break;
							}
							case "LockNum1":
							{
								// String columns keep the cell text as it is, including empty
								// text, so they need no spaceList entry.
								if (strRows.Length > nCurIndex)
								{
										pstuRefineLock.m_strLockNum1 = pstr;
								}
								break;
							}
							case "LockNum2":
							{
								if (strRows.Length > nCurIndex)
								{
										pstuRefineLock.m_strLockNum2 = pstr;
								}
								break;
							}
							case "LockNum3":
							{
								if (strRows.Length > nCurIndex)
								{
										pstuRefineLock.m_strLockNum3 = pstr;
								}
								break;
							}
							case "LockNum4":
							{
								if (strRows.Length > nCurIndex)
								{
										pstuRefineLock.m_strLockNum4 = pstr;
								}
								break;
							}
							case "LockMax":
							{
								// Follows the same rule as Quality: a blank cell gives 0 plus a
								// spaceList entry so the blank survives a save, and bad text gives
								// 0 and a log.
								if (pstr.Length > 0)
								{
									if (!int.TryParse(pstr, out pstuRefineLock.m_nLockMax))
									{
										if (!string.IsNullOrEmpty(pstr))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
												i + 1, "nLockMax");
									}
								} else{
									pstuRefineLock.m_nLockMax = 0;
									if (spaceList.TryGetValue(pstuRefineLock, out var list))
									{
										list.Add(nCurIndex);
									}
									else
									{
										list = new List<int>();
										list.Add(nCurIndex);
										spaceList.Add(pstuRefineLock, list);
									}
								}
								break;
							}
							case "RefineScoreRate":
							{
								if (pstr.Length > 0)
								{
									if (!int.TryParse(pstr, out pstuRefineLock.m_nRefineScoreRate))
									{
										if (!string.IsNullOrEmpty(pstr))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
												i + 1, "nRefineScoreRate");
									}
								} else{
									pstuRefineLock.m_nRefineScoreRate = 0;
									if (spaceList.TryGetValue(pstuRefineLock, out var list))
									{
										list.Add(nCurIndex);
									}
									else
									{
										list = new List<int>();
										list.Add(nCurIndex);
										spaceList.Add(pstuRefineLock, list);
									}
								}
								break;
							}
							case "CastScoreRate":
							{
								if (pstr.Length > 0)
								{
									if (!int.TryParse(pstr, out pstuRefineLock.m_nCastScoreRate))
									{
										if (!string.IsNullOrEmpty(pstr))
											LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
												i + 1, "nCastScoreRate");
									}
								} else{
									pstuRefineLock.m_nCastScoreRate = 0;
									if (spaceList.TryGetValue(pstuRefineLock, out var list))
									{
										list.Add(nCurIndex);
									}
									else
									{
										list = new List<int>();
										list.Add(nCurIndex);
										spaceList.Add(pstuRefineLock, list);
									}
								}
								break;
							}
							case "NODEFINE":
								// The entire split row is stored, so the save can pick each
								// NODEFINE cell by its position.
								cellList[pstuRefineLock] = oVecSubLines;
								break;
						}
					++nCurIndex;
				}
				// A rejected key aborts the whole load. textBytes is cleared so the next load
				// reads the text file rather than reusing the preloaded bytes.
				if (!_AddItem(pstuRefineLock.m_nQuality, pstuRefineLock))
				{
					textBytes = null;
					return false;
				}
			}
			//file row parse done
			LSLog.Log(LSLogTag.TablePT, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Clearing the bytes lets each preload serve one load only.
			textBytes = null;
			return true;
		}
	
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// The two header lines are written back as loaded, followed by the rows in dictionary
			// enumeration order with columns in header order.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			//save done
			foreach (var kvp in m_hTblMasterAccessoryRefineLock)
			{
					var value = kvp.Value;
					spaceList.TryGetValue(value, out var list);
					for (int j = 0, len = anIndex.Count; j < len; j++)
					{
						// A cell that was blank on load is written blank rather than as its stored
						// 0. For a row whose LockMax was empty, m_nLockMax holds 0 but the saved
						// cell stays empty.
						if(list != null && list.Contains(j))
						{
							sb.Append("");
						} else{
						switch (anIndex[j])
						{
							case "Quality":
							{
								sb.Append(value.m_nQuality.ToString());
								break;
							}
							case "LockNum1":
							{
								sb.Append(value.m_strLockNum1.ToString());
								break;
							}
							case "LockNum2":
							{
								sb.Append(value.m_strLockNum2.ToString());
								break;
							}
							case "LockNum3":
							{
								sb.Append(value.m_strLockNum3.ToString());
								break;
							}
							case "LockNum4":
							{
								sb.Append(value.m_strLockNum4.ToString());
								break;
							}
							case "LockMax":
							{
								sb.Append(value.m_nLockMax.ToString());
								break;
							}
							case "RefineScoreRate":
							{
								sb.Append(value.m_nRefineScoreRate.ToString());
								break;
							}
							case "CastScoreRate":
							{
								sb.Append(value.m_nCastScoreRate.ToString());
								break;
							}
							case "NODEFINE":
								string[] cells;
								// When no kept cells exist for the row, or the position lies past
								// the kept row, the cell is left empty.
								if (cellList.TryGetValue(value, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
						}
						}
						// Each row gets anIndex.Count cells, separated by tabs and ended by CRLF.
						if (j < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
			}
			// Clearing the attributes lets a read-only file be overwritten. The output replaces
			// the whole file as UTF-16 little-endian text.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Returns the row for the quality, or null when the quality is absent.
		/// </summary>
		public StrucCTblMasterAccessoryRefineLock Get(int nQuality)
		{
			if (m_hTblMasterAccessoryRefineLock.ContainsKey(nQuality))
				return m_hTblMasterAccessoryRefineLock[nQuality];
			else
				return null;
		}
	
		public bool _AddItem(int nQuality, StrucCTblMasterAccessoryRefineLock poItem)
		{
			// Any repeated quality fails, including the 0 that a blank or bad cell produces, so a
			// second such row stops the load. The log casts to uint, so -1 prints as 4294967295.
			if (Get(nQuality) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality {1} repeat", m_strFile, (uint)nQuality));
				return false;
			}
			m_hTblMasterAccessoryRefineLock.Add(nQuality, poItem);
	
			return true;
		}
	}
}
