/*
 * Loads a tab-separated treasure display table into lists of rows grouped by ShowID, and can save
 * those lists back to a text file. Bytes come from PreLoadFileBundle or from LoadTableTxt. The
 * second line of the text names the columns, and each later non-blank line becomes a
 * StrucCTblTreasureShow that _AddItem files under its key. A row whose key comes out 0 joins the
 * group opened last, found through the static m_nLastKey. Per-row records of blank number cells
 * and unknown-column cells let SaveToFile reproduce the file's layout, and Get looks up one group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Tableload{
	/// <summary>
	/// One table row. Serialize writes ShowID, Name, PrizeID, PrizeName, Type and Preview in the
	/// order Deserialize reads them, and the two must stay in step.
	/// </summary>
	[System.Serializable]
	public class StrucCTblTreasureShow
	{
		/// <summary>
		/// Group key. A nonzero value is filled in by _AddItem for rows whose own key cell gave 0.
		/// </summary>
		public int m_nShowID;
		public string m_strName;
		public string m_strPrizeID;
		public string m_strPrizeName;
		public int m_nType;
		public int m_nPreview;

		public StrucCTblTreasureShow()
		{
			m_nShowID = 0;
			m_strName = "";
			m_strPrizeID = "";
			m_strPrizeName = "";
			m_nType = 0;
			m_nPreview = 0;
		}
		public void Deserialize(BinaryReader br)
		{
			m_nShowID = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strPrizeID = GameData.DataUtil.ReadString(br);
			m_strPrizeName = GameData.DataUtil.ReadString(br);
			m_nType = br.ReadInt32();
			m_nPreview = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nShowID);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strPrizeID);
			GameData.DataUtil.Write(bw, m_strPrizeName);
			bw.Write(m_nType);
			bw.Write(m_nPreview);
		}
	}
	public class CTblTreasureShow{
		/// <summary>
		/// Each ShowID maps to its rows in file order; only the first row of each list had a
		/// nonzero key cell.
		/// </summary>
		public Dictionary<int, List<StrucCTblTreasureShow> > m_hTblTreasureShow = new Dictionary<int, List<StrucCTblTreasureShow> >();
		//辅助读表和写表
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// Looked up by row instance, as the row class keeps default equality. Holds the column
		/// indexes of blank number cells, so they are saved blank rather than as 0.
		/// </summary>
		private Dictionary<StrucCTblTreasureShow, List<int>> spaceList = new Dictionary<StrucCTblTreasureShow, List<int> >();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblTreasureShow, string[]> cellList = new Dictionary<StrucCTblTreasureShow, string[]>();
		/// <summary>
		/// Known column names. Any other header name is treated as NODEFINE, and its cells are
		/// carried through to the save.
		/// </summary>
		public List<string> keyList = new List<string>(){
			"ShowID", 
			"Name", 
			"PrizeID", 
			"PrizeName", 
			"Type", 
			"Preview", 
		};
		/// <summary>
		/// LoadFromFile cuts its first nine characters to build the save path, giving
		/// "tbdata/table/treasureshow".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/treasureshow";
		/// <summary>
		/// Set only when LoadFromFile fetches the text itself. After a load from preloaded bytes it
		/// keeps its old value, null at first, and SaveToFile then returns at once.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line read, blank lines included. The first two are written back unchanged by
		/// SaveToFile.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Static and shared across instances; LoadFromFile resets it. Rows with a blank key join
		/// the last key added.
		/// </summary>
		public static int m_nLastKey = 0;
		public StringBuilder sb;
		
		/// <summary>
		/// Stores the asynchronously fetched bytes for the next LoadFromFile and then calls back
		/// with m_strFile. Calling LoadFromFile before the callback makes it fetch the text through
		/// LoadTableTxt instead.
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string filename = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, (bytes) =>
            {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });  //路径保留$area$
        }
        /// <summary>
        /// Holds the bytes for a single load; LoadFromFile clears them after parsing, on success or
        /// on a rejected row.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// False means no bytes were found or _AddItem rejected a row. Groups stored before the
        /// rejection are kept.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Resets all state, the static last key included, so the first data row cannot attach
            // to a group from a previous load.
            m_hTblTreasureShow.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string filename = m_strFile.Replace("$area$", area);
            if (null == this.textBytes)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Example: path "root/" gives "root/tbdata/table/treasureshow.txt".
                filePath = path + filename.Substring(9) + ".txt";//保存表格所需
            }
            if (textBytes == null)
            {
                return false;
            }

			// Without a byte-order mark, StreamReader decodes the bytes as UTF-8.
			Stream fs = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(fs);
			//读取列名
			string strLine = sr.ReadLine();
			// The opening remark line is kept for the save and is not parsed.
			oVecLines.Add(strLine);
			//读取内容
			while(strLine != null)
			{
				strLine = sr.ReadLine();
                // An empty row is logged and still kept, but it is skipped as a row.
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile,oVecLines.Count+1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			sr.Close();

            // Columns are found by header name, not position, so their order in the file may
            // differ from keyList.
            string[] keys = oVecLines[1].Split('\t');
            // A column count mismatch only logs a message.
            if (keys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoader, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //按照表格生成索引
            for (uint i = 0; i < keys.Length; ++i)
            {
                string key = keys[i];
                if (keyList.Contains(key) == false)
                {
                    LSLog.Log(LSLogTag.TableLoader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
			// Rows begin at the third line.
			for(uint i = 2; i < oVecLines.Count; ++i)
			{
			    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			        continue;
			    string[] vecLine = oVecLines[(int)i].Split('\t');
			    StrucCTblTreasureShow pItem = new StrucCTblTreasureShow();

                for (int j = 0, jcn= vecLine.Length; j < jcn; ++j)
                {
                    string strCell = vecLine[j];
                    // Cells beyond the header's last column are dropped, and they are not saved.
                    if (j > anIndex.Count - 1) continue;
					switch (anIndex[j])
					{
						case "ShowID":
							// Unparsable key text logs an error and leaves 0, because TryParse
							// outputs 0 when it fails, so the row joins the previous group.
							if (strCell.Length > 0)
							{
								if (int.TryParse(strCell, out pItem.m_nShowID) == false)
								{
									if (string.IsNullOrEmpty(strCell) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowID");
								}
							}
							else
							{
								// A blank key becomes 0 and its column is recorded; this is how
								// continuation rows of a group are read.
								pItem.m_nShowID = 0;
								List<int> tempspace = null;
								if (spaceList.TryGetValue(pItem, out tempspace))
								{
									tempspace.Add(j);
								}
								else
								{
                                    tempspace = new List<int>();
									tempspace.Add(j);
									spaceList.Add(pItem, tempspace);
								}
							}
							break;
						// Text cells are stored unchanged; a blank cell stays an empty string.
						case "Name":
                            if (keys.Length > j)
                            {
                                pItem.m_strName = strCell;
                            }
							break;
						case "PrizeID":
                            if (keys.Length > j)
                            {
                                pItem.m_strPrizeID = strCell;
                            }
							break;
						case "PrizeName":
                            if (keys.Length > j)
                            {
                                pItem.m_strPrizeName = strCell;
                            }
							break;
						// A blank Type becomes 0 here but is saved blank; unparsable text logs an
						// error and becomes 0.
						case "Type":
							if (strCell.Length > 0)
							{
								if (int.TryParse(strCell, out pItem.m_nType) == false)
								{
									if (string.IsNullOrEmpty(strCell) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
								}
							}
							else
							{
								pItem.m_nType = 0;
								List<int> tempspace = null;
								if (spaceList.TryGetValue(pItem, out tempspace))
								{
									tempspace.Add(j);
								}
								else
								{
                                    tempspace = new List<int>();
									tempspace.Add(j);
									spaceList.Add(pItem, tempspace);
								}
							}
							break;
						// Preview is handled the same way as Type.
						case "Preview":
							if (strCell.Length > 0)
							{
								if (int.TryParse(strCell, out pItem.m_nPreview) == false)
								{
									if (string.IsNullOrEmpty(strCell) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPreview");
								}
							}
							else
							{
								pItem.m_nPreview = 0;
								List<int> tempspace = null;
								if (spaceList.TryGetValue(pItem, out tempspace))
								{
									tempspace.Add(j);
								}
								else
								{
                                    tempspace = new List<int>();
									tempspace.Add(j);
									spaceList.Add(pItem, tempspace);
								}
							}
							break;
						// Keeps the full split row, so every unknown column's cell can be written
						// back by index. Rows with several unknown columns store the same array.
						case "NODEFINE":
							//字段在当前文件不存在，说明文件改了，不解析该字段，单元格留给保存
							cellList[pItem] = vecLine;
							break;
					}
                }

                // One rejected row ends the load with false.
                if (!_AddItem(pItem.m_nShowID, pItem))
                {
                    textBytes = null;
                    return false;
                }
			}

            // Logs the count of every stored line, including the header and blank lines, and
            // keyList's column count.
            LSLog.Log(LSLogTag.TableLoader, string.Format("Load File{0} ok, {1} lines, {2} cols",
                                m_strFile, oVecLines.Count, keyList.Count)); //加载结束需要释放stream

			// Clearing the bytes makes the next load fetch them again.
			textBytes = null;
            return true;
		}
		public void SaveToFile()
		{
			// Returns unless a load fetched the text itself and set filePath.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			//注释写备注
			sb.Append(oVecLines[0]);
			// The header lines end with Environment.NewLine; the data rows end with "\r\n".
			sb.AppendLine();
			//key写入
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (KeyValuePair<int, List<StrucCTblTreasureShow> > i in m_hTblTreasureShow)
			{
                for (int j = 0; j < i.Value.Count; ++j)
                {
                    StrucCTblTreasureShow tempItem = i.Value[j];
                    List<int> tempspace;
                    // True when the row had any blank number cell.
                    bool bReplace = spaceList.TryGetValue(tempItem, out tempspace);
                    for (int ii = 0, iicn = anIndex.Count; ii < iicn; ++ii)
                    {
                        // A blank-recorded cell is written empty, except the first cell of a
                        // group's first row, which always goes through the switch below.
                        if (!((j == 0) && (ii == 0)) && bReplace && (tempspace.Contains(ii)))
                        {
                            sb.Append("");
                        }
                		else
                		{
                	        switch (anIndex[ii])
                	        {
                	            case "ShowID":
                                    // Only the first row of a group writes the key; later rows
                                    // write it blank, so reloading regroups them. Example: group 3
                                    // with two rows saves "3" then "".
                                    if (j==0)
                        	        sb.Append(i.Value[j].m_nShowID.ToString()); 
                                    else
                                    sb.Append(""); 
                	                break;
                	            case "Name":
                        	        sb.Append(i.Value[j].m_strName.ToString()); 
                	                break;
                	            case "PrizeID":
                        	        sb.Append(i.Value[j].m_strPrizeID.ToString()); 
                	                break;
                	            case "PrizeName":
                        	        sb.Append(i.Value[j].m_strPrizeName.ToString()); 
                	                break;
                	            case "Type":
                        	        sb.Append(i.Value[j].m_nType.ToString()); 
                	                break;
                	            case "Preview":
                        	        sb.Append(i.Value[j].m_nPreview.ToString()); 
                	                break;
                	            case "NODEFINE":
                		            string[] cells;
                		            if (cellList.TryGetValue(tempItem, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                		            break;
                	        }
                   		}   
                        
                        // Tabs separate the columns, one column per header name, and "\r\n" ends
                        // each row.
                        if (ii < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
				}
			}
			
			// Resets attributes such as read-only, so the file can be overwritten.
			if (File.Exists(filePath)) File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			
			// Truncates and writes the file as UTF-16 little-endian text.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		//get接口

		public List<StrucCTblTreasureShow> Get(int nShowID)
		{
			// Returns null for an unknown key. The returned list is the stored one, so edits to it
			// reach SaveToFile.
			if (!m_hTblTreasureShow.ContainsKey(nShowID)) return null;
			else return m_hTblTreasureShow[nShowID];
		}

		//add接口
        public bool _AddItem(int nShowID, StrucCTblTreasureShow poItem)
		{
            // Example: key cells 4, blank, 9, blank give group 4 two rows and group 9 two rows. A
            // zero key before any nonzero key fails the load.
            if (nShowID == 0)
            {
                nShowID = m_nLastKey;
                if (nShowID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // The row takes the group key, so its key matches the rest of the group.
                poItem.m_nShowID = nShowID;
                List<StrucCTblTreasureShow> listItem = Get(nShowID);
                listItem.Add(poItem);
                return true;
            }
            else
            {
                // Each key may open only one group. A repeat anywhere in the file fails the load.
                if (Get(nShowID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nShowID:{1} is repeated!", m_strFile, nShowID));
                    return false;
                }
                List<StrucCTblTreasureShow> listItem = new List<StrucCTblTreasureShow>();
                listItem.Add(poItem);
                m_hTblTreasureShow.Add(nShowID, listItem);
                // Zero-key rows that follow join this group.
                m_nLastKey = nShowID;
                return true;
            }
		}
	}
}
