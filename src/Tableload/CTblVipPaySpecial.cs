/*
 * Loads an area-specific tab-separated pay table into lists of StrucCTblVipPaySpecial keyed by ID,
 * and can write it back as text. The area fills the "$area$" slot of m_strFile, so area "land"
 * reads "gamedata/tbdata/table/land/vippay_special". Bytes come either from PreLoadFileBundle's
 * callback or from LoadFromFile's own fetch. LoadFromFile maps header names to positions, fills
 * each record cell by cell and files it through _AddItem. SaveToFile rebuilds the text from the
 * kept header lines, the filed records, the blank-cell positions and any unknown-column cells, so
 * it depends on state left by LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LitJson;
namespace Tableload
{
	public class CTblVipPaySpecial
	{
		/// <summary>
		/// Save target, set only when LoadFromFile fetches the bytes itself; SaveToFile returns
		/// early while it is empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// All lines of the last parse, blank ones included, so index i is line i + 1 of the file.
		/// </summary>
		private System.Collections.Generic.List<System.String> oVecLines;
		/// <summary>
		/// Holds the text built by the last SaveToFile.
		/// </summary>
		public StringBuilder sb;
		public static string m_strFile = "gamedata/tbdata/table/$area$/vippay_special";
		/// <summary>
		/// Last nonzero ID filed; rows whose ID cell is blank or 0 are filed under it.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// ID to records. The first record in a list is the row that carried the ID; the rest
		/// inherited it.
		/// </summary>
		public System.Collections.Generic.Dictionary<System.Int32, System.Collections.Generic.List<StrucCTblVipPaySpecial>> m_hTblVipPaySpecial = new System.Collections.Generic.Dictionary<System.Int32, System.Collections.Generic.List<StrucCTblVipPaySpecial>>();
		/// <summary>
		/// Column position to a known column name or NODEFINE.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, string> anIndex = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// For each record, the positions whose cells were blank and read as 0, so the save can
		/// write them blank rather than "0".
		/// </summary>
		private System.Collections.Generic.Dictionary<StrucCTblVipPaySpecial, List<int>> spaceList = new System.Collections.Generic.Dictionary<StrucCTblVipPaySpecial, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private System.Collections.Generic.Dictionary<StrucCTblVipPaySpecial, string[]> cellList = new System.Collections.Generic.Dictionary<StrucCTblVipPaySpecial, string[]>();
		/// <summary>
		/// The eleven column names this class knows; any other header name is treated as NODEFINE.
		/// </summary>
		public System.Collections.Generic.List<string> keyList = new List<string>()
{"ID","Currency","ChannelNumber","PayID","Price","Type","Diamond","FirstExtraDiamond","ExtraDiamond","ChannelProductName","ProductID"};

		/// <summary>
		/// Bytes not yet parsed; LoadFromFile uses these first if present.
		/// </summary>
		private Byte[] textBytes;
		/// <summary>
		/// Only fetches. The callback receives the unreplaced m_strFile template, and LoadFromFile
		/// must still be called to parse the stored bytes.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{

			var bunleaName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(bunleaName, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});

		}
		/// <summary>
		/// Rebuilds the table from scratch. Line 0 of the text is kept only so it can be written
		/// back; line 1 holds the column names; data starts at line 2. Returns false when no bytes
		/// can be had or a row fails to add. Held bytes are dropped on success and on a failed add.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblVipPaySpecial.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new System.Collections.Generic.List<string>();
			string filename = m_strFile.Replace("$area$", area);


			// The table is fetched here only if no bytes were preloaded; a preloaded run leaves
			// filePath as it was.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
				// With path "out/" and area "land", Substring(9) drops "gamedata/" and the target
				// becomes "out/tbdata/table/land/vippay_special.txt".
				filePath = path + filename.Substring(9) + ".txt";
			}
				
			if (textBytes == null)
				return false;


			Stream stream = new MemoryStream(textBytes);
			StreamReader reader = new StreamReader(stream);

			string strLine = reader.ReadLine();
			oVecLines.Add(strLine);

			// 读取excel中的一行

			while (strLine != null)
			{
				strLine = reader.ReadLine();
				// Blank lines are logged but still kept, so row numbers in later messages match
				// the file. The data-row loop skips a blank row.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

				if (strLine != null)
					oVecLines.Add(strLine);
			}
			reader.Close();

			// Columns are mapped by name, not position, so a reordered sheet still loads. Unknown
			// names become NODEFINE and their cells are kept on load and written back on save.
			string[] strKeys = oVecLines[(int)(1)].Split((char)9);
			// A mismatch in header count is only logged; positions are still mapped one by one.
			if (!(strKeys.Length == keyList.Count))
			{
				LSLog.Log(LSLogTag.Lockstep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint j = 0; j < strKeys.Length; j++)
			{
				string key = strKeys[j];
				if (!keyList.Contains(key))
				{
					LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[j]));
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load, so it holds only this header.
				if (anIndex.ContainsKey((int)j))
				{
					anIndex[(int)j] = key;
					continue;
				}
				anIndex.Add((int)j, key);
			}
			// Each nonblank line from index 2 on becomes one record, even if all its cells are
			// blank.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] tokens = oVecLines[(int)i].Split((char)9);
				StrucCTblVipPaySpecial NewItem = new StrucCTblVipPaySpecial();
				int cnt = 0;
				// Only cells that have a header position are read. Extra trailing cells are
				// dropped, and missing ones keep the record's initial values without being noted
				// as blank.
				for (int cnt_Max = (int)tokens.Length; cnt < cnt_Max; cnt++)
				{
					string strText = tokens[cnt];
					if (cnt > anIndex.Count - 1)
					{
						break;
					}
					string columnName = anIndex[cnt];
					if (columnName != null)
					{
						// Each known name routes its cell to one field: the four text columns take
						// the cell as is, and the seven number columns are parsed as int.
						if (!(columnName == "ID"))
						{
							if (!(columnName == "Currency"))
							{
								if (!(columnName == "ChannelNumber"))
								{
									if (!(columnName == "PayID"))
									{
										if (!(columnName == "Price"))
										{
											if (!(columnName == "Type"))
											{
												if (!(columnName == "Diamond"))
												{
													if (!(columnName == "FirstExtraDiamond"))
													{
														if (!(columnName == "ExtraDiamond"))
														{
															if (!(columnName == "ChannelProductName"))
															{
																if (!(columnName == "ProductID"))
																{
																	if (columnName == "NODEFINE")
																	{
																		// The full token array is kept, and the save picks
																		// each NODEFINE position out of it by index.
																		cellList[NewItem] = tokens;
																	}
																}
																else if (strKeys.Length > cnt)
																{
																	NewItem.m_strProductID = strText;
																}
															}
															else if (strKeys.Length > cnt)
															{
																NewItem.m_strChannelProductName = strText;
															}
														}
														else if (strText.Length > 0)
														{
															// On failure TryParse leaves 0 in the field, so
															// "12a" logs row i + 1 and the record is still filed
															// with 0.
															if (!int.TryParse(strText, out NewItem.m_nExtraDiamond))
															{
																if (!System.String.IsNullOrEmpty(strText))
																	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExtraDiamond");
															}
														}
														else
														{
															// A blank number cell becomes 0, and its position
															// joins this record's spaceList entry, which is
															// created on the first blank.
															NewItem.m_nExtraDiamond = 0;
															List<int> space_column;
															if (spaceList.TryGetValue(NewItem, out space_column))
															{
																space_column.Add(cnt);
															}
															else
															{
																space_column = new List<int>();
																space_column.Add(cnt);
																spaceList.Add(NewItem, space_column);
															}
														}
													}
													else if (strText.Length > 0)
													{
														if (!int.TryParse(strText, out NewItem.m_nFirstExtraDiamond))
														{
															if (!System.String.IsNullOrEmpty(strText))
																LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFirstExtraDiamond");
														}
													}
													else
													{
														NewItem.m_nFirstExtraDiamond = 0;
														List<int> space_column;
														if (spaceList.TryGetValue(NewItem, out space_column))
														{
															space_column.Add(cnt);
														}
														else
														{
															space_column = new List<int>();
															space_column.Add(cnt);
															spaceList.Add(NewItem, space_column);
														}
													}
												}
												else if (strText.Length > 0)
												{
													if (!int.TryParse(strText, out NewItem.m_nDiamond))
													{
														if (!System.String.IsNullOrEmpty(strText))
															LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDiamond");
													}
												}
												else
												{
													NewItem.m_nDiamond = 0;
													List<int> space_column;
													if (spaceList.TryGetValue(NewItem, out space_column))
													{
														space_column.Add(cnt);
													}
													else
													{
														space_column = new List<int>();
														space_column.Add(cnt);
														spaceList.Add(NewItem, space_column);
													}
												}
											}
											else if (strText.Length > 0)
											{
												if (!int.TryParse(strText, out NewItem.m_nType))
												{
													if (!System.String.IsNullOrEmpty(strText))
														LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
												}
											}
											else
											{
												NewItem.m_nType = 0;
												List<int> space_column;
												if (spaceList.TryGetValue(NewItem, out space_column))
												{
													space_column.Add(cnt);
												}
												else
												{
													space_column = new List<int>();
													space_column.Add(cnt);
													spaceList.Add(NewItem, space_column);
												}
											}
										}
										else if (strText.Length > 0)
										{
											// Price is parsed as a whole number, so a cell like
											// "6.99" fails the parse, logs an error and leaves the
											// price 0.
											if (!int.TryParse(strText, out NewItem.m_nPrice))
											{
												if (!System.String.IsNullOrEmpty(strText))
													LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPrice");
											}
										}
										else
										{
											NewItem.m_nPrice = 0;
											List<int> space_column;
											if (spaceList.TryGetValue(NewItem, out space_column))
											{
												space_column.Add(cnt);
											}
											else
											{
												space_column = new List<int>();
												space_column.Add(cnt);
												spaceList.Add(NewItem, space_column);
											}
										}
									}
									else if (strText.Length > 0)
									{
										if (!int.TryParse(strText, out NewItem.m_nPayID))
										{
											if (!System.String.IsNullOrEmpty(strText))
												LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPayID");
										}
									}
									else
									{
										NewItem.m_nPayID = 0;
										List<int> space_column;
										if (spaceList.TryGetValue(NewItem, out space_column))
										{
											space_column.Add(cnt);
										}
										else
										{
											space_column = new List<int>();
											space_column.Add(cnt);
											spaceList.Add(NewItem, space_column);
										}
									}
								}
								else if (strKeys.Length > cnt)
								{
									NewItem.m_strChannelNumber = strText;
								}
							}
							else if (strKeys.Length > cnt)
							{
								NewItem.m_strCurrency = strText;
							}
						}
						else if (strText.Length > 0)
						{
							if (!int.TryParse(strText, out NewItem.m_nID))
							{
								if (!System.String.IsNullOrEmpty(strText))
									LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
							}
						}
						else
						{
							// A blank ID gives 0, which _AddItem turns into the previous row's ID;
							// its position is still noted as blank.
							NewItem.m_nID = 0;
							List<int> space_column;
							if (spaceList.TryGetValue(NewItem, out space_column))
							{
								space_column.Add(cnt);
							}
							else
							{
								space_column = new List<int>();
								space_column.Add(cnt);
								spaceList.Add(NewItem, space_column);
							}
						}
					}
				}
				// Example: a row with ID 101 and then a row with a blank ID land in one list under
				// 101, and the second gets m_nID 101. A later row with ID 101 logs a repeat and
				// ends the load with false.
				if (!_AddItem(NewItem.m_nID, NewItem))
				{
					textBytes = null;
					return false;
				}
			}
			// The line count logged includes the two header lines and any blank lines.
			LSLog.Log(LSLogTag.Lockstep, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;
			return true;
		}

		/// <summary>
		/// Writes one tab-separated line per record, lists in dictionary order and records in list
		/// order.
		/// </summary>
		public void SaveToFile()
		{

			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			// The two header lines are copied verbatim from the last load.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			foreach (var item in m_hTblVipPaySpecial)
			{
				for (int i = 0; i < item.Value.Count; i++)
				{
					var NewItem = item.Value[i];
					List<int> lsIndex;
					bool isSpace = spaceList.TryGetValue(NewItem, out lsIndex);
					for (int c = 0, cc = anIndex.Count; c < cc; c++)
					{
						// Cells noted as blank go out empty, apart from column 0 of a list's first
						// record, which is always written from its field.
						if ((i != 0 || c != 0) && isSpace && lsIndex.Contains(c))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[c])
							{
								case "ID":
									// Only the first record of a list writes its ID. Followers get
									// an empty cell, so a reload files them under the same ID
									// again.
									if (i == 0)
										sb.Append(NewItem.m_nID.ToString());
									else
										sb.Append("");
									break;
								case "Currency":
									sb.Append(NewItem.m_strCurrency.ToString());
									break;
								case "ChannelNumber":
									sb.Append(NewItem.m_strChannelNumber.ToString());
									break;
								case "PayID":
									sb.Append(NewItem.m_nPayID.ToString());
									break;
								case "Price":
									sb.Append(NewItem.m_nPrice.ToString());
									break;
								case "Type":
									sb.Append(NewItem.m_nType.ToString());
									break;
								case "Diamond":
									sb.Append(NewItem.m_nDiamond.ToString());
									break;
								case "FirstExtraDiamond":
									sb.Append(NewItem.m_nFirstExtraDiamond.ToString());
									break;
								case "ExtraDiamond":
									sb.Append(NewItem.m_nExtraDiamond.ToString());
									break;
								case "ChannelProductName":
									sb.Append(NewItem.m_strChannelProductName.ToString());
									break;
								case "ProductID":
									sb.Append(NewItem.m_strProductID.ToString());
									break;
								case "NODEFINE":
									string[] cells;
									// Writes the cell this record had at that position, or nothing
									// when it had no unknown column or its row was too short.
									if (cellList.TryGetValue(NewItem, out cells) && c < cells.Length) sb.Append(cells[c]);
									break;
								default:
									break;
							}
						}
						// A tab goes between cells and CR LF after the last, so every record spans
						// exactly anIndex.Count cells.
						if (c < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
				}
			}
			// Read-only is cleared so the overwrite succeeds; the file is replaced and written as
			// UTF-16 little-endian (Encoding.Unicode).
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		/// <summary>
		/// Gives the stored list itself, so callers see the table's contents and can change them;
		/// returns null when the ID is absent.
		/// </summary>
		public System.Collections.Generic.List<StrucCTblVipPaySpecial> Get(System.Int32 nID)
		{
			if (m_hTblVipPaySpecial.ContainsKey(nID)) return m_hTblVipPaySpecial[nID];
			return null;
		}
		/// <summary>
		/// Adds one record under its key. A key of 0 reuses m_nLastKey and fails if no key came
		/// before. A repeated nonzero key fails the whole load. m_nLastKey is static, so it is
		/// shared across instances; LoadFromFile resets it, so a first row with ID 0 fails the load.
		/// </summary>
		public bool _AddItem(System.Int32 nID, StrucCTblVipPaySpecial poItem)
		{
			if (nID == 0)
			{
				nID = m_nLastKey;
				if (nID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				poItem.m_nID = nID;
				Get(nID).Add(poItem);
				return true;
			}
			else if (Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
				return false;
			}
			else
			{
				List<StrucCTblVipPaySpecial> ls = new System.Collections.Generic.List<StrucCTblVipPaySpecial>();
				ls.Add(poItem);
				m_hTblVipPaySpecial.Add(nID, ls);
				m_nLastKey = nID;
				return true;
			}
		}
	}
}
