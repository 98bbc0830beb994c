/*
 * Loads the chat emotion table from tab-separated text into m_hTblChatEmotion, keyed by emotion
 * ID, and can save that table back as text. StrucCTblChatEmotion is one row with its own binary
 * read and write. CTblChatEmotion parses rows by matching header names against keyList, tracks
 * empty numeric cells and unknown columns per row, and lets SaveToFile rebuild the file from that
 * state. A preloaded byte buffer from PreLoadFileBundle is used once by the next LoadFromFile and
 * then discarded.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;
using System.ComponentModel;











namespace Tableload
{
    /// <summary>
	/// A table about chat emotions 
    /// </summary>
    [Serializable]
	public class StrucCTblChatEmotion
	{
		/// <summary>
		/// Zero and empty-string defaults are what a row keeps when the file has no column for that
		/// field.
		/// </summary>
		public StrucCTblChatEmotion()
		{
	
			m_nEmotionID= 0;
			m_nType= 0;
			m_strSpriteName = "";
			m_strName = "";
		}
			
	
		/// <summary>
		/// The emotion id
		/// </summary>
		public int m_nEmotionID;
		/// <summary>
		/// The emotion type
		/// </summary>
		public int m_nType;
		/// <summary>
		/// The emotion spritename
		/// </summary>
		public string m_strSpriteName;
		/// <summary>
		///  The emotion name
		/// </summary>
		public string m_strName;


		/// <summary>
		/// Read order must mirror Serialize exactly: two ints followed by two strings.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nEmotionID = br.ReadInt32();
			m_nType = br.ReadInt32();
			m_strSpriteName = GameData.DataUtil.ReadString(br);
			m_strName = GameData.DataUtil.ReadString(br);
		}
		
		/// <summary>
		/// serialize current class instance object
		/// </summary>
		/// <param name="bw">the instance of BinaryWriter </param>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nEmotionID);
			bw.Write(m_nType);
			GameData.DataUtil.Write(bw, m_strSpriteName);
			GameData.DataUtil.Write(bw, m_strName);
		}					
		
	}

	/// <summary>
	/// Holds the rows by emotion ID together with the layout state from the last load that
	/// SaveToFile reuses.
	/// </summary>
	public class CTblChatEmotion
	{
		/// <summary>
		/// all the instance of the Tableload.StrucCTblChatEmotion
		/// </summary>
		public Dictionary<int, StrucCTblChatEmotion> m_hTblChatEmotion = new Dictionary<int, StrucCTblChatEmotion>();
		
		/// <summary>
		/// Stores the async result in textBytes for the next LoadFromFile; path is ignored here,
		/// and the callback receives the unreplaced m_strFile.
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
		/// Fails on missing bytes or a repeated emotion ID; a repeat leaves the rows added before
		/// it in the dictionary.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			// Resets rows and all per-load maps so nothing from a previous load survives.
			m_hTblChatEmotion.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			var file = m_strFile.Replace("$area$", area);

			if (textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// With an empty path, "gamedata/tbdata/table/chatemotion" loses its first 9
				// characters and becomes "tbdata/table/chatemotion.txt". When preloaded bytes are
				// used, filePath is not set here.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;

			System.IO.Stream stream = new System.IO.MemoryStream(textBytes);
			System.IO.StreamReader sr = new System.IO.StreamReader(stream);
			// A null first line is still stored, and fewer than two lines makes the header lookup
			// on oVecLines[1] throw.
			string strLine = sr.ReadLine();
			oVecLines.Add(strLine);
			while (strLine != null)
			{
				strLine = sr.ReadLine();
				// Blank lines are reported with a 1-based row number and kept, so indexes stay
				// aligned with file rows; the parse loop skips them.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (strLine != null)
					oVecLines.Add(strLine);	
			}
			sr.Close();
			//init column layout!!
			string[] szKeys = oVecLines[1].Split('\t');
			// Only a warning: parsing matches columns by name, so the count may differ.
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
					notCheckKey = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = notCheckKey;//container will not change.
				}
				else
				{
					anIndex.Add((int)i, notCheckKey);
				}	
			}
			// Data rows start at index 2. For example, "7\t\tface_07\tHappy" gives EmotionID 7,
			// Type 0 with column 1 recorded in spaceList, SpriteName "face_07" and Name "Happy".
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				var strLines = oVecLines[(int)i].Split('\t');
				StrucCTblChatEmotion poItem = new StrucCTblChatEmotion();
			
				for (int column = 0; column < strLines.Length; ++column)
				{
					string szItem = strLines[column];
					// Extra cells beyond the header are ignored and are lost on save.
					if (column > anIndex.Count - 1)
						continue;	//excel data and code is not match!! expired code!!
					switch (anIndex[column])
					{
	
						case "EmotionID":
							// An empty numeric cell becomes 0 and its column is recorded so the
							// save restores it as empty. A non-empty unparsable cell is logged and
							// left at 0.
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nEmotionID))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nEmotionID");
								}
							}
							else
							{
								poItem.m_nEmotionID = default(int);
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
						case "Type":
							if (szItem.Length > 0)
							{
								if (!int.TryParse(szItem, out poItem.m_nType))
								{
									if (!string.IsNullOrEmpty(szItem))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nType");
								}
							}
							else
							{
								poItem.m_nType = default(int);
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
						case "SpriteName":
							// String columns are copied as-is, so an empty cell stays an empty
							// string and needs no spaceList entry.
							if (szKeys.Length> column)
							{
								poItem.m_strSpriteName = szItem;							
							}
							break;
						case "Name":
							if (szKeys.Length> column)
							{
								poItem.m_strName = szItem;							
							}
							break;
					case "NODEFINE":
						// Stores the entire row so each NODEFINE column's cell can be found by
						// position during save.
						cellList[poItem] = strLines;
						break;				
					}
				}
				// An empty or invalid EmotionID becomes 0, so a second such row is a duplicate and
				// aborts the load.
				if (!_AddItem(poItem.m_nEmotionID, poItem))
				{
				    textBytes = null;
				    return false;
				}			
			}		
			
			LSLog.Log(LSLogTag.LogConfig, 
				string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
			// Releases the buffer so the next load reads from disk again unless another preload
			// runs.
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Does nothing until a load has set filePath; otherwise it writes the two header lines
		/// back verbatim, followed by the rows.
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
			foreach (KeyValuePair<int, StrucCTblChatEmotion> de in m_hTblChatEmotion)
			{
				StrucCTblChatEmotion poItem = de.Value;
				bool isExsitList = false;
				List<int> emptys;
				if (spaceList.TryGetValue(poItem, out emptys))
					isExsitList = true;
				// Writes one cell per header column of the last load, so the saved layout follows
				// the file and not keyList.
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
		
							case "EmotionID":
								sb.Append(poItem.m_nEmotionID.ToString());
								break;
							case "Type":
								sb.Append(poItem.m_nType.ToString());
								break;
							case "SpriteName":
								sb.Append(poItem.m_strSpriteName.ToString());
								break;
							case "Name":
								sb.Append(poItem.m_strName.ToString());
								break;
						case "NODEFINE":
							string[] cells;
							if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;							
						}
					}
					// Tab separators between cells, with CRLF closing each data row.
					if (i < anIndex.Count - 1)
						sb.Append("\t");	// separate with table!
					else
					{
						sb.Append("\r\n");
					}	
				}	
			}
			// A read-only file would make the StreamWriter below fail, so the attribute is reset
			// first.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);					
			// Overwrites the file as UTF-16 with a byte order mark.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
        public StrucCTblChatEmotion Get(int nEmotionID)
        {
            if (m_hTblChatEmotion.ContainsKey(nEmotionID))
                return m_hTblChatEmotion[nEmotionID];
            return null;
        }

        /// <summary>
        /// Rejects an ID already present and logs it as uint, so a negative ID prints as a large
        /// number.
        /// </summary>
        public bool _AddItem(int nEmotionID, StrucCTblChatEmotion poItem)
        {
	  
            if (Get(nEmotionID) != null)
            {
                LSLog.LogErrorFormat(string.Format(
                    "Load File {0} failed, nEmotionID {1} repeat", m_strFile, (uint)nEmotionID));
                return false;
            }
            m_hTblChatEmotion.Add(nEmotionID, poItem);
            return true;
        }
        public StringBuilder sb;
		private string filePath;
		private List<string> oVecLines;
		/// <summary>
		/// Column position to key name, or NODEFINE for a column not in keyList.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Items are compared by reference here; each list holds the column positions that were
		/// empty in that item's row.
		/// </summary>
		private Dictionary<StrucCTblChatEmotion, List<int>> spaceList = new Dictionary<StrucCTblChatEmotion, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblChatEmotion, string[]> cellList = new Dictionary<StrucCTblChatEmotion, string[]>();
		
		/// <summary>
		/// all the columns' name of current tableload, MUST BE in the same sequence with StrucCTblChatEmotion
		/// </summary>
		public List<string> keyList = new List<string>
        {
		
			"EmotionID", 
			"Type", 
			"SpriteName", 
			"Name", 
        };


		
		public static string m_strFile = "gamedata/tbdata/table/chatemotion";
		private byte[] textBytes = null;
	}
}	
