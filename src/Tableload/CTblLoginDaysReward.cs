/*
 * Loads two tab-separated text tables, login-day rewards and login-count rewards, into
 * dictionaries keyed by integer ID, and can write a loaded table back to its text file. The text
 * comes either from bytes handed over earlier by PreLoadFileBundle or, when none are waiting, from
 * LoadTableTxt inside LoadFromFile. LoadFromFile maps header names to column positions in anIndex,
 * parses each data row into a record, and records blank number cells and unknown-column cells so
 * SaveToFile can reproduce them. SaveToFile depends on the state left by the last LoadFromFile and
 * writes only when that load set filePath. StrucCTblLoginTimeReward can also read and write itself
 * as binary.
 */
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System;
namespace Tableload
{
	//xml 服务器端动态加载的表格
	public class CTblLoginDaysReward
	{
	 
	    /// <summary>
	    /// Loaded rows keyed by ID. LoadFromFile clears it first and fills it through _AddItem; Get
	    /// and SaveToFile read it.
	    /// </summary>
	    public Dictionary<int, StrucCTblLoginDaysReward> m_hTblLoginDaysReward = new Dictionary<int, StrucCTblLoginDaysReward>();
	 	/// <summary>
	 	/// Maps a column position in the key row to its column name, or to "NODEFINE" for names not
	 	/// in keyList. It is cleared at the start of each load.
	 	/// </summary>
	 	private Dictionary<int, string> anIndex = new Dictionary<int, string>() ;
		/// <summary>
		/// Per row item, the column positions whose number cell was blank. The parsed field is set
		/// to 0, and SaveToFile writes these positions as empty cells, so a blank stays blank
		/// instead of turning into 0. Rows with no blank number cell have no entry.
		/// </summary>
		private Dictionary<StrucCTblLoginDaysReward, List<int>> spaceList = new Dictionary<StrucCTblLoginDaysReward, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblLoginDaysReward, string[]> cellList = new Dictionary<StrucCTblLoginDaysReward, string[]>();
		/// <summary>
		/// Column names this class knows. Header names outside this list are read as "NODEFINE" and
		/// their cells are kept for the save.
		/// </summary>
		public List<string> keyList = new List<string>(){"ID","Reward","RewardIsUseSprite","ItemDesc"};
		
		//table 文件名
        public static string m_strFile = "gamedata/tbdata/table/logindaysreward";
		/// <summary>
		/// Target of SaveToFile. It is set only when LoadFromFile reads the text itself, so after a
		/// load from preloaded bytes it keeps its earlier value, which is null if no such read has
		/// happened, and SaveToFile then does nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last loaded text, blank lines included: index 0 is the first header
		/// line, index 1 the column names, and data rows follow.
		/// </summary>
		private List<string> oVecLines;
		public StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile uses it when
		/// set and clears it when it finishes or stops on a duplicate ID.
		/// </summary>
		private byte[] textBytes;
       
		/// <summary>
		/// Loads the table bytes asynchronously and stores them for the next LoadFromFile. The
		/// callback receives m_strFile itself, not the area-substituted name. If LoadFromFile runs
		/// before the callback, it finds no bytes and falls back to LoadTableTxt.
		/// </summary>
		public void PreLoadFileBundle(string path="", string area = "land", System.Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$",area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes)=>
			{
				textBytes = bytes;
				if(callback != null) 
					callback(m_strFile);
			});	
		}
	
