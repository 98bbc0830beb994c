/*
 * Loads a tab-separated camp-book table into a dictionary keyed by Id and can write it back to its
 * text file. Raw bytes come either from PreLoadFileBundle or from the text file that LoadFromFile
 * reads itself. The header row maps each column position to a known field name, and each data row
 * becomes one record passed to _AddItem, which rejects repeated Ids. Blank Id cells and cells of
 * unknown columns are recorded during the load so that SaveToFile can reproduce them, and the
 * fetched bytes are used for one load only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;


namespace Tableload
{
    
    public class CTblBuddyCampBook
    {
        /// <summary>
        /// The text file path is built by dropping the first nine characters ("gamedata/") and
        /// appending ".txt".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddycampbook";
        
        /// <summary>
        /// Bytes fetched here are kept until the next LoadFromFile, which then skips reading the
        /// text file and leaves filePath unchanged.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area="land", Action<string> callback = null)
        {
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
            // Clears the records and the column, blank-cell and unknown-cell maps, so nothing from
            // an earlier load remains.
            m_hTblBuddyCampBook.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            
            string strFile = m_strFile.Replace("$area$", area);
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // With path "root/" the result is "root/tbdata/table/buddycampbook.txt". Only this
                // branch sets filePath, so saving needs a load that read the text file.
                filePath = path + strFile.Substring(9) + ".txt";
            }
            
            if(textBytes == null)
                return false;
            
            Stream stream = new MemoryStream(textBytes);
                        
            var sr = new StreamReader(stream);
            var strLine = sr.ReadLine();

            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine(); //下一行
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                     LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                
                if (strLine != null) oVecLines.Add(strLine);
            }
            sr.Close();

            var keyStr = oVecLines[1].Split('\t');

            // A header width different from keyList is only logged; columns are matched by name
            // below.
            if(keyStr.Length!=keyList.Count)
            {
                LSLog.Log(LSLogTag.Table,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // For example, the header "Id\tName\tNote" maps 0→Id, 1→Name and 2→NODEFINE, so
            // columns may appear in any order.
            for (uint i = 0; i < keyStr.Length; ++i)
            {
                var keyStr1 = keyStr[i];

                if(!keyList.Contains(keyStr1))
                {
                    LSLog.Log(LSLogTag.Table,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyStr[i]));
                    // Unknown columns keep their cells on load and write them back on save.
                    keyStr1 = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = keyStr1;
                }
                else
                {
                    anIndex.Add((int)i, keyStr1);
                }
            }


            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strValue = oVecLines[(int)i].Split('\t');
               StrucCTblBuddyCampBook poItem = new StrucCTblBuddyCampBook();

                int index = 0;
                
                foreach (var item in strValue)
                {
                    // Cells past the header width are ignored, and a short row leaves its later
                    // fields as the constructor set them.
                    if(index>anIndex.Count-1)
                        break;
                    switch (anIndex[index])
                    {                     
                        case "Id":
                            if (item.Length > 0)
                            {
                                // TryParse writes 0 on failure, so a non-numeric Id is logged,
                                // left as 0 and then stored under key 0.
                                if (!int.TryParse(item, out poItem.m_nId))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nId");
                                }
                            }
                            else
                            {
                                // The blank Id column is recorded in spaceList so that the save
                                // writes an empty cell instead of "0".
                                poItem.m_nId = 0;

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
                        case "Name":
                            
                            if (keyStr.Length > index)
                            {
                                // Text cells are copied as read, empty strings included.
                                poItem.m_strName = item;                                            
                            }
                            
                            break;
                        case "HeroIds":
                            
                            // Always true, because index is capped by anIndex, which covers exactly
                            // the header columns.
                            if (keyStr.Length > index)
                            {
                                poItem.m_strHeroIds = item;                                            
                            }
                            
                            break;
                        case "StarLevel":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strStarLevel = item;                                            
                            }
                            
                            break;
                        case "BaseAttr":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strBaseAttr = item;                                            
                            }
                            
                            break;
                        case "AddAttr":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strAddAttr = item;                                            
                            }
                            
                            break;
                        case "Desc":
                            
                            if (keyStr.Length > index)
                            {
                                poItem.m_strDesc = item;                                            
                            }
                            
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, which SaveToFile indexes by column, so
                            // several unknown columns share one array.
                            cellList[poItem] = strValue;
                            
                            break;
                    }
                    index++;
                }

                // Every row, including one with Id 0, goes through the duplicate check. The first
                // repeated Id stops the load and drops the bytes, so a retry fetches them again.
                if (!_AddItem(poItem.m_nId, poItem))
                {
                    textBytes = null;
                    return false;
                }
                
            }

            // The line count includes the two header lines, and the column count is keyList's.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;

        }

        //存储表格文件
        public void SaveToFile()
        {
            // Nothing is saved unless a load read the text file and set filePath; oVecLines and
            // anIndex must come from that load.
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The first two lines are written back exactly as read.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Records are written one per line, in the dictionary's enumeration order.
            foreach (KeyValuePair<int, StrucCTblBuddyCampBook> kv in m_hTblBuddyCampBook)
            {
                StrucCTblBuddyCampBook poItem = kv.Value;
                    
                List<int> loclist;
                // The record object is the key, so only records created by LoadFromFile can carry
                // blank-cell indices.
                bool bloclist = spaceList.TryGetValue(poItem, out loclist);

                for (int j = 0, z = anIndex.Count; j < z; j++)
                {
                    
                    // Any recorded blank column, the Id included, is written empty, so a row read
                    // with an empty Id saves with an empty Id, not "0".
                    if(bloclist && loclist.Contains(j))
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
                        case "Id":
                            
                                sb.Append(poItem.m_nId.ToString());
                            
                            
                            break;
                        case "Name":
                            
                              sb.Append(poItem.m_strName.ToString());
                            
                            break;
                        case "HeroIds":
                            
                              sb.Append(poItem.m_strHeroIds.ToString());
                            
                            break;
                        case "StarLevel":
                            
                              sb.Append(poItem.m_strStarLevel.ToString());
                            
                            break;
                        case "BaseAttr":
                            
                              sb.Append(poItem.m_strBaseAttr.ToString());
                            
                            break;
                        case "AddAttr":
                            
                              sb.Append(poItem.m_strAddAttr.ToString());
                            
                            break;
                        case "Desc":
                            
                              sb.Append(poItem.m_strDesc.ToString());
                            
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Left empty when the record kept no split row or the row is shorter
                            // than this column index.
                            if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                            break;
                    }

                    // Cells are tab-separated, and each record ends with "\r\n".
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }

            // Skipped if the file is missing; clears read-only so the overwrite can succeed.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // Replaces the whole file, written as UTF-16 (Encoding.Unicode).
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        
        /// <summary>
        /// Returns the stored record itself, or null if the Id is absent.
        /// </summary>
        public StrucCTblBuddyCampBook Get(int nId)
        {
            if (m_hTblBuddyCampBook.ContainsKey(nId))
                return m_hTblBuddyCampBook[nId];

            return null;
        }

        public bool _AddItem(int nId, StrucCTblBuddyCampBook poItem)
        {
            // The log casts the Id to uint, so Id -1 is reported as 4294967295.
            if (Get(nId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
                return false;
            }
            // Id 0 is an ordinary key here, so one row with a blank Id loads and a second one
            // fails as a repeat.
            m_hTblBuddyCampBook.Add(nId, poItem);
            return true;
        }

        /// <summary>
        /// Set only by a load that read the text file; SaveToFile writes to this path.
        /// </summary>
        private string filePath;
       private List<string> oVecLines;
        public StringBuilder sb;
       /// <summary>
       /// Bytes from PreLoadFileBundle awaiting the next load; null makes LoadFromFile read the
       /// text file.
       /// </summary>
       private byte[] textBytes = null;
        /// <summary>
        /// Maps each Id to its record.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyCampBook> m_hTblBuddyCampBook = new Dictionary<int, StrucCTblBuddyCampBook>();
        /// <summary>
        /// Maps each column position to a field name, or to NODEFINE for names not in keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the column indices whose Id cell was blank in the file.
        /// </summary>
        private Dictionary<StrucCTblBuddyCampBook, List<int>> spaceList = new Dictionary<StrucCTblBuddyCampBook, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblBuddyCampBook, string[]> cellList = new Dictionary<StrucCTblBuddyCampBook, string[]>();

        /// <summary>
        /// The field names the parser's switch handles; any other header name becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "Id",
            "Name",
            "HeroIds",
            "StarLevel",
            "BaseAttr",
            "AddAttr",
            "Desc",
        };

    }
}
