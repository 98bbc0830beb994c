/*
 * Loads a tab-separated text table into a dictionary of rows keyed by the Id column, and can write
 * that dictionary back in the same text layout. PreLoadFileBundle may fetch the bytes first;
 * otherwise LoadFromFile reads them itself. LoadFromFile then maps header names to column
 * positions in anIndex, parses each data row into a StrucCTblComboScoreRatio and adds it through
 * _AddItem. While parsing it records which cells were blank (spaceList) and keeps the raw cells of
 * rows that have unknown columns (cellList), so SaveToFile can reproduce blanks and unknown cells
 * instead of writing zeros.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
	public class CTblComboScoreRatio
	{
		/// <summary>
		/// Rows keyed by Id; filled by LoadFromFile through _AddItem and cleared at the start of
		/// each load.
		/// </summary>
		public Dictionary<int, StrucCTblComboScoreRatio> m_hTblComboScoreRatio = new Dictionary<int, StrucCTblComboScoreRatio>();
		/// <summary>
		/// Column position to header name, or NODEFINE for a name not in keyList; rebuilt from the
		/// header line on each load and used by SaveToFile to decide what each column holds.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row object, the column positions whose cell was empty in the file; the parsed
		/// field is 0 there, and SaveToFile writes an empty cell instead of 0.
		/// </summary>
		private Dictionary<StrucCTblComboScoreRatio, List<int>> spaceList = new Dictionary<StrucCTblComboScoreRatio, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblComboScoreRatio, string[]> cellList = new Dictionary<StrucCTblComboScoreRatio, string[]>();

		/// <summary>
		/// Bundle path of the table; LoadFromFile derives the on-disk save path from it.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/comboScoreRatio";

		public List<string> keyList = new List<string>(){"Id", "ComboNum", "Ratio"};

		private string filePath;

		/// <summary>
		/// Every line read from the text, including the first two, which SaveToFile copies back
		/// unchanged.
		/// </summary>
		private List<string> oVecLines;

		public System.Text.StringBuilder sb;

		#region [Config] tableSameFileRunBundleMode
		/// <summary>
		/// Bytes fetched by PreLoadFileBundle and consumed by the next LoadFromFile, which sets it
		/// back to null on success or on a duplicate key.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// Starts an asynchronous bundle load, stores its bytes in textBytes, then calls callback
		/// with m_strFile; LoadFromFile must run after the callback to parse them. On that route
		/// LoadFromFile does not set filePath, so SaveToFile uses the path from an earlier direct
		/// load, or writes nothing if there was none.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			// Replace substitutes area for an $area$ placeholder; m_strFile contains none, so the
			// path stays unchanged.
			string bundlePath = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null)
				{
					callback(m_strFile);
				}
			});
		}
		#endregion

		/// <summary>
		/// Returns false when no bytes could be obtained or when two rows share an Id; in the
		/// duplicate case the rows before it stay in m_hTblComboScoreRatio. Earlier content of all
		/// four dictionaries is discarded first.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblComboScoreRatio.Clear();
			spaceList.Clear();
			cellList.Clear();
			anIndex.Clear();
			
			oVecLines = new List<string>();
			string strBundle = m_strFile.Replace("$area$", area);
			
			// Reads the text directly only when no preloaded bytes are waiting.
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strBundle);
				// Substring(9) drops the first nine characters, the "gamedata/" prefix, so with an
				// empty path the save target is "tbdata/table/comboScoreRatio.txt".
				filePath = path + strBundle.Substring(9) + ".txt";
			}
			if(textBytes == null)
			{
				return false;
			}

			Stream fs = new MemoryStream(textBytes);
			
			StreamReader sr = new StreamReader(fs);
	
			// The first line is stored before the loop so oVecLines[0] exists; later
			// whitespace-only lines are logged with their 1-based row number but still kept.
			string sLine = sr.ReadLine();
			oVecLines.Add(sLine);
			while(sLine != null)
			{
				sLine = sr.ReadLine();
				if(sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if(sLine != null)
					oVecLines.Add(sLine);
			}
			sr.Close();
			
			// Columns are matched by header name, not position, so reordering columns in the file
			// needs no code change; unknown names become NODEFINE and their cells are kept for the save.
			string[] keyArrStr = oVecLines[1].Split('\t');
			// Only a log message; loading continues with whatever columns the header has.
			if(keyArrStr.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < keyArrStr.Length; i++)
			{
				string strkey = keyArrStr[i];
				if (! keyList.Contains(strkey))
				{
					LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyArrStr[i]));
					strkey = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = strkey;
				}
				else
				{
					anIndex.Add((int)i, strkey);
				}
			}

			for (uint line = 2; line < oVecLines.Count; line++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int) line].Trim()))
				    continue;
				// Cells past the last header column are ignored; a row with fewer cells leaves the
				// missing fields as the new item has them.
				string[] arsStr = oVecLines[(int) line].Split('\t');
				StrucCTblComboScoreRatio item = new StrucCTblComboScoreRatio();

				int col = 0;
				int classLen = arsStr.Length;
				while (col < classLen)
				{
					string colStr = arsStr[col];

					if (col > anIndex.Count - 1)
					{
						col++;
						continue;
					}

					switch (anIndex[col])
					{
						case "Id":
							if (colStr.Length > 0)
							{
								// Text that is not an integer leaves the field at 0 and logs an
								// error, e.g. "12a"; the cell is not recorded as blank, so a save
								// writes "0".
								if(!Int32.TryParse(colStr, out item.m_nId))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nId");
								}
							}
							else
							{
								// A blank Id becomes key 0, so a second row with a blank Id fails
								// as a duplicate.
								item.m_nId = 0;
								List<int> spaceIndex = null;
								if (spaceList.TryGetValue(item, out spaceIndex))
								{
									spaceIndex.Add(col);
								}
								else
								{
									spaceIndex = new List<int>();
									spaceIndex.Add(col);
									spaceList.Add(item, spaceIndex);
								}
							}

							break;
						case "ComboNum":
							if (colStr.Length > 0)
							{
								if(!Int32.TryParse(colStr, out item.m_nComboNum))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nComboNum");
								}
							}
							else
							{
								// Example: row "5\t\t30" parses to Id 5, ComboNum 0, Ratio 30 with
								// column 1 recorded, and saves back as "5\t\t30" rather than
								// "5\t0\t30".
								item.m_nComboNum = 0;
								List<int> spaceIndex = null;
								if (spaceList.TryGetValue(item, out spaceIndex))
								{
									spaceIndex.Add(col);
								}
								else
								{
									spaceIndex = new List<int>();
									spaceIndex.Add(col);
									spaceList.Add(item, spaceIndex);
								}
							}

							break;
						case "Ratio":
							if (colStr.Length > 0)
							{
								if(!Int32.TryParse(colStr, out item.m_nRatio))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nRatio");
								}
							}
							else
							{
								item.m_nRatio = 0;
								List<int> spaceIndex = null;
								if (spaceList.TryGetValue(item, out spaceIndex))
								{
									spaceIndex.Add(col);
								}
								else
								{
									spaceIndex = new List<int>();
									spaceIndex.Add(col);
									spaceList.Add(item, spaceIndex);
								}
							}

							break;
						case "NODEFINE":
							// The whole cell array of the row is kept, so SaveToFile can take each
							// NODEFINE column's cell from it by position.
							cellList[item] = arsStr;
							break;
						default:
							break;
					}
					col++;
					
				}
				// A repeated Id ends the load; textBytes is cleared so the next call reads again.
				if(! _AddItem(item.m_nId,item)) 
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			#region [Config] tableSameFileRunBundleMode
			// Cleared so a later LoadFromFile reads fresh bytes instead of reusing these.
			textBytes = null;
			#endregion
			return true;
		}
		
		/// <summary>
		/// Writes the two header lines and then one line per row to filePath as UTF-16 text,
		/// replacing the file after clearing attributes such as read-only. Each row gets exactly
		/// anIndex.Count tab-separated cells ending in "\r\n": fields via ToString, blank cells
		/// empty, NODEFINE cells from the stored row.
		/// </summary>
		public void SaveToFile()
		{
			// Nothing is written when filePath was never set or is empty.
			if(string.IsNullOrEmpty(filePath))
				return;
			
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (var pair in m_hTblComboScoreRatio)
			{
				StrucCTblComboScoreRatio item = pair.Value;
				
				List<int> spaceIndex = null;
				bool aIsSpace = spaceList.TryGetValue(item, out spaceIndex);
				for (int col = 0, len = anIndex.Count; col < len; col++)
				{
					if (aIsSpace && spaceIndex.Contains(col))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[col])
						{
							case "Id":
								sb.Append(item.m_nId.ToString());
								break;
							case "ComboNum":
								sb.Append(item.m_nComboNum.ToString());
								break;
							case "Ratio":
								sb.Append(item.m_nRatio.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								// A row with no stored cells, or too few of them, gets an empty
								// cell here.
								if (cellList.TryGetValue(item, out cells) && col < cells.Length) sb.Append(cells[col]);
								break;
							default:
								break;
						}
					}
					if (col < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			if (File.Exists(filePath)) File.SetAttributes (filePath, FileAttributes.Normal);
			StreamWriter fs = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			fs.Write(sb);
			fs.Close();
			fs.Dispose();
		}
		/// <summary>
		/// Returns null for an Id that is not in the table.
		/// </summary>
		public StrucCTblComboScoreRatio Get(int nId)
		{
			if(m_hTblComboScoreRatio.ContainsKey(nId))
				return m_hTblComboScoreRatio[nId];
			else
				return null;
		}
		/// <summary>
		/// Refuses a second row with the same key and logs it; the key is printed as uint, so -1
		/// appears as 4294967295.
		/// </summary>
		public bool _AddItem(int nId, StrucCTblComboScoreRatio poItem)
		{
			if(Get(nId) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
				return false;
			}
			m_hTblComboScoreRatio.Add(nId, poItem);
			return true;
		}
	}
}
