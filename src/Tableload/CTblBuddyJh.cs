/*
 * Loads the buddy template table, a tab-separated text whose second line names the columns, into
 * StrucCTblBuddyJh records keyed by BuddyTemplateID, and can write it back as text. The bytes come
 * from an asynchronous bundle preload if one finished before LoadFromFile, and otherwise from
 * LoadTableTxt. Integer columns go through Int32.TryParse, and their empty cells are recorded in
 * spaceList. Text columns are copied as they are, and rows with columns outside keyList keep their
 * split cells in cellList. SaveToFile replays the loaded header lines and column order, so it must
 * follow a LoadFromFile that read from a path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Tableload;

namespace Tableload
{

	/// <summary>
	/// Holds the records, the header lines and the column map of the most recent load; LoadFromFile
	/// resets all of them at its start.
	/// </summary>
	public class CTblBuddyJh
	{
		private string filePath;

		private List<string> oVecLines;
		public StringBuilder sb;

		private byte[] textBytes;

		/// <summary>
		/// The fetched bytes wait in textBytes until LoadFromFile consumes them. The callback gets
		/// m_strFile rather than the resolved path. If LoadFromFile runs before the callback, it
		/// falls back to LoadTableTxt, and the later bytes stay buffered for the next load.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
		{
			string realPath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(realPath, (byte[] bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}

		/// <summary>
		/// Returns false if no bytes are available or a BuddyTemplateID repeats. In the repeat
		/// case, rows parsed before the duplicate remain in m_hTblBuddyJh.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblBuddyJh.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			oVecLines = new List<string>();
			string realPath = m_strFile.Replace("$area$", area);
			// Only this branch sets filePath. A load served from preloaded bytes leaves filePath
			// unchanged (null until a disk read), and SaveToFile then returns early.
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
				// Substring(9) strips "gamedata/": with path "D:/x/", filePath becomes
				// "D:/x/tbdata/table/buddyjh.txt".
				filePath = path + ((realPath.Substring(9)) + ".txt");
			}
			if (textBytes == null)
				return false;
			Stream s = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(s);
			string line;
			// The first line is stored before the loop, so indexes 0 and 1 of oVecLines are the
			// two header lines that SaveToFile copies back unchanged.
			line = sr.ReadLine();
			oVecLines.Add(line);
			while (line != null)
			{
				line = sr.ReadLine();
				// Blank rows are logged and kept in oVecLines, but skipped in parsing.
				if (line != null && string.IsNullOrEmpty(line.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1 );
				if (line != null)
					oVecLines.Add(line);
			}
			sr.Close();


			// The second stored line is the header; its tab-separated names decide what each cell
			// position means.
			string[] keys = oVecLines[1].Split('	');
			// A mismatch only logs, for example a header with 33 names against 32 in keyList.
			// Parsing still goes on by name.
			if (keys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.ConfigLoading,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for (uint j = 0; j < keys.Length; j++)
			{
				string key = keys [j];
				if (!keyList.Contains(key)) {
					LSLog.Log(LSLogTag.ConfigLoading,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[j]));
					// Unknown column names map to "NODEFINE"; parsing keeps their cells and saving
					// writes them back, so that column's data survives a save.
					key = "NODEFINE";
				}

				// anIndex is cleared at the start of each load, so a later file with fewer columns
				// keeps no stale trailing entries from an earlier one.
				if (anIndex.ContainsKey((int)j)) {
					anIndex [(int)j] = key;
				} else {
					anIndex.Add ((int)j, key);
				}
			}

			// Data rows start at index 2; i + 1 in the error logs below is the row's 1-based line
			// number in the file.
			for (uint i = 2; i < oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var columns = oVecLines[(int)i].Split('	');
				StrucCTblBuddyJh item = new StrucCTblBuddyJh();
				int k = 0;
				int max = columns.Length;
				while(k < max)
				{
					string col = columns[k];
					// Cells beyond the header's width are ignored and are lost on save.
					if(k>anIndex.Count-1) {
						k++;
						continue;
					}
					switch(anIndex[k]) {
					// This column supplies the dictionary key. For example, "1001" stores id 1001,
					// while an empty cell stores 0 and records its position. A cell "10a" logs an
					// error and also leaves 0, so it collides with any other row whose key ended
					// up 0.
					case "BuddyTemplateID":
						{
							if(col.Length > 0)
							{
								// When TryParse fails, the field is 0 but the position is not
								// added to spaceList, so SaveToFile writes "0" where the file had
								// unreadable text.
								if(!Int32.TryParse(col, out item.m_nBuddyTemplateID))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyTemplateID");
								}
							}
							else
							{
								// Recording the position lets SaveToFile reproduce an empty cell
								// instead of "0" for this row.
								item.m_nBuddyTemplateID = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					// Same handling as the key column, but a value of 0 here does not affect
					// whether _AddItem accepts the row.
					case "DisplayID":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nDisplayID))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDisplayID");
								}
							}
							else
							{
								item.m_nDisplayID = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "Name":
						{
							// keys.Length > k always holds here, because k is below anIndex.Count,
							// which equals keys.Length.
							if(keys.Length > k)
							{
								item.m_strName = col;
							}
						}
						break;
					// Text columns are stored verbatim, including surrounding spaces. They need no
					// spaceList entry because an empty string saves back as an empty cell.
					case "BuddyZi":
						{
							if(keys.Length > k)
							{
								item.m_strBuddyZi = col;
							}
						}
						break;
					case "BuddyDesc":
						{
							if(keys.Length > k)
							{
								item.m_strBuddyDesc = col;
							}
						}
						break;
					case "Name_Note":
						{
							if(keys.Length > k)
							{
								item.m_strName_Note = col;
							}
						}
						break;
					case "TagDesc":
						{
							if(keys.Length > k)
							{
								item.m_strTagDesc = col;
							}
						}
						break;
					case "JiHuoCondition":
						{
							if(keys.Length > k)
							{
								item.m_strJiHuoCondition = col;
							}
						}
						break;
					case "JumpCondition":
						{
							if(keys.Length > k)
							{
								item.m_strJumpCondition = col;
							}
						}
						break;
					case "ExchangeItem":
						{
							if(keys.Length > k)
							{
								item.m_strExchangeItem = col;
							}
						}
						break;
					// Integer cells take whatever Int32.TryParse accepts, so " 3" or "+3" parse to
					// 3, and SaveToFile then writes "3".
					case "InitStar":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nInitStar))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nInitStar");
								}
							}
							else
							{
								item.m_nInitStar = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					// Values outside the int range, such as "3000000000", fail TryParse, log an
					// error and leave 0.
					case "CardID":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nCardID))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCardID");
								}
							}
							else
							{
								item.m_nCardID = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					// SortID is only stored here; nothing in this class orders rows by it, because
					// saving uses the dictionary's order.
					case "SortID":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nSortID))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSortID");
								}
							}
							else
							{
								item.m_nSortID = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "CampID":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nCampID))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCampID");
								}
							}
							else
							{
								item.m_nCampID = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "BuddyFrag":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nBuddyFrag))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyFrag");
								}
							}
							else
							{
								item.m_nBuddyFrag = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "CardQuality":
						{
							if(keys.Length > k)
							{
								item.m_strCardQuality = col;
							}
						}
						break;
					case "HeadQuality":
						{
							if(keys.Length > k)
							{
								item.m_strHeadQuality = col;
							}
						}
						break;
					case "BuddyGrade":
						{
							if(keys.Length > k)
							{
								item.m_strBuddyGrade = col;
							}
						}
						break;
					case "BuddyGradeVal":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nBuddyGradeVal))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyGradeVal");
								}
							}
							else
							{
								item.m_nBuddyGradeVal = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "BuddyHalfBodyIcon":
						{
							if(keys.Length > k)
							{
								item.m_strBuddyHalfBodyIcon = col;
							}
						}
						break;
					// Like the other integer columns, an empty Sex cell becomes 0 with its
					// position recorded, and a non-numeric one is logged and left at 0.
					case "Sex":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nSex))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSex");
								}
							}
							else
							{
								item.m_nSex = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "MagicItemRatio":
						{
							if(keys.Length > k)
							{
								item.m_strMagicItemRatio = col;
							}
						}
						break;
					case "BaseAttr":
						{
							if(keys.Length > k)
							{
								item.m_strBaseAttr = col;
							}
						}
						break;
					case "AddAttr":
						{
							if(keys.Length > k)
							{
								item.m_strAddAttr = col;
							}
						}
						break;
					case "TalentSkill1st":
						{
							if(keys.Length > k)
							{
								item.m_strTalentSkill1st = col;
							}
						}
						break;
					case "PassiveIDs":
						{
							if(keys.Length > k)
							{
								item.m_strPassiveIDs = col;
							}
						}
						break;
					case "SkillNeedShow":
						{
							if(keys.Length > k)
							{
								item.m_strSkillNeedShow = col;
							}
						}
						break;
					case "EnemyBreakHalfBodyIcon":
						{
							if(keys.Length > k)
							{
								item.m_strEnemyBreakHalfBodyIcon = col;
							}
						}
						break;
					case "BuddyQuality":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nBuddyQuality))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nBuddyQuality");
								}
							}
							else
							{
								item.m_nBuddyQuality = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "UISceneId":
						{
							if(col.Length > 0)
							{
								if(!Int32.TryParse(col, out item.m_nUISceneId))
								{
									if(!String.IsNullOrEmpty(col))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nUISceneId");
								}
							}
							else
							{
								item.m_nUISceneId = 0;
								List<int> lst;
								if(spaceList.TryGetValue(item, out lst))
								{
									lst.Add(k);
								}
								else
								{
									lst = new List<int>();
									lst.Add(k);
									spaceList.Add(item, lst);
								}
							}
						}
						break;
					case "BuddyBrief":
						{
							if(keys.Length > k)
							{
								item.m_strBuddyBrief = col;
							}
						}
						break;
					case "ShieldBreaker":
						{
							if(keys.Length > k)
							{
								item.m_strShieldBreaker = col;
							}
						}
						break;
					// When a row has several unknown columns, each one stores the same array
					// again, so one entry per row results.
					case "NODEFINE":
						{
							cellList[item] = columns;
						}
						break;
					}
					k++;
				}
				// The key is whatever BuddyTemplateID ended up as, including 0 for an empty or
				// unparseable cell.
				if(!_AddItem(item.m_nBuddyTemplateID, item))
				{
					textBytes = null;
				    return false;
				}
			}
			// The reported column count comes from keyList, not from the file's header.
			LSLog.Log(LSLogTag.ConfigLoading,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,oVecLines.Count, keyList.Count));

			// Clearing the buffer makes the next load fetch fresh bytes unless another preload
			// fills it first.
			textBytes = null;
			return true;
		}


 		/// <summary>
 		/// Rebuilds the text from the loaded header lines and the current records, and overwrites
 		/// filePath. Edits made to records in m_hTblBuddyJh are saved. Records added by other code
 		/// have no spaceList or cellList entries, so their integer fields write as numbers and
 		/// their unknown columns write empty.
 		/// </summary>
 		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			// Rows are written in the dictionary's enumeration order, not in the order of the
			// original file, and blank rows from the file are not reproduced.
			foreach (KeyValuePair<int,StrucCTblBuddyJh> item in m_hTblBuddyJh)
			{
				StrucCTblBuddyJh rec = item.Value;

				List<int> lst;
				bool has_space = spaceList.TryGetValue(rec, out lst);

				int j=0,cou=anIndex.Count;
				while(j<cou)
				{
					// Positions recorded as empty integer cells are written as empty text,
					// whatever the field now holds.
					if(has_space && lst.Contains(j))
					{
						sb.Append("");
					}
					else
					{
					switch(anIndex[j]) {
						// Integer fields are written with int.ToString(), so a parsed "007" comes
						// back as "7".
						case "BuddyTemplateID":
						{
							sb.Append(rec.m_nBuddyTemplateID.ToString());
						}
						break;
					case "DisplayID":
						{
							sb.Append(rec.m_nDisplayID.ToString());
						}
						break;
					// Text fields hold exactly what LoadFromFile copied, so they round-trip
					// unchanged.
					case "Name":
						{
							sb.Append(rec.m_strName.ToString());
						}
						break;
					case "BuddyZi":
						{
							sb.Append(rec.m_strBuddyZi.ToString());
						}
						break;
					case "BuddyDesc":
						{
							sb.Append(rec.m_strBuddyDesc.ToString());
						}
						break;
					case "Name_Note":
						{
							sb.Append(rec.m_strName_Note.ToString());
						}
						break;
					case "TagDesc":
						{
							sb.Append(rec.m_strTagDesc.ToString());
						}
						break;
					case "JiHuoCondition":
						{
							sb.Append(rec.m_strJiHuoCondition.ToString());
						}
						break;
					case "JumpCondition":
						{
							sb.Append(rec.m_strJumpCondition.ToString());
						}
						break;
					case "ExchangeItem":
						{
							sb.Append(rec.m_strExchangeItem.ToString());
						}
						break;
					case "InitStar":
						{
							sb.Append(rec.m_nInitStar.ToString());
						}
						break;
					case "CardID":
						{
							sb.Append(rec.m_nCardID.ToString());
						}
						break;
					case "SortID":
						{
							sb.Append(rec.m_nSortID.ToString());
						}
						break;
					case "CampID":
						{
							sb.Append(rec.m_nCampID.ToString());
						}
						break;
					case "BuddyFrag":
						{
							sb.Append(rec.m_nBuddyFrag.ToString());
						}
						break;
					case "CardQuality":
						{
							sb.Append(rec.m_strCardQuality.ToString());
						}
						break;
					case "HeadQuality":
						{
							sb.Append(rec.m_strHeadQuality.ToString());
						}
						break;
					case "BuddyGrade":
						{
							sb.Append(rec.m_strBuddyGrade.ToString());
						}
						break;
					case "BuddyGradeVal":
						{
							sb.Append(rec.m_nBuddyGradeVal.ToString());
						}
						break;
					case "BuddyHalfBodyIcon":
						{
							sb.Append(rec.m_strBuddyHalfBodyIcon.ToString());
						}
						break;
					case "Sex":
						{
							sb.Append(rec.m_nSex.ToString());
						}
						break;
					case "MagicItemRatio":
						{
							sb.Append(rec.m_strMagicItemRatio.ToString());
						}
						break;
					case "BaseAttr":
						{
							sb.Append(rec.m_strBaseAttr.ToString());
						}
						break;
					case "AddAttr":
						{
							sb.Append(rec.m_strAddAttr.ToString());
						}
						break;
					case "TalentSkill1st":
						{
							sb.Append(rec.m_strTalentSkill1st.ToString());
						}
						break;
					case "PassiveIDs":
						{
							sb.Append(rec.m_strPassiveIDs.ToString());
						}
						break;
					case "SkillNeedShow":
						{
							sb.Append(rec.m_strSkillNeedShow.ToString());
						}
						break;
					case "EnemyBreakHalfBodyIcon":
						{
							sb.Append(rec.m_strEnemyBreakHalfBodyIcon.ToString());
						}
						break;
					case "BuddyQuality":
						{
							sb.Append(rec.m_nBuddyQuality.ToString());
						}
						break;
					case "UISceneId":
						{
							sb.Append(rec.m_nUISceneId.ToString());
						}
						break;
					case "BuddyBrief":
						{
							sb.Append(rec.m_strBuddyBrief.ToString());
						}
						break;
					case "ShieldBreaker":
						{
							sb.Append(rec.m_strShieldBreaker.ToString());
						}
						break;
					// The cell is taken by position from the row's original split; a row shorter
					// than this position gets an empty cell.
					case "NODEFINE":
						{
							string[] cells;
							if (cellList.TryGetValue(rec, out cells) && j < cells.Length) sb.Append(cells[j]);
						}
						break;
					}
					}

					// The separator depends on anIndex.Count, so each saved row has as many cells
					// as the loaded header.
					if(j<anIndex.Count-1)
								sb.Append("	");
					else
						sb.Append("\r\n");

					j++;
				}
			}
			// Clears read-only and other attributes so the overwrite can open the file; this
			// is skipped if the file does not exist.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

			// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, whatever
			// encoding the loaded text had.
			var sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}







        /// <summary>
        /// Returns null for an id that was not loaded.
        /// </summary>
        public StrucCTblBuddyJh Get(int nBuddyTemplateID)
		{
			if(m_hTblBuddyJh.ContainsKey(nBuddyTemplateID))
				return m_hTblBuddyJh [nBuddyTemplateID];
			return null;
		}

		/// <summary>
		/// Refuses an id that is already present, logs it and returns false; LoadFromFile aborts on
		/// that false.
		/// </summary>
		public bool _AddItem(int nBuddyTemplateID, StrucCTblBuddyJh poItem)
		{
			if(Get(nBuddyTemplateID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuddyTemplateID {1} repeat", m_strFile, (uint)nBuddyTemplateID));
				return false;
			}	
			m_hTblBuddyJh.Add(nBuddyTemplateID, poItem);
			return true;
		}

		/// <summary>
		/// The loaded records keyed by BuddyTemplateID; other code can read or change it, and
		/// SaveToFile writes what it holds.
		/// </summary>
		public Dictionary<int, StrucCTblBuddyJh> m_hTblBuddyJh = new Dictionary<int, StrucCTblBuddyJh>();



		/// <summary>
		/// Header position to column name, with NODEFINE for names outside keyList; it has as many
		/// entries as the header has cells.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Per record, the positions of integer cells that were empty in the file.
		/// </summary>
		private Dictionary<StrucCTblBuddyJh,List<int>> spaceList = new Dictionary<StrucCTblBuddyJh, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBuddyJh,string[]> cellList = new Dictionary<StrucCTblBuddyJh, string[]>();
		/// <summary>
		/// The column names with parsing cases above; a header name missing from this list is
		/// treated as NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>{"BuddyTemplateID", "DisplayID", "Name", "BuddyZi", "BuddyDesc", "Name_Note", "TagDesc", "JiHuoCondition", "JumpCondition", "ExchangeItem", "InitStar", "CardID", "SortID", "CampID", "BuddyFrag", "CardQuality", "HeadQuality", "BuddyGrade", "BuddyGradeVal", "BuddyHalfBodyIcon", "Sex", "MagicItemRatio", "BaseAttr", "AddAttr", "TalentSkill1st", "PassiveIDs", "SkillNeedShow", "EnemyBreakHalfBodyIcon", "BuddyQuality", "UISceneId", "BuddyBrief", "ShieldBreaker"};
		/// <summary>
		/// Static and shared by all instances; LoadFromFile replaces "$area$" with its area
		/// argument, and the current value does not contain that marker.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/buddyjh";
	}

}
