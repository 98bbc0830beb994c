/*
 * Reads a tab-separated upgrade table into lists of rows grouped by Type, and can write the lists
 * back as a text file. LoadFromFile gets bytes from PreLoadFileBundle or LoadTableTxt, and maps
 * each header name on the second line to a field or to NODEFINE. It turns each later non-blank
 * line into a StrucCTblUpgradeExpert and hands it to _AddItem. A row whose Type comes out 0 is
 * added to the group opened last, through the static m_nLastKey, while a new nonzero Type opens a
 * group. SaveToFile uses the per-row records of blank number cells and unknown-column cells kept
 * during the load, and Get returns one group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Tableload{
	/// <summary>
	/// One table row. Deserialize reads Type, Desc, Level, Condition and RewardAttr in the order
	/// Serialize writes them; both must change together.
	/// </summary>
	[System.Serializable]
	public class StrucCTblUpgradeExpert
	{
		/// <summary>
		/// Group key. For rows loaded with a blank or zero Type, _AddItem fills in the group's
		/// Type.
		/// </summary>
		public int m_nType;
		public string m_strDesc;
		public int m_nLevel;
		public string m_strCondition;
		public string m_strRewardAttr;

		public StrucCTblUpgradeExpert()
		{
			m_nType = 0;
			m_strDesc = "";
			m_nLevel = 0;
			m_strCondition = "";
			m_strRewardAttr = "";
		}
		/// <summary>
		/// Expects the exact field order and types that Serialize produces.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nType = br.ReadInt32();
			m_strDesc = GameData.DataUtil.ReadString(br);
			m_nLevel = br.ReadInt32();
			m_strCondition = GameData.DataUtil.ReadString(br);
			m_strRewardAttr = GameData.DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nType);
			GameData.DataUtil.Write(bw, m_strDesc);
			bw.Write(m_nLevel);
			GameData.DataUtil.Write(bw, m_strCondition);
			GameData.DataUtil.Write(bw, m_strRewardAttr);
		}
	}
	public class CTblUpgradeExpert{
		/// <summary>
		/// Maps each Type to its rows in file order; the first row in each list is the one that
		/// named the Type.
		/// </summary>
		public Dictionary<int, List<StrucCTblUpgradeExpert> > m_hTblUpgradeExpert = new Dictionary<int, List<StrucCTblUpgradeExpert> >();
		//辅助读表和写表
		private Dictionary<int,string> anIndex = new Dictionary<int,string>();
		/// <summary>
		/// Keyed by row instance, since the row class keeps default equality. Records blank
		/// number-cell columns, so the save writes them blank instead of 0.
		/// </summary>
		private Dictionary<StrucCTblUpgradeExpert, List<int>> spaceList = new Dictionary<StrucCTblUpgradeExpert, List<int> >();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblUpgradeExpert, string[]> cellList = new Dictionary<StrucCTblUpgradeExpert, string[]>();
		/// <summary>
		/// Columns this class parses. Headers not listed here load as NODEFINE, and their cells are
		/// carried through to the save.
		/// </summary>
		public List<string> keyList = new List<string>(){
			"Type", 
			"Desc", 
			"Level", 
			"Condition", 
			"RewardAttr", 
		};
		/// <summary>
		/// With its first nine characters cut off, it becomes the save path
		/// "tbdata/table/upgradeexpert".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/upgradeexpert";
		/// <summary>
		/// Assigned only when LoadFromFile reads the text itself. Loads from preloaded bytes leave
		/// it unchanged, null on a new instance, so SaveToFile skips writing.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Every line of the last load, blank ones included. SaveToFile reuses the first two as
		/// they are.
		/// </summary>
		private List<string> oVecLines;
		/// <summary>
		/// Static, so it is shared by instances; LoadFromFile resets it. Blank-Type rows join the
		/// last Type added.
		/// </summary>
		public static int m_nLastKey = 0;
		public StringBuilder sb;
		
		/// <summary>
		/// Fetches the bytes asynchronously, keeps them for the next LoadFromFile, and passes
		/// m_strFile to the callback. A load started before the callback reads the text through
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
        /// Used by one load only; it is set to null once parsing ends, whether the load succeeds or
        /// fails.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Returns false if no bytes are found or a row's Type is rejected. Rows added before the
        /// failure remain stored.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears all state, including the static last key, so a blank Type on the first row
            // cannot join an old group.
            m_hTblUpgradeExpert.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string filename = m_strFile.Replace("$area$", area);
            if (null == this.textBytes)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Example: path "root/" gives the save file "root/tbdata/table/upgradeexpert.txt".
                filePath = path + filename.Substring(9) + ".txt";//保存表格所需
            }
            if (textBytes == null)
            {
                return false;
            }

			// StreamReader honours a byte-order mark and otherwise decodes UTF-8.
			Stream fs = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(fs);
			//读取列名
			string strLine = sr.ReadLine();
			// The remark line at the top is kept for the save and is not parsed.
			oVecLines.Add(strLine);
			//读取内容
			while(strLine != null)
			{
				strLine = sr.ReadLine();
                // A whitespace-only row is logged and kept, but not parsed.
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile,oVecLines.Count+1);
				if (strLine != null)
					oVecLines.Add(strLine);
			}
			sr.Close();

            // Header names decide which field each column fills, so the file's column order may
            // differ from keyList.
            string[] keys = oVecLines[1].Split('\t');
            // A different column count is only logged.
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
                    // Unknown headers load as NODEFINE, and their cells are only carried through.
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
			// Data rows begin at the third line.
			for(uint i = 2; i < oVecLines.Count; ++i)
			{
			    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
			        continue;
			    string[] vecLine = oVecLines[(int)i].Split('\t');
			    StrucCTblUpgradeExpert pItem = new StrucCTblUpgradeExpert();

                for (int j = 0, jcn= vecLine.Length; j < jcn; ++j)
                {
                    string strCell = vecLine[j];
                    // Cells to the right of the last header column are skipped and are lost on
                    // save.
                    if (j > anIndex.Count - 1) continue;
					switch (anIndex[j])
					{
						case "Type":
							// Bad Type text logs an error and yields 0, as TryParse sets 0 on
							// failure; the row then joins the previous group.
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
								// A blank Type is stored as 0 and noted, which is how continuation
								// rows of a group are read.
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
						case "Desc":
                            if (keys.Length > j)
                            {
                                pItem.m_strDesc = strCell;
                            }
							break;
						// Level uses the same rules: a blank cell becomes 0 but is saved blank,
						// and bad text logs an error and becomes 0.
						case "Level":
							if (strCell.Length > 0)
							{
								if (int.TryParse(strCell, out pItem.m_nLevel) == false)
								{
									if (string.IsNullOrEmpty(strCell) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
								}
							}
							else
							{
								pItem.m_nLevel = 0;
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
						// Text columns keep the cell exactly, empty when blank.
						case "Condition":
                            if (keys.Length > j)
                            {
                                pItem.m_strCondition = strCell;
                            }
							break;
						case "RewardAttr":
                            if (keys.Length > j)
                            {
                                pItem.m_strRewardAttr = strCell;
                            }
							break;
						// Stores the whole split row, so the save can pick any unknown column's
						// cell by index. Multiple unknown columns store the same array.
						case "NODEFINE":
							//字段在当前文件不存在，说明文件改了，不解析该字段，单元格留给保存
							cellList[pItem] = vecLine;
							break;
					}
                }

                // Any rejected row stops the load.
                if (!_AddItem(pItem.m_nType, pItem))
                {
                    textBytes = null;
                    return false;
                }
			}

            // The line count includes the header and blank lines; the column count is keyList's.
            LSLog.Log(LSLogTag.TableLoader, string.Format("Load File{0} ok, {1} lines, {2} cols",
                                m_strFile, oVecLines.Count, keyList.Count)); //加载结束需要释放stream

			// Forces the next load to fetch the bytes again.
			textBytes = null;
            return true;
		}
		public void SaveToFile()
		{
			// No file is written unless a load fetched the text itself.
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			//注释写备注
			sb.Append(oVecLines[0]);
			// Header lines end with Environment.NewLine; data rows use "\r\n".
			sb.AppendLine();
			//key写入
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (KeyValuePair<int, List<StrucCTblUpgradeExpert> > i in m_hTblUpgradeExpert)
			{
                for (int j = 0; j < i.Value.Count; ++j)
                {
                    StrucCTblUpgradeExpert tempItem = i.Value[j];
                    List<int> tempspace;
                    // True when this row had any blank number cell.
                    bool bReplace = spaceList.TryGetValue(tempItem, out tempspace);
                    for (int ii = 0, iicn = anIndex.Count; ii < iicn; ++ii)
                    {
                        // The first cell of a group's first row is always written from the fields,
                        // ignoring the blank-cell record.
                        if ((j == 0) && (ii == 0))
                        {
                            switch (anIndex[ii])
                            {
                                case "Type":
                                    sb.Append(i.Value[j].m_nType.ToString());
                                    break;
                                case "Desc":
                                    sb.Append(i.Value[j].m_strDesc.ToString());
                                    break;
                                case "Level":
                                    sb.Append(i.Value[j].m_nLevel.ToString());
                                    break;
                                case "Condition":
                                    sb.Append(i.Value[j].m_strCondition.ToString());
                                break;
                                case "RewardAttr":
                                    sb.Append(i.Value[j].m_strRewardAttr.ToString());
                                break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(tempItem, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                                    break;
                            }
                        }
                        else
                        {
                            // Number cells that were blank on load are written blank, not as 0.
                            if (bReplace && (tempspace.Contains(ii)))
                            {
                                sb.Append("");
                            }
                    		else
                    		{
                    	        switch (anIndex[ii])
                    	        {
                    	            case "Type":
                                        // Only the group's first row writes the Type; later rows
                                        // leave it blank, so a reload regroups them. Example: Type
                                        // 2 with three rows saves "2", "", "".
                                        if (j==0)
                            	        sb.Append(i.Value[j].m_nType.ToString()); 
                                        else
                                        sb.Append(""); 
                    	                break;
                    	            case "Desc":
                            	        sb.Append(i.Value[j].m_strDesc.ToString()); 
                    	                break;
                    	            case "Level":
                            	        sb.Append(i.Value[j].m_nLevel.ToString()); 
                    	                break;
                    	            case "Condition":
                            	        sb.Append(i.Value[j].m_strCondition.ToString()); 
                    	                break;
                    	            case "RewardAttr":
                            	        sb.Append(i.Value[j].m_strRewardAttr.ToString()); 
                    	                break;
                    	            case "NODEFINE":
                    		            string[] cells;
                    		            if (cellList.TryGetValue(tempItem, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                    		            break;
                    	        }
                       		}   
                        }
                        
                        // Columns follow the header count, separated by tabs, and "\r\n" closes
                        // each row.
                        if (ii < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
				}
			}
			
			// Removes attributes such as read-only before the file is overwritten.
			if (File.Exists(filePath)) File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			
			// Overwrites the whole file as UTF-16 little-endian text.
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		//get接口

		public List<StrucCTblUpgradeExpert> Get(int nType)
		{
			// Null when the Type is missing. The returned list is the live stored one, so changes
			// reach SaveToFile.
			if (!m_hTblUpgradeExpert.ContainsKey(nType)) return null;
			else return m_hTblUpgradeExpert[nType];
		}

		//add接口
        public bool _AddItem(int nType, StrucCTblUpgradeExpert poItem)
		{
            // Example: Type cells 1, blank, 2, blank, blank give Type 1 two rows and Type 2 three
            // rows. A zero Type before any nonzero one fails the load.
            if (nType == 0)
            {
                nType = m_nLastKey;
                if (nType == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // Copies the group's Type into the row, so the row holds the same Type as the
                // others.
                poItem.m_nType = nType;
                List<StrucCTblUpgradeExpert> listItem = Get(nType);
                listItem.Add(poItem);
                return true;
            }
            else
            {
                // A Type may open only one group; a repeat later in the file fails the load.
                if (Get(nType) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType:{1} is repeated!", m_strFile, nType));
                    return false;
                }
                List<StrucCTblUpgradeExpert> listItem = new List<StrucCTblUpgradeExpert>();
                listItem.Add(poItem);
                m_hTblUpgradeExpert.Add(nType, listItem);
                // Zero-Type rows that come next join this group.
                m_nLastKey = nType;
                return true;
            }
		}
	}
}
