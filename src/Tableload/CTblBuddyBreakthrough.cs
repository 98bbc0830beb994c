/*
 * Loads a tab-separated table of breakthrough rows into memory, grouped by a State key, and can
 * write the parsed data back to its text file. Bytes come either from PreLoadFileBundle ahead of
 * time or from the text file that LoadFromFile reads itself. LoadFromFile maps each header column
 * position to a known field name, parses every data row and hands it to _AddItem. A row with a
 * blank State is attached to the group of the last State seen, so one State owns a list of rows.
 * Blank numeric cells and cells of unknown columns are recorded during the load so that SaveToFile
 * can rebuild those rows as they were read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;


namespace Tableload
{
    
    /// <summary>
    /// Holds both the parsed rows and the bookkeeping that SaveToFile needs (the column map, blank
    /// cells and unknown-column cells), so an instance must be loaded before it is saved.
    /// </summary>
    public class CTblBuddyBreakthrough
    {
        /// <summary>
        /// Resource path of the table; LoadFromFile strips its first nine characters ("gamedata/")
        /// when it builds the text file path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddybreakthrough";
        
        /// <summary>
        /// Starts an asynchronous bundle load and parks the bytes in textBytes, where the next
        /// LoadFromFile picks them up instead of reading the text file; path is not used here, and
        /// the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area="land", Action<string> callback = null)
        {
            // Substitutes area for a "$area$" placeholder if the path holds one; otherwise strFile
            // equals m_strFile.
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, delegate(byte[] bytes)
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        //读取表格数据
        public bool LoadFromFile(string path = "", string area="land")
        {
            // Everything from a previous load is dropped first, so a failed load leaves only the
            // rows parsed before the failure and never a mix with old data.
            m_hTblBuddyBreakthrough.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            
            string strFile = m_strFile.Replace("$area$", area);
            // Bytes from PreLoadFileBundle take precedence. Only this branch sets filePath, so
            // after a bundle load filePath is whatever an earlier text load left, or null if there
            // was none, which makes SaveToFile return early.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // With path "root/" this yields "root/tbdata/table/buddybreakthrough.txt", because
                // Substring(9) drops "gamedata/".
                filePath = path + strFile.Substring(9) + ".txt";
            }
            
            if(textBytes == null)
                return false;
            
            Stream stream = new MemoryStream(textBytes);
                        
            var sr = new StreamReader(stream);
            var strLine = sr.ReadLine();

            // The first line is added before the loop, and the loop appends each further non-null
            // line, so for a non-empty file oVecLines.Count equals the file's line count.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine(); //下一行
                // Blank lines are logged and added to oVecLines, but not parsed as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                     LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                
                if (strLine != null) oVecLines.Add(strLine);
            }
            sr.Close();

            // Needs at least two lines, since the header is read from index 1.
            var keyStr = oVecLines[1].Split('\t');

            // A header whose width differs from keyList is only logged; the load goes on and
            // matches each column by name below.
            if(keyStr.Length!=keyList.Count)
            {
                LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Builds anIndex from header position to field name. For example, the header
            // "State\tExtra\tQuality" gives 0→State, 1→NODEFINE and 2→Quality, so column order in
            // the file need not match keyList.
            for (uint i = 0; i < keyStr.Length; ++i)
            {
                var keyStr1 = keyStr[i];

                if(!keyList.Contains(keyStr1))
                {
                    LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyStr[i]));
                    // Columns absent from keyList are mapped to NODEFINE so their cells are
                    // kept on load and written back on save.
                    keyStr1 = "NODEFINE";
                }

                // anIndex is cleared at the start of each load, so no entries survive from an
                // earlier, wider file.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = keyStr1;
                }
                else
                {
                    anIndex.Add((int)i, keyStr1);
                }
            }


            // i is the zero-based line index, so the i + 1 in error messages is the one-based row
            // number in the file.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Blank lines were already logged while reading; here they are skipped without
                // creating a row.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strValue = oVecLines[(int)i].Split('\t');
               StrucCTblBuddyBreakthrough poItem = new StrucCTblBuddyBreakthrough();

                int index = 0;
                
                // index is the cell's column position. Cells beyond the header width stop the
                // loop, and a row shorter than the header leaves its missing fields as the
                // constructor set them.
                foreach (var item in strValue)
                {
                    if(index>anIndex.Count-1)
                        break;
                    switch (anIndex[index])
                    {                     
                        case "State":
                            if (item.Length > 0)
                            {
                                // int.TryParse writes 0 on failure, so a non-numeric State is
                                // logged and then handled like a blank one, which makes the row a
                                // continuation of the previous group.
                                if (!int.TryParse(item, out poItem.m_nState))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nState");
                                }
                            }
                            else
                            {
                                // A blank State marks a continuation row. Its column index is
                                // recorded in spaceList so that the save writes the cell blank
                                // again instead of "0".
                                poItem.m_nState = 0;

                                List<int> loclist;
                                // spaceList gathers, per row object, every column index whose
                                // numeric cell was blank; the same pattern repeats for each int
                                // column below.
                                if(spaceList.TryGetValue(poItem, out loclist))
                                {
                                    loclist.Add(index);
                                }
                                else
                                {
                                    loclist = new List<int>();
                                    loclist.Add(index);
                                    spaceList.Add(poItem, loclist);
                                }

                            }
                            
                            break;
                        case "BreakthroughLevel":
                            if (item.Length > 0)
                            {
                                if (!int.TryParse(item, out poItem.m_nBreakthroughLevel))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBreakthroughLevel");
                                }
                            }
                            else
                            {
                                // A blank BreakthroughLevel becomes 0 in memory and is remembered
                                // as blank for saving.
                                poItem.m_nBreakthroughLevel = 0;

                                List<int> loclist;
                                if(spaceList.TryGetValue(poItem, out loclist))
                                {
                                    loclist.Add(index);
                                }
                                else
                                {
                                    loclist = new List<int>();
                                    loclist.Add(index);
                                    spaceList.Add(poItem, loclist);
                                }

                            }
                            
                            break;
                        case "Quality":
                            if (item.Length > 0)
                            {
                                if (!int.TryParse(item, out poItem.m_nQuality))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                poItem.m_nQuality = 0;

                                List<int> loclist;
                                if(spaceList.TryGetValue(poItem, out loclist))
                                {
                                    loclist.Add(index);
                                }
                                else
                                {
                                    loclist = new List<int>();
                                    loclist.Add(index);
                                    spaceList.Add(poItem, loclist);
                                }

                            }
                            
                            break;
                        case "Attr":
                            
                            // Always true here, because index is already capped by anIndex, whose
                            // count is the header length.
                            if (keyStr.Length > index)
                            {
                                // Text columns are copied verbatim, empty strings included, and
                                // need no spaceList entry because an empty string saves as empty.
                                poItem.m_strAttr = item;                                            
                            }
                            
                            break;
                        case "Consume":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strConsume = item;                                            
                            }
                            
                            break;
                        case "Name":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strName = item;                                            
                            }
                            
                            break;
                        case "ICON":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strICON = item;                                            
                            }
                            
                            break;
                        case "LevelLimit":
                            if (item.Length > 0)
                            {
                                if (!int.TryParse(item, out poItem.m_nLevelLimit))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelLimit");
                                }
                            }
                            else
                            {
                                poItem.m_nLevelLimit = 0;

                                List<int> loclist;
                                if(spaceList.TryGetValue(poItem, out loclist))
                                {
                                    loclist.Add(index);
                                }
                                else
                                {
                                    loclist = new List<int>();
                                    loclist.Add(index);
                                    spaceList.Add(poItem, loclist);
                                }

                            }
                            
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, not just this cell, so SaveToFile can
                            // look up any unknown column by its index; several NODEFINE columns
                            // all store the same array.
                            cellList[poItem] = strValue;
                            
                            break;
                    }
                    index++;
                }

                // Keys the row by its parsed State, where 0 asks _AddItem to append to the last
                // group. A failure aborts the whole load and drops the bytes, so the next call
                // fetches them again.
                if (!_AddItem(poItem.m_nState, poItem))
                {
                    textBytes = null;
                    return false;
                }
                
            }

            // The line count includes the two header lines, and the column count is keyList's, not
            // the file's.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Bytes are used once; a later LoadFromFile without a new preload reads the text file.
            textBytes = null;
            return true;

        }

        //存储表格文件
        public void SaveToFile()
        {
            // Saving works only after a load that read the text file, since that is where filePath
            // is set; oVecLines and anIndex must come from that same load.
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The first two lines are copied back exactly as read.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written group by group in the dictionary's enumeration order, and within a
            // group in the order they were loaded.
            foreach (KeyValuePair<int, List<StrucCTblBuddyBreakthrough>> kv in m_hTblBuddyBreakthrough)
            {
                for (var i = 0; i < kv.Value.Count; i++)
                {
                StrucCTblBuddyBreakthrough poItem = kv.Value[i];
                    
                List<int> loclist;
                // Row objects are the keys, so only instances created during the load carry
                // blank-cell records; a row added later through _AddItem writes every column.
                bool bloclist = spaceList.TryGetValue(poItem, out loclist);

                for (int j = 0, z = anIndex.Count; j < z; j++)
                {
                    // A recorded blank column is written empty, except cell 0 of a group's first
                    // row. For example, a group loaded as State 5, blank, blank gets an empty
                    // State cell in its second and third rows.
                    if((i != 0 || j != 0) & bloclist && loclist.Contains(j))
                    {
                        sb.Append("");
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");

                        continue;
                    }


                    switch (anIndex[j])
                    {                         
                        // Only the first row of a group writes the State key; continuation rows
                        // leave it empty, so reloading attaches them to the same group again.
                        case "State":
                            if (i == 0)
                                sb.Append(poItem.m_nState.ToString());
                            else
                                sb.Append("");

                            break;
                        case "BreakthroughLevel":
                            
                                sb.Append(poItem.m_nBreakthroughLevel.ToString());
                            
                            
                            break;
                        case "Quality":
                            
                                sb.Append(poItem.m_nQuality.ToString());
                            
                            
                            break;
                        case "Attr":
                            
                              sb.Append(poItem.m_strAttr.ToString());
                            
                            break;
                        case "Consume":
                            
                              sb.Append(poItem.m_strConsume.ToString());
                            
                            break;
                        case "Name":
                            
                              sb.Append(poItem.m_strName.ToString());
                            
                            break;
                        case "ICON":
                            
                              sb.Append(poItem.m_strICON.ToString());
                            
                            break;
                        case "LevelLimit":
                            
                                sb.Append(poItem.m_nLevelLimit.ToString());
                            
                            
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Takes the cell at the same column index from the row's saved split.
                            // The cell is left empty when the row kept no split or the split is
                            // shorter.
                            if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }

                    // Columns are tab-separated and every data row ends with "\r\n", while the two
                    // header lines end with AppendLine's newline.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
                }
            }

            // Clears read-only and other attributes so the overwrite can succeed; skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // Overwrites the whole file as UTF-16 (Encoding.Unicode), whatever encoding it was
            // read in.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        
        /// <summary>
        /// Returns the live list for this State, so a caller that adds to it changes the table;
        /// null means the State is absent.
        /// </summary>
        public List<StrucCTblBuddyBreakthrough> Get(int nState)
        {
            if (m_hTblBuddyBreakthrough.ContainsKey(nState))
                return m_hTblBuddyBreakthrough[nState];

            return null;
        }

        /// <summary>
        /// A nonzero key starts a new group and becomes m_nLastKey, while a zero key joins the last
        /// group. For example, rows with State 5, 0, 0 end as one list of three under 5, each with
        /// m_nState set to 5.
        /// </summary>
        public bool _AddItem(int nState, StrucCTblBuddyBreakthrough poItem)
        {
            if (nState == 0)
            {
                nState = m_nLastKey;
                // A zero key with no earlier key means the first data row has a blank State, which
                // fails the load.
                if (nState == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nState = nState;
                Get(nState).Add(poItem);
                return true;
            }

            // A State may start only one group; a later row that repeats it fails the load.
            if (Get(nState) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nState:{1} is repeated!", m_strFile, nState));
                return false;
            }
            List<StrucCTblBuddyBreakthrough> list = new List<StrucCTblBuddyBreakthrough>();
            list.Add(poItem);
            m_hTblBuddyBreakthrough.Add(nState, list);
            m_nLastKey = nState;
            return true;
        }

        /// <summary>
        /// Set only when the bytes came from LoadTableTxt; SaveToFile writes to this path.
        /// </summary>
        private string filePath;
       private List<string> oVecLines;
        /// <summary>
        /// Holds the text of the last save after the file is written.
        /// </summary>
        public StringBuilder sb;
       /// <summary>
       /// Bytes waiting for the next LoadFromFile; null makes that load read the text file itself.
       /// </summary>
       private byte[] textBytes = null;
        /// <summary>
        /// Maps each State to all rows of its group, in file order.
        /// </summary>
        public Dictionary<int, List<StrucCTblBuddyBreakthrough>> m_hTblBuddyBreakthrough = new Dictionary<int, List<StrucCTblBuddyBreakthrough>>();
        /// <summary>
        /// Maps each column position to a field name, or to NODEFINE for columns not in keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column indices whose numeric cells were blank in the file.
        /// </summary>
        private Dictionary<StrucCTblBuddyBreakthrough, List<int>> spaceList = new Dictionary<StrucCTblBuddyBreakthrough, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuddyBreakthrough, string[]> cellList = new Dictionary<StrucCTblBuddyBreakthrough, string[]>();

        /// <summary>
        /// The column names the parsing switch handles; any other header name is treated as
        /// NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "State",
            "BreakthroughLevel",
            "Quality",
            "Attr",
            "Consume",
            "Name",
            "ICON",
            "LevelLimit",
        };


        /// <summary>
        /// Static and reset in LoadFromFile, so a reload whose first row has a blank State fails
        /// the load.
        /// </summary>
        public static int m_nLastKey = 0;

    }
}
