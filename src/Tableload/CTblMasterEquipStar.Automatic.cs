/*
 * Loads a tab-separated equipment star table from text bytes into a dictionary keyed by the Level
 * column, and can write the table back to a text file. PreLoadFileBundle may fill textBytes ahead
 * of time. LoadFromFile then parses those bytes, or reads the bytes itself when none are waiting,
 * and maps each header cell to a known column name through anIndex. While parsing, it records
 * which integer cells were blank (spaceList) and keeps the full cells of rows that have unknown
 * columns (cellList), so SaveToFile can rebuild each row in the original column order. SaveToFile
 * relies on the state the last LoadFromFile left, including filePath and the first two lines.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
	public class CTblMasterEquipStar
	{
		/// <summary>
		/// Set only when LoadFromFile reads the bytes itself. After a load from preloaded bytes it
		/// keeps its previous value, which may be null, and SaveToFile then returns without
		/// writing.
		/// </summary>
		string			filePath;
		/// <summary>
		/// All lines of the last loaded text. Index 0 is written back verbatim, index 1 holds the
		/// tab-separated column names, and data rows start at index 2.
		/// </summary>
		List<string>		oVecLines;
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed. LoadFromFile sets this to null after parsing, whether it
		/// succeeds or hits a duplicate key, so each preload feeds at most one load.
		/// </summary>
		byte[] textBytes;
		/// <summary>
		/// Starts an asynchronous load and stores the received bytes in textBytes. LoadFromFile
		/// must be called after the callback fires to use them. The callback receives m_strFile,
		/// not the area-substituted name.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null) {
			string file = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				textBytes = bytes; 
				if (callback!=null) callback(m_strFile);
			});
		}
		/// <summary>
		/// Rebuilds all lookup state from scratch, then parses rows into m_hTblMasterEquipStar.
		/// Returns false when no bytes can be obtained or when two rows share a Level. In the
		/// second case, rows added before the duplicate stay in the dictionary.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblMasterEquipStar.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			
			oVecLines = new List<string>();
			// m_strFile holds no "$area$" placeholder, so here file equals m_strFile whatever area
			// is passed.
			string file = m_strFile.Replace("$area$", area);
			if (textBytes == null)
			{
			textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
			// Substring(9) drops the leading "gamedata/", which is 9 characters. Example: path
			// "D:/data/" gives "D:/data/tbdata/table/masterequipstar.txt".
			filePath = path + file.Substring (9)+".txt";
			}
			if (textBytes == null) return false;

			Stream sm = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(sm);
			string ln = sr.ReadLine();
			// The first line is stored before the loop; later lines are stored only while ReadLine
			// returns non-null.
			oVecLines.Add(ln);
			while (ln != null)
			{
				ln = sr.ReadLine();
				// A blank line is logged with its 1-based row number (the count before adding,
				// plus one) but is still kept; the row loop below skips it.
				if (ln != null && string.IsNullOrEmpty(ln.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (ln != null) oVecLines.Add(ln);
			}
			sr.Close ();
			string[] keys = oVecLines[1].Split ('\t');
			if(keys.Length!=keyList.Count)
			{
				LSLog.Log (LSLogTag.Common,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
			}
			for(uint i=0;i<keys.Length;i++)
			{
				string key = keys [i];
				if (!keyList.Contains (key))
				{
					LSLog.Log (LSLogTag.Common,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile,keys[i]));
					// Columns whose names are not in keyList become "NODEFINE". Their cells are kept
					// on load and written back on save.
					key = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}
			
			// Data starts at index 2, after the first line and the header.
			for (uint n = 2; n < oVecLines.Count; n++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)n].Trim()))
				    continue;
				string[] vec = oVecLines[(int)n].Split('\t');
				StrucCTblMasterEquipStar loLine = new StrucCTblMasterEquipStar();
				int i = 0, nCol = vec.Length;
				while (i < nCol)
				{
					string val = vec[i];
					// Cells beyond the header's column count are ignored.
					if (i > anIndex.Count - 1) { i++; continue; }
					switch (anIndex[i])
					{
						case "Level":
							// Integer columns: a non-empty cell is parsed, and if parsing fails
							// TryParse leaves 0 and an error is logged. An empty cell also gives
							// 0, but its column index is recorded in spaceList for this row so
							// SaveToFile writes an empty cell instead of "0". Every integer column
							// below follows the same pattern.
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nLevel))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nLevel" );
								}
							}
							else
							{
								loLine.m_nLevel = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Quality":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nQuality))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nQuality" );
								}
							}
							else
							{
								loLine.m_nQuality = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Star":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nStar))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nStar" );
								}
							}
							else
							{
								loLine.m_nStar = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Exp":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nExp))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nExp" );
								}
							}
							else
							{
								loLine.m_nExp = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "NeedPlayerLevel":
							if (val.Length>0)
							{
								if (!Int32.TryParse(val, out loLine.m_nNeedPlayerLevel))
								{
									if (!string.IsNullOrEmpty(val)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, n + 1, "nNeedPlayerLevel" );
								}
							}
							else
							{
								loLine.m_nNeedPlayerLevel = 0;
								List<int> hash;
								if (spaceList.TryGetValue(loLine,out hash))
								{
									hash.Add(i);
								}
								else
								{
									hash = new List<int>();
									hash.Add(i);
									spaceList.Add(loLine,hash);
								}
							}
							break;
						case "Slot1BaseAttr":
							// String columns take the cell text as it is, including an empty
							// string.
							if(keys.Length > i)
							{
								loLine.m_strSlot1BaseAttr = val;
							}
							break;
						case "Slot1PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot1PercentAttr = val;
							}
							break;
						case "Slot2BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot2BaseAttr = val;
							}
							break;
						case "Slot2PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot2PercentAttr = val;
							}
							break;
						case "Slot3BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot3BaseAttr = val;
							}
							break;
						case "Slot3PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot3PercentAttr = val;
							}
							break;
						case "Slot4BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot4BaseAttr = val;
							}
							break;
						case "Slot4PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot4PercentAttr = val;
							}
							break;
						case "Slot5BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot5BaseAttr = val;
							}
							break;
						case "Slot5PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot5PercentAttr = val;
							}
							break;
						case "Slot6BaseAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot6BaseAttr = val;
							}
							break;
						case "Slot6PercentAttr":
							if(keys.Length > i)
							{
								loLine.m_strSlot6PercentAttr = val;
							}
							break;
					  case "NODEFINE":
							// The whole split row is stored, not only this cell. SaveToFile picks
							// cells[i] by column position, so one entry serves every unknown
							// column in the row.
							cellList[loLine] = vec;
							break;
					}
					i++;
				}
				// Rows are keyed by Level, and a blank Level cell gives key 0. A repeated key
				// stops the load and discards the pending bytes.
				if (!_AddItem(loLine.m_nLevel, loLine))
				{
					textBytes = null;
					return false;
				}
			}

			// The reported line count includes the first line and the header.
			LSLog.Log(LSLogTag.Common,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Writes the loaded rows back in the column order of the last loaded header. Does nothing
		/// when filePath is null or empty, and needs a prior LoadFromFile for oVecLines and
		/// anIndex.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			// The first line and the header are copied verbatim, each followed by
			// Environment.NewLine, while data rows end with "\r\n".
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			// Rows are written in the dictionary's enumeration order, one line each.
			foreach (KeyValuePair<int,StrucCTblMasterEquipStar> kv in m_hTblMasterEquipStar)
			{
				StrucCTblMasterEquipStar loLine = kv.Value;
				List<int> hash;
				bool isSpace = spaceList.TryGetValue(loLine,out hash);
				for (int i = 0, nAll= anIndex.Count; i < nAll; i++)
				{
					// Cells recorded as blank on load are written empty, so the file's blanks stay
					// distinct from a written 0.
					if (isSpace && hash.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
							case "Level":
								sb.Append(loLine.m_nLevel.ToString());
								break; 
							case "Quality":
								sb.Append(loLine.m_nQuality.ToString());
								break; 
							case "Star":
								sb.Append(loLine.m_nStar.ToString());
								break; 
							case "Exp":
								sb.Append(loLine.m_nExp.ToString());
								break; 
							case "NeedPlayerLevel":
								sb.Append(loLine.m_nNeedPlayerLevel.ToString());
								break; 
							case "Slot1BaseAttr":
								sb.Append(loLine.m_strSlot1BaseAttr.ToString());
								break;
							case "Slot1PercentAttr":
								sb.Append(loLine.m_strSlot1PercentAttr.ToString());
								break;
							case "Slot2BaseAttr":
								sb.Append(loLine.m_strSlot2BaseAttr.ToString());
								break;
							case "Slot2PercentAttr":
								sb.Append(loLine.m_strSlot2PercentAttr.ToString());
								break;
							case "Slot3BaseAttr":
								sb.Append(loLine.m_strSlot3BaseAttr.ToString());
								break;
							case "Slot3PercentAttr":
								sb.Append(loLine.m_strSlot3PercentAttr.ToString());
								break;
							case "Slot4BaseAttr":
								sb.Append(loLine.m_strSlot4BaseAttr.ToString());
								break;
							case "Slot4PercentAttr":
								sb.Append(loLine.m_strSlot4PercentAttr.ToString());
								break;
							case "Slot5BaseAttr":
								sb.Append(loLine.m_strSlot5BaseAttr.ToString());
								break;
							case "Slot5PercentAttr":
								sb.Append(loLine.m_strSlot5PercentAttr.ToString());
								break;
							case "Slot6BaseAttr":
								sb.Append(loLine.m_strSlot6BaseAttr.ToString());
								break;
							case "Slot6PercentAttr":
								sb.Append(loLine.m_strSlot6PercentAttr.ToString());
								break;
						  case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(loLine, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
						}
					}
					// Tabs separate columns and the last column ends the row. Example: with 17
					// columns, indices 0 to 15 are followed by a tab and index 16 by "\r\n".
					if (i < anIndex.Count - 1) sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// This clears a read-only flag so the overwrite does not fail; it is skipped when the
			// file does not exist.
			if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath,FileAttributes.Normal);
			// Passing false overwrites the file rather than appending; Encoding.Unicode writes
			// UTF-16 little-endian.
			System.IO.StreamWriter outStream = new System.IO.StreamWriter(filePath,false,System.Text.Encoding.Unicode);
			outStream.Write(sb);
			outStream.Close();
			outStream.Dispose();
		}
		/// <summary>
		/// Returns the row for a Level, or null when there is none.
		/// </summary>
		public StrucCTblMasterEquipStar Get(int nLevel)
		{
			if(m_hTblMasterEquipStar.ContainsKey(nLevel))
				return m_hTblMasterEquipStar[nLevel];
			return null;
		}
		/// <summary>
		/// Adds a row under its key only if none exists; on a repeat it logs and returns false,
		/// which LoadFromFile treats as a failed load.
		/// </summary>
		public bool _AddItem(int nLevel, StrucCTblMasterEquipStar poItem)
		{
			if (Get(nLevel) != null) 
			{
			     LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}
			m_hTblMasterEquipStar.Add(nLevel, poItem);
			return true;
		}
		
		/// <summary>
		/// Parsed rows keyed by Level, filled through _AddItem during LoadFromFile.
		/// </summary>
		public Dictionary<int, StrucCTblMasterEquipStar> m_hTblMasterEquipStar = new Dictionary<int, StrucCTblMasterEquipStar>();

		/// <summary>
		/// Maps column position to column name, or to NODEFINE for names outside keyList. It is
		/// rebuilt from the header on each load and drives both parsing and saving.
		/// </summary>
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// For each row object, the column positions whose integer cells were empty in the file.
		/// </summary>
		private Dictionary<StrucCTblMasterEquipStar,List<int>> spaceList = new Dictionary<StrucCTblMasterEquipStar,List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblMasterEquipStar, string[]> cellList = new Dictionary<StrucCTblMasterEquipStar, string[]>();
		/// <summary>
		/// Column names this class parses into fields; header names outside this list map to
		/// NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){"Level","Quality","Star","Exp","NeedPlayerLevel","Slot1BaseAttr","Slot1PercentAttr","Slot2BaseAttr","Slot2PercentAttr","Slot3BaseAttr","Slot3PercentAttr","Slot4BaseAttr","Slot4PercentAttr","Slot5BaseAttr","Slot5PercentAttr","Slot6BaseAttr","Slot6PercentAttr",};
		public static string m_strFile = "gamedata/tbdata/table/masterequipstar";
    }
}
