/*
 * Loads a tab-separated shop table into groups of rows keyed by StoreID and can write those groups
 * back to the text file. PreLoadFileBundle can fill textBytes ahead of time. LoadFromFile then
 * uses those bytes or reads the file itself, maps each header column to a known name, parses each
 * data row into a StrucCTblStore and passes it to _AddItem. _AddItem starts a new group for a
 * non-zero StoreID and adds a row whose key is zero to the group before it. SaveToFile relies on
 * oVecLines, anIndex, spaceList and cellList from the last load to rebuild the same layout, with
 * blank cells and unknown columns included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;
using Tableload;

//商店
namespace Tableload
{
	public class CTblStore
	{
		/// <summary>
		/// Resource name of the table; LoadFromFile cuts its first 9 characters ("gamedata/") off
		/// to build the .txt path used for saving.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/store";
		/// <summary>
		/// This is the key of the most recent group, used by rows whose StoreID is empty or zero.
		/// It is static, so it is shared between instances; LoadFromFile resets it, so its value
		/// does not carry over between loads.
		/// </summary>
		public static int m_nLastKey = 0;

		/// <summary>
		/// Set only when LoadFromFile reads the text itself; it keeps its earlier value when
		/// preloaded bytes were used, and SaveToFile does nothing while it is null or empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last loaded file, blank ones included; index 1 names the columns, and
		/// indexes 0 and 1 are copied unchanged by SaveToFile.
		/// </summary>
		private List<string> oVecLines = null;
		/// <summary>
		/// Holds the text built by the last SaveToFile call.
		/// </summary>
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Raw table bytes waiting to be parsed; set by PreLoadFileBundle or LoadFromFile and
		/// cleared once LoadFromFile ends, so a later load reads the data again.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Maps each StoreID to the rows of its group in file order; the first row of each list is
		/// the one that carried the ID in the file.
		/// </summary>
		public Dictionary<int, List<StrucCTblStore>> m_hTblStore = new Dictionary<int, List<StrucCTblStore>>();
		/// <summary>
		/// Maps each column position to its name from the header row, with unknown names stored as
		/// NODEFINE; both the parse switch and the save switch dispatch on it.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each parsed row, holds the positions of numeric cells that were empty in the file,
		/// so SaveToFile writes them empty again instead of 0.
		/// </summary>
		private Dictionary<StrucCTblStore, List<int>> spaceList = new Dictionary<StrucCTblStore, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblStore, string[]> cellList = new Dictionary<StrucCTblStore, string[]>();
		/// <summary>
		/// Column names this class knows how to parse, matched by name against the header row;
		/// comparing its count with the file's column count only logs a warning.
		/// </summary>
		public List<string> keyList = new List<string>
		{
			"StoreID",
			"StoreName",
			"GridID",
			"Mount",
			"SortID",
			"SystemID",
			"IsShow",
			"ItemID",
            "Desc",
			"ItemCount",
			"MinLevel",
			"MaxLevel",
			"MinRouse",
			"MaxRouse",
			"Prop",
			"MaxBuyCount",
			"BuyType",
			"OriginPrice",
			"BuyPrice",
			"Discount",
			"BuyLimit",
		};

		/// <summary>
		/// Fetches the table bytes asynchronously and keeps them in textBytes for the next
		/// LoadFromFile, then calls callback with m_strFile rather than the bytes; path is not
		/// used. A LoadFromFile that runs before the bytes arrive finds textBytes null and reads
		/// the file itself.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// m_strFile holds no $area$ token, so the name stays as it is.
			string file_name = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file_name, bytes =>
			{
				textBytes = bytes;
				if (null != callback)
				{
					callback(m_strFile);
				}
			});
		}

		/// <summary>
		/// Rebuilds all tables from preloaded bytes or from the text file. It returns false when no
		/// bytes are found or when _AddItem rejects a row; rows added before a rejection stay in
		/// m_hTblStore.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Every per-load collection and m_nLastKey are reset first, so rows from an earlier
			// load cannot join groups or be saved again.
			m_hTblStore.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string file_name = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file_name);
				// Example: path "D:/data/" gives "D:/data/tbdata/table/store.txt" once the
				// 9-character "gamedata/" prefix is cut.
				filePath = path + file_name.Substring(9) + ".txt";
			}

			if (textBytes == null) return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader read = new StreamReader(stream);

			// The first line is stored only so it can be written back; the loop then adds every
			// later line until ReadLine returns null.
			string oLine = read.ReadLine();
			oVecLines.Add(oLine);
			// Blank lines are still kept, but skipped before parsing, so they never reach
			// _AddItem.
			while (oLine != null)
			{
				oLine = read.ReadLine();
				// oVecLines.Count + 1 is the 1-based number of the blank line about to be added;
				// after 3 stored lines, a blank fourth line reports row 4.
				if (oLine != null && string.IsNullOrEmpty(oLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (oLine != null) oVecLines.Add(oLine);
			}
			read.Close();

			// Index 1 holds the column names; index 0 is only copied back on save.
			string[] columnArray = oVecLines[1].Split('\t');
			// A count mismatch is only logged; parsing still goes on by column name.
			if (columnArray.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.COMMON, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < columnArray.Length; i++)
			{
				string col = columnArray[i];
				// Unknown columns become NODEFINE, so their cells are kept raw in cellList instead
				// of being parsed.
				if (!keyList.Contains(col))
				{
					LSLog.Log(LSLogTag.COMMON, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, columnArray[i]));
					col = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = col;
				}
				else
				{
					anIndex.Add((int)i, col);
				}
			}

			// Data rows start at index 2; nLine + 1 in error messages gives the 1-based file line.
			for (uint nLine = 2; nLine < oVecLines.Count; nLine++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
				    continue;
				string[] odataArray = oVecLines[(int)nLine].Split('\t');
				// A fresh row for each line; fields with no matching cell keep whatever the
				// StrucCTblStore constructor sets.
				StrucCTblStore data = new StrucCTblStore();

				for (int i = 0; i < odataArray.Length; i++)
				{
					string attr = odataArray[i];
					// Cells past the last header column are ignored.
					if (i > anIndex.Count - 1)
					{
						break;
					}
					switch (anIndex[i])
					{
					// An empty StoreID leaves the key at 0, so _AddItem puts the row into the
					// previous group. A value that does not parse is logged, and TryParse leaves
					// 0, so that row also joins the previous group.
					case "StoreID":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nStoreID))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nStoreID");
							}
						}
						else
						{
							// The position of the empty cell is recorded in spaceList under this
							// row; every numeric column below does the same.
							data.m_nStoreID = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "StoreName":
						if (columnArray.Length > i)
						{
							data.m_strStoreName = attr;
						}
                        break;
					case "GridID":
						if (columnArray.Length > i)
						{
							data.m_strGridID = attr;
						}
                        break;
					case "Mount":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMount))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMount");
							}
						}
						else
						{
							data.m_nMount = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "SortID":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nSortID))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSortID");
							}
						}
						else
						{
							data.m_nSortID = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "SystemID":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nSystemID))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSystemID");
							}
						}
						else
						{
							data.m_nSystemID = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "IsShow":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nIsShow))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nIsShow");
							}
						}
						else
						{
							data.m_nIsShow = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "ItemID":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nItemID))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nItemID");
							}
						}
						else
						{
							data.m_nItemID = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "Desc":
						if (columnArray.Length > i)
						{
							data.m_strDesc = attr;
						}
                        break;
					case "ItemCount":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nItemCount))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nItemCount");
							}
						}
						else
						{
							data.m_nItemCount = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "MinLevel":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMinLevel))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMinLevel");
							}
						}
						else
						{
							data.m_nMinLevel = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "MaxLevel":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMaxLevel))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMaxLevel");
							}
						}
						else
						{
							data.m_nMaxLevel = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "MinRouse":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMinRouse))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMinRouse");
							}
						}
						else
						{
							data.m_nMinRouse = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "MaxRouse":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMaxRouse))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMaxRouse");
							}
						}
						else
						{
							data.m_nMaxRouse = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "Prop":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nProp))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nProp");
							}
						}
						else
						{
							data.m_nProp = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "MaxBuyCount":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nMaxBuyCount))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMaxBuyCount");
							}
						}
						else
						{
							data.m_nMaxBuyCount = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "BuyType":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nBuyType))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyType");
							}
						}
						else
						{
							data.m_nBuyType = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "OriginPrice":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nOriginPrice))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nOriginPrice");
							}
						}
						else
						{
							data.m_nOriginPrice = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "BuyPrice":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nBuyPrice))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyPrice");
							}
						}
						else
						{
							data.m_nBuyPrice = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "Discount":
						if (attr.Length > 0)
						{
							if (!int.TryParse(attr, out data.m_nDiscount))
							{
								if (!string.IsNullOrEmpty(attr))
								LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nDiscount");
							}
						}
						else
						{
							data.m_nDiscount = 0;
							List<int> ostrucList;
							if (spaceList.TryGetValue(data, out ostrucList))
							{
								ostrucList.Add(i);
							}
							else
							{
								ostrucList = new List<int>();
								ostrucList.Add(i);
								spaceList.Add(data, ostrucList);
							}
						}
                        break;
					case "BuyLimit":
						if (columnArray.Length > i)
						{
							data.m_strBuyLimit = attr;
						}
                        break;
						// The whole line is stored rather than one cell. SaveToFile picks the cell
						// by its column position, so several unknown columns share one array.
						case "NODEFINE":
							cellList[data] = odataArray;
							break;
					}
				}
				// The row's StoreID decides its group: a non-zero ID opens a new group and zero
				// appends to the last one. A failure aborts the load and drops the unparsed bytes.
				if (!_AddItem(data.m_nStoreID, data))
				{
					textBytes = null;
					return false;
				}
			}
			// The line count includes both header lines and any blank lines, and the column figure
			// is the size of keyList, not the file's column count.
			LSLog.Log(LSLogTag.COMMON, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}


		/// <summary>
		/// Writes the loaded tables back to filePath in the same tab-separated layout. It only
		/// works after a LoadFromFile that read the text file itself, since it needs filePath, both
		/// header lines and the per-row maps from that load.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			// Both header lines are copied verbatim, so the columns written below must follow the
			// order in anIndex.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (KeyValuePair<int, List<StrucCTblStore>> pair in m_hTblStore)
			{
				for (int idx = 0; idx < pair.Value.Count; idx++)
				{
					StrucCTblStore data = pair.Value[idx];
					List<int> dataList;
					// isRepeat is true when the row had any empty numeric cell; dataList then
					// lists their positions.
					bool isRepeat = spaceList.TryGetValue(data, out dataList);

					for (int i = 0, l = anIndex.Count; i < l; i++)
					{
						// Cells that were empty on load are written empty, except the very first
						// cell of a group's first row. Example: group 7 loaded from "7\tA" and
						// "\tB" is saved back as "7\tA" and "\tB".
						if ((idx != 0 || i != 0) && isRepeat && dataList.Contains(i))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[i])
							{
								case "StoreID":
									// Only the first row of a group carries the ID; later rows
									// leave the cell blank so that a reload puts them back into
									// the same group.
									if (idx == 0) sb.Append(data.m_nStoreID.ToString()); else sb.Append("");
									break;
								case "StoreName":
									sb.Append(data.m_strStoreName.ToString());
									break;
								case "GridID":
									sb.Append(data.m_strGridID.ToString());
									break;
								case "Mount":
									sb.Append(data.m_nMount.ToString());
									break;
								case "SortID":
									sb.Append(data.m_nSortID.ToString());
									break;
								case "SystemID":
									sb.Append(data.m_nSystemID.ToString());
									break;
								case "IsShow":
									sb.Append(data.m_nIsShow.ToString());
									break;
								case "ItemID":
									sb.Append(data.m_nItemID.ToString());
									break;
								case "Desc":
									sb.Append(data.m_strDesc.ToString());
									break;
								case "ItemCount":
									sb.Append(data.m_nItemCount.ToString());
									break;
								case "MinLevel":
									sb.Append(data.m_nMinLevel.ToString());
									break;
								case "MaxLevel":
									sb.Append(data.m_nMaxLevel.ToString());
									break;
								case "MinRouse":
									sb.Append(data.m_nMinRouse.ToString());
									break;
								case "MaxRouse":
									sb.Append(data.m_nMaxRouse.ToString());
									break;
								case "Prop":
									sb.Append(data.m_nProp.ToString());
									break;
								case "MaxBuyCount":
									sb.Append(data.m_nMaxBuyCount.ToString());
									break;
								case "BuyType":
									sb.Append(data.m_nBuyType.ToString());
									break;
								case "OriginPrice":
									sb.Append(data.m_nOriginPrice.ToString());
									break;
								case "BuyPrice":
									sb.Append(data.m_nBuyPrice.ToString());
									break;
								case "Discount":
									sb.Append(data.m_nDiscount.ToString());
									break;
								case "BuyLimit":
									sb.Append(data.m_strBuyLimit.ToString());
									break;
	                            case "NODEFINE":
	                                string[] cells;
	                                // The raw cell kept from load is written when present; a row
	                                // with no stored line gets an empty cell.
	                                if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
	                                break;
							}
						}

						// A tab goes between cells and CRLF after the last one, whatever line
						// ending AppendLine gave the header lines.
						if (i < anIndex.Count - 1) sb.Append("\t"); else sb.Append("\r\n");
					}	
				}
			}
			// Resetting the attributes clears a read-only flag that would make the overwrite fail.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// false overwrites the file; Encoding.Unicode writes UTF-16 little-endian text with a
			// byte order mark.
			StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();			
		}


		/// <summary>
		/// Returns the rows of a group, or null when no group has this StoreID.
		/// </summary>
		public List<StrucCTblStore> Get(int nStoreID)
		{
			if (m_hTblStore.ContainsKey(nStoreID)) return m_hTblStore[nStoreID];
			return null;
		}

		/// <summary>
		/// Groups rows by key. A non-zero key must be new and becomes m_nLastKey; a zero key
		/// borrows m_nLastKey and fails if no group exists yet. Example: keys 5, 0, 0, 9 give group
		/// 5 with three rows and group 9 with one, while keys 5, 5 fail on the second row.
		/// </summary>
		public bool _AddItem(int nStoreID, StrucCTblStore poItem)
		{
			if (nStoreID == 0)
			{
				nStoreID = m_nLastKey;
				if (nStoreID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The borrowed key is written into the row, so the row carries its group's ID.
				poItem.m_nStoreID = nStoreID;
				// m_nLastKey was set earlier in this load, so the group exists and Get does not
				// return null here.
				var table = Get(nStoreID);
				table.Add(poItem);
				return true;
			}
			else
			{
				if (Get(nStoreID) != null)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStoreID:{1} is repeated!", m_strFile, nStoreID));
					return false;
				}

				List<StrucCTblStore> ostrucCTblStroe = new List<StrucCTblStore>();
				ostrucCTblStroe.Add(poItem);
				m_hTblStore.Add(nStoreID, ostrucCTblStroe);
				m_nLastKey = nStoreID;
			}
			return true;
		}
	}
}
