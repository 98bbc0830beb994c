/*
 * Loads a tab-separated table of four integer and four text columns into a dictionary keyed by
 * CityID, and can save it back as text; the row class also has paired binary Deserialize and
 * Serialize methods. LoadFromFile takes bytes left by PreLoadFileBundle or reads the text itself.
 * It matches header names to fields, turns each non-blank line after the header into a row and
 * adds it through _AddItem, which refuses a repeated CityID. Blank integer cells and cells of
 * columns this code does not know are remembered per row. SaveToFile, which needs a prior
 * synchronous load, uses them to write those cells back as they were.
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
	/// Integer fields stay 0 and text fields stay empty when their column is absent from the
	/// header. An integer also ends up 0 when its cell is blank or not a number.
	/// </summary>
	[Serializable]
    public class StrucCTblHeroFarm
	{			
		public int m_nCityID;
		public string m_strCityName;
		public string m_strBuddy;
		public string m_strEffect;
		public string m_strEffectDesc;
		public int m_nMinGetTime;
		public int m_nMaxCalTime;
		public int m_nLevel;
		//------------------------------------------------------------
		public StrucCTblHeroFarm()
		{
			m_nCityID = 0;
			m_strCityName = "";
			m_strBuddy = "";
			m_strEffect = "";
			m_strEffectDesc = "";
			m_nMinGetTime = 0;
			m_nMaxCalTime = 0;
			m_nLevel = 0;
		}
		//------------------------------------------------------------
		public void Deserialize( System.IO.BinaryReader br )
		{
			// Reads the fields in declaration order, integers with ReadInt32 and text through
			// DataUtil, mirroring Serialize exactly; the two must change together or every later
			// field is misread.
			m_nCityID = br.ReadInt32();
			m_strCityName = DataUtil.ReadString( br );
			m_strBuddy = DataUtil.ReadString( br );
			m_strEffect = DataUtil.ReadString( br );
			m_strEffectDesc = DataUtil.ReadString( br );
			m_nMinGetTime = br.ReadInt32();
			m_nMaxCalTime = br.ReadInt32();
			m_nLevel = br.ReadInt32();
		}
		//------------------------------------------------------------
		public void Serialize( System.IO.BinaryWriter bw )
		{
			bw.Write( m_nCityID );
			DataUtil.Write( bw, m_strCityName );
			DataUtil.Write( bw, m_strBuddy );
			DataUtil.Write( bw, m_strEffect );
			DataUtil.Write( bw, m_strEffectDesc );
			bw.Write( m_nMinGetTime );
			bw.Write( m_nMaxCalTime );
			bw.Write( m_nLevel );
		}
	}
	#endregion

	#endregion

	#region TABLE
	
	public class CTblHeroFarm
	{
		//------------------------------------------------------------
		public CTblHeroFarm()
		{
		}

		/// <summary>
		/// Set only when LoadFromFile reads the text itself, to path plus
		/// tbdata/table/hero_farm.txt; SaveToFile does nothing while it is null or empty.
		/// </summary>
		private string filePath;
        /// <summary>
        /// All lines of the last load: index 0 is copied back unchanged, index 1 is the header, and
        /// data starts at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        
		/// <summary>
		/// Maps column position to header name, with unknown names stored as NODEFINE. Its count is
		/// the header width, which bounds both parsing and saving.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// Rows keyed by the parsed CityID; a blank or invalid CityID cell keys its row as 0.
		/// </summary>
		public Dictionary<int, StrucCTblHeroFarm> m_hTblHeroFarm = new Dictionary<int, StrucCTblHeroFarm>();
        //---- 记录空白格子位置
        private Dictionary<StrucCTblHeroFarm,List<int>> spaceList = new Dictionary<StrucCTblHeroFarm,List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblHeroFarm,string[]> cellList = new Dictionary<StrucCTblHeroFarm,string[]>();
        /// <summary>
        /// Header cells are matched against these names, not positions, so the file may list its
        /// columns in any order; only the count is compared for the change warning.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "CityID",
            "CityName",
            "Buddy",
            "Effect",
            "EffectDesc",
            "MinGetTime",
            "MaxCalTime",
            "Level"
        };
		/// <summary>
		/// Holds no $area$ token, so the area argument does not change it; Substring(9) drops
		/// gamedata/ when the save path is built.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/hero_farm";
		/// <summary>
		/// Bytes waiting to be parsed. They are cleared when a load finishes or fails on a repeated
		/// key, so each preload serves one load.
		/// </summary>
		private byte[] textBytes;
		//------------------------------------------------------------
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{

			string tableName = m_strFile.Replace("$area$", area);
			
			// Only stores the bytes. If LoadFromFile runs before this fires, it reads the text
			// itself, and these bytes wait for the next load.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, (bytes)=>{
				this.textBytes = bytes;
				if (callback != null) {
					callback(m_strFile);
				}
			});
		}
		/// <summary>
		/// Returns false when no bytes are available or a CityID repeats. All earlier state is
		/// cleared first, so a failure leaves only the rows parsed before the repeat.
		/// </summary>
		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblHeroFarm.Clear();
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
                    // The blank-line row number is the count before adding plus one: with five
                    // lines read, a blank sixth line is reported as row 6.
                    l = sr.ReadLine();
                    // Whitespace-only lines are logged and kept in oVecLines, but skipped as rows.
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
						// For example, a header that adds a ninth column named Note maps index 8
						// to NODEFINE, and that column's cells are then kept per row through
						// cellList.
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
                
                
                
                // Skips the first line and the header; blank lines were logged while reading and
                // are passed over again here.
                for (uint nRow = 2; nRow < oVecLines.Count; nRow++)
				{
                    
					if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
					    continue;
					string[] strLine = oVecLines[(int)nRow].Split('\t');
					// Key of this row's entries in spaceList and cellList. Since the class defines
					// no equality, lookups match only this exact object.
					StrucCTblHeroFarm it = new StrucCTblHeroFarm();
                    //---- 列数大于实际定义列数则不处理
					for (int nCol = 0; nCol < strLine.Length; nCol++)
                    {
                        string strValue = strLine[nCol];
                        // Cells past the header width, such as a tenth cell under a nine-column
                        // header, are dropped and will not be saved.
                        if (nCol > anIndex.Count - 1)
                        {
                            continue;
                        }
                        
						switch (anIndex[nCol])
						{
						// For a row with cells 12, A, B, C, D, (empty), 300, 2 under the keyList
						// header, CityID is 12. MinGetTime is blank, so it becomes 0 with column 5
						// recorded, and the save writes the same eight cells with column 5 empty.
						case "CityID":
						{
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nCityID))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nCityID");
								}
                            }
                            else
                            {
                                it.m_nCityID = 0;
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
						case "CityName":
						{
								// Text columns copy the cell as is and never record blanks, since
								// an empty string is already written back as an empty cell.
								if (strKeyFile.Length > nCol)
								{ 
									it.m_strCityName = strValue;
								}
							break;
						}
						case "Buddy":
						{
								if (strKeyFile.Length > nCol)
								{ 
									it.m_strBuddy = strValue;
								}
							break;
						}
						case "Effect":
						{
								if (strKeyFile.Length > nCol)
								{ 
									it.m_strEffect = strValue;
								}
							break;
						}
						case "EffectDesc":
						{
								if (strKeyFile.Length > nCol)
								{ 
									it.m_strEffectDesc = strValue;
								}
							break;
						}
						case "MinGetTime":
						{
							// A blank cell here sets 0 and marks the column, so a 0 from the file
							// and a blank cell stay distinct on save. A non-number is logged and
							// saved back as 0.
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nMinGetTime))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nMinGetTime");
								}
                            }
                            else
                            {
                                it.m_nMinGetTime = 0;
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
						case "MaxCalTime":
						{
							if (strValue.Length>0)
							{
								if(!Int32.TryParse(strValue,out it.m_nMaxCalTime))
								{
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow+1, "nMaxCalTime");
								}
                            }
                            else
                            {
                                it.m_nMaxCalTime = 0;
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
						case "Level":
						{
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
                        case "NODEFINE":
                            // Stores the full split line once per row; SaveToFile picks each
                            // unknown cell from it by column index.
                            cellList[it] = strLine;
                            break;// 新加入枚举跳出
                        default:
							break;
                        }
						
                    }
					
                    // A repeated CityID ends the load at this row, clears the bytes and returns
                    // false, with the earlier rows kept.
                    if (!_AddItem(it.m_nCityID, it))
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
            foreach (KeyValuePair<int ,StrucCTblHeroFarm> pair  in m_hTblHeroFarm)
            {
                var value = pair.Value;
                List<int> tmpList;
                // Rows without blank cells have no spaceList entry, so bResult is false and every
                // column is written from the fields.
                var bResult = spaceList.TryGetValue(value, out tmpList);
                // Writes one cell per header column, tab-separated, with \r\n after the last; the
                // two copied lines end with AppendLine's Environment.NewLine.
                for (int nCol = 0, colCount=anIndex.Count; nCol < colCount; nCol++)
                {
                    // Cells that were blank on load stay blank even if the field was changed after
                    // loading, because the recorded column takes precedence over the value.
                    if (bResult && tmpList.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[nCol])
                        {
                            case "CityID" :
                                sb.Append(value.m_nCityID.ToString());
                                break;
                            case "CityName" :
                                sb.Append(value.m_strCityName.ToString());
                                break;
                            case "Buddy" :
                                sb.Append(value.m_strBuddy.ToString());
                                break;
                            case "Effect" :
                                sb.Append(value.m_strEffect.ToString());
                                break;
                            case "EffectDesc" :
                                sb.Append(value.m_strEffectDesc.ToString());
                                break;
                            case "MinGetTime" :
                                sb.Append(value.m_nMinGetTime.ToString());
                                break;
                            case "MaxCalTime" :
                                sb.Append(value.m_nMaxCalTime.ToString());
                                break;
                            case "Level" :
                                sb.Append(value.m_nLevel.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A row with no kept line, such as one added after loading, gets
                                // an empty cell here.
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
            // Clears read-only and other attributes, then overwrites the whole file as UTF-16
            // little-endian with a byte order mark.
            if (File.Exists(filePath)) File.SetAttributes(filePath,FileAttributes.Normal);
            StreamWriter sr = new StreamWriter(filePath, false, Encoding.Unicode);
            sr.Write(sb);
            sr.Close();
            sr.Dispose();
        }
		//------------------------------------------------------------
		public StrucCTblHeroFarm Get(int nCityID)
		{
			if (m_hTblHeroFarm.ContainsKey(nCityID)) 
				return m_hTblHeroFarm[nCityID];
			return null;
		}
		//------------------------------------------------------------
		public bool _AddItem( int nCityID, StrucCTblHeroFarm poItem )
		{
			// Public callers get the same duplicate check: an existing CityID is logged and
			// refused, and the stored row is not replaced.
			if(Get(nCityID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCityID {1} repeat", m_strFile, (uint)nCityID));
				return false;
			}
			
           
			m_hTblHeroFarm.Add(nCityID, poItem);
			return true;
		}
        //------------------------------------------------------------
        

		#endregion


	}
}
