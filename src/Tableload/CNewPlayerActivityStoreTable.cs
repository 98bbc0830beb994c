/*
 * Holds the new-player activity store table: rows are read from tab-separated text, grouped into
 * lists keyed by Day, and can be written back to the text file. The text comes either from bytes
 * left by an earlier PreLoadFileBundle or, if none are waiting, from a direct read in
 * LoadFromFile, which also sets the save path. LoadFromFile maps header names to columns, parses
 * each row into a StrucCTblNewPlayerActivityStore and hands it to _AddItem, which groups the rows
 * and checks the keys. spaceList and cellList remember blank number cells and unknown columns so
 * SaveToFile can rebuild the rows as they were read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
	/// <summary>
	/// One row of the store table; the constructor sets every number to 0 and every string to
	/// empty, and a cell missing from a short row keeps that value.
	/// </summary>
	[System.Serializable]
	public class StrucCTblNewPlayerActivityStore
	{
		public int m_nDay;
		public int m_nIndex;
		public string m_strDesc;
		public int m_nCostItemId;
		public int m_nCostItemNum;
		public string m_strReward;
		public StrucCTblNewPlayerActivityStore()
		{
			 m_nDay=0;
			 m_nIndex=0;
			 m_strDesc="";
			 m_nCostItemId=0;
			 m_nCostItemNum=0;
			 m_strReward="";
		}
 
		/// <summary>
		/// Reads the six fields in declaration order, numbers as 4-byte integers and strings
		/// through DataUtil, so it must stay in step with Serialize.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nDay = br.ReadInt32();
			m_nIndex = br.ReadInt32();
			m_strDesc = GameData.DataUtil.ReadString(br);
			m_nCostItemId = br.ReadInt32();
			m_nCostItemNum = br.ReadInt32();
			m_strReward = GameData.DataUtil.ReadString(br);
		}
 
		/// <summary>
		/// Writes in the same order Deserialize reads; changing the order in one without the other
		/// makes saved binary data read into the wrong fields.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nDay);
			bw.Write(m_nIndex);
			GameData.DataUtil.Write(bw,m_strDesc);
			bw.Write(m_nCostItemId);
			bw.Write(m_nCostItemNum);
			GameData.DataUtil.Write(bw,m_strReward);
		}
	}
 
	/// <summary>
	/// Day-keyed lookup in which one Day owns a list of rows.
	/// </summary>
	public class CTblNewPlayerActivityStore
	{
		/// <summary>
		/// Each list holds the rows of one Day in file order: the row that gives the Day, then the
		/// rows after it whose Day cell is blank.
		/// </summary>
		public Dictionary<int, List<StrucCTblNewPlayerActivityStore>> m_hTblNewPlayerActivityStore = new Dictionary<int, List<StrucCTblNewPlayerActivityStore>>();
		/// <summary>
		/// Column position to header name; a header not in keyList is stored as NODEFINE.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	    /// <summary>
	    /// For each row object, the column positions of number cells that were blank, so SaveToFile
	    /// writes them blank instead of 0; the row class does not override equality, so entries are
	    /// matched by reference.
	    /// </summary>
	    private Dictionary<StrucCTblNewPlayerActivityStore, List<int>> spaceList = new Dictionary<StrucCTblNewPlayerActivityStore, List<int>>();
	    // The cells of each row that has a NODEFINE column, so the save writes those cells back.
	    private Dictionary<StrucCTblNewPlayerActivityStore, string[]> cellList = new Dictionary<StrucCTblNewPlayerActivityStore, string[]>();
        /// <summary>
        /// Header names this class can parse; the header row is checked against this list.
        /// </summary>
        public List<string> keyList = new List<string>() {"Day","Index","Desc","CostItemId","CostItemNum","Reward"};
 
		/// <summary>
		/// Has no $area$ marker, so the area Replace calls leave it unchanged.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/newplayeractivitystore";
		/// <summary>
		/// Static, so the last seen Day is shared by all instances; LoadFromFile resets it at the
		/// start of each load.
		/// </summary>
		public static int m_nLastKey = 0;
		/// <summary>
		/// Set only when LoadFromFile reads the text directly, so a table loaded from preloaded
		/// bundle bytes is saved only if an earlier direct load set this path.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
 
		public StringBuilder sb;
        /// <summary>
        /// Bytes handed from PreLoadFileBundle to the next LoadFromFile, which sets this back to
        /// null once it has parsed them.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous bundle read; LoadFromFile uses these bytes only if it runs after
        /// the callback, and before that it reads the text directly. The path argument is not used
        /// here.
        /// </summary>
        public void PreLoadFileBundle(string path="",string area="land", Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes)=>{
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
		public bool LoadFromFile(string path="",string area="land")
		{
			// Everything is cleared first, so a failed load leaves either an empty table or only
			// the groups added before the failing row.
			m_hTblNewPlayerActivityStore.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
 
			oVecLines = new List<string>();
			string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,strFile);
                // Substring(9) drops the leading "gamedata/", so the save path is path followed by
                // "tbdata/table/newplayeractivitystore.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }
            // With no bytes from either source the load fails, leaving the table already cleared.
            if (textBytes == null)
                return false;
            Stream sr = new MemoryStream(textBytes);
			StreamReader tr = new StreamReader(sr);
			string aLineStr = tr.ReadLine();
 
			// keep title and index title
			oVecLines.Add(aLineStr);
			// Reads to the end of the text; the final null line ends the loop and is not added.
			while (aLineStr != null)
			{			
		        aLineStr = tr.ReadLine();
				// An empty row is logged and kept in oVecLines, and skipped as a row.
				if(aLineStr != null && string.IsNullOrEmpty(aLineStr.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count + 1);
				if(aLineStr != null) oVecLines.Add(aLineStr);
				
			}
			tr.Close();
			string[] indexs = oVecLines[1].Split('\t');
			// A mismatch in column count is only logged; loading goes on with whichever names
			// match.
			if(indexs.Length != keyList.Count) {						
                LSLog.Log(LSLogTag.TableReader, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}
			for (uint i = 0;i<indexs.Length;++i)
			{				
				string info = indexs[i];		
				
				if(!keyList.Contains(indexs[i])) {	
                    LSLog.Log(LSLogTag.TableReader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[i]));
                    info = "NODEFINE";
				}
				
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = info;
				}
				else
				{
					anIndex.Add((int)i,info );
				}
			}   
			for (uint i = 2; i < oVecLines.Count; i++)
			{    
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] aryStr = oVecLines[(int)i].Split('\t');				
				StrucCTblNewPlayerActivityStore stItem = new StrucCTblNewPlayerActivityStore();		
				for (int n = 0, len = aryStr.Length; n < len; n++)
				{
					string szValue = aryStr[n];
					// Cells past the last header column are dropped.
					if(n > anIndex.Count -1)
					{					
						continue;
					}
				
                    string info = anIndex[n];
                    switch(info)
					{
						case "Day":
							{
								if(szValue.Length > 0)
								{
									// When the parse fails, TryParse has already set the field to
									// 0 and the error is logged, but the cell is not added to
									// spaceList, so a bad Day then acts like a blank Day in
									// _AddItem.
									if(!int.TryParse(szValue, out stItem.m_nDay))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nDay");
										continue;
									}
								}
								else
								{
									// A blank number cell becomes 0, and its column is recorded so
									// the save writes it blank again.
									stItem.m_nDay = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "Index":
							{
								if(szValue.Length > 0)
								{
									if(!int.TryParse(szValue, out stItem.m_nIndex))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nIndex");
										continue;
									}
								}
								else
								{
									stItem.m_nIndex = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "Desc":
							{
								if(indexs.Length > n) { 
									stItem.m_strDesc = szValue;
								}
							}
							break;
 
						case "CostItemId":
							{
								if(szValue.Length > 0)
								{
									if(!int.TryParse(szValue, out stItem.m_nCostItemId))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nCostItemId");
										continue;
									}
								}
								else
								{
									stItem.m_nCostItemId = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "CostItemNum":
							{
								if(szValue.Length > 0)
								{
									if(!int.TryParse(szValue, out stItem.m_nCostItemNum))
									{
										if(!string.IsNullOrEmpty(szValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i + 1,"nCostItemNum");
										continue;
									}
								}
								else
								{
									stItem.m_nCostItemNum = 0;
									List<int> vec;
									if (spaceList.TryGetValue(stItem, out vec)) {
										vec.Add(n);
									} else {
										vec = new List<int>();
										vec.Add(n);
										spaceList.Add(stItem, vec);
									}
								}
							}
							break;
 
						case "Reward":
							{
								if(indexs.Length > n) { 
									stItem.m_strReward = szValue;
								}
							}
							break;
 
						case "NODEFINE":
							{
								// The whole row array is stored, and it is the same entry however
								// many unknown columns the row has; SaveToFile picks out cell n
								// for each NODEFINE position.
								cellList[stItem] = aryStr;
								break;
							}
						}
				}
				// A rejected row stops the load at once; groups added before it stay in the table.
				if(!_AddItem(stItem.m_nDay, stItem))
				{
					textBytes = null;
					return false;
				}
			}
			LSLog.Log(LSLogTag.TableReader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The bytes are dropped so the next load reads fresh text instead of parsing this data
            // again.
            textBytes = null;
 
			return true;
 
 
		}
 
		/// <summary>
		/// Rebuilds the text from the groups and overwrites filePath in UTF-16. Each group is
		/// written as its first row with the Day, then its other rows with the Day cell empty, the
		/// layout _AddItem expects; blank rows from the load are not written.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath)) return;
			sb = new System.Text.StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
 
			foreach(var kvp in m_hTblNewPlayerActivityStore)
			{
				for(int i =0; i< kvp.Value.Count; i++)
				{
					var newPlayerActivityStore = kvp.Value[i];
					List<int> vec;
					bool isSpace = spaceList.TryGetValue(newPlayerActivityStore, out vec);
					for(int n=0,nmax = anIndex.Count; n< nmax; n++)
					{
						// Recorded blank cells are written empty, except column 0 of a group's
						// first row, which carries the group's Day.
						if((i != 0 || n != 0 ) && isSpace && vec.Contains(n))
						{
							sb.Append("");
						}
						else
						{
							var key = anIndex[n];
							switch(key)
							{
								case "Day":
								{
									// Only the first row of a group shows the Day; later rows
									// leave it empty so a reload adds them to the same Day.
									sb.Append((i == 0)?newPlayerActivityStore.m_nDay.ToString():"");
									break;
								}
								case "Index":
								{
									sb.Append(newPlayerActivityStore.m_nIndex.ToString());
									break;
								}
								case "Desc":
								{
									sb.Append(newPlayerActivityStore.m_strDesc.ToString());
									break;
								}
								case "CostItemId":
								{
									sb.Append(newPlayerActivityStore.m_nCostItemId.ToString());
									break;
								}
								case "CostItemNum":
								{
									sb.Append(newPlayerActivityStore.m_nCostItemNum.ToString());
									break;
								}
								case "Reward":
								{
									sb.Append(newPlayerActivityStore.m_strReward.ToString());
									break;
								}
								case "NODEFINE":
								{
									string[] cells;
									if (cellList.TryGetValue(newPlayerActivityStore, out cells) && n < cells.Length) sb.Append(cells[n]);
									break;
								}
							}
						}
 
						// Cells are tab-separated, and the last column ends the row with CR LF.
						if(n < anIndex.Count - 1) sb.Append("\t");
						else
						{
							sb.Append("\r\n"); // 最后一行加上回车
						}
					}
				}
			}
			// Resets attributes such as read-only so the overwrite can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode)) // Implicit conversion to unicode
			{
	   	    	sw.Write(sb);
				sw.Close();
				sw.Dispose();
			}
		}
 
		/// <summary>
		/// Returns the stored list itself, so adding to it changes the table; returns null when the
		/// Day has no rows.
		/// </summary>
		public List<StrucCTblNewPlayerActivityStore> Get(int nDay)
		{
			if (m_hTblNewPlayerActivityStore.ContainsKey(nDay))
				return m_hTblNewPlayerActivityStore[nDay];
			else
			{
				return null;
			}
		}
 
		/// <summary>
		/// Example: Day cells 3, blank, blank, 5 give {3: three rows, 5: one row}. A blank Day on
		/// the first row, or a second non-blank row with Day 3, fails the load.
		/// </summary>
		public bool _AddItem(int nDay, StrucCTblNewPlayerActivityStore poItem)
		{
			if(nDay == 0)
			{
				nDay = m_nLastKey;
				if(nDay == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				}
				// The row takes its group's Day, so callers and the save see the real key instead
				// of 0.
				poItem.m_nDay = nDay;
				// Get cannot return null here, because m_nLastKey is only set after a list for
				// that Day has been added.
				Get(nDay).Add(poItem);
				return true;
			}
 
		   	if (Get(nDay) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nDay:{1} is repeated!",m_strFile,nDay));
				return false;
			}
			m_nLastKey = nDay;
			List<StrucCTblNewPlayerActivityStore> vec = new List<StrucCTblNewPlayerActivityStore>();
			vec.Add(poItem);
			m_hTblNewPlayerActivityStore.Add(nDay, vec);
			return true;
 
		}
	}
}