		/// <summary>
		/// Rebuilds the table from text and returns true when every non-blank data row was added.
		/// All previous rows and bookkeeping are cleared first, so after a false return the
		/// dictionary holds only what this call added.
		/// </summary>
		public bool LoadFromFile(string path="", string area="land")
		{
			m_hTblLoginDaysReward.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
			string file = m_strFile.Replace("$area$",area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the first nine characters, "gamedata/", so with path "data/"
				// this table's file becomes "data/tbdata/table/logindaysreward.txt".
				filePath = path + file.Substring(9) + ".txt";
			}
			// No text from either source: return false with the table left empty.
			if(textBytes == null) return false;
			
			var ms = new MemoryStream(textBytes);
			
 			StreamReader sr = new StreamReader(ms);
			// The first line is stored without a null check, so index 0 exists even for empty
			// input; the loop then appends the remaining lines.
			string textLine = sr.ReadLine();
			oVecLines.Add(textLine);
        	while (textLine != null)
        	{
            	textLine = sr.ReadLine();
				// Empty or whitespace-only lines are still kept in oVecLines after this log, but
				// skipped as data rows.
				if(textLine != null && string.IsNullOrEmpty(textLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				
            	if (textLine != null) oVecLines.Add(textLine);
        	}
		 
        	sr.Close();
			
			string[] vk = oVecLines[ 1 ].Split('\t');
			// A column count that differs from keyList only logs a notice; loading goes on with
			// whatever columns the header names.
			if(vk.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.General, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			// Gives every position from 0 to vk.Length-1 one entry, so anIndex.Count always equals
			// the header's column count.
			for(uint i = 0; i< vk.Length; i++)
			{
				string cellData = vk[ (int)i ];
				if(!keyList.Contains(cellData))
				{
					LSLog.Log(LSLogTag.General, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vk[ (int)i ]));
					// Unknown columns become "NODEFINE", so the row switch keeps their cells and
					// SaveToFile writes them back.
					cellData = "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = cellData;
				}else
				{
					anIndex.Add((int)i, cellData);
				}
			}
			
			
			// Data starts at index 2, after the two header lines; i+1 in the error logs is the
			// 1-based row number.
			for(uint i=2; i< oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[ (int)i ].Trim()))
				    continue;
				string[] vl = oVecLines[ (int)i ].Split('\t');
				StrucCTblLoginDaysReward poAddedItem = new StrucCTblLoginDaysReward();
				int _index = 0;
				foreach(string cellData in vl)
        		{
					// Cells beyond the header's column count are ignored. Columns a short row
					// lacks keep the item's initial values and get no spaceList entry.
					if(_index > anIndex.Count - 1)
						continue;
					switch(anIndex[_index])
					{
						case "ID":
							if(cellData.Length > 0)
							{
								// A non-numeric cell logs an error and TryParse leaves the field
								// at 0. That position is not recorded in spaceList, so saving
								// writes 0 in its place.
								if(!int.TryParse(cellData, out poAddedItem.m_nID))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
								}
							}else
							{
								// A blank cell becomes 0, and its position is recorded so the save
								// writes it empty again.
								poAddedItem.m_nID = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "Reward":
							// Text cells are copied unchanged. An empty one needs no spaceList
							// entry because an empty string saves as an empty cell.
							if(vk.Length > _index)
							{
								poAddedItem.m_strReward = cellData;
							}
							break;
						case "RewardIsUseSprite":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nRewardIsUseSprite))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRewardIsUseSprite");
								}
							}else
							{
								poAddedItem.m_nRewardIsUseSprite = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "ItemDesc":
							if(vk.Length > _index)
							{
								poAddedItem.m_strItemDesc = cellData;
							}
							break;
						case "NODEFINE":
							// Stores the whole split row. With several NODEFINE columns the same
							// array is stored again, and SaveToFile picks each cell by its
							// position.
							cellList[poAddedItem] = vl;
							break;
                  	}
           			_index += 1;
				}
				// A duplicate ID aborts the whole load and returns false. textBytes is cleared on
				// this path too, so the next call reads the text again.
				if(!_AddItem(poAddedItem.m_nID, poAddedItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.General, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
			// The loaded bytes are used up, so a later load needs a new PreLoadFileBundle or reads
			// the text through LoadTableTxt.
			textBytes = null;

			return true;
		}
		/// <summary>
		/// Rewrites filePath from the loaded state: the two header lines unchanged, then one line
		/// for each dictionary entry with one cell per header column.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))return;
			sb = new StringBuilder();
			// Header lines end with AppendLine, the platform newline, while data lines end with
			// "\r\n" below.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			  // Rows are written in the dictionary's enumeration order.
			  foreach (KeyValuePair<int, StrucCTblLoginDaysReward> kvp in m_hTblLoginDaysReward)
            {
				      StrucCTblLoginDaysReward oldItem =  kvp.Value;
				List<int> _nullList;
				bool _isNull = spaceList.TryGetValue(oldItem, out _nullList);
				for(int i = 0, max = anIndex.Count; i < max; i ++)
				{
					// Positions recorded as blank during the load are written as empty cells.
					if(_isNull && _nullList.Contains(i))
					{
						sb.Append("");
					}else
					{
						switch(anIndex[i])
						{
							case "ID":
							{		
								sb.Append(oldItem.m_nID.ToString());				
								break;
							}
							case "Reward":
							{		
								sb.Append(oldItem.m_strReward.ToString());				
								break;
							}
							case "RewardIsUseSprite":
							{		
								sb.Append(oldItem.m_nRewardIsUseSprite.ToString());				
								break;
							}
							case "ItemDesc":
							{		
								sb.Append(oldItem.m_strItemDesc.ToString());				
								break;
							}
						case "NODEFINE":
							{		
								string[] cells;
								// Unknown-column cells are copied from the row kept at load time;
								// a row too short for that position writes nothing there.
								if (cellList.TryGetValue(oldItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
							}
						}
					}
					// A tab between cells and "\r\n" after the last one, so each row has exactly
					// anIndex.Count cells.
					if(i < anIndex.Count - 1)
					   sb.Append("\t");
					else
					{
					   	sb.Append("\r\n");
					}
				}
			}

			// Resets attributes such as read-only so the overwrite below can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			
			// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, whatever
			// encoding the text was read in.
			StreamWriter oFile = new StreamWriter(filePath, false, Encoding.Unicode);
			oFile.Write(sb);
			oFile.Close();
			oFile.Dispose();
			
		}
		/// <summary>
		/// Returns the row for nID, or null when there is none.
		/// </summary>
		public	StrucCTblLoginDaysReward Get(int nID)
		{
			if(m_hTblLoginDaysReward.ContainsKey(nID))
			   return m_hTblLoginDaysReward[nID];
			else
			   return null;
		}
		#region private

		/// <summary>
		/// Adds a row unless its ID is already present. On a repeat it logs, returns false and
		/// leaves the table unchanged. The ID is logged as uint, so -1 appears as 4294967295.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblLoginDaysReward poItem)
		{
			if(Get(nID) != null)
			{
				LSLog.LogErrorFormat( string.Format( "Load File {0} failed, nID {1} repeat", m_strFile , (uint)nID));
				return false;	
			}
			m_hTblLoginDaysReward.Add(nID, poItem);
			return true;
		}
		#endregion
	}
	
	//xml 资源内静态共享数组的表格
	[System.Serializable]
	public class StrucCTblLoginTimeReward
	{
       			//每日签到ID
			public int m_nID;
			//目标签到次数
			public int m_nTargetTime;
			//奖励
			public string m_strReward;
		   
		/// <summary>
		/// Starts with zeros and an empty reward. LoadFromFile keeps these for columns a row lacks,
		/// and SaveToFile writes them back.
		/// </summary>
		public StrucCTblLoginTimeReward()
		{
		    m_nID = 0;
		    m_nTargetTime = 0;
		    m_strReward = "";
		    
		}
		
		//load from binary
		public void Deserialize(BinaryReader br)
		{
			    // Reads ID, TargetTime and Reward in the same order Serialize writes them; the two
			    // orders must change together or existing binary data is misread.
			    m_nID = br.ReadInt32();
				m_nTargetTime = br.ReadInt32();
				m_strReward = GameData.DataUtil.ReadString(br);

		}
		//write to binary
		public void Serialize(BinaryWriter bw)
		{
			    bw.Write(m_nID);
				bw.Write(m_nTargetTime);
				GameData.DataUtil.Write(bw,m_strReward);

		}
		
	}
	
	//xml 服务器端动态加载的表格
	public class CTblLoginTimeReward
	{
	 
	    /// <summary>
	    /// Rows keyed by ID, rebuilt by each LoadFromFile.
	    /// </summary>
	    public Dictionary<int, StrucCTblLoginTimeReward> m_hTblLoginTimeReward = new Dictionary<int, StrucCTblLoginTimeReward>();
	 	private Dictionary<int, string> anIndex = new Dictionary<int, string>() ;
		/// <summary>
		/// Column positions of blank number cells per row item. StrucCTblLoginTimeReward does not
		/// override Equals or GetHashCode, so entries here and in cellList are found by object
		/// identity, which matches the items stored in the table.
		/// </summary>
		private Dictionary<StrucCTblLoginTimeReward, List<int>> spaceList = new Dictionary<StrucCTblLoginTimeReward, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblLoginTimeReward, string[]> cellList = new Dictionary<StrucCTblLoginTimeReward, string[]>();
		/// <summary>
		/// Columns this loader maps; any other header name becomes NODEFINE.
		/// </summary>
		public List<string> keyList = new List<string>(){"ID","TargetTime","Reward"};
		
		//table 文件名
        public static string m_strFile = "gamedata/tbdata/table/logintimereward";
		/// <summary>
		/// Set only by a LoadFromFile that reads the text itself; SaveToFile writes here.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
       
		/// <summary>
		/// Stores bundle bytes for the next LoadFromFile and reports m_strFile to the callback.
		/// </summary>
		public void PreLoadFileBundle(string path="", string area = "land", System.Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$",area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes)=>
			{
				textBytes = bytes;
				if(callback != null) 
					callback(m_strFile);
			});	
		}
	
		/// <summary>
		/// Same flow as the login-day loader, with TargetTime as a second number column.
		/// </summary>
		public bool LoadFromFile(string path="", string area="land")
		{
			m_hTblLoginTimeReward.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			
			string file = m_strFile.Replace("$area$",area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// With an empty path this is "tbdata/table/logintimereward.txt", resolved against
				// the working directory.
				filePath = path + file.Substring(9) + ".txt";
			}
			if(textBytes == null) return false;
			
			var ms = new MemoryStream(textBytes);
			
 			StreamReader sr = new StreamReader(ms);
			string textLine = sr.ReadLine();
			oVecLines.Add(textLine);
        	while (textLine != null)
        	{
            	textLine = sr.ReadLine();
				if(textLine != null && string.IsNullOrEmpty(textLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				
            	if (textLine != null) oVecLines.Add(textLine);
        	}
		 
        	sr.Close();
			
			string[] vk = oVecLines[ 1 ].Split('\t');
			if(vk.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.General, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for(uint i = 0; i< vk.Length; i++)
			{
				string cellData = vk[ (int)i ];
				if(!keyList.Contains(cellData))
				{
					LSLog.Log(LSLogTag.General, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vk[ (int)i ]));
					cellData = "NODEFINE";
				}
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = cellData;
				}else
				{
					anIndex.Add((int)i, cellData);
				}
			}
			
			
			// Rows start after the two header lines. Blank lines are skipped here but stay in
			// oVecLines.
			for(uint i=2; i< oVecLines.Count; i++)
			{
				if (string.IsNullOrEmpty(oVecLines[ (int)i ].Trim()))
				    continue;
				string[] vl = oVecLines[ (int)i ].Split('\t');
				StrucCTblLoginTimeReward poAddedItem = new StrucCTblLoginTimeReward();
				int _index = 0;
				foreach(string cellData in vl)
        		{
					if(_index > anIndex.Count - 1)
						continue;
					switch(anIndex[_index])
					{
						case "ID":
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nID))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nID");
								}
							}else
							{
								poAddedItem.m_nID = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "TargetTime":
							// A blank TargetTime records its position so it saves empty; an
							// unparsable one becomes 0 and saves as 0.
							if(cellData.Length > 0)
							{
								if(!int.TryParse(cellData, out poAddedItem.m_nTargetTime))
								{
									if(!string.IsNullOrEmpty(cellData))
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTargetTime");
								}
							}else
							{
								poAddedItem.m_nTargetTime = default(int);
								List<int> lists;
								if(spaceList.TryGetValue(poAddedItem, out lists))
								{
									lists.Add(_index);
								}else
								{
									lists = new List<int>();
									lists.Add(_index);
									spaceList.Add(poAddedItem, lists);
								}
							}
							break;
						case "Reward":
							if(vk.Length > _index)
							{
								poAddedItem.m_strReward = cellData;
							}
							break;
						case "NODEFINE":
							// Keeps the row's cells for writing the unknown columns back.
							cellList[poAddedItem] = vl;
							break;
                  	}
           			_index += 1;
				}
				// A duplicate ID stops the load with false and keeps the rows added so far. The
				// buffered bytes are cleared.
				if(!_AddItem(poAddedItem.m_nID, poAddedItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.General, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count, keyList.Count));
			textBytes = null;

			return true;
		}
		public void SaveToFile()
		{
			// Returns without writing when no text read has set filePath.
			if(string.IsNullOrEmpty(filePath))return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();

			  foreach (KeyValuePair<int, StrucCTblLoginTimeReward> kvp in m_hTblLoginTimeReward)
            {
				      StrucCTblLoginTimeReward oldItem =  kvp.Value;
				List<int> _nullList;
				bool _isNull = spaceList.TryGetValue(oldItem, out _nullList);
				// One cell per header column, each chosen by the column name mapped at load time.
				for(int i = 0, max = anIndex.Count; i < max; i ++)
				{
					if(_isNull && _nullList.Contains(i))
					{
						sb.Append("");
					}else
					{
						switch(anIndex[i])
						{
							case "ID":
							{		
								sb.Append(oldItem.m_nID.ToString());				
								break;
							}
							case "TargetTime":
							{		
								sb.Append(oldItem.m_nTargetTime.ToString());				
								break;
							}
							case "Reward":
							{		
								sb.Append(oldItem.m_strReward.ToString());				
								break;
							}
						case "NODEFINE":
							{		
								string[] cells;
								// Unknown-column cells come from the row kept at load, by
								// position.
								if (cellList.TryGetValue(oldItem, out cells) && i < cells.Length) sb.Append(cells[i]);
								break;
							}
						}
					}
					if(i < anIndex.Count - 1)
					   sb.Append("\t");
					else
					{
					   	sb.Append("\r\n");
					}
				}
			}

			// Clears read-only and similar attributes before the overwrite.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			
			StreamWriter oFile = new StreamWriter(filePath, false, Encoding.Unicode);
			oFile.Write(sb);
			oFile.Close();
			oFile.Dispose();
			
		}
		/// <summary>
		/// Returns the row for nID, or null when there is none.
		/// </summary>
		public	StrucCTblLoginTimeReward Get(int nID)
		{
			if(m_hTblLoginTimeReward.ContainsKey(nID))
			   return m_hTblLoginTimeReward[nID];
			else
			   return null;
		}
		#region private

		/// <summary>
		/// A row whose ID was blank or unparsable is stored under 0, so a second such row fails
		/// here as a duplicate and ends the load.
		/// </summary>
		public bool _AddItem(int nID, StrucCTblLoginTimeReward poItem)
		{
			if(Get(nID) != null)
			{
				LSLog.LogErrorFormat( string.Format( "Load File {0} failed, nID {1} repeat", m_strFile , (uint)nID));
				return false;	
			}
			m_hTblLoginTimeReward.Add(nID, poItem);
			return true;
		}
		#endregion
	}
}
