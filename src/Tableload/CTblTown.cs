//该文件是机器导出，直接修改可能会丢失！

using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
namespace Tableload
{
	
	//town
	//城镇表
	[System.Serializable]
	public class StrucCTblTown
	{
		/// <summary>
		/// One row of the town table. The constructor sets every int to 0 and every string to "",
		/// which is what a field keeps when its cell is missing from a row.
		/// </summary>
		public int m_nTownID;
		public int m_nTownType;
		public int m_nMapType;
		public string m_strXmlConfig;
		public string m_strTownName;
		public string m_strCondition;
		public string m_strJumpPoint;
		public string m_strFunctionPoint;
		public string m_strBound;
		public int m_nLimitNum;
		public int m_nPreTown;
		public string m_strBornPosition;
		public string m_strTransmitTip;
		public int m_nSmallMap;
		public string m_strSmallMapPic;
		
		/// <summary>
		/// Because the strings start as "" rather than null, SaveToFile's ToString calls have a
		/// value even for fields that no cell filled.
		/// </summary>
		public StrucCTblTown()
		{
			m_nTownID = 0;
			m_nTownType = 0;
			m_nMapType = 0;
			m_strXmlConfig = "";
			m_strTownName = "";
			m_strCondition = "";
			m_strJumpPoint = "";
			m_strFunctionPoint = "";
			m_strBound = "";
			m_nLimitNum = 0;
			m_nPreTown = 0;
			m_strBornPosition = "";
			m_strTransmitTip = "";
			m_nSmallMap = 0;
			m_strSmallMapPic = "";
		}
		
		/// <summary>
		/// Reads the fields in exactly the order Serialize writes them: each int as four bytes
		/// through BinaryReader, each string through GameData.DataUtil.ReadString. Adding, removing
		/// or reordering a field in one method without the other shifts every later read.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nTownID = br.ReadInt32();
			m_nTownType = br.ReadInt32();
			m_nMapType = br.ReadInt32();
			m_strXmlConfig = GameData.DataUtil.ReadString(br);
			m_strTownName = GameData.DataUtil.ReadString(br);
			m_strCondition = GameData.DataUtil.ReadString(br);
			m_strJumpPoint = GameData.DataUtil.ReadString(br);
			m_strFunctionPoint = GameData.DataUtil.ReadString(br);
			m_strBound = GameData.DataUtil.ReadString(br);
			m_nLimitNum = br.ReadInt32();
			m_nPreTown = br.ReadInt32();
			m_strBornPosition = GameData.DataUtil.ReadString(br);
			m_strTransmitTip = GameData.DataUtil.ReadString(br);
			m_nSmallMap = br.ReadInt32();
			m_strSmallMapPic = GameData.DataUtil.ReadString(br);
		}
		
