/*
 * Loads a tab-separated table of leveled rows into a map from ID to the list of that ID's rows,
 * and can write the table back to its text file. PreLoadFileBundle may fetch the bytes
 * asynchronously first. LoadFromFile then parses those bytes, or reads the text itself when none
 * are waiting. The first line is kept verbatim and the second names the columns. Each later row
 * either opens a group with a non-zero ID or, with an ID of 0, joins the group opened last.
 * spaceList and cellList remember blank number cells and unknown columns per row object so that
 * SaveToFile can reproduce them, so a save needs a load on the same instance first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    public class CTblGuildPlayerSkillLevel
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the text itself, never when
        /// preloaded bytes are parsed.
        /// </summary>
        private string                          filePath;
        /// <summary>
        /// Every line read, blank ones included. The first two are copied verbatim to the top of
        /// each save.
        /// </summary>
        private List<string>                    oVecLines;
        public  StringBuilder                   sb;

        public  static  string                  m_strFile           = "gamedata/tbdata/table/guildplayerskilllevel";

        // 表格内容
        public  Dictionary<int, List<StrucCTblGuildPlayerSkillLevel>> m_hTblGuildPlayerSkillLevel = new Dictionary<int, List<StrucCTblGuildPlayerSkillLevel>>();
        

        /// <summary>
        /// Maps column position to header name. It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string>         anIndex             = new Dictionary<int, string>();    
        /// <summary>
        /// For each row object, the column positions whose number cell was empty on load, so the
        /// save writes those cells empty instead of 0.
        /// </summary>
        private Dictionary<StrucCTblGuildPlayerSkillLevel, List<int>> spaceList = new Dictionary<StrucCTblGuildPlayerSkillLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildPlayerSkillLevel, string[]> cellList = new Dictionary<StrucCTblGuildPlayerSkillLevel, string[]>();
        /// <summary>
        /// Expected header names. A header not in this list becomes "NODEFINE" and its cells are
        /// kept on load and written back on save.
        /// </summary>
        public  List<string>                    keyList             = new List<string>() {"ID", "Level", "TrainingLevel", "PlayerLevel", "Name", "Atlas", "Icon", "Desc", "Consume", "Attr"};
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it. It is set only when
        /// a new ID opens a group.
        /// </summary>
        public  static  int m_nLastKey = 0;

        /// <summary>
        /// Raw table bytes waiting to be parsed. PreLoadFileBundle fills this and LoadFromFile
        /// consumes it, setting it back to null after a successful parse and when a row is
        /// rejected.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous bundle load. When the bytes arrive they are stored for the next
        /// LoadFromFile, and the callback receives m_strFile rather than the substituted name.
        /// Nothing is parsed here, so LoadFromFile still has to run after the callback.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // Any $area$ placeholder in m_strFile is replaced by area. A name without the
            // placeholder is used unchanged.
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
            // Every piece of state from a previous load is reset first, so calling this twice
            // rebuilds the table rather than adding to it.
            m_hTblGuildPlayerSkillLevel.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines                                   = new List<string>();
            string fileName                             = m_strFile.Replace("$area$", area);
            // Preloaded bytes take priority. The text is read synchronously through LoadTableTxt
            // only when no bytes are waiting.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the first nine characters of the name, which for the current
                // value is the "gamedata/" prefix. With path "out/" the target becomes
                // "out/tbdata/table/guildplayerskilllevel.txt".
                this.filePath = path + fileName.Substring(9) + ".txt";
            }
            // Returns false when neither source produced bytes. The maps were already cleared, so
            // the table is left empty.
            if (textBytes == null)
                return false;
            Stream stream               = new MemoryStream(textBytes);
            var streamReader            = new StreamReader(stream);
            string strLine              = streamReader.ReadLine();  // 读取第一行
            // The first line is stored even when it is null, so oVecLines holds at least one
            // entry.
            oVecLines.Add(strLine);
            while(strLine != null)
            {
                strLine                  = streamReader.ReadLine();
                // A whitespace-only row is logged and kept in oVecLines, but not parsed as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            streamReader.Close();
            
            // The header is the second line. A text with only one line makes this index throw.
            string[] strColumn                           = oVecLines[(int)(1)].Split('\t');
            // A count mismatch is only logged, and parsing continues with the columns the file
            // actually has.
            if (strColumn.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.SystemBase, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Builds anIndex from header positions. A header that appears twice maps both
            // positions to the same name, so the later cell of each row overwrites the earlier
            // one.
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
                // Skips whitespace-only rows, which were already logged while reading.
                if (string.IsNullOrEmpty(oVecLines[(int)(i)].Trim()))
                    continue;
                // Split keeps empty cells, so two adjacent tabs yield an empty cell at that
                // position.
                string[] strLineArray                    = oVecLines[(int)(i)].Split('\t');
                // A fresh row object is made for each line. It is also the key in spaceList and
                // cellList, so those entries belong to this object.
                StrucCTblGuildPlayerSkillLevel pTmpDataLine = new StrucCTblGuildPlayerSkillLevel();
                for (int j = 0, jEnd = strLineArray.Length; j < jEnd; ++j)
                {
                    string strCell                          = strLineArray[j];
                    // Cells past the last header column are dropped and are not written back by
                    // SaveToFile.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "ID":
				            // An empty ID marks a continuation row: the ID stays 0 here and
				            // _AddItem later attaches the row to the group opened last. A
				            // non-numeric ID also ends as 0, because int.TryParse writes 0 on
				            // failure, so such a row is logged and then treated as a continuation
				            // too.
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
				                // Records this column as blank for this row. The list is created
				                // on the row's first blank cell and extended on later ones.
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
                        case "TrainingLevel":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nTrainingLevel))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTrainingLevel");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nTrainingLevel                    = 0;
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
                        case "PlayerLevel":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nPlayerLevel))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPlayerLevel");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nPlayerLevel                    = 0;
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
                        // String columns take the cell as it is, empty text included, and are
                        // never recorded in spaceList.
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
                        case "Consume":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strConsume = strCell;
				            }
                            break;
                        case "Attr":
				            if (strColumn.Length > j)
				            {
				                pTmpDataLine.m_strAttr = strCell;
				            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, not only this cell. SaveToFile picks the
                            // cell by position, so every unknown column of the row is served from
                            // this one array.
                            cellList[pTmpDataLine] = strLineArray;
                            break;
                    }
                }

                // Any failure aborts the whole load and returns false. Groups added before the
                // failure stay in the map, and textBytes is cleared.
                if (!this._AddItem(pTmpDataLine.m_nID, pTmpDataLine))
                {
                    textBytes = null;
                    return false;
                }
            }
            
            // The logged line count includes both header lines and any blank lines, and the column
            // count is keyList's, not the file's.
            LSLog.Log(LSLogTag.SystemBase, string.Format("Load File{0} ok, {1} lines, {2} cols", 
                m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }
        // 保存数据到文件
        public void SaveToFile()
        {
            // Writes nothing unless a synchronous load set filePath. oVecLines must come from an
            // earlier load, because its first two entries open the output.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb                                          = new StringBuilder();
            sb.Append(this.oVecLines[0]);
            sb.AppendLine();
            sb.Append(this.oVecLines[1]);
            sb.AppendLine();

            // Groups are written in the dictionary's enumeration order and each group's rows in
            // list order, so a continuation row follows the row that opened its group. Blank
            // source lines are not reproduced.
            foreach (KeyValuePair<int, List<StrucCTblGuildPlayerSkillLevel>> pair in m_hTblGuildPlayerSkillLevel)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    StrucCTblGuildPlayerSkillLevel item = pair.Value[i];
                    List<int> slist;
                    bool isSpace = spaceList.TryGetValue(item, out slist);

                    // One cell per header position, so unknown columns keep their place.
                    for (int indexIndex = 0, indexCount = this.anIndex.Count; indexIndex < indexCount; ++indexIndex)
                    {
                        // Cells recorded as blank on load are written empty. The first row of a
                        // group is exempt at position 0, and the ID case below writes the ID only
                        // for that first row. Example: ID 7 with two rows saves one line starting
                        // with 7 and a second line starting with an empty cell.
                        if ((i != 0 || indexIndex != 0) && isSpace && slist.Contains(indexIndex))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (this.anIndex[indexIndex])
                            {
                                    case "ID":
                                        if(i == 0)
                                            sb.Append(item.m_nID.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    // A number that failed to parse was set to 0 and is saved as
                                    // 0, since only empty cells are recorded as blank.
                                    case "Level":
                                        sb.Append(item.m_nLevel.ToString());
                                        break;
                                    case "TrainingLevel":
                                        sb.Append(item.m_nTrainingLevel.ToString());
                                        break;
                                    case "PlayerLevel":
                                        sb.Append(item.m_nPlayerLevel.ToString());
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
                                    case "Consume":
                                        sb.Append(item.m_strConsume.ToString());
                                        break;
                                    case "Attr":
                                        sb.Append(item.m_strAttr.ToString());
                                        break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Uses the stored cell at the same position. A row without
                                    // stored cells, or one shorter than this position, gets an
                                    // empty cell.
                                    if (cellList.TryGetValue(item, out cells) && indexIndex < cells.Length) sb.Append(cells[indexIndex]);
                                    break;
                            }
                        }
                        // Tabs separate cells and \r\n ends each row, while the two header lines
                        // end with AppendLine's newline.
                        if (indexIndex < this.anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n"); 
                        }
                    }
                }
            }
            
            // Clears attributes such as read-only before overwriting. It is skipped if the file does
            // not exist.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the whole file (append is false) as UTF-16 little-endian, which
            // StreamWriter starts with a byte order mark.
            StreamWriter wri = new StreamWriter(this.filePath, false, Encoding.Unicode);
            wri.Write(this.sb);
            wri.Close();
            wri.Dispose();
        }
        
        /// <summary>
        /// Returns the live list of rows for the ID, or null when the ID is absent. Changing the
        /// list changes the table.
        /// </summary>
        public List<StrucCTblGuildPlayerSkillLevel> Get(int nID)
        {
            if (m_hTblGuildPlayerSkillLevel.ContainsKey(nID))
                return m_hTblGuildPlayerSkillLevel[nID];
            return null;
        }
        
        public bool _AddItem(int nID, StrucCTblGuildPlayerSkillLevel poItem)
        {
            // An ID of 0 means the row continues the group opened last.
            if (nID == 0) //有层级这里不判断
            {
                nID = m_nLastKey;
                // A continuation row is rejected when no group has been opened in this load.
                if (nID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    // The row takes the group's ID, so every row of a group reports the real ID.
                    poItem.m_nID = nID;
                    this.Get(nID).Add(poItem);
                    return true;
                }
            }

            // A non-zero ID seen before is rejected. Example: IDs 3, empty, 3 load the first two
            // rows into group 3 and fail on the third.
            if (this.Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }

            List<StrucCTblGuildPlayerSkillLevel> dataList = new List<StrucCTblGuildPlayerSkillLevel>();
            dataList.Add(poItem);
            m_hTblGuildPlayerSkillLevel.Add(nID, dataList);
            // Only a row that opens a group moves m_nLastKey, so consecutive continuation rows all
            // attach to the same group.
            m_nLastKey = nID;
            return true;
        }
    }
}
