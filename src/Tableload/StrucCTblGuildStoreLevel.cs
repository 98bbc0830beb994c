/*
 * Loads a tab-separated table of three integer columns into a dictionary keyed by the Level
 * column, and can write it back as text; the row class also has paired binary Deserialize and
 * Serialize methods. Bytes come either from PreLoadFileBundle beforehand or from a synchronous
 * read inside LoadFromFile. That method keeps every raw line, maps each header cell to a known
 * column name or NODEFINE, parses rows from the third line on and adds them through _AddItem.
 * SaveToFile depends on a prior LoadFromFile, reusing its first two lines, column map, blank-cell
 * positions and the kept cells of unknown columns.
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
	/// Each integer stays 0 when its column is missing from the header, its cell is blank, or the
	/// text is not an integer, since Int32.TryParse writes 0 when it fails.
	/// </summary>
	[Serializable]
    public class StrucCTblGuildStoreLevel
	{			
		public int m_nLevel;
		public int m_nNeedGold;
		public int m_nGuildLevel;
		//------------------------------------------------------------
		public StrucCTblGuildStoreLevel()
		{
			m_nLevel = 0;
			m_nNeedGold = 0;
			m_nGuildLevel = 0;
		}
		//------------------------------------------------------------
		public void Deserialize( System.IO.BinaryReader br )
		{
			// Reads the integers in the order Serialize writes them; changing one method's order
			// without the other puts every later value in the wrong field.
			m_nLevel = br.ReadInt32();
			m_nNeedGold = br.ReadInt32();
			m_nGuildLevel = br.ReadInt32();
		}
		//------------------------------------------------------------
		public void Serialize( System.IO.BinaryWriter bw )
		{
			bw.Write( m_nLevel );
			bw.Write( m_nNeedGold );
			bw.Write( m_nGuildLevel );
		}
	}
	#endregion

	#endregion

	#region TABLE
	
	public class CTblGuildStoreLevel
	{
		//------------------------------------------------------------
		public CTblGuildStoreLevel()
		{
		}

		/// <summary>
		/// Set only when LoadFromFile reads the text itself. After a load from preloaded bytes it
		/// keeps its earlier value, which is null on a fresh instance, and SaveToFile then writes
		/// nothing.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Every line of the last load, blank ones included: index 0 is only copied back by
        /// SaveToFile, index 1 is the header, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        
		/// <summary>
		/// Maps a column position to its header name; unknown headers are stored as "NODEFINE" so
		/// their cells are kept on load and written back on save.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		public Dictionary<int, StrucCTblGuildStoreLevel> m_hTblGuildStoreLevel = new Dictionary<int, StrucCTblGuildStoreLevel>();
        //---- 记录空白格子位置
        private Dictionary<StrucCTblGuildStoreLevel,List<int>> spaceList = new Dictionary<StrucCTblGuildStoreLevel,List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildStoreLevel,string[]> cellList = new Dictionary<StrucCTblGuildStoreLevel,string[]>();
        public List<string> keyList = new List<string>
        {
            "Level",
            "NeedGold",
            "GuildLevel"
        };
		/// <summary>
		/// Holds no $area$ token, so the Replace calls return it unchanged; Substring(9) in
		/// LoadFromFile drops the nine characters of gamedata/ to build the save path, giving path
		/// plus tbdata/table/guildstorelevel.txt.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/guildstorelevel";
		/// <summary>
		/// Bytes waiting to be parsed; set to null when parsing ends, so each preload feeds one
		/// load and the next load fetches the text again.
		/// </summary>
		private byte[] textBytes;
		//------------------------------------------------------------
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{

			// Only fetches and stores the bytes, and parsing waits for the next LoadFromFile. If
			// that load runs before the lambda fires, it reads the text itself through
			// LoadTableTxt, and the bytes stored here wait for the load after it.
			string tableName = m_strFile.Replace("$area$", area);
			
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, (bytes)=>{
				this.textBytes = bytes;
				if (callback != null) {
					callback(m_strFile);
				}
			});
		}
		/// <summary>
		/// Returns false when no bytes are available or a Level value repeats, and true once every
		/// non-blank row is added. All maps are cleared first, so a failed call leaves only the
		/// rows before the failing one.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblGuildStoreLevel.Clear();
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
                    // The row logged for a blank line is the count before adding plus one, which
                    // is its 1-based line number: after two lines, a blank third line is reported
                    // as row 3.
                    l = sr.ReadLine();
                    // Whitespace-only lines are reported and kept in oVecLines, but skipped as
                    // rows.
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
						// All unknown columns share this name, so their cells are told apart only
						// by column position, both in cellList and in SaveToFile.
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
					// Also the key of spaceList and cellList, compared by reference since the
					// class defines no equality of its own, so two rows with equal values keep
					// separate entries.
					StrucCTblGuildStoreLevel it = new StrucCTblGuildStoreLevel();
                    //---- 列数大于实际定义列数则不处理
					for (int nCol = 0; nCol < strLine.Length; nCol++)
                    {
                        string strValue = strLine[nCol];
                        // anIndex has one entry per header cell, so with a three-column header any
                        // cell at index 3 or beyond is dropped and not saved back.
                        if (nCol > anIndex.Count - 1)
                        {
                            continue;
                        }
                        
						switch (anIndex[nCol])
						{
						case "Level":
						{
							// A blank cell sets 0 and records the column in spaceList, so
							// SaveToFile writes it blank rather than 0. A non-integer cell is
							// logged with its 1-based row and left at 0.
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nLevel))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nLevel");
								}
                            }
                            else
                            {
                                it.m_nLevel = 0;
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
						case "NeedGold":
						{
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nNeedGold))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nNeedGold");
								}
                            }
                            else
                            {
                                it.m_nNeedGold = 0;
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
						case "GuildLevel":
						{
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nGuildLevel))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nGuildLevel");
								}
                            }
                            else
                            {
                                it.m_nGuildLevel = 0;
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
                        case "NODEFINE":
                            // Keeps the whole split row, so one entry covers every unknown column
                            // of that row; SaveToFile picks each cell by its position.
                            cellList[it] = strLine;
                            break;// 新加入枚举跳出
                        default:
							break;
                        }
						
                    }
					
                    // A blank or invalid Level cell keys the row as 0. A repeat stops the load at
                    // that row, and the rows before it stay in the table.
                    if (!_AddItem(it.m_nLevel, it))
					{
                        textBytes = null;
                        return false;
					}
                    
                }
                
                LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
				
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
            // Rows go out in the dictionary's enumeration order, each with exactly anIndex.Count
            // cells. The header width is therefore kept, and cells dropped on load stay dropped.
            foreach (KeyValuePair<int ,StrucCTblGuildStoreLevel> pair  in m_hTblGuildStoreLevel)
            {
                var value = pair.Value;
                List<int> tmpList;
                var bResult = spaceList.TryGetValue(value, out tmpList);
                for (int nCol = 0, colCount=anIndex.Count; nCol < colCount; nCol++)
                {
                    // Cells blank on load stay blank. Other known columns are written from the
                    // current field values, so edits made to row objects after loading are saved.
                    if (bResult && tmpList.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[nCol])
                        {
                            case "Level" :
                                sb.Append(value.m_nLevel.ToString());
                                break;
                            case "NeedGold" :
                                sb.Append(value.m_nNeedGold.ToString());
                                break;
                            case "GuildLevel" :
                                sb.Append(value.m_nGuildLevel.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(value, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                                break;
                        }
                    }
                    // Tabs separate cells and \r\n ends each row, while the two copied lines end
                    // with AppendLine's Environment.NewLine.
                    if (nCol < anIndex.Count - 1)
                        sb.Append("\t");
                    else 
                    {
                        sb.Append("\r\n");
                    }
                    
                }
            }
            if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
            // Replaces the whole file and writes UTF-16 little-endian text, which StreamWriter
            // starts with a byte order mark.
            StreamWriter sr = new StreamWriter(filePath, false, Encoding.Unicode);
            sr.Write(sb);
            sr.Close();
            sr.Dispose();
        }
		//------------------------------------------------------------
		public StrucCTblGuildStoreLevel Get(int nLevel)
		{
			if (m_hTblGuildStoreLevel.ContainsKey(nLevel)) 
				return m_hTblGuildStoreLevel[nLevel];
			return null;
		}
		//------------------------------------------------------------
		public bool _AddItem( int nLevel, StrucCTblGuildStoreLevel poItem )
		{
			// The same check applies to public callers: a level already present is logged and
			// refused, and the stored row is kept.
			if(Get(nLevel) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
				return false;
			}
			
           
			m_hTblGuildStoreLevel.Add(nLevel, poItem);
			return true;
		}
        //------------------------------------------------------------
        

		#endregion


	}
}
