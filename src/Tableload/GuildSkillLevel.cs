/*
 * Defines a skill-level row type and a loader that reads a tab-separated table into a map from ID
 * to the list of rows sharing that ID, with a save that rebuilds the text file. The row type's
 * Serialize and Deserialize handle the fields in one fixed order, with the four strings going
 * through GameData.DataUtil. Loading uses bytes fetched earlier by PreLoadFileBundle or reads the
 * text directly, and takes the second line as header. A row with an empty or zero ID continues the
 * group opened by the last non-zero ID. The per-row maps spaceList and cellList carry blank number
 * cells and unknown columns from the load to SaveToFile.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    /// <summary>
    /// One row of the table. Nothing overrides Equals or GetHashCode, so the loader's maps keyed by
    /// a row compare by object identity.
    /// </summary>
    [Serializable]
    public class StrucCTblGuildSkillLevel
    {
        public  int                             m_nID;                                          
        public  int                             m_nLevel;                                       
        public  string                          m_strName;                                      
        public  string                          m_strAtlas;                                     
        public  string                          m_strIcon;                                      
        public  string                          m_strDesc;                                      
        public  int                             m_nNeedGold;                                    
        public  int                             m_nGuildLevel;                                  

        //构造函数
        public StrucCTblGuildSkillLevel()
        {
            // Strings start as empty text, so a row whose line lacks a string column saves that
            // cell empty instead of calling ToString on null.
            m_nID                                       = 0;
            m_nLevel                                    = 0;
            m_strName                                   = "";
            m_strAtlas                                  = "";
            m_strIcon                                   = "";
            m_strDesc                                   = "";
            m_nNeedGold                                 = 0;
            m_nGuildLevel                               = 0;
        }
        //反序列化
        public void Deserialize(BinaryReader br)
        {
            // Must match Serialize exactly: two Int32, the four strings, then two Int32. Any
            // mismatch misreads every later field in the stream.
            m_nID                                       = br.ReadInt32();
            m_nLevel                                    = br.ReadInt32();
            m_strName                                   = GameData.DataUtil.ReadString(br);
            m_strAtlas                                  = GameData.DataUtil.ReadString(br);
            m_strIcon                                   = GameData.DataUtil.ReadString(br);
            m_strDesc                                   = GameData.DataUtil.ReadString(br);
            m_nNeedGold                                 = br.ReadInt32();
            m_nGuildLevel                               = br.ReadInt32();
        }
      
        //序列化
        public void Serialize(BinaryWriter bw)
        {
            // Ints are written as 4-byte little-endian values. The string form is whatever
            // DataUtil.Write produces and must pair with DataUtil.ReadString.
            bw.Write(this.m_nID);
            bw.Write(this.m_nLevel);
            GameData.DataUtil.Write(bw, this.m_strName);
            GameData.DataUtil.Write(bw, this.m_strAtlas);
            GameData.DataUtil.Write(bw, this.m_strIcon);
            GameData.DataUtil.Write(bw, this.m_strDesc);
            bw.Write(this.m_nNeedGold);
            bw.Write(this.m_nGuildLevel);
        }
    };
}

namespace Tableload
{
    public class CTblGuildSkillLevel
    {
        /// <summary>
        /// Save target. It is set only when LoadFromFile reads the text itself, not when it parses
        /// preloaded bytes.
        /// </summary>
        private string                          filePath;
        /// <summary>
        /// All lines read, blank ones included. The first two are replayed verbatim at the top of a
        /// save.
        /// </summary>
        private List<string>                    oVecLines;
        public  StringBuilder                   sb;

        public  static  string                  m_strFile           = "gamedata/tbdata/table/guildskilllevel";

        // 表格内容
        public  Dictionary<int, List<StrucCTblGuildSkillLevel>> m_hTblGuildSkillLevel = new Dictionary<int, List<StrucCTblGuildSkillLevel>>();
        

        /// <summary>
        /// Header position to column name, or "NODEFINE" for a header outside keyList.
        /// </summary>
        private Dictionary<int, string>         anIndex             = new Dictionary<int, string>();    
        /// <summary>
        /// For each row object, the positions of number cells that were empty on load, so the save
        /// leaves them empty rather than writing 0.
        /// </summary>
        private Dictionary<StrucCTblGuildSkillLevel, List<int>> spaceList = new Dictionary<StrucCTblGuildSkillLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildSkillLevel, string[]> cellList = new Dictionary<StrucCTblGuildSkillLevel, string[]>();
        /// <summary>
        /// Expected headers. Unknown headers are loaded as "NODEFINE"; their cells are kept for
        /// the save.
        /// </summary>
        public  List<string>                    keyList             = new List<string>() {"ID", "Level", "Name", "Atlas", "Icon", "Desc", "NeedGold", "GuildLevel"};
        /// <summary>
        /// Static, so it is shared across instances; LoadFromFile resets it. It is updated only
        /// when a new ID opens a group.
        /// </summary>
        public  static  int m_nLastKey = 0;

        /// <summary>
        /// Bytes from PreLoadFileBundle waiting to be parsed. LoadFromFile nulls them once a parse
        /// finishes or a row is rejected.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Starts the asynchronous fetch and stores the bytes for the next LoadFromFile. The
        /// callback gets m_strFile, and parsing still has to be started separately.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        // 从文件读取表格数据
        public bool LoadFromFile(string path = "", string area = "land") 
        {
            // Resets every map and the last group key, so a reload starts from an empty table.
            m_hTblGuildSkillLevel.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines                                   = new List<string>();
            string fileName                             = m_strFile.Replace("$area$", area);
            // Preloaded bytes win. LoadTableTxt runs only when none are waiting.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Removing the first nine characters drops "gamedata/", so path "out/" gives
                // "out/tbdata/table/guildskilllevel.txt".
                this.filePath = path + fileName.Substring(9) + ".txt";
            }
            // No bytes from either source returns false with the table already emptied.
            if (textBytes == null)
                return false;
            Stream stream               = new MemoryStream(textBytes);
            var streamReader            = new StreamReader(stream);
            string strLine              = streamReader.ReadLine();  // 读取第一行
            oVecLines.Add(strLine);
            while(strLine != null)
            {
                strLine                  = streamReader.ReadLine();
                // Blank rows are logged and kept in oVecLines, and skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            streamReader.Close();
            
            // The header is the second line. A one-line text makes this index throw.
            string[] strColumn                           = oVecLines[(int)(1)].Split('\t');
            // A width mismatch is only logged, and parsing continues.
            if (strColumn.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.SystemBase, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // A repeated header name maps two positions to one field, so the later cell wins on
            // load and both positions print that field on save.
            for (uint x = 0; x < strColumn.Length; ++x)
            {
                string strKey                            = strColumn[x];
                if (!keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.SystemBase, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strColumn[x]));
                    strKey                               = "NODEFINE"; 
                }

                if (anIndex.ContainsKey((int)(x)))
                {
                    anIndex[(int)(x)] = strKey;
                }
                else
                {
                    anIndex.Add((int)(x), strKey);
                }
            }

            // Get变量赋值，不包括前两行
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Whitespace-only rows were logged during reading and are skipped here.
                if (string.IsNullOrEmpty(oVecLines[(int)(i)].Trim()))
                    continue;
                string[] strLineArray                    = oVecLines[(int)(i)].Split('\t');
                // New row object per line. It is the key that ties this row's spaceList and
                // cellList entries to it.
                StrucCTblGuildSkillLevel pTmpDataLine = new StrucCTblGuildSkillLevel();
                for (int j = 0, jEnd = strLineArray.Length; j < jEnd; ++j)
                {
                    string strCell                          = strLineArray[j];
                    // Cells past the header width are dropped and not written back.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "ID":
				            // An empty ID leaves 0, which _AddItem reads as "continue the last
				            // group". A non-numeric ID also ends as 0 through TryParse, so it is
				            // logged and then handled as a continuation as well.
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nID))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nID                    = 0;
				                List<int> rlist;
				                // Adds this position to the row's blank list, creating the list on
				                // the row's first blank cell.
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        case "Level":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nLevel))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nLevel                    = 0;
				                List<int> rlist;
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        // Text columns store the cell as is, empty included, and are never marked
                        // blank.
                        case "Name":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strName = strCell;
				            }
                            break;
                        case "Atlas":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strAtlas = strCell;
				            }
                            break;
                        case "Icon":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strIcon = strCell;
				            }
                            break;
                        case "Desc":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strDesc = strCell;
				            }
                            break;
                        // Same rule as the other number columns: empty becomes 0 and is marked
                        // blank, while bad text becomes 0, is logged and saves as 0.
                        case "NeedGold":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nNeedGold))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedGold");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nNeedGold                    = 0;
				                List<int> rlist;
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        case "GuildLevel":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nGuildLevel))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildLevel");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nGuildLevel                    = 0;
				                List<int> rlist;
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        case "NODEFINE":
                            // Keeps the row's full split array, and the save picks cells from it
                            // by position.
                            cellList[pTmpDataLine] = strLineArray;
                            break;
                    }
                }

                // The first failing row aborts the load. Earlier groups stay loaded and textBytes
                // is cleared.
                if (!this._AddItem(pTmpDataLine.m_nID, pTmpDataLine))
                {
                    textBytes = null;
                    return false;
                }
            }
            
            // The line count includes the header lines and blank lines, and the column count comes
            // from keyList.
            LSLog.Log(LSLogTag.SystemBase, string.Format("Load File{0} ok, {1} lines, {2} cols", 
                m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }
        // 保存数据到文件
        public void SaveToFile()
        {
            // Does nothing without a path from a synchronous load. It relies on oVecLines from an
            // earlier load for the first two lines.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb                                          = new StringBuilder();
            sb.Append(this.oVecLines[0]);
            sb.AppendLine();
            sb.Append(this.oVecLines[1]);
            sb.AppendLine();

            // Groups come out in dictionary enumeration order and rows within a group in list
            // order, keeping each continuation row under its opening row.
            foreach (KeyValuePair<int, List<StrucCTblGuildSkillLevel>> pair in m_hTblGuildSkillLevel)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    StrucCTblGuildSkillLevel item = pair.Value[i];
                    List<int> slist;
                    bool isSpace = spaceList.TryGetValue(item, out slist);

                    for (int indexIndex = 0, indexCount = this.anIndex.Count; indexIndex < indexCount; ++indexIndex)
                    {
                        // Blank-marked cells are written empty, except position 0 of a group's
                        // first row. Example: group 12 with rows at levels 1 and 2 saves a line
                        // starting "12" followed by a line starting with an empty cell.
                        if ((i != 0 || indexIndex != 0) && isSpace && slist.Contains(indexIndex))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (this.anIndex[indexIndex])
                            {
                                    case "ID":
                                        // Only the first row of a group prints the ID, because
                                        // continuation rows were given the group's ID on load and
                                        // must reload as continuations.
                                        if(i == 0)
                                            sb.Append(item.m_nID.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    case "Level":
                                        sb.Append(item.m_nLevel.ToString());
                                        break;
                                    case "Name":
                                        sb.Append(item.m_strName.ToString());
                                        break;
                                    case "Atlas":
                                        sb.Append(item.m_strAtlas.ToString());
                                        break;
                                    case "Icon":
                                        sb.Append(item.m_strIcon.ToString());
                                        break;
                                    case "Desc":
                                        sb.Append(item.m_strDesc.ToString());
                                        break;
                                    case "NeedGold":
                                        sb.Append(item.m_nNeedGold.ToString());
                                        break;
                                    case "GuildLevel":
                                        sb.Append(item.m_nGuildLevel.ToString());
                                        break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Unknown cells come from the stored row at the same position,
                                    // or stay empty when the row has none or is too short.
                                    if (cellList.TryGetValue(item, out cells) && indexIndex < cells.Length) sb.Append(cells[indexIndex]);
                                    break;
                            }
                        }
                        // Tab between cells and \r\n after the last one.
                        if (indexIndex < this.anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n"); 
                        }
                    }
                }
            }
            
            // Clears read-only before overwriting. It is skipped if the file is absent.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian, preceded by a byte order mark.
            StreamWriter wri = new StreamWriter(this.filePath, false, Encoding.Unicode);
            wri.Write(this.sb);
            wri.Close();
            wri.Dispose();
        }
        
        /// <summary>
        /// Returns the live row list for an ID, or null. Edits to the list affect the table.
        /// </summary>
        public List<StrucCTblGuildSkillLevel> Get(int nID)
        {
            if (m_hTblGuildSkillLevel.ContainsKey(nID))
                return m_hTblGuildSkillLevel[nID];
            return null;
        }
        
        public bool _AddItem(int nID, StrucCTblGuildSkillLevel poItem)
        {
            if (nID == 0) //有层级这里不判断
            {
                nID = m_nLastKey;
                // A continuation row with no group opened earlier in this load fails the load, for
                // example when the first data row has an empty ID.
                if (nID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    // The row is stamped with the group's ID so every row in the list reports it.
                    poItem.m_nID = nID;
                    this.Get(nID).Add(poItem);
                    return true;
                }
            }

            // A non-zero ID already present fails the load. Example: IDs 4, empty, 4 load two rows
            // into group 4 and then fail on the third.
            if (this.Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }

            List<StrucCTblGuildSkillLevel> dataList = new List<StrucCTblGuildSkillLevel>();
            dataList.Add(poItem);
            m_hTblGuildSkillLevel.Add(nID, dataList);
            // Continuation rows never move this key, so a run of them all joins the same group.
            m_nLastKey = nID;
            return true;
        }
    }
}
