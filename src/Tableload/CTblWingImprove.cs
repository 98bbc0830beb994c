/*
 * Loads a tab-separated text table into groups of StrucCTblWingImprove rows keyed by Quality, and
 * writes those groups back to the same text file. PreLoadFileBundle may fill textBytes
 * asynchronously first. LoadFromFile then parses either those cached bytes or a freshly read file.
 * It builds anIndex from the header line, spaceList from blank numeric cells and cellList from
 * unknown columns, and passes each row to _AddItem. _AddItem files rows whose Quality is 0 or
 * blank under the last opened Quality. SaveToFile rebuilds the original layout from oVecLines,
 * anIndex, spaceList and cellList, so it must run after a LoadFromFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// m_nLastKey is static, so every instance shares it, and each instance's LoadFromFile resets
    /// it to 0.
    /// </summary>
    public class CTblWingImprove
    {
        /// <summary>
        /// Save target, set only when LoadFromFile reads the table itself rather than using
        /// preloaded bytes; while it is empty SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every raw line of the last load, the leading comment line and the header included;
        /// SaveToFile copies the first two back verbatim.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// 文件路径
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/wingimprove";

        /// <summary>
        /// 临时数据保存
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// 用Bundle做缓存
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 预加载文件Bundle
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // With the current m_strFile, which has no $area$ token, Replace returns it unchanged;
            // path is not used by this method.
            string fileName = m_strFile.Replace("$area$", area);
            // The callback only caches the bytes, so the next LoadFromFile parses them instead of
            // reading the file; the callback receives m_strFile, not the substituted name.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// 载入文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears everything from the previous load, including the static m_nLastKey, so rows
            // of an earlier load cannot become the group a blank-Quality row joins.
            m_hTblWingImprove.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
            string sFileName = m_strFile.Replace("$area$", area);
            // Preloaded bundle bytes take priority; only without them is the table read from path
            // and filePath computed.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                // Substring(9) drops the leading "gamedata/", so with path "cfg/" the save target
                // becomes "cfg/tbdata/table/wingimprove.txt".
                filePath = path + sFileName.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            Stream stream = new MemoryStream(textBytes);
            // The reader defaults to UTF-8 but honours a byte order mark, so the UTF-16 text that
            // SaveToFile writes reads back correctly.
            StreamReader scrstream = new StreamReader(stream);
            string sLine = scrstream.ReadLine();

            // 开头注释部分
            oVecLines.Add(sLine);
            // 行循环
            while(sLine != null)
            {
                sLine = scrstream.ReadLine();
                // Count + 1 is the 1-based number of the line just read: with two lines stored, a
                // blank third line is reported as row 3. Blank lines are still stored, so an index
                // in oVecLines is the file line number minus one.
                if( sLine != null && string.IsNullOrEmpty(sLine.Trim()) )
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if( sLine != null) oVecLines.Add(sLine);
                
            }
            scrstream.Close();
            // 第二行 name 映射
            string[] tbl_line2 = oVecLines[0 + 1].Split('\t');
            // A column count different from keyList is only logged; loading continues, and each
            // column is mapped by its name below.
            if (tbl_line2.Length != keyList.Count)
                LSLog.Log(LSLogTag.LogCommon, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            for (uint i = 0; i < tbl_line2.Length; i++)
            {
                string key = tbl_line2[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.LogCommon, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                                                    m_strFile, tbl_line2[i]));
                    // Unknown columns map to "NODEFINE" so their cells are kept on load and
                    // written back on save.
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

            // 从第三行开始就是真正的数据了
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank data lines produce no row, so they are gone after a save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty entries, so "\t5\t" yields three cells and a blank cell keeps
                // its column position.
                string[] atmp_line = oVecLines[(int)i].Split('\t');
                StrucCTblWingImprove item = new StrucCTblWingImprove();

                for (int j = 0, size = atmp_line.Length; j < size; ++j)
                {      
                    string strItem = atmp_line[j];
                    // Cells beyond the header's width have no column name; they are not parsed and
                    // are never written on save.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    
                    // 按key分别解析
                    switch (anIndex[j])
                    {
                        case "Quality":
                            // An empty Quality becomes 0 and its column is recorded in spaceList
                            // so it saves blank again. A non-numeric value is logged, and TryParse
                            // leaves 0, so that row also joins the previous group.
                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nQuality))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nQuality = 0;
                                // spaceList gathers, per row object, every column index that was
                                // blank; the row's first blank cell creates the list.
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "Level":

                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nLevel = 0;
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "NeedStar":

                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nNeedStar))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedStar");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nNeedStar = 0;
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "Consume":

                            // Consume is kept as raw text, empty included, and is not recorded in
                            // spaceList, because an empty string already saves as an empty cell.
                            if (tbl_line2.Length > j)
                            {
                                item.m_strConsume = strItem;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row rather than this one cell; SaveToFile
                            // takes cells[j] for each unknown column j, so several unknown columns
                            // share one array.
                            cellList[item] = atmp_line;
                            break;
                        default:

                            break;
                    }
                    
                }

                // A blank Quality reaches _AddItem as 0 and joins the last opened group. On
                // failure the cache is cleared so the next call reads the file, but rows already
                // added stay in m_hTblWingImprove.
                if (_AddItem(item.m_nQuality, item) == false) {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.LogCommon, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the cache makes the next LoadFromFile read the file unless
            // PreLoadFileBundle runs again.
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// 存储文件
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // oVecLines comes from the last LoadFromFile; its comment and header lines are written
            // back unchanged.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Groups are written in the dictionary's enumeration order and each group's rows in
            // load order; i is the row's position inside its Quality group.
            foreach (KeyValuePair<int, List<StrucCTblWingImprove>> item in m_hTblWingImprove)
            {
                for (int i = 0; i < item.Value.Count; ++i)
                {
                    StrucCTblWingImprove info = item.Value[i];
                    List<int> intList;
                    bool haveValueList = spaceList.TryGetValue(info, out intList);
                    for (int j = 0, size = anIndex.Count; j < size; ++j)
                    {
                        // A column that was blank on load is written blank again, except the first
                        // cell of a group's first row. Example: a row "\t3\t\tx" under Quality 2
                        // records blanks at columns 0 and 2, so it saves as "\t3\t\tx" rather than
                        // "\t3\t0\tx".
                        if ((i != 0 || j != 0) && haveValueList && intList.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "Quality":
                                    // Only a group's first row carries the Quality value;
                                    // continuation rows get an empty cell, so a reload rebuilds
                                    // the same grouping.
                                    if (i == 0)
                                        sb.Append(info.m_nQuality.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Level":
                                    sb.Append(info.m_nLevel.ToString());
                                    break;
                                case "NeedStar":
                                    sb.Append(info.m_nNeedStar.ToString());
                                    break;
                                case "Consume":
                                    sb.Append(info.m_strConsume.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the original text of an unknown column; a row without
                                    // stored cells, or with too few of them, leaves the cell
                                    // empty.
                                    if (cellList.TryGetValue(info, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }
                        // Tab between cells and CRLF after the last one; the two header lines
                        // instead end with AppendLine's platform newline.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears a read-only flag before overwriting; skipped when the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 返回Map中索引为nQuality的Vector<StrucCTblWingImprove>的指针
        /// </summary>
        /// <param name="nQuality"></param>
        public List<StrucCTblWingImprove> Get(int nQuality)
        {
            // Returns null, not an empty list, for an unknown Quality.
            return m_hTblWingImprove.ContainsKey(nQuality) ? m_hTblWingImprove[nQuality] : null;
        }

        /// <summary>
        /// 添加新项目
        /// </summary>
        public bool _AddItem(int nQuality, StrucCTblWingImprove poItem)
        {
            // Example: Quality cells 5, blank, blank, 7 give group 5 with three rows, the two
            // blanks rewritten to 5, and group 7 with one row. A blank in the very first data row
            // fails because m_nLastKey is still 0.
            if (nQuality == 0)
            {
                // 当第一行为0时，使用上一行的key作为key
                nQuality = m_nLastKey;
                if (nQuality == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // 更新item
                poItem.m_nQuality = nQuality;

                // 添加item
                Get(nQuality).Add(poItem);
            }
            else if (Get(nQuality) != null)
            {
                // A non-zero Quality may open only one group; meeting it again anywhere later
                // fails the whole load.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
                return false;
            }
            else
            {
                List<StrucCTblWingImprove> temp_vec = new List<StrucCTblWingImprove>();
                temp_vec.Add(poItem);
                m_hTblWingImprove.Add(nQuality, temp_vec);

                // Only a newly opened group updates m_nLastKey, so rows with Quality 0 always join
                // the most recently opened group.
                m_nLastKey = nQuality;
            }
            return true;
        }

        /// <summary>
        /// key为nQuality的map
        /// 相同nQuality的StrucCTblWingImprove聚合到一个数组中
        /// </summary>
        public Dictionary<int, List<StrucCTblWingImprove>> m_hTblWingImprove = new Dictionary<int, List<StrucCTblWingImprove>>();

        /// <summary>
        /// 存储原始index索引和自定义key之间的关系
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// 如果有不填的空白key，存储下来方便还原
        /// </summary>
        Dictionary<StrucCTblWingImprove, List<int>> spaceList = new Dictionary<StrucCTblWingImprove, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblWingImprove, string[]> cellList = new Dictionary<StrucCTblWingImprove, string[]>();

        /// <summary>
        /// 需要保存到文件的key的列表
        /// </summary>
        public List<string> keyList = new List<string>() {
            "Quality",
            "Level",
            "NeedStar",
            "Consume"
        };

        /// <summary>
        /// 上一行的key
        /// </summary>
        public static int m_nLastKey = 0;
    }
}
