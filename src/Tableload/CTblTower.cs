/*
 * Loads the tab-separated tower table into StrucCTblTower rows keyed by tower_id, and can write
 * them back to a text file. The first two lines are headers, and the second holds the column
 * names; data rows start on the third line. LoadFromFile uses bytes from PreLoadFileBundle if that
 * call has run, and otherwise reads the table through LoadTableTxt. Only the LoadTableTxt path
 * sets filePath, which SaveToFile needs. The load fills the column map, the empty-cell records and
 * the extra-cell records, and SaveToFile reads all of them, so a save must follow a load on the
 * same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// State from one load lives on until the next LoadFromFile. Both saving and reading through
    /// Get rely on that.
    /// </summary>
    public class CTblTower
    {
        /// <summary>
        /// Rows keyed by tower_id. An empty tower_id cell parses as 0, so only one such row can
        /// load before _AddItem reports a repeat.
        /// </summary>
        public Dictionary<Int32, StrucCTblTower> m_hTblTower = new Dictionary<Int32, StrucCTblTower>();
        /// <summary>
        /// Maps each column position to its header name, with unknown names stored as NODEFINE.
        /// SaveToFile walks it to choose the value for each cell and to count the cells in each
        /// row.
        /// </summary>
        Dictionary<Int32, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each parsed row object, holds the positions of numeric cells that were empty in the
        /// file. SaveToFile writes those cells empty rather than as 0, so an empty power cell reads
        /// back as empty and not as "0".
        /// </summary>
        Dictionary<StrucCTblTower, List<Int32>> spaceList = new Dictionary<StrucCTblTower, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblTower, string[]> cellList = new Dictionary<StrucCTblTower, string[]>();
        /// <summary>
        /// Expected column names in file order; a header column not in this list is mapped to
        /// "NODEFINE" and its values are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>(){"tower_id","copy_id","min_power","power","words","reward","final_reward","boss_show","intro",};
        /// <summary>
        /// Set only when LoadFromFile reads through LoadTableTxt. It is path, then the file name
        /// minus its first 9 characters, then ".txt": path "D:/data/" gives
        /// "D:/data/tbdata/table/tower.txt".
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line read, blank ones included. Indexes 0 and 1 are the header lines that
        /// SaveToFile copies unchanged.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the most recent SaveToFile and is replaced on each save.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// This value has no $area$ token, so the Replace calls return it unchanged. It is also the
        /// file label in every log message.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/tower";

        /// <summary>
        /// Bytes waiting to be parsed. When they are set, LoadFromFile uses them and skips
        /// LoadTableTxt.
        /// </summary>
        private byte[] textBytes;

        #region 文件读取


        /// <summary>
        /// Fetches the table asynchronously and stores the bytes for the next LoadFromFile. The
        /// callback gets m_strFile, not the bytes, and LoadFromFile should run after it fires. This
        /// path never sets filePath.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            var tablePath = file;

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tablePath, (bytes) =>
            {
                // Kept until the next LoadFromFile, which clears them whether it succeeds or a
                // row fails.
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        // 从文件中读取
        public  bool LoadFromFile(string path = "", string area = "land")
        {
            // All maps and the line list are reset first, so rows and cell records from an earlier
            // load never mix with this one.
            m_hTblTower.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            // Waiting bundle bytes take precedence. LoadTableTxt runs only when none are waiting,
            // and only then is filePath assigned.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
            
            // Returns false with every map left empty.
            if (textBytes == null)
            {
                return false;
            }
            
            

            // 读出一行行数据放入到队列中
            Stream strs = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(strs);
            
            string strLine;
            // The first line is added before the loop, so oVecLines[0] is the first file line. The
            // loop then adds each non-null line until the reader returns null.
            strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)

            {
                strLine = sr.ReadLine();
                // Blank lines are reported and kept, but the row loop skips them.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // 按照数据表的第一行为键值，生成字母+序号的索引对应表，以方便对数据按索引来加载.
            string[] strFiledName = oVecLines[1].Split('\t');
            // A column-count mismatch is only logged, and loading carries on using the per-name
            // mapping below.
            if (strFiledName.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Undefine,
                    string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // The column names come from the second line (index 1). A header name that is not in
            // keyList is mapped to NODEFINE.
            for (UInt32 i = 0; i < strFiledName.Length; i++)
            {
                string indexName = strFiledName[i];

                if (!keyList.Contains(indexName))
                {
                    LSLog.Log(LSLogTag.Undefine,
                        string.Format(
                            "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                            m_strFile, strFiledName[i]));
                    indexName = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int) i] = indexName;
                }
                else
                {
                    anIndex.Add((int) i, indexName);
                }
            }

            // 按照索引的顺序一条条的放到管理类中;
            for (UInt32 i = 2; i < oVecLines.Count; i++)
            {
                // Blank rows produce no item but still count in i. Because of this, the logged row
                // i+1 matches the 1-based line in the file: index 2 is row 3.
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim())) continue;
                string[] separator = {"\t"};
                // StringSplitOptions.None keeps empty cells so that positions line up with
                // anIndex. For example, "7\t\t50" gives three cells, and the middle one is empty.
                string[] valArr = oVecLines[(int) i].Split(separator, StringSplitOptions.None);
                StrucCTblTower stItem = new StrucCTblTower();
                for (int j = 0, len = valArr.Length; j < len; j++)
                {
                    string text = valArr[j];
                    // Cells beyond the number of header columns are ignored.
                    if (j > anIndex.Count - 1)
                    {
                        // 内存溢出说明数据表列名和实际数据表不对应
                        break;
                    }


                    switch (anIndex[j])
                    {
                        case "tower_id":
                            // Numeric columns all follow this pattern. An empty cell gives 0 and
                            // its position is recorded in spaceList. Text that does not parse as
                            // an integer gives 0 and is logged, and the row still loads.
                            if (text.Length > 0)
                            {
                                if (!Int32.TryParse(text, out stItem.m_ntower_id))
                                {
                                    if (!string.IsNullOrEmpty(text))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            i + 1, "ntower_id");
                                }
                            }
                            else
                            {
                                stItem.m_ntower_id = 0;

                                List<int> stringArray;
                                // The list is keyed by this row's object, so every empty numeric
                                // column of one row shares a single list.
                                if (spaceList.TryGetValue(stItem, out stringArray))
                                {
                                    stringArray.Add(j);
                                }
                                else
                                {
                                    stringArray = new List<int>();
                                    stringArray.Add(j);
                                    spaceList.Add(stItem, stringArray);
                                }
                            }

                            break;
                        
                        case "copy_id":
                            if (text.Length > 0)
                            {
                                if (!Int32.TryParse(text, out stItem.m_ncopy_id))
                                {
                                    if (!string.IsNullOrEmpty(text))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            i + 1, "ncopy_id");
                                }
                            }
                            else
                            {
                                stItem.m_ncopy_id = 0;

                                List<int> stringArray;
                                if (spaceList.TryGetValue(stItem, out stringArray))
                                {
                                    stringArray.Add(j);
                                }
                                else
                                {
                                    stringArray = new List<int>();
                                    stringArray.Add(j);
                                    spaceList.Add(stItem, stringArray);
                                }
                            }

                            break;
                        
                        case "min_power":
                            if (text.Length > 0)
                            {
                                if (!Int32.TryParse(text, out stItem.m_nmin_power))
                                {
                                    if (!string.IsNullOrEmpty(text))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            i + 1, "nmin_power");
                                }
                            }
                            else
                            {
                                stItem.m_nmin_power = 0;

                                List<int> stringArray;
                                if (spaceList.TryGetValue(stItem, out stringArray))
                                {
                                    stringArray.Add(j);
                                }
                                else
                                {
                                    stringArray = new List<int>();
                                    stringArray.Add(j);
                                    spaceList.Add(stItem, stringArray);
                                }
                            }

                            break;
                        
                        case "power":
                            if (text.Length > 0)
                            {
                                if (!Int32.TryParse(text, out stItem.m_npower))
                                {
                                    if (!string.IsNullOrEmpty(text))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            i + 1, "npower");
                                }
                            }
                            else
                            {
                                stItem.m_npower = 0;

                                List<int> stringArray;
                                if (spaceList.TryGetValue(stItem, out stringArray))
                                {
                                    stringArray.Add(j);
                                }
                                else
                                {
                                    stringArray = new List<int>();
                                    stringArray.Add(j);
                                    spaceList.Add(stItem, stringArray);
                                }
                            }

                            break;
                        
                        case "words":
                            // Text columns are stored as they stand. An empty cell stays an empty
                            // string and writes back empty, so it needs no spaceList entry.
                            if (strFiledName.Length > j)
                            {
                                stItem.m_strwords = text;
                            }

                            break;
                        
                        case "reward":
                            if (strFiledName.Length > j)
                            {
                                stItem.m_strreward = text;
                            }

                            break;
                        
                        case "final_reward":
                            if (strFiledName.Length > j)
                            {
                                stItem.m_strfinal_reward = text;
                            }

                            break;
                        
                        case "boss_show":
                            if (strFiledName.Length > j)
                            {
                                stItem.m_strboss_show = text;
                            }

                            break;
                        
                        case "intro":
                            if (strFiledName.Length > j)
                            {
                                stItem.m_strintro = text;
                            }

                            break;
                        case "NODEFINE":
                            // Stores the whole row, not just this cell, and SaveToFile indexes it
                            // by column position. Several NODEFINE columns just store the same
                            // array again.
                            cellList[stItem] = valArr;
                            break;
                        
                    }
                }

                // A repeated tower_id stops the load. Rows added before it stay in m_hTblTower,
                // and the cleared bytes make the next call read through LoadTableTxt.
                if (!_AddItem(stItem.m_ntower_id, stItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The column count logged here is keyList.Count, not the number of columns in the
            // file.
            LSLog.Log(LSLogTag.Undefine,
                string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next LoadFromFile read fresh data unless
            // PreLoadFileBundle runs again first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the whole file from the two stored header lines and then m_hTblTower. Rows come
        /// out in the dictionary's enumeration order, not sorted by id, and cells follow anIndex
        /// order.
        /// </summary>
        public  void SaveToFile()
        {
            // A null or empty filePath skips the save.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var VARIABLE in m_hTblTower)
            {
                var va = VARIABLE.Value;

                List<int> idList;
                // b is true when this row had at least one empty numeric cell. Say tower_id 5 had
                // an empty copy_id in column 1: idList is {1} and the row starts "5\t\t".
                bool b = spaceList.TryGetValue(va, out idList);
                for (int i = 0, len = anIndex.Count; i < len; i++)
                {
                    if (b)
                    {
                        if (idList.Contains(i))
                        {
                            // Appends nothing, so the tab added below leaves this cell empty.
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "tower_id":
                                    sb.Append(va.m_ntower_id);
                                    break;
                                
                                case "copy_id":
                                    sb.Append(va.m_ncopy_id);
                                    break;
                                
                                case "min_power":
                                    sb.Append(va.m_nmin_power);
                                    break;
                                
                                case "power":
                                    sb.Append(va.m_npower);
                                    break;
                                
                                case "words":
                                    sb.Append(va.m_strwords);
                                    break;
                                
                                case "reward":
                                    sb.Append(va.m_strreward);
                                    break;
                                
                                case "final_reward":
                                    sb.Append(va.m_strfinal_reward);
                                    break;
                                
                                case "boss_show":
                                    sb.Append(va.m_strboss_show);
                                    break;
                                
                                case "intro":
                                    sb.Append(va.m_strintro);
                                    break;
                                
                                case "NODEFINE":
                                    string[] cells;
                                    // Uses the stored file cell at the same position. A row with
                                    // no stored cells gets an empty cell here.
                                    if (cellList.TryGetValue(va, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "tower_id":
                                sb.Append(va.m_ntower_id);
                                break;
                            
                            case "copy_id":
                                sb.Append(va.m_ncopy_id);
                                break;
                            
                            case "min_power":
                                sb.Append(va.m_nmin_power);
                                break;
                            
                            case "power":
                                sb.Append(va.m_npower);
                                break;
                            
                            case "words":
                                sb.Append(va.m_strwords);
                                break;
                            
                            case "reward":
                                sb.Append(va.m_strreward);
                                break;
                            
                            case "final_reward":
                                sb.Append(va.m_strfinal_reward);
                                break;
                            
                            case "boss_show":
                                sb.Append(va.m_strboss_show);
                                break;
                            
                            case "intro":
                                sb.Append(va.m_strintro);
                                break;
                            
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(va, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }


                    // A tab goes between cells and "\r\n" after the last one. The header lines
                    // above end with AppendLine instead, which uses Environment.NewLine.
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only and other attributes so the overwrite is not refused; skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // Overwrites the file rather than appending, in Encoding.Unicode (UTF-16 little-endian
            // with a byte-order mark).
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        #endregion


        #region 访问数据

        /// <summary>
        /// Returns null for an id that is not present. _AddItem relies on that null to detect new
        /// ids.
        /// </summary>
        public StrucCTblTower Get(Int32 ntower_id)
        {
            if (m_hTblTower.ContainsKey(ntower_id)) return m_hTblTower[ntower_id];
            return null;
        }


        #endregion

        /// <summary>
        /// Adds a row unless the id already exists, in which case it logs and returns false. The
        /// cast prints negative ids as unsigned, so -1 is logged as 4294967295.
        /// </summary>
        public  bool _AddItem(Int32 ntower_id, StrucCTblTower poItem)
        {
            // 设计上确保表内的索引不重复，若有重复，则给出错误信息并立即退出
            if (Get(ntower_id) != null)
            {
                LSLog.LogErrorFormat(
                    string.Format("Load File {0} failed, ntower_id {1} repeat", m_strFile, (UInt32) (ntower_id)));
                return false;
            }

            m_hTblTower.Add(ntower_id, poItem);
            return true;
        }
        
    }
}
