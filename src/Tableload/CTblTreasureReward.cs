/*
 * Reads a tab-separated treasure reward table into groups of rows keyed by ShowID, and can write
 * those groups back out as text. LoadFromFile takes bytes from PreLoadFileBundle or fetches them
 * itself, names each column from the file's second line, parses each later non-blank line into a
 * StrucCTblTreasureReward, and passes it to _AddItem. _AddItem opens a group on a new nonzero key,
 * and appends a row whose key is 0 to the group opened last, tracked in the static m_nLastKey.
 * Blank number cells and unknown-column cells are remembered per row, so SaveToFile can rebuild
 * the same layout; Get returns one group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Tableload{
	/// <summary>
	/// One table row. Deserialize reads the fields in the same order that Serialize writes them
	/// (ShowID, Times, PrizeID, PrizeName), so a change to one must be made to the other.
	/// </summary>
	[System.Serializable]
	public class StrucCTblTreasureReward
	{
		/// <summary>
		/// Group key. After a load, every stored row holds a nonzero value here, because _AddItem
		/// copies the group key into rows whose key cell gave 0.
		/// </summary>
		public int m_nShowID;
		public int m_nTimes;
		public string m_strPrizeID;
		public string m_strPrizeName;

		public StrucCTblTreasureReward()
		{
			m_nShowID = 0;
			m_nTimes = 0;
			m_strPrizeID = "";
			m_strPrizeName = "";
		}
		public void Deserialize(BinaryReader br)
		{
			m_nShowID = br.ReadInt32();
			m_nTimes = br.ReadInt32();
			m_strPrizeID = GameData.DataUtil.ReadString(br);
			m_strPrizeName = GameData.DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nShowID);
			bw.Write(m_nTimes);
			GameData.DataUtil.Write(bw, m_strPrizeID);
			GameData.DataUtil.Write(bw, m_strPrizeName);
		}
	}
	public class CTblTreasureReward{
		/// <summary>
		/// Maps each ShowID to its rows in file order. The first row of a list is the one that
		/// carried the key; the rest had a blank, zero or unreadable key cell.
		/// </summary>
		public Dictionary<int, List<StrucCTblTreasureReward> > m_hTblTreasureReward = new Dictionary<int, List<StrucCTblTreasureReward> >();
		//辅助读表和写表
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// Keyed by row instance, since the row class does not override equality. Lists the column
		/// indexes whose number cells were blank in the file, so SaveToFile writes them blank
		/// instead of 0.
		/// </summary>
		private Dictionary<StrucCTblTreasureReward, List<int>> spaceList = new Dictionary<StrucCTblTreasureReward, List<int> >();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblTreasureReward, string[]> cellList = new Dictionary<StrucCTblTreasureReward, string[]>();
		/// <summary>
		/// The columns this class knows about. Header names not in this list are mapped to
		/// "NODEFINE" and their cells are kept for the save.
		/// </summary>
		public List<string> keyList = new List<string>(){
			"ShowID", 
			"Times", 
			"PrizeID", 
			"PrizeName", 
		};
		/// <summary>
		/// Also gives the save path, since LoadFromFile drops its first nine characters:
		/// "gamedata/tbdata/table/treasurereward" becomes "tbdata/table/treasurereward".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/treasurereward";
		/// <summary>
		/// Set only when LoadFromFile reads the text itself. A load fed by PreLoadFileBundle leaves
		/// it as it was, which is null on a fresh instance, and SaveToFile then writes nothing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Holds every line of the last load, blank ones included. Index 0 is the remark line and
		/// index 1 holds the column names; SaveToFile copies both back.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Static, so it is shared by every instance; LoadFromFile resets it. A row with a blank
		/// key joins the group of the last key added.
		/// </summary>
		public static int m_nLastKey = 0;
		public StringBuilder sb;
		
		/// <summary>
		/// Fetches the bytes asynchronously and keeps them for the next LoadFromFile; the callback
		/// receives m_strFile, not the area-substituted name. If LoadFromFile runs before the
		/// callback, it fetches the text itself through LoadTableTxt.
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
        /// Used by one load only: LoadFromFile sets it to null after parsing, whether parsing
        /// succeeds or _AddItem rejects a row.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Returns false when no bytes are available or a row key is rejected; groups added before
        /// a rejection stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All maps and the static m_nLastKey are reset first, so a blank key on the first data
            // row cannot join a group left from an earlier load.
            m_hTblTreasureReward.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string filename = m_strFile.Replace("$area$", area);
            if (null == this.textBytes)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Example: with path "root/", the save file is
                // "root/tbdata/table/treasurereward.txt".
                filePath = path + filename.Substring(9) + ".txt";//保存表格所需
            }
            if (textBytes == null)
            {
                return false;
            }

			// StreamReader picks the encoding from a byte-order mark if one is present, and
			// otherwise reads UTF-8.
			Stream fs = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(fs);
			//读取列名
			string strLine = sr.ReadLine();
			// The first line is a remark line. It is stored for the save but never parsed.
			oVecLines.Add(strLine);
			//读取内容
			while(strLine != null)
			{
				strLine = sr.ReadLine();
                // A whitespace-only row is logged and still kept, but skipped as a row.
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile,oVecLines.Count+1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			sr.Close();

            // Columns are matched by name, so the file may order them differently from keyList;
            // anIndex records the name found at each position.
            string[] keys = oVecLines[1].Split('\t');
            // A column count mismatch is only logged, and loading goes on.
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
			// Data rows start at the third line.
			for(uint i = 2; i < oVecLines.Count; ++i)
			{
			    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			        continue;
			    string[] vecLine = oVecLines[(int)i].Split('\t');
			    StrucCTblTreasureReward pItem = new StrucCTblTreasureReward();

                for (int j = 0, jcn= vecLine.Length; j < jcn; ++j)
                {
                    string strCell = vecLine[j];
                    // Cells past the last header column are ignored, and SaveToFile does not write
                    // them back.
                    if (j > anIndex.Count - 1) continue;
					switch (anIndex[j])
					{
						case "ShowID":
							// A nonnumeric key logs an error and leaves 0, since TryParse sets its
							// output to 0 on failure. _AddItem then treats the row as a
							// continuation of the previous group.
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
								// A blank key is stored as 0 and its column is recorded.
								// Continuation rows of a group take this path.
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
						// Times follows the same rule: a blank cell becomes 0 but is written back
						// blank, and bad text logs an error and becomes 0.
						case "Times":
							if (strCell.Length > 0)
							{
								if (int.TryParse(strCell, out pItem.m_nTimes) == false)
								{
									if (string.IsNullOrEmpty(strCell) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
								}
							}
							else
							{
								pItem.m_nTimes = 0;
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
						// Text columns are copied as they are, so a blank cell stays an empty
						// string.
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
						// The whole split row is kept, so SaveToFile can take the cell of any
						// unknown column by index. Several unknown columns all store the same
						// array.
						case "NODEFINE":
							//字段在当前文件不存在，说明文件改了，不解析该字段，单元格留给保存
							cellList[pItem] = vecLine;
							break;
					}
                }

                // One rejected row stops the whole load.
                if (!_AddItem(pItem.m_nShowID, pItem))
                {
                    textBytes = null;
                    return false;
                }
			}

            // The line count covers every kept line, including the header and blank lines; the
            // column count is keyList's, not the file's.
            LSLog.Log(LSLogTag.TableLoader, string.Format("Load File{0} ok, {1} lines, {2} cols",
                                m_strFile, oVecLines.Count, keyList.Count)); //加载结束需要释放stream

			textBytes = null;
            return true;
		}
		/// <summary>
		/// Rewrites the file from the loaded groups. The first two lines are copied back verbatim.
		/// Groups are written in dictionary enumeration order. Columns follow anIndex, so unknown
		/// columns come out with the cells kept from the load.
		/// </summary>
		public void SaveToFile()
		{
			// Nothing is written unless a load read the text itself and set filePath.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			//注释写备注
			sb.Append(oVecLines[0]);
			// The two header lines end with Environment.NewLine, while the data rows below end
			// with "\r\n".
			sb.AppendLine();
			//key写入
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (KeyValuePair<int, List<StrucCTblTreasureReward> > i in m_hTblTreasureReward)
			{
                for (int j = 0; j < i.Value.Count; ++j)
                {
                    StrucCTblTreasureReward tempItem = i.Value[j];
                    List<int> tempspace;
                    // bReplace is true when the row had at least one blank number cell.
                    bool bReplace = spaceList.TryGetValue(tempItem, out tempspace);
                    for (int ii = 0, iicn = anIndex.Count; ii < iicn; ++ii)
                    {
                        // The first cell of a group's first row always comes from the row's fields
                        // and skips the blank-cell check.
                        if ((j == 0) && (ii == 0))
                        {
                            switch (anIndex[ii])
                            {
                                case "ShowID":
                                    sb.Append(i.Value[j].m_nShowID.ToString());
                                    break;
                                case "Times":
                                    sb.Append(i.Value[j].m_nTimes.ToString());
                                    break;
                                case "PrizeID":
                                    sb.Append(i.Value[j].m_strPrizeID.ToString());
                                break;
                                case "PrizeName":
                                    sb.Append(i.Value[j].m_strPrizeName.ToString());
                                break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(tempItem, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                                    break;
                            }
                        }
                        else
                        {
                            // A number cell that was blank on load is written blank again rather
                            // than as 0.
                            if (bReplace && (tempspace.Contains(ii)))
                            {
                                sb.Append("");
                            }
                    		else
                    		{
                    	        switch (anIndex[ii])
                    	        {
                    	            case "ShowID":
                                        // Only a group's first row writes the key; later rows get
                                        // a blank key, so a reload puts them back in the same
                                        // group. Example: group 5 with three rows saves "5", "",
                                        // "" in this column.
                                        if (j==0)
                            	        sb.Append(i.Value[j].m_nShowID.ToString()); 
                                        else
                                        sb.Append(""); 
                    	                break;
                    	            case "Times":
                            	        sb.Append(i.Value[j].m_nTimes.ToString()); 
                    	                break;
                    	            case "PrizeID":
                            	        sb.Append(i.Value[j].m_strPrizeID.ToString()); 
                    	                break;
                    	            case "PrizeName":
                            	        sb.Append(i.Value[j].m_strPrizeName.ToString()); 
                    	                break;
                    	            case "NODEFINE":
                    		            string[] cells;
                    		            if (cellList.TryGetValue(tempItem, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                    		            break;
                    	        }
                       		}   
                        }
                        
                        // A tab follows every column except the last, and "\r\n" ends the row.
                        if (ii < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
				}
			}
			
			// Clears attributes such as read-only, so the overwrite below can open the file.
			if (File.Exists(filePath)) File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			
			// Replaces the file (append is false) with UTF-16 little-endian text.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		//get接口

		public List<StrucCTblTreasureReward> Get(int nShowID)
		{
			// Returns null when the key is absent. The list returned is the stored one, so changes
			// to it show up in later Get calls and in SaveToFile.
			if (!m_hTblTreasureReward.ContainsKey(nShowID)) return null;
			else return m_hTblTreasureReward[nShowID];
		}

		//add接口
        public bool _AddItem(int nShowID, StrucCTblTreasureReward poItem)
		{
            // Example: key cells 5, blank, blank, 7 give group 5 three rows and group 7 one row. A
            // 0 before any nonzero key fails the load.
            if (nShowID == 0)
            {
                nShowID = m_nLastKey;
                if (nShowID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // The group key is written into the row, so the row holds the same key as every
                // other row in its group.
                poItem.m_nShowID = nShowID;
                List<StrucCTblTreasureReward> listItem = Get(nShowID);
                // m_nLastKey is set only after a successful Add below, so this lookup finds a
                // list.
                listItem.Add(poItem);
                return true;
            }
            else
            {
                // A key may open only one group. Seeing it again, even after other keys, fails the
                // load.
                if (Get(nShowID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nShowID:{1} is repeated!", m_strFile, nShowID));
                    return false;
                }
                List<StrucCTblTreasureReward> listItem = new List<StrucCTblTreasureReward>();
                listItem.Add(poItem);
                m_hTblTreasureReward.Add(nShowID, listItem);
                // Later zero-key rows join this group.
                m_nLastKey = nShowID;
                return true;
            }
		}
	}
}
