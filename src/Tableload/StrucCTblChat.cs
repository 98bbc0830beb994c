/*
 * Loads the chat channel table from tab-separated text into m_hTblChat, keyed by channel ID, and
 * can write that table back to disk. StrucCTblChat holds one row and can also read and write
 * itself in binary form. CTblChat gets its bytes in one of two ways: from PreLoadFileBundle, or by
 * reading the file itself in LoadFromFile. LoadFromFile then maps each header column to a field,
 * parses each data row and adds it through _AddItem, which rejects repeated IDs. Empty cells and
 * unknown columns are recorded per row, and SaveToFile uses the state left by the last
 * LoadFromFile to rebuild the text.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;
using System.ComponentModel;











namespace Tableload
{
    /// <summary>
	/// A chat channel
    /// </summary>
    [Serializable]
	public class StrucCTblChat
	{
		/// <summary>
		/// Starts every field at zero or an empty string, which is the value a row keeps for any
		/// column the text file lacks.
		/// </summary>
		public StrucCTblChat()
		{
	
			m_nChannelID= 0;
			m_strDesc = "";
			m_nMaxChar= 0;
			m_nVoiceLength= 0;
			m_nCD= 0;
		}
			
	
		public int m_nChannelID;
		public string m_strDesc;
		public int m_nMaxChar;
		/// <summary>
		/// the max voice lenght
		/// </summary>
		public int m_nVoiceLength;
		/// <summary>
		/// world chat CD
		/// </summary>
		public int m_nCD;


		/// <summary>
		/// Reads fields in the same order that Serialize writes them, so changing only one of the
		/// two orders makes the binary data misread.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nChannelID = br.ReadInt32();
			m_strDesc = GameData.DataUtil.ReadString(br);
			m_nMaxChar = br.ReadInt32();
			m_nVoiceLength = br.ReadInt32();
			m_nCD = br.ReadInt32();
		}
		
		/// <summary>
		/// serialize current class instance object
		/// </summary>
		/// <param name="bw">the instance of BinaryWriter </param>
		public void Serialize(BinaryWriter bw)
		{
			// This order must stay in step with Deserialize.
			bw.Write(m_nChannelID);
			GameData.DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nMaxChar);
			bw.Write(m_nVoiceLength);
			bw.Write(m_nCD);
		}					
		
	}

	/// <summary>
	/// Owns the loaded rows plus the per-load layout state (oVecLines, anIndex, spaceList,
	/// cellList) that SaveToFile needs to reproduce the file.
	/// </summary>
	public class CTblChat
	{
		/// <summary>
		/// all the instance of the Tableload.StrucCTblChat
		/// </summary>
		public Dictionary<int, StrucCTblChat> m_hTblChat = new Dictionary<int, StrucCTblChat>();
		
		/// <summary>
		/// Keeps the fetched bytes in textBytes, so the next LoadFromFile parses them instead of
		/// reading the text file. The path argument is not used here, and the callback receives
		/// m_strFile before any $area$ replacement.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
		/// <summary>
		/// Returns false when no bytes are found or when a channel ID repeats. In the repeat case,
		/// the rows added before the repeat stay in m_hTblChat.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Clearing all per-load state first stops rows, column maps or empty-cell records from
			// an earlier load leaking into this one.
			m_hTblChat.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			var file = m_strFile.Replace("$area$", area);

			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading "gamedata/", so with an empty path the result is
				// "tbdata/table/chat.txt". Bytes from PreLoadFileBundle skip this step, so
				// filePath stays as an earlier load set it.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;

			System.IO.Stream stream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader sr = new System.IO.StreamReader(stream);
			// The first line is stored even when it is null. A file with fewer than two lines
			// makes the oVecLines[1] lookup below throw.
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// A blank line is logged with its 1-based row number but still stored, so the row
				// numbers in later messages match the file. The row loop skips blank lines.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null)
					oVecLines.Add(strLine);	
			}
			sr.Close();
			//init column layout!!
			string[] szKeys = oVecLines[1].Split('\t');
			// Row 1 holds the column keys, while row 0 is never parsed and is only echoed by
			// SaveToFile. A count mismatch only logs, because columns are matched by name below.
			if (szKeys.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.LogConfig, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0; i < szKeys.Length; ++i)
			{
				string notCheckKey = szKeys[i];
				if (!keyList.Contains(notCheckKey))
				{
					LSLog.Log(LSLogTag.LogConfig, 
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, szKeys[i]));
					// Unknown header columns are mapped to NODEFINE, so their cells are kept on
					// load and written back on save.
					notCheckKey = "NODEFINE";
				}
				// anIndex is cleared at the start of each load.
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = notCheckKey;//container will not change.
				}
				else
				{
					anIndex.Add((int)i, notCheckKey);
				}	
			}
			// Data starts at row 2. For example, with header ChannelID, Desc, MaxChar,
			// VoiceLength, CD, the row "3\tWorld\t\t10\t5" gives ID 3, Desc "World", VoiceLength
			// 10 and CD 5. MaxChar becomes 0, and column 2 is recorded in spaceList.
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var strLines = oVecLines[(int)i].Split('\t');
				StrucCTblChat poItem = new StrucCTblChat();
			
				for (int column = 0; column < strLines.Length; ++column)
				{
					string szItem = strLines[column];
					// Cells past the last header column are dropped, so SaveToFile does not write
					// them back.
					if (column > anIndex.Count - 1)
						continue;	//excel data and code is not match!! expired code!!
					switch (anIndex[column])
					{
	
						case "ChannelID":
							// An empty cell stores 0 and records its column under this item in
							// spaceList, so the save writes an empty cell instead of 0. A cell
							// that fails to parse is logged, and TryParse leaves 0.
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nChannelID))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nChannelID");
								}
							}
							else
							{
								poItem.m_nChannelID = default(int);
								List<int> columns;
								if (spaceList.TryGetValue(poItem, out columns))
								{
									columns.Add(column);
								}
								else
								{
									columns = new List<int>();
									columns.Add(column);
									spaceList.Add(poItem, columns);
								}
							}
							break;
						case "Desc":
							if (szKeys.Length> column)
							{
								poItem.m_strDesc = szItem;							
							}
							break;
						case "MaxChar":
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nMaxChar))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxChar");
								}
							}
							else
							{
								poItem.m_nMaxChar = default(int);
								List<int> columns;
								if (spaceList.TryGetValue(poItem, out columns))
								{
									columns.Add(column);
								}
								else
								{
									columns = new List<int>();
									columns.Add(column);
									spaceList.Add(poItem, columns);
								}
							}
							break;
						case "VoiceLength":
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nVoiceLength))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nVoiceLength");
								}
							}
							else
							{
								poItem.m_nVoiceLength = default(int);
								List<int> columns;
								if (spaceList.TryGetValue(poItem, out columns))
								{
									columns.Add(column);
								}
								else
								{
									columns = new List<int>();
									columns.Add(column);
									spaceList.Add(poItem, columns);
								}
							}
							break;
						case "CD":
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nCD))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCD");
								}
							}
							else
							{
								poItem.m_nCD = default(int);
								List<int> columns;
								if (spaceList.TryGetValue(poItem, out columns))
								{
									columns.Add(column);
								}
								else
								{
									columns = new List<int>();
									columns.Add(column);
									spaceList.Add(poItem, columns);
								}
							}
							break;
					case "NODEFINE":
						// The whole row array is kept, and SaveToFile picks the cell at each
						// NODEFINE column position from it.
						cellList[poItem] = strLines;
						break;				
					}
				}
				// A row whose ID is empty or unparsable is added under 0, so a second such row
				// counts as a repeat and stops the load.
				if (!_AddItem(poItem.m_nChannelID, poItem))
				{
				    textBytes = null;
				    return false;
				}			
			}		
			
			LSLog.Log(LSLogTag.LogConfig, 
				string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// The consumed bytes are dropped, so a later load reads the file again unless
			// PreLoadFileBundle runs first.
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Writes rows 0 and 1 exactly as read, then one line per item in m_hTblChat enumeration
		/// order.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			sb = new StringBuilder();
			//write keys
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblChat> de in m_hTblChat)
			{
				StrucCTblChat poItem = de.Value;
				bool isExsitList = false;
				List<int> emptys;
				if (spaceList.TryGetValue(poItem, out emptys))
					isExsitList = true;
				// Looping over anIndex instead of keyList keeps the saved columns identical to the
				// file's header, NODEFINE columns included.
				for (int i = 0, max = anIndex.Count; i < max; ++i)
				{
					if (isExsitList && emptys.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[i])
						{
		
							case "ChannelID":
								sb.Append(poItem.m_nChannelID.ToString());
								break;
							case "Desc":
								sb.Append(poItem.m_strDesc.ToString());
								break;
							case "MaxChar":
								sb.Append(poItem.m_nMaxChar.ToString());
								break;
							case "VoiceLength":
								sb.Append(poItem.m_nVoiceLength.ToString());
								break;
							case "CD":
								sb.Append(poItem.m_nCD.ToString());
								break;
						case "NODEFINE":
							string[] cells;
							if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;							
						}
					}
					// A tab goes between cells and CRLF after the last one, while the two header
					// lines end with AppendLine.
					if (i < anIndex.Count - 1)
						sb.Append("\t");	// separate with table!
					else
					{
						sb.Append("\r\n");
					}	
				}	
			}
			// Clears a read-only attribute so that the writer can overwrite the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);					
			// Encoding.Unicode writes UTF-16 little-endian with a byte order mark, replacing the
			// whole file.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
        public StrucCTblChat Get(int nChannelID)
        {
            if (m_hTblChat.ContainsKey(nChannelID))
                return m_hTblChat[nChannelID];
            return null;
        }

        /// <summary>
        /// Returns false without adding when the ID is already present. The log casts the ID to
        /// uint, so -1 shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nChannelID, StrucCTblChat poItem)
        {
	  
            if (Get(nChannelID) != null)
            {
                LSLog.LogErrorFormat(string.Format(
                    "Load File {0} failed, nChannelID {1} repeat", m_strFile, (uint)nChannelID));
                return false;
            }
            m_hTblChat.Add(nChannelID, poItem);
            return true;
        }
        public StringBuilder sb;
		private string filePath;
		private List<string> oVecLines;
		/// <summary>
		/// Maps each header column position to its key, or to NODEFINE for a key not in keyList.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by item reference, because StrucCTblChat does not override Equals; the value lists
		/// the columns that were empty in that item's row.
		/// </summary>
		private Dictionary<StrucCTblChat, List<int>> spaceList = new Dictionary<StrucCTblChat, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblChat, string[]> cellList = new Dictionary<StrucCTblChat, string[]>();
		
		/// <summary>
		/// all the columns' name of current tableload, MUST BE in the same sequence with StrucCTblChat
		/// </summary>
		public List<string> keyList = new List<string>
        {
		
			"ChannelID", 
			"Desc", 
			"MaxChar", 
			"VoiceLength", 
			"CD", 
        };


		
		public static string m_strFile = "gamedata/tbdata/table/chat";
		private byte[] textBytes = null;
	}
}	
