using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

//表格基础数据类
namespace Tableload {
	public class CTblBerserk
	{
		/// <summary>
		/// Each key maps to a group: the row that carried the TemplateID first, then every
		/// following row whose TemplateID cell was empty or unparsable, in file order.
		/// </summary>
		public Dictionary<int, List<StrucCTblBerserk>> m_hTblBerserk = new Dictionary<int, List<StrucCTblBerserk>>();
		/// <summary>
		/// Set only when LoadFromFile reads through LoadTableTxt; SaveToFile returns without
		/// writing while it is empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last loaded text, blank ones included; SaveToFile copies entries 0 and
		/// 1 from here unchanged.
		/// </summary>
		private List<string> oVecLines;

		//为每列创建索引
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		//空项统一列表
		private Dictionary<StrucCTblBerserk, List<int>> spaceList = new Dictionary<StrucCTblBerserk, List<int>>();

		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBerserk, string[]> cellList = new Dictionary<StrucCTblBerserk, string[]>();

		/// <summary>
		/// Table path without extension; the loaders replace any "$area$" in it with the area
		/// argument, and LoadFromFile drops its first nine characters, "gamedata/", when it builds
		/// filePath.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/berserk";

		/// <summary>
		/// Static, so it is shared by every instance; LoadFromFile resets it, so a reload cannot
		/// attach a leading empty-ID row to the key left from the previous load.
		/// </summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// Column names this class can parse; a header cell outside this list is mapped to
		/// NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"TemplateID","Level","Desc","MoveSpeedRatio","ActionSpeedRatio","BuffID","UpperLimit","AccumulateAfterComboCount","AccumulateByHitExceed","AccumulateByLastTime","UpdateCount","KeepTime","ComboAccumulate","HitAccumulate","SpecialAccumulate","TimeAccumulate",
		};

