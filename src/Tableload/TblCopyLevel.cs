/*
 * Loads a two-column tab-separated table into a dictionary keyed by the Level column and can save
 * it back in the same text layout. LoadFromFile takes bytes preloaded by PreLoadFileBundle or
 * reads them directly, maps header names to positions, parses each data row into a
 * StrucCTblCopyLevel and adds it with _AddItem, which rejects repeated levels. Blank cells and the
 * cells of unknown columns are recorded during the load so SaveToFile can reproduce them.
 * StrucCTblCopyLevel also serializes its two ints in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCopyLevel
	{
		public StrucCTblCopyLevel()
		{
			m_nLevel = 0;
			m_nAILevel = 0;
		}

		/// <summary>
		/// Reads Level then AILevel, the same order Serialize writes them.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nLevel = br.ReadInt32();
			m_nAILevel = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nLevel);
			bw.Write(m_nAILevel);
		}
		public int m_nLevel;
		public int m_nAILevel;
	}

	public class CTblCopyLevel
	{
		/// <summary>
		/// Rows keyed by Level; cleared at the start of each load.
		/// </summary>
		public Dictionary<int, StrucCTblCopyLevel> m_hTblCopyLevel = new Dictionary<int, StrucCTblCopyLevel>();
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Row object to the positions of its empty cells, whose fields were set to 0; SaveToFile
		/// writes those cells empty.
		/// </summary>
		private Dictionary<StrucCTblCopyLevel, List<int>> spaceList = new Dictionary<StrucCTblCopyLevel, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblCopyLevel, string[]> cellList = new Dictionary<StrucCTblCopyLevel, string[]>();

		public static string m_strFile = "gamedata/tbdata/table/copyLevel";

		/// <summary>
		/// Header names the loader recognises; any other header column is read as NODEFINE and
		/// its cells are kept and written back on save.
		/// </summary>
		public List<string> keyList = new List<string>(){"Level", "AILevel"};

		private string filePath;

		private List<string> oVecLines;

		public System.Text.StringBuilder sb;

		#region [Config] tableSameFileRunBundleMode
		/// <summary>
		/// Set by PreLoadFileBundle's callback or by LoadFromFile itself; LoadFromFile sets it back
		/// to null when it finishes or hits a duplicate level, so each preload serves one load.
		/// </summary>
		private byte[] textBytes;

		/// <summary>
		/// The bytes arrive later through the callback; calling LoadFromFile before that makes it
		/// read the file itself. On the preloaded route filePath is not set.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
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

		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblCopyLevel.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			
			oVecLines = new List<string>();
			string strBundle = m_strFile.Replace("$area$", area);
			
			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strBundle);
				// Save path is path plus the bundle path without its first nine characters plus
				// ".txt", e.g. "tbdata/table/copyLevel.txt" for an empty path.
				filePath = path + strBundle.Substring(9) + ".txt";
			}
			if(textBytes == null)
			{
				return false;
			}

			Stream fs = new MemoryStream(textBytes);
			
			StreamReader sr = new StreamReader(fs);
	
			string sLine = sr.ReadLine();
			oVecLines.Add(sLine);
			// Whitespace-only rows are logged and kept, but skipped when parsing.
			while(sLine != null)
			{
				sLine = sr.ReadLine();
				if(sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if(sLine != null)
					oVecLines.Add(sLine);
			}
			sr.Close();
			
			string[] keyArrStr = oVecLines[1].Split('\t');
			if(keyArrStr.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < keyArrStr.Length; i++)
			{
				string strkey = keyArrStr[i];
				// A header name not in keyList is stored as NODEFINE; its cells are neither parsed
				// nor dropped.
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
				// Whitespace-only rows are skipped here and are therefore absent from a later
				// save.
				if (string.IsNullOrEmpty(oVecLines[(int) line].Trim()))
				    continue;
				string[] arsStr = oVecLines[(int) line].Split('\t');
				StrucCTblCopyLevel item = new StrucCTblCopyLevel();

				int col = 0;
				int classLen = arsStr.Length;
				while (col < classLen)
				{
					string colStr = arsStr[col];

					// Cells beyond the header's column count are ignored.
					if (col > anIndex.Count - 1)
					{
						col++;
						continue;
					}

					switch (anIndex[col])
					{
						case "Level":
							if (colStr.Length > 0)
							{
								// Non-integer text leaves 0 with an error log and is not marked
								// blank, so a save writes "0" for it.
								if(!Int32.TryParse(colStr, out item.m_nLevel))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nLevel");
								}
							}
							else
							{
								// Example: a row with an empty Level cell and AILevel 4 gets key
								// 0; a second such row fails as a duplicate.
								item.m_nLevel = 0;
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
						case "AILevel":
							if (colStr.Length > 0)
							{
								if(!Int32.TryParse(colStr, out item.m_nAILevel))
								{
									if (!String.IsNullOrEmpty(colStr))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, line+1, "nAILevel");
								}
							}
							else
							{
								// Example: row "10\t" gives Level 10, AILevel 0 with column 1
								// recorded; the save writes "10\t" again rather than "10\t0".
								item.m_nAILevel = 0;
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
							cellList[item] = arsStr;
							break;
						default:
							break;
					}
					col++;
					
				}
				// The row is keyed by its Level field, which is 0 if the cell was blank.
				if(! _AddItem(item.m_nLevel,item)) 
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			#region [Config] tableSameFileRunBundleMode
			textBytes = null;
			#endregion
			return true;
		}
		
		/// <summary>
		/// Writes to filePath as UTF-16, clearing file attributes first so a read-only file can be
		/// overwritten; each row gets anIndex.Count tab-separated cells and a "\r\n" ending, in
		/// dictionary enumeration order.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;
			
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (var pair in m_hTblCopyLevel)
			{
				StrucCTblCopyLevel item = pair.Value;
				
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
							case "Level":
								sb.Append(item.m_nLevel.ToString());
								break;
							case "AILevel":
								sb.Append(item.m_nAILevel.ToString());
								break;
							case "NODEFINE":
								string[] cells;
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
		/// Returns null when the level is absent.
		/// </summary>
		public StrucCTblCopyLevel Get(int nLevel)
		{
			if(m_hTblCopyLevel.ContainsKey(nLevel))
				return m_hTblCopyLevel[nLevel];
			else
				return null;
		}
		/// <summary>
		/// Rejects a level already present and logs it, printing the level cast to uint.
		/// </summary>
		public bool _AddItem(int nLevel, StrucCTblCopyLevel poItem)
		{
			if(Get(nLevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}
			m_hTblCopyLevel.Add(nLevel, poItem);
			return true;
		}
	}	// class CTblCopyLevel
}	// namespace
