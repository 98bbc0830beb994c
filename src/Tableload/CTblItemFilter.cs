/*
 * Loads a tab-separated table into lists of StrucCTblItemFilter rows grouped by FilterType, and
 * can write the groups back to the source text file. Header mapping, blank-cell tracking and
 * NODEFINE handling work as in the other table loaders: LoadFromFile maps columns, parses each row
 * into a new object and passes it to _AddItem. A row with an empty FilterType joins the group
 * opened by the nearest earlier keyed row, which the static m_nLastKey tracks, so a group's rows
 * must sit together in the file. SaveToFile writes each group's key on its first row only, which
 * reproduces that layout.
 */
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    // 数据表类声明
    public class CTblItemFilter
    {
        /// <summary>
        /// Asset path; LoadFromFile builds the save path by dropping its first nine characters,
        /// "gamedata/", and appending ".txt".
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/item_filter";
        /// <summary>
        /// Static, so the last key persists across loads and is shared by every instance; a last
        /// key that has no group in this instance is treated as no earlier key.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Each FilterType maps to its rows in file order. The first row of a list is the one that
        /// carried the key; the later rows had an empty key cell.
        /// </summary>
        public Dictionary<int, List<StrucCTblItemFilter>> m_hTblItemFilter = new Dictionary<int, List<StrucCTblItemFilter>>();

        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself; while it is empty, SaveToFile writes
        /// nothing.
        /// </summary>
        string filePath;
        List<String> oVecLines;

        //列索引和属性名
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Holds the text of the most recent SaveToFile.
        /// </summary>
        public StringBuilder sb;
        //由key保存空间引用信息
        Dictionary<StrucCTblItemFilter, List<int>> spaceList = new Dictionary<StrucCTblItemFilter, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblItemFilter, string[]> cellList = new Dictionary<StrucCTblItemFilter, string[]>();
        /// <summary>
        /// Column names this class can parse; other header names are indexed as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<String>()
        {
            "FilterType", "Comment", "FilterID", "Title", "TabName", "SystemID"
        };

        /// <summary>
        /// Bytes from PreLoadFileBundle waiting for LoadFromFile; cleared after each parse.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Stores the bundle bytes when the helper calls back, then passes m_strFile to callback;
        /// LoadFromFile must follow to parse them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var assetpath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetpath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes are found or a row cannot be placed in a group; rows added
        /// before a failure remain.
        /// </summary>
        public bool LoadFromFile(String path = "", string area = "land")
        {
            // m_nLastKey is not reset here. Because the dictionary is cleared, a stale key names
            // no group, so a first row with an empty key still fails.
            m_hTblItemFilter.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var assetpath = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority; only a disk read records filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, assetpath);
                // Example: path "D:/res/" gives "D:/res/tbdata/table/item_filter.txt".
                filePath = path + assetpath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream fr = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fr);
            String strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                // Whitespace-only lines are logged with their 1-based row number and kept; the
                // data loop skips them.
                strLine = sr.ReadLine();
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            // The second line names the columns; the first line is only carried through to the
            // save.
            String[] astrFields = oVecLines[1].Split('\t');
            if (astrFields.Length != keyList.Count)                // 判断文件是否变动,用于增加列
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //建立索引
            for (uint i = 0; i < astrFields.Length; i++)
            {
                // Example: header "FilterType\tNote\tFilterID" maps 0→FilterType, 1→NODEFINE,
                // 2→FilterID.
                var fieldname = astrFields[i];
                //有新增属性，则添加到名字为“NODEFINE”的列
                if (!keyList.Contains(fieldname))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, astrFields[i]));
                    fieldname = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = fieldname;
                }
                else
                {
                    anIndex.Add((int)i, fieldname);
                }
            }
            //前两行是表头，跳过，所以从2开始
            for (uint i = 2; i < oVecLines.Count; ++i)          // 数据

            {
                // Blank rows are skipped, so they are neither grouped nor saved.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                String[] astrField = oVecLines[(int)i].Split('\t');//按Tab分隔符切开的各个字符串
                // A new object for each row, which spaceList and cellList find by reference.
                StrucCTblItemFilter stc = new StrucCTblItemFilter();                //用于存储临时解析的数据行
                for (int j = 0, length = astrField.Length; j < length; j++) //一行数据                   
                {
                    var data = astrField[j];    // 每列数据
                    //有些行被新建了，说明它是最后一行；或者有些行被后期删除了，数据表却没删，这时候已经超出实体类的结构了
                    //所以最大值是表结构的最大值
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "FilterType":
                            // An empty FilterType is stored as 0, which _AddItem reads as a
                            // continuation of the previous group. The column index is also
                            // recorded so the save leaves the cell blank. A cell that fails to
                            // parse is logged and left at 0 by TryParse, so that row is grouped
                            // the same way.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nFilterType)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFilterType");
                                }
                            }
                            else
                            {
                                stc.m_nFilterType = 0;
                                List<int> spaceRef;
                                bool boolValue = spaceList.TryGetValue(stc, out spaceRef);
                                if (boolValue)
                                {
                                    spaceRef.Add(j);
                                }
                                else
                                {
                                    spaceRef = new List<int>();
                                    spaceRef.Add(j);
                                    spaceList.Add(stc, spaceRef);
                                }
                            }
                            break;

                        case "Comment":
                            if (astrFields.Length > j)
                            {
                                stc.m_strComment = data;
                            }
                            break;

                        case "FilterID":
                            // An empty FilterID becomes 0 and is written back blank.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nFilterID)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFilterID");
                                }
                            }
                            else
                            {
                                stc.m_nFilterID = 0;
                                List<int> spaceRef;
                                bool boolValue = spaceList.TryGetValue(stc, out spaceRef);
                                if (boolValue)
                                {
                                    spaceRef.Add(j);
                                }
                                else
                                {
                                    spaceRef = new List<int>();
                                    spaceRef.Add(j);
                                    spaceList.Add(stc, spaceRef);
                                }
                            }
                            break;

                        case "Title":
                            if (astrFields.Length > j)
                            {
                                stc.m_strTitle = data;
                            }
                            break;

                        case "TabName":
                            if (astrFields.Length > j)
                            {
                                stc.m_strTabName = data;
                            }
                            break;

                        case "SystemID":
                            // An empty SystemID is handled the same way: 0 in memory, blank on
                            // save.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nSystemID)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSystemID");
                                }
                            }
                            else
                            {
                                stc.m_nSystemID = 0;
                                List<int> spaceRef;
                                bool boolValue = spaceList.TryGetValue(stc, out spaceRef);
                                if (boolValue)
                                {
                                    spaceRef.Add(j);
                                }
                                else
                                {
                                    spaceRef = new List<int>();
                                    spaceRef.Add(j);
                                    spaceList.Add(stc, spaceRef);
                                }
                            }
                            break;

                        case "NODEFINE":
                            // Keeps the whole split row so the save can restore each unknown
                            // column's cell by position.
                            cellList[stc] = astrField;
                            break;
                    }
                }
                // The parsed FilterType is the key; a 0 is resolved to the current group inside
                // _AddItem.
                if (!_AddItem(stc.m_nFilterType, stc))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Cleared so a later LoadFromFile does not parse these bytes again.
            textBytes = null;
            return true;
        }

        //做检查后个文件的基础。要是经常做出可能造成数据失真的改动，请做个备份。
        public void SaveToFile()
        {
            // Nothing is written unless a load read the file from disk.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Both header lines are copied verbatim, ended by AppendLine; data rows end in \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups are written in the dictionary's enumeration order, and each group's rows in
            // list order.
            foreach (var item in m_hTblItemFilter)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    var stc = item.Value[i];

                    List<int> indexOffsetList;
                    bool boolValue = spaceList.TryGetValue(stc, out indexOffsetList);
                    for (int j = 0, length = anIndex.Count; j < length; j++)
                    {
                        // The first row of a group skips the blank check at column 0, so that cell
                        // is always written there; column 0 is FilterType when the header follows
                        // keyList order.
                        if ((i != 0 || j != 0) && boolValue && indexOffsetList.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "FilterType":
                                    // Only a group's first row writes the key, and later rows
                                    // write an empty cell as they had in the file. Example: key
                                    // cells 5, blank, blank load as three rows keyed 5 and save
                                    // again as 5, blank, blank.
                                    if (i == 0)
                                        sb.Append(stc.m_nFilterType);
                                    else
                                        sb.Append("");
                                    break;
                                case "Comment":
                                    sb.Append(stc.m_strComment);
                                    break;
                                case "FilterID":
                                    sb.Append(stc.m_nFilterID);
                                    break;
                                case "Title":
                                    sb.Append(stc.m_strTitle);
                                    break;
                                case "TabName":
                                    sb.Append(stc.m_strTabName);
                                    break;
                                case "SystemID":
                                    sb.Append(stc.m_nSystemID);
                                    break;
                                // Writes back the original cell at this position when the row kept
                                // one.
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(stc, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }
                        // Tabs separate cells, and the last column ends the row with \r\n.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears read-only so the overwrite succeeds; skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter oWrite;
            // Overwrites the file as UTF-16 little-endian with a byte-order mark
            // (Encoding.Unicode).
            oWrite = new StreamWriter(filePath, false, Encoding.Unicode);
            oWrite.Write(sb);
            oWrite.Close();
            oWrite.Dispose();
        }

        /// <summary>
        /// Returns the group's list itself, so adding to it changes the table; null when the key is
        /// absent.
        /// </summary>
        public List<StrucCTblItemFilter> Get(int nFilterType)
        {
            if (m_hTblItemFilter.ContainsKey(nFilterType))
                return m_hTblItemFilter[nFilterType];
            return null;
        }

        public bool _AddItem(int nFilterType, StrucCTblItemFilter poItem)
        {
            // A 0 key means the row continues the last group. Example: keys 3, 0, 0, 7 give group
            // 3 with three rows and group 7 with one. A 0 before any keyed row in this instance
            // fails, because m_nLastKey is then 0 or names no group here.
            if (nFilterType == 0)
            {
                nFilterType = m_nLastKey;
                if (nFilterType == 0 || Get(nFilterType) == null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // The row takes the group key, so its m_nFilterType reads 3 rather than 0 after
                // loading.
                poItem.m_nFilterType = nFilterType;
                Get(nFilterType).Add(poItem);
                return true;
            }

            // A non-zero key that already has a group fails the load, so keys 3, 7, 3 are rejected
            // at the second 3.
            if (Get(nFilterType) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nFilterType:{1} is repeated!", m_strFile, nFilterType));
                return false;
            }

            List<StrucCTblItemFilter> list = new List<StrucCTblItemFilter>();
            list.Add(poItem);
            m_hTblItemFilter.Add(nFilterType, list);
            // Remembered so that following rows with an empty key attach to this group.
            m_nLastKey = nFilterType;
            return true;
        }
    }

}