		/// <summary>
		/// Preload the table bytes asynchronously
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// The bytes only wait in textBytes and nothing is parsed here; the next LoadFromFile
			// uses them instead of reading the file, and so leaves filePath as it was.
			var beplace = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(beplace, (bytes) =>
			{
				textBytes = bytes;
				// The callback receives m_strFile itself, not the path with the area substituted.
				if (callback != null) callback(m_strFile);
			});
		}

		/// <summary>
		/// Load Table
		/// </summary>
		public StringBuilder sb;
		/// <summary>
		/// Pending table bytes, set by the preload callback or by LoadTableTxt and set back to null
		/// whenever LoadFromFile returns after reading them.
		/// </summary>
		private Byte[] textBytes;
		/// <summary>
		/// Returns false when no bytes can be had or _AddItem rejects a row, and true otherwise;
		/// all per-load state is reset first so nothing from an earlier load mixes in.
		/// </summary>
		public Boolean LoadFromFile(string path = "", string area = "land")
		{
			m_hTblBerserk.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			oVecLines = new List<string>();
			var beplace = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, beplace);
                // With an empty path this gives "tbdata/table/berserk.txt"; path is used as a
                // plain prefix, so it must end with its own separator.
                filePath = path + beplace.Substring(9) + ".txt";
            }
			if (textBytes == null) return false;
			Stream oMemoryStream = new MemoryStream(textBytes);
			StreamReader oReader = new StreamReader(oMemoryStream);
			// The first line is stored before the loop so it is kept for saving although it is
			// never parsed; the loop stops when ReadLine returns null at the end of the stream.
			string sLine = oReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = oReader.ReadLine();
				// Blank rows are logged and kept, but skipped as records.
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			oReader.Close();

			// Create Index
			string[] arrFiled = oVecLines[1].Split('\t');
			if (arrFiled.Length != keyList.Count)
			{
                LSLog.Log(LSLogTag.Res,
					string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for (uint i = 0; i < arrFiled.Length; i++)
			{
				string key = arrFiled[i];
				if (!keyList.Contains(key))
				{
                    LSLog.Log(LSLogTag.Res,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, arrFiled[i]));
					// Unknown headers map to NODEFINE so their cells are kept on load and
					// written back on save.
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so a header with fewer columns than
				// a previous load leaves no stale trailing entries.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}

			// Read Data
			for (uint iline = 2; iline < oVecLines.Count; iline++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)iline].Trim())) continue;
				// Only '\r' is trimmed, so two tabs in a row, or a tab at either end, still yield
				// an empty cell at that position.
				string[] arrField = (oVecLines[(int)iline].Trim('\r')).Split('\t');
				StrucCTblBerserk poItem = new StrucCTblBerserk();
				for (int ifiled = 0, ilen = arrField.Length; ifiled < ilen; ifiled++)
				{
					string sTmp = arrField[ifiled];

					// 表头少了填默认值
					if (ifiled > anIndex.Count - 1)
					{
						// Cells past the last header column are ignored; a row shorter than the
						// header leaves its missing fields as the new item starts them.
						continue;
					}
					// For Begin
					switch (anIndex[ifiled])
					{
						case "TemplateID":
							{
								// An empty cell sets the field to 0 and records the column index
								// in spaceList under this item, so SaveToFile writes the cell
								// empty instead of "0". A non-empty cell that fails to parse is
								// logged with its 1-based file row (iline + 1) and is not
								// recorded, so the field stays 0, as TryParse leaves it, and is
								// saved as "0".
								if (sTmp.Length > 0)
								{
									// An unparsable TemplateID also ends up 0, so _AddItem treats
									// that row like one with an empty key and attaches it to the
									// previous group.
									if (!int.TryParse(sTmp, out poItem.m_nTemplateID))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nTemplateID");
									}
                                }
								else
								{
									poItem.m_nTemplateID = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						// Every numeric column below has the same empty-cell and parse-failure
						// handling as TemplateID.
						case "Level":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nLevel))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nLevel");
									}
                                }
								else
								{
									poItem.m_nLevel = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "Desc":
							{
								// Desc is copied as is, empty text included, and is never recorded
								// in spaceList.
								if (arrFiled.Length > ifiled)
								{
									poItem.m_strDesc = sTmp;
                                }
								break;
							}
						case "MoveSpeedRatio":
							{
								if (sTmp.Length > 0)
								{
									// Parses with the invariant culture, allowing sign, decimal
									// point, exponent and thousands separators: "1,250.5" gives
									// 1250.5, which SaveToFile writes back as "1250.5".
									if (!Double.TryParse(sTmp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poItem.m_dMoveSpeedRatio))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "dMoveSpeedRatio");
									}
                                }
								else
								{
									poItem.m_dMoveSpeedRatio = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "ActionSpeedRatio":
							{
								if (sTmp.Length > 0)
								{
									// Same invariant-culture parse as MoveSpeedRatio.
									if (!Double.TryParse(sTmp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poItem.m_dActionSpeedRatio))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "dActionSpeedRatio");
									}
                                }
								else
								{
									poItem.m_dActionSpeedRatio = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "BuffID":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nBuffID))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nBuffID");
									}
                                }
								else
								{
									poItem.m_nBuffID = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "UpperLimit":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nUpperLimit))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nUpperLimit");
									}
                                }
								else
								{
									poItem.m_nUpperLimit = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "AccumulateAfterComboCount":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nAccumulateAfterComboCount))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nAccumulateAfterComboCount");
									}
                                }
								else
								{
									poItem.m_nAccumulateAfterComboCount = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "AccumulateByHitExceed":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nAccumulateByHitExceed))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nAccumulateByHitExceed");
									}
                                }
								else
								{
									poItem.m_nAccumulateByHitExceed = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "AccumulateByLastTime":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nAccumulateByLastTime))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nAccumulateByLastTime");
									}
                                }
								else
								{
									poItem.m_nAccumulateByLastTime = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "UpdateCount":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nUpdateCount))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nUpdateCount");
									}
                                }
								else
								{
									poItem.m_nUpdateCount = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "KeepTime":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nKeepTime))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nKeepTime");
									}
                                }
								else
								{
									poItem.m_nKeepTime = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "ComboAccumulate":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nComboAccumulate))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nComboAccumulate");
									}
                                }
								else
								{
									poItem.m_nComboAccumulate = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "HitAccumulate":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nHitAccumulate))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nHitAccumulate");
									}
                                }
								else
								{
									poItem.m_nHitAccumulate = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "SpecialAccumulate":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nSpecialAccumulate))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nSpecialAccumulate");
									}
                                }
								else
								{
									poItem.m_nSpecialAccumulate = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "TimeAccumulate":
							{
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nTimeAccumulate))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nTimeAccumulate");
									}
                                }
								else
								{
									poItem.m_nTimeAccumulate = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "NODEFINE":
							{
								// The row's whole cell array is stored, not just this cell;
								// SaveToFile picks the cell by column index, so several NODEFINE
								// columns in one row only repeat this assignment.
								cellList[poItem] = arrField;
								break;
							}
					}
					// For End

				}

				// Any failure aborts the whole load and leaves the rows added so far in
				// m_hTblBerserk, with textBytes cleared for the next call.
				if (!_AddItem(poItem.m_nTemplateID, poItem))
				{
					textBytes = null;
					return false;
				}
			}


			// The column count logged is keyList's, not the header's.
			LSLog.Log(LSLogTag.Res, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, List<StrucCTblBerserk>> kvp in m_hTblBerserk)
			{
				for (int i=0; i < kvp.Value.Count; i++)
				{
					StrucCTblBerserk poItem = kvp.Value[i];
					List<int> nKeyList;
					bool bSpace = spaceList.TryGetValue(poItem, out nKeyList);
					for (int ifiled = 0, ilen = anIndex.Count; ifiled < ilen; ifiled++)
					{
						// Columns recorded as empty are written empty, except column 0 of a
						// group's first row. Follow-on rows had empty TemplateIDs, so their key
						// cells stay blank.
						if ((i > 0 || ifiled > 0) && bSpace && nKeyList.Contains(ifiled))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[ifiled])
							{
								case "TemplateID":
									// Only a group's first row carries the key; for example a
									// group for 5 with two rows saves "5" and then an empty cell,
									// which _AddItem reads back as the same group.
									if (i == 0) sb.Append(poItem.m_nTemplateID); else sb.Append("");
									break;
								case "Level":
									sb.Append(poItem.m_nLevel);
									break;
								case "Desc":
									sb.Append(poItem.m_strDesc);
									break;
								case "MoveSpeedRatio":
									// Invariant-culture formatting matches the parse, so the
									// decimal separator is always '.'.
									sb.Append(poItem.m_dMoveSpeedRatio.ToString(CultureInfo.InvariantCulture));
									break;
								case "ActionSpeedRatio":
									sb.Append(poItem.m_dActionSpeedRatio.ToString(CultureInfo.InvariantCulture));
									break;
								case "BuffID":
									sb.Append(poItem.m_nBuffID);
									break;
								case "UpperLimit":
									sb.Append(poItem.m_nUpperLimit);
									break;
								case "AccumulateAfterComboCount":
									sb.Append(poItem.m_nAccumulateAfterComboCount);
									break;
								case "AccumulateByHitExceed":
									sb.Append(poItem.m_nAccumulateByHitExceed);
									break;
								case "AccumulateByLastTime":
									sb.Append(poItem.m_nAccumulateByLastTime);
									break;
								case "UpdateCount":
									sb.Append(poItem.m_nUpdateCount);
									break;
								case "KeepTime":
									sb.Append(poItem.m_nKeepTime);
									break;
								case "ComboAccumulate":
									sb.Append(poItem.m_nComboAccumulate);
									break;
								case "HitAccumulate":
									sb.Append(poItem.m_nHitAccumulate);
									break;
								case "SpecialAccumulate":
									sb.Append(poItem.m_nSpecialAccumulate);
									break;
								case "TimeAccumulate":
									sb.Append(poItem.m_nTimeAccumulate);
									break;
								case "NODEFINE":
									string[] cells;
									// The cell comes from this row's stored array by column index;
									// a row with no stored array, or one shorter than this column,
									// gets an empty cell.
									if (cellList.TryGetValue(poItem, out cells) && ifiled < cells.Length) sb.Append(cells[ifiled]);
									break;
							}
						}
						// For End
						if (ifiled < anIndex.Count - 1) sb.Append("\t");
						else { sb.Append("\r\n"); }
					}
				}
			}
			// Clears read-only and other attributes before overwriting; skipped if the file does
			// not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the file (append is false) in UTF-16 little-endian, Encoding.Unicode,
			// which writes a byte order mark first.
			StreamWriter oStreamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            oStreamWriter.Write(sb);
            oStreamWriter.Close();
			oStreamWriter.Dispose();
		}

		/// <summary>
		/// Returns the stored list for the key, or null when the key was not loaded.
		/// </summary>
		public List<StrucCTblBerserk> Get(int nTemplateID)
		{
			if (m_hTblBerserk.ContainsKey(nTemplateID)) return m_hTblBerserk[nTemplateID];
			return null;
		}

		/// <summary>
		/// A zero key means the row continues the previous group: it takes m_nLastKey as its key
		/// and is appended there. A nonzero key must be new; it starts a group and becomes
		/// m_nLastKey. Example: keys 5, 0, 0, 7 give 5 with three rows and 7 with one, while a
		/// leading 0, or a second 5, makes the load fail.
		/// </summary>
		public Boolean _AddItem(int nTemplateID, StrucCTblBerserk poItem)
		{
			if(nTemplateID == 0)
			{
				nTemplateID = m_nLastKey;
				if(nTemplateID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nTemplateID = nTemplateID;
				Get(nTemplateID).Add(poItem);
				return true;
			}
			else if(Get(nTemplateID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
				return false;
			}
			List<StrucCTblBerserk> list = new List<StrucCTblBerserk>();
			list.Add(poItem);
			m_hTblBerserk.Add(nTemplateID, list);
			m_nLastKey = nTemplateID;
			return true;
		}
	}

}