		/// <summary>
		/// Writes the binary form that Deserialize reads back, in the same field order. Ints go out
		/// as 4-byte little-endian values, as BinaryWriter does, and strings go through
		/// GameData.DataUtil.Write.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTownID);
			bw.Write(m_nTownType);
			bw.Write(m_nMapType);
			GameData.DataUtil.Write(bw, m_strXmlConfig);
			GameData.DataUtil.Write(bw, m_strTownName);
			GameData.DataUtil.Write(bw, m_strCondition);
			GameData.DataUtil.Write(bw, m_strJumpPoint);
			GameData.DataUtil.Write(bw, m_strFunctionPoint);
			GameData.DataUtil.Write(bw, m_strBound);
			bw.Write(m_nLimitNum);
			bw.Write(m_nPreTown);
			GameData.DataUtil.Write(bw, m_strBornPosition);
			GameData.DataUtil.Write(bw, m_strTransmitTip);
			bw.Write(m_nSmallMap);
			GameData.DataUtil.Write(bw, m_strSmallMapPic);
		}
	}
	
	public class CTblTown
	{
	    /// <summary>
	    /// Records from the last LoadFromFile, keyed by the TownID column. _AddItem fills it and
	    /// refuses a repeated key, and SaveToFile writes rows in the dictionary's enumeration
	    /// order.
	    /// </summary>
	    public Dictionary<int, StrucCTblTown> m_hTblTown = new Dictionary<int, StrucCTblTown>();
	    /// <summary>
	    /// Table path without an extension. Any "$area$" placeholder is replaced by the area
	    /// argument, and the part after "gamedata/", plus ".txt", under the given path is where
	    /// SaveToFile writes.
	    /// </summary>
	    public static string m_strFile = "gamedata/tbdata/table/town";
	    /// <summary>
	    /// Set only when LoadFromFile reads the text itself through LoadTableTxt. A load from
	    /// preloaded bundle bytes keeps the earlier value, and SaveToFile returns at once while
	    /// this is null or empty.
	    /// </summary>
	    private string filePath;
	    /// <summary>
	    /// All loaded lines in order, blank ones included. Index 0 is the comment line, index 1 the
	    /// header and index 2 onward the records. SaveToFile copies the first two back, so it needs
	    /// a prior load.
	    /// </summary>
	    private List<string> oVecLines;
	    /// <summary>
	    /// Column position to header name, with "NODEFINE" for names outside keyList. Its count is
	    /// the number of cells each saved row gets.
	    /// </summary>
	    private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	    /// <summary>
	    /// Column positions per record whose integer cell was empty. StrucCTblTown does not
	    /// override Equals, so each record instance is its own key. Example: a row
	    /// "3&lt;tab&gt;&lt;tab&gt;…" gives m_nTownType 0 and the list [1], and SaveToFile writes
	    /// that cell empty instead of "0".
	    /// </summary>
	    private Dictionary<StrucCTblTown, List<int>> spaceList = new Dictionary<StrucCTblTown, List<int>>();
	    /// <summary>
	    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	    /// </summary>
	    private Dictionary<StrucCTblTown, string[]> cellList = new Dictionary<StrucCTblTown, string[]>();
	    /// <summary>
	    /// Text built by the latest SaveToFile call.
	    /// </summary>
	    public System.Text.StringBuilder sb;
	    /// <summary>
	    /// The known column names. Header columns outside this list become "NODEFINE": their
	    /// cells are kept on load and written back on save.
	    /// </summary>
	    public List<string> keyList = new List<string>(){"TownID","TownType","MapType","XmlConfig","TownName","Condition","JumpPoint","FunctionPoint","Bound","LimitNum","PreTown","BornPosition","TransmitTip","SmallMap","SmallMapPic"};
	    /// <summary>
	    /// Bytes from PreLoadFileBundle or LoadTableTxt awaiting parsing. LoadFromFile clears it
	    /// after a finished load or a repeated TownID, so the next load fetches again.
	    /// </summary>
	    private byte[] textBytes;
	    
	    /// <summary>
	    /// Stores bundle bytes for the next LoadFromFile, which then skips LoadTableTxt. The
	    /// callback gets m_strFile and runs only once the bytes are stored, so the load belongs in
	    /// it or after it.
	    /// </summary>
	    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
	    {
	        string tableName = m_strFile.Replace("$area$", area);
	        tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, (bytes) => {
	            textBytes = bytes;
	            if (callback != null)
					callback(m_strFile);
			});
		}
	    /// <summary>
	    /// Clears every map, gets the text, maps the header, then turns each non-blank row from the
	    /// third line on into a StrucCTblTown added by TownID. Returns false when no bytes are
	    /// available or a TownID repeats; after a repeat, rows added before it remain in
	    /// m_hTblTown.
	    /// </summary>
	    public bool LoadFromFile(string path = "", string area = "land")
	    {
	        m_hTblTown.Clear();
	        anIndex.Clear();
	        spaceList.Clear();
	        cellList.Clear();
	        oVecLines = new List<string>();
	        
	        string tableName = m_strFile.Replace("$area$", area);
	        if (textBytes == null) {
		        textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableName);
		        filePath = path + tableName.Substring("gamedata/".Length) + ".txt";
	        }
	        
			if (textBytes == null)
		        return false;
	
	        Stream fs = new MemoryStream(textBytes);
	        var sr = new StreamReader(fs);
	        string strLine = sr.ReadLine();
	        // 记录第一行注释信息
	        oVecLines.Add(strLine); 
	        // Whitespace-only rows are logged and kept, but skipped as records.
	        while (strLine != null)
	        {
	            strLine = sr.ReadLine();
	            if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
	                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
	            if (strLine != null)
					oVecLines.Add(strLine);
	        }
	        sr.Close();
	
	        // The second line must be the header, so fewer than two lines cannot load. A column
	        // count that differs from keyList is only logged.
	        string[] strKeys = oVecLines[1].Split('\t');
	        if (strKeys.Length != keyList.Count)
	        {
	            LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
	        }
	        // Unknown header names become "NODEFINE", so a table with extra columns still loads,
	        // and those cells are carried through cellList.
	        for (uint i = 0; i < strKeys.Length; i++){
	            string strKey = strKeys[i];
	            if (!keyList.Contains(strKey))
	            {
	                LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
	                strKey = "NODEFINE";
	            }
	            if(anIndex.ContainsKey((int)i))
	            {
	                anIndex[(int)i] = strKey;
	            }
	            else
	            {
	                anIndex.Add((int)i, strKey);
	            }
	        }
	        
	        // Starts past the comment and header. Errors report row i + 1, the file's 1-based line
	        // number, so i = 2 is row 3.
	        for (uint i = 2; i < oVecLines.Count; i++)
	        {
	            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
	                continue;
	            string[] strLines = oVecLines[(int)i].Split('\t');
				var tempStruc = new StrucCTblTown();
				var index = 0;
				while (index < strLines.Length)
				{
					string strContent = strLines[index];
					// Cells beyond the header's columns are dropped. A short row leaves its later
					// fields at the constructor defaults.
					if (index > anIndex.Count - 1)
					{
						break;
					}
					switch(anIndex[index])
					{
						case "TownID":
							if (strContent.Length > 0)
							{
								// An unparsable cell is logged and leaves 0 in the field, as
								// int.TryParse does. It is not added to spaceList, so a save
								// writes "0" for it.
								if (int.TryParse(strContent, out tempStruc.m_nTownID) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTownID");
			                	}
	            			}
	            			else
	            			{
	            				// An empty cell becomes 0 and is noted in spaceList so a save
	            				// writes it back empty.
	            				tempStruc.m_nTownID = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "TownType":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nTownType) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTownType");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nTownType = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "MapType":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nMapType) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMapType");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nMapType = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "XmlConfig":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strXmlConfig = strContent;
			                }
							break;
						case "TownName":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strTownName = strContent;
			                }
							break;
						case "Condition":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strCondition = strContent;
			                }
							break;
						case "JumpPoint":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strJumpPoint = strContent;
			                }
							break;
						case "FunctionPoint":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strFunctionPoint = strContent;
			                }
							break;
						case "Bound":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strBound = strContent;
			                }
							break;
						case "LimitNum":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nLimitNum) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLimitNum");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nLimitNum = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "PreTown":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nPreTown) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPreTown");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nPreTown = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "BornPosition":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strBornPosition = strContent;
			                }
							break;
						case "TransmitTip":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strTransmitTip = strContent;
			                }
							break;
						case "SmallMap":
							if (strContent.Length > 0)
							{
								if (int.TryParse(strContent, out tempStruc.m_nSmallMap) == false)
			                	{
			                		if(!string.IsNullOrEmpty(strContent)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSmallMap");
			                	}
	            			}
	            			else
	            			{
	            				tempStruc.m_nSmallMap = 0;
	            				List<int> list;
	            				if (spaceList.TryGetValue(tempStruc, out list))
	            				{
	            					list.Add(index);
	            				}
	            				else
	            				{
	            					list = new List<int>();
	            					list.Add(index);
	            					spaceList.Add(tempStruc, list);
	            				}
	            			}
							break;
						case "SmallMapPic":
			                if (strKeys.Length > index)
			                {
			                    tempStruc.m_strSmallMapPic = strContent;
			                }
							break;
						// Keeps the whole split row so the save can write each unknown column's
						// cell from the same position.
						case "NODEFINE":
							cellList[tempStruc] = strLines;
							break;
					}
					index++;
				}

	            // A row with an empty TownID cell gets key 0, so a second such row counts as a
	            // repeat and ends the load.
	            if (!_AddItem(tempStruc.m_nTownID, tempStruc))
	            {
	                textBytes = null;
	                return false;
	            }
	        }
	        // The logged line count includes comment, header and blank lines.
	        LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
	        textBytes = null;
	        return true;
	    }

	    /// <summary>
	    /// Writes the two loaded header lines, then one row per record with one cell for each
	    /// header column. Blank lines of the loaded file are lost. A record added through _AddItem
	    /// outside a load has no spaceList or cellList entry, so its unknown columns come out
	    /// empty.
	    /// </summary>
	    public void SaveToFile()
	    {
	        if (string.IsNullOrEmpty(filePath)) return;
	        sb = new System.Text.StringBuilder();
	        sb.Append(oVecLines[0]);
	        sb.AppendLine();
	        sb.Append(oVecLines[1]);
	        sb.AppendLine();
	        foreach (var item in m_hTblTown)
	        {
	            var strTmp = item.Value;
	            List<int> list;
	            bool result = spaceList.TryGetValue(strTmp, out list);
	            for (int i = 0, n = anIndex.Count; i < n; i++)
	            {
	                if (result && list.Contains(i))
	                {
	                	sb.Append("");
	                }
	                else
	                {
	                	// Follows the header order seen at load. NODEFINE columns are written
	                	// back from the cells kept at load, so their data is preserved.
	                	switch(anIndex[i])
	                	{
	                		case "TownID":
	                			sb.Append(strTmp.m_nTownID.ToString());
	                			break;
	                		case "TownType":
	                			sb.Append(strTmp.m_nTownType.ToString());
	                			break;
	                		case "MapType":
	                			sb.Append(strTmp.m_nMapType.ToString());
	                			break;
	                		case "XmlConfig":
	                			sb.Append(strTmp.m_strXmlConfig.ToString());
	                			break;
	                		case "TownName":
	                			sb.Append(strTmp.m_strTownName.ToString());
	                			break;
	                		case "Condition":
	                			sb.Append(strTmp.m_strCondition.ToString());
	                			break;
	                		case "JumpPoint":
	                			sb.Append(strTmp.m_strJumpPoint.ToString());
	                			break;
	                		case "FunctionPoint":
	                			sb.Append(strTmp.m_strFunctionPoint.ToString());
	                			break;
	                		case "Bound":
	                			sb.Append(strTmp.m_strBound.ToString());
	                			break;
	                		case "LimitNum":
	                			sb.Append(strTmp.m_nLimitNum.ToString());
	                			break;
	                		case "PreTown":
	                			sb.Append(strTmp.m_nPreTown.ToString());
	                			break;
	                		case "BornPosition":
	                			sb.Append(strTmp.m_strBornPosition.ToString());
	                			break;
	                		case "TransmitTip":
	                			sb.Append(strTmp.m_strTransmitTip.ToString());
	                			break;
	                		case "SmallMap":
	                			sb.Append(strTmp.m_nSmallMap.ToString());
	                			break;
	                		case "SmallMapPic":
	                			sb.Append(strTmp.m_strSmallMapPic.ToString());
	                			break;
	                		case "NODEFINE":
	                			string[] cells;
	                			if (cellList.TryGetValue(strTmp, out cells) && i < cells.Length) sb.Append(cells[i]);
	                			break;
	                	}
	                }
	                // Cells are tab-separated, and the last cell of a row is followed by "\r\n".
	                if (i < anIndex.Count - 1)
	                    sb.Append("\t");
	                else
	                    sb.Append("\r\n");
	            }
	        }

			// 修改文件属性
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the file's contents (append is false) with UTF-16 little-endian text, as
            // Encoding.Unicode writes it. The attribute reset before it removes a read-only flag
            // that would stop the write.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			//清空缓冲区 关闭流
			sw.Close();
			sw.Dispose();
	    }
	    
	    
	    /// <summary>
	    /// Returns the record for that TownID, or null if absent.
	    /// </summary>
	    public StrucCTblTown Get(int nTownID)
	    {
	        if (m_hTblTown.ContainsKey(nTownID)) return m_hTblTown[nTownID];
	        return null;
	    }
	    
	    /// <summary>
	    /// Adds under the key and returns true. A repeated key is logged, not replaced, and returns
	    /// false, which LoadFromFile treats as failure. The key is logged cast to uint, so -1
	    /// appears as 4294967295.
	    /// </summary>
	    public bool _AddItem(int nTownID, StrucCTblTown poItem)
	    {
	        if (Get(nTownID) != null)
	        {
	            LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTownID {1} repeat", m_strFile, (uint)nTownID));
	            return false;
	        }
	        m_hTblTown.Add(nTownID, poItem);
	        return true;
	    }
	}
}
