/*
 * Loads a tab-separated table of an integer Type and a text Name into a dictionary keyed by Type,
 * and can save it back as text; the row class also has paired binary Deserialize and Serialize
 * methods. LoadFromFile takes bytes left by PreLoadFileBundle or reads the text itself. It matches
 * the second line's headers to fields by name, parses rows from the third line on and adds them
 * through _AddItem, which refuses repeated types. SaveToFile rebuilds the text from the lines,
 * column map, blank-cell positions and unknown-column cells that the last load left. It writes
 * only once a synchronous load has set the save path.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
	#region STRUCT 
	#region COMMON

	#endregion
	#region TABLE
	/// <summary>
	/// Type stays 0 when its column is absent, blank or not an integer. Name holds its cell text
	/// unchanged, or the empty string set here when the column is absent.
	/// </summary>
	[Serializable]
    public class StrucCTblGuildTech
	{			
		public int m_nType;
		public string m_strName;
		//------------------------------------------------------------
		public StrucCTblGuildTech()
		{
			m_nType = 0;
			m_strName = "";
		}
		//------------------------------------------------------------
		public void Deserialize( System.IO.BinaryReader br )
		{
			// Reads Type first, then the name through DataUtil. The order must match Serialize,
			// and DataUtil.ReadString has to read what DataUtil.Write produces.
			m_nType = br.ReadInt32();
			m_strName = DataUtil.ReadString( br );
		}
		//------------------------------------------------------------
		public void Serialize( System.IO.BinaryWriter bw )
		{
			bw.Write( m_nType );
			DataUtil.Write( bw, m_strName );
		}
	}
	#endregion

	#endregion

	#region TABLE
	
	public class CTblGuildTech
	{
		//------------------------------------------------------------
		public CTblGuildTech()
		{
		}

		/// <summary>
		/// Only a synchronous read in LoadFromFile sets this; while it is null or empty, SaveToFile
		/// returns without writing.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Raw lines of the last load: index 0 is copied back as is, index 1 is the header, and
        /// rows start at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        
		/// <summary>
		/// Column position to header name; unknown headers become "NODEFINE" and their cells are kept for the save.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		public Dictionary<int, StrucCTblGuildTech> m_hTblGuildTech = new Dictionary<int, StrucCTblGuildTech>();
        //---- 记录空白格子位置
        private Dictionary<StrucCTblGuildTech,List<int>> spaceList = new Dictionary<StrucCTblGuildTech,List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildTech,string[]> cellList = new Dictionary<StrucCTblGuildTech,string[]>();
        public List<string> keyList = new List<string>
        {
            "Type",
            "Name"
        };
		/// <summary>
		/// Substring(9) strips gamedata/ from this path, so a load with path root/ saves to
		/// root/tbdata/table/guildtech.txt.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/guildtech";
		private byte[] textBytes;
		//------------------------------------------------------------
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{

			string tableName = m_strFile.Replace("$area$", area);
			
			// Stores the bytes for the next LoadFromFile, and reports m_strFile to the callback
			// even when the bytes are null.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, (bytes)=>{
				this.textBytes = bytes;
				if (callback != null) {
					callback(m_strFile);
				}
			});
		}
		/// <summary>
		/// Returns false when no text is found or a Type repeats. State from any earlier load is
		/// cleared first, so after a failure only the rows before the repeat remain.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGuildTech.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
			oVecLines = new List<string>();
			string tableName = m_strFile.Replace("$area$", area);
			
			if (textBytes == null) {
			
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableName);
				filePath = path+tableName.Substring(9)+".txt";
				
			}
			
			if(textBytes == null)
			{
				
				return false;
			}

			Stream m = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(m);
            {
				string l = sr.ReadLine();
				oVecLines.Add(l);
                while (l != null)
                {
                    // A blank fourth line is reported as row 4, since oVecLines holds three lines
                    // at that point.
                    l = sr.ReadLine();
                    // Blank lines are reported and kept in oVecLines, but skipped as rows.
                    if(l != null && String.IsNullOrEmpty(l.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile,oVecLines.Count + 1);
                    if (l != null) oVecLines.Add(l);
                }
				sr.Close();
                
                //---- 解析代码与文件不一致时错误提示
                var strKeyFile = oVecLines[1].Split('\t');
                
                if (strKeyFile.Length != keyList.Count)
                {
                    LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }
                
                for (uint i = 0; i < strKeyFile.Length; i++)
                {
                    string key = strKeyFile[i];
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,strKeyFile[i]));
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
                
                
                
                for (uint nRow = 2; nRow < oVecLines.Count; nRow++)
				{
                    
					if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
					    continue;
					string[] strLine = oVecLines[(int)nRow].Split('\t');
					// Used by reference as the key of spaceList and cellList, which ties each
					// recorded blank position and kept row to this object.
					StrucCTblGuildTech it = new StrucCTblGuildTech();
                    //---- 列数大于实际定义列数则不处理
					for (int nCol = 0; nCol < strLine.Length; nCol++)
                    {
                        string strValue = strLine[nCol];
                        if (nCol > anIndex.Count - 1)
                        {
                            continue;
                        }
                        
						switch (anIndex[nCol])
						{
						case "Type":
						{
							// Only Type can be recorded as blank. An empty Type cell sets 0 and
							// marks the column so the save leaves it empty; a bad number is logged
							// and left at 0.
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nType))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nType");
								}
                            }
                            else
                            {
                                it.m_nType = 0;
                                List<int> cache;
                                if (spaceList.TryGetValue(it, out cache))
                                {
                                    cache.Add(nCol);
                                }
                                else
                                {
                                    cache = new List<int>();
                                    cache.Add(nCol);
                                    spaceList.Add(it,cache);
                                }
                            }
							break;
						}
						case "Name":
						{
								// Name cells are copied as they are, blank ones included, and
								// never go into spaceList; an empty name is written back as an
								// empty cell anyway.
								if (strKeyFile.Length > nCol)
								{ 
									it.m_strName = strValue;
								}
							break;
                        }
                        case "NODEFINE":
                            // Each NODEFINE column of the row assigns the same split line, so one
                            // entry holds every unknown cell and the save indexes it by position.
                            cellList[it] = strLine;
                            break;// 新加入枚举跳出
                        default:
							break;
                        }
						
                    }
					
                    // A row whose cells are 7 and Shield is stored under key 7. A later row whose
                    // Type is also 7, or whose Type is blank when a 0 row exists, fails the load.
                    if (!_AddItem(it.m_nType, it))
					{
                        textBytes = null;
                        return false;
					}
                    
                }
                
                LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
				
				// Dropping the bytes means a later LoadFromFile fetches the text again unless
				// PreLoadFileBundle runs first.
				textBytes = null;
                return true;
			}
            
		}
        
		//------------------------------------------------------------	
		public void SaveToFile()
		{
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Each row is written in the dictionary's enumeration order with one cell per header
            // column, after the first two lines are copied unchanged.
            foreach (KeyValuePair<int ,StrucCTblGuildTech> pair  in m_hTblGuildTech)
            {
                var value = pair.Value;
                List<int> tmpList;
                var bResult = spaceList.TryGetValue(value, out tmpList);
                for (int nCol = 0, colCount=anIndex.Count; nCol < colCount; nCol++)
                {
                    if (bResult && tmpList.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[nCol])
                        {
                            case "Type" :
                                sb.Append(value.m_nType.ToString());
                                break;
                            case "Name" :
                                sb.Append(value.m_strName.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the kept cell at this column. A row that had no unknown
                                // cells on load, or was added later, gets an empty cell.
                                if (cellList.TryGetValue(value, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                                break;
                        }
                    }
                    if (nCol < anIndex.Count - 1)
                        sb.Append("\t");
                    else 
                    {
                        sb.Append("\r\n");
                    }
                    
                }
            }
            if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian, after any read-only attribute has
            // been cleared above.
            StreamWriter sr = new StreamWriter(filePath, false, Encoding.Unicode);
            sr.Write(sb);
            sr.Close();
            sr.Dispose();
        }
		//------------------------------------------------------------
		public StrucCTblGuildTech Get(int nType)
		{
			if (m_hTblGuildTech.ContainsKey(nType)) 
				return m_hTblGuildTech[nType];
			return null;
		}
		//------------------------------------------------------------
		public bool _AddItem( int nType, StrucCTblGuildTech poItem )
		{
			// Public callers get the same duplicate check: a repeated Type is logged and refused
			// without replacing the stored row.
			if(Get(nType) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType {1} repeat", m_strFile, (uint)nType));
				return false;
			}
			
           
			m_hTblGuildTech.Add(nType, poItem);
			return true;
		}
        //------------------------------------------------------------
        

		#endregion


	}
}
