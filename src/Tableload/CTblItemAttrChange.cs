/*
 * Loads a tab-separated table into a dictionary of StrucCTblItemAttrChange rows keyed by the ID
 * column, and can write the parsed rows back to the source text file. The bytes come from one of
 * two places: PreLoadFileBundle stores them ahead of time for the next LoadFromFile, or
 * LoadFromFile reads them through LoadTableTxt and records the save path. LoadFromFile maps each
 * header column to a known field name or to NODEFINE. It parses each data row into a new object
 * and remembers two things: which integer cells were blank, and the raw cells of rows that have
 * unknown columns. SaveToFile rebuilds the file from that state, so it writes only after a load
 * has read the file from disk.
 */
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    // 数据表类声明
    public class CTblItemAttrChange
    {
        /// <summary>
        /// Asset path handed to the table helper; LoadFromFile builds the save path by dropping its
        /// first nine characters, "gamedata/", and appending ".txt".
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/itemattrexchange";
        /// <summary>
        /// Parsed rows keyed by ID, filled only through _AddItem, so a key can appear only once.
        /// </summary>
        public Dictionary<int, StrucCTblItemAttrChange> m_hTblItemAttrChange = new Dictionary<int, StrucCTblItemAttrChange>();

        /// <summary>
        /// Set only when LoadFromFile fetches the bytes itself; a load from preloaded bytes leaves
        /// the earlier value, and while it is empty SaveToFile writes nothing.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank lines included; SaveToFile copies the first
        /// two back as the header.
        /// </summary>
        List<String> oVecLines;

        //列索引和属性名
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Holds the text built by the most recent SaveToFile; each save replaces it.
        /// </summary>
        public StringBuilder sb;
        //由key保存空间引用信息
        Dictionary<StrucCTblItemAttrChange, List<int>> spaceList = new Dictionary<StrucCTblItemAttrChange, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblItemAttrChange, string[]> cellList = new Dictionary<StrucCTblItemAttrChange, string[]>();
        /// <summary>
        /// Column names this class can parse; a header name outside this list is indexed as
        /// NODEFINE, and a count that differs from the header width only logs a warning.
        /// </summary>
        public List<string> keyList = new List<String>()
        {
            "ID", "Desc", "Ratio", "fightRatio", "ViewRule", "Type", "Sort", "LanguageName", "IsUse", "AttrIcon"
        };

        /// <summary>
        /// Bytes waiting to be parsed; PreLoadFileBundle sets them, and LoadFromFile clears them
        /// after parsing, on success or on a duplicate key, so the next load fetches fresh data.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle load; when the helper calls back, the bytes are stored and
        /// callback receives m_strFile. LoadFromFile must run after that callback to parse the
        /// stored bytes, and it will then not set filePath.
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

        public bool LoadFromFile(String path = "", string area = "land")
        {
            // Every collection is reset first, so a load that fails part way leaves only the rows
            // parsed before the failure.
            m_hTblItemAttrChange.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var assetpath = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority; only when none are waiting does the load read from
            // disk and record filePath for SaveToFile.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, assetpath);
                // Example: path "D:/res/" gives "D:/res/tbdata/table/itemattrexchange.txt".
                filePath = path + assetpath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream fr = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fr);
            // The first line is stored before the loop, and the loop then stores each later line
            // until ReadLine returns null.
            String strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Whitespace-only lines are reported with a 1-based row number, since
                // oVecLines.Count + 1 is the number the line is about to get. With three lines
                // stored, the blank one is row 4. Such lines are still kept, and the data loop
                // skips them.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            // The second line holds the column names and the first is only carried through to the
            // save, so the file needs at least two lines.
            String[] astrFields = oVecLines[1].Split('\t');
            if (astrFields.Length != keyList.Count)                // 判断文件是否变动,用于增加列
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //建立索引
            for (uint i = 0; i < astrFields.Length; i++)
            {
                // anIndex maps each header position to a name, so columns may come in any order.
                // Example: header "ID\tNote\tDesc" gives 0→ID, 1→NODEFINE, 2→Desc.
                var fieldname = astrFields[i];
                //有新增属性，则添加到名字为“NODEFINE”的列
                if (!keyList.Contains(fieldname))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, astrFields[i]));
                    // Unknown columns are kept in the index under "NODEFINE" so column positions
                    // stay aligned and save writes their kept cells back.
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
                // Blank rows are not parsed, so SaveToFile does not write them back.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                String[] astrField = oVecLines[(int)i].Split('\t');//按Tab分隔符切开的各个字符串
                // A new object for each row; the class declares no equality override, so spaceList
                // and cellList find it by reference.
                StrucCTblItemAttrChange stc = new StrucCTblItemAttrChange();                //用于存储临时解析的数据行
                // Cells past the header width are skipped; a row with fewer cells keeps the
                // constructor defaults, 0 or an empty string, for the missing columns.
                for (int j = 0, length = astrField.Length; j < length; j++) //一行数据                   
                {
                    var data = astrField[j];    // 每列数据
                    //有些行被新建了，说明它是最后一行；或者有些行被后期删除了，数据表却没删，这时候已经超出实体类的结构了
                    //所以最大值是表结构的最大值
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "ID":
                            // An empty ID becomes 0, and its column index is recorded in spaceList
                            // so the save writes the cell blank rather than 0.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nID)))
                                {
                                    // A non-numeric ID is logged and left at 0 by TryParse; it is
                                    // not recorded as blank, so the save writes 0. i counts from 0
                                    // over oVecLines, so the third file line, i = 2, is reported
                                    // as row 3.
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                }
                            }
                            else
                            {
                                stc.m_nID = 0;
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

                        case "Desc":
                            if (astrFields.Length > j)
                            {
                                // String cells are copied as they are, with no trimming.
                                stc.m_strDesc = data;
                            }
                            break;

                        case "Ratio":
                            if (astrFields.Length > j)
                            {
                                stc.m_strRatio = data;
                            }
                            break;

                        case "fightRatio":
                            if (astrFields.Length > j)
                            {
                                stc.m_strfightRatio = data;
                            }
                            break;

                        case "ViewRule":
                            if (astrFields.Length > j)
                            {
                                stc.m_strViewRule = data;
                            }
                            break;

                        case "Type":
                            // Type uses the same blank handling as ID, so both blank cells go into
                            // one list for this row; with the header in keyList order, a row with
                            // empty ID and Type records {0, 5}.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nType)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                }
                            }
                            else
                            {
                                stc.m_nType = 0;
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

                        case "Sort":
                            // Sort also treats an empty cell as 0 recorded in spaceList.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nSort)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSort");
                                }
                            }
                            else
                            {
                                stc.m_nSort = 0;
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

                        case "LanguageName":
                            if (astrFields.Length > j)
                            {
                                stc.m_strLanguageName = data;
                            }
                            break;

                        case "IsUse":
                            if (astrFields.Length > j)
                            {
                                stc.m_strIsUse = data;
                            }
                            break;

                        case "AttrIcon":
                            if (astrFields.Length > j)
                            {
                                stc.m_strAttrIcon = data;
                            }
                            break;

                        case "NODEFINE":
                            // The whole split row is kept, once per row however many unknown
                            // columns it has; the save picks each unknown column's cell from it by
                            // position.
                            cellList[stc] = astrField;
                            break;
                    }
                }
                // A duplicate ID ends the load with false, and rows already added stay in the
                // dictionary. Two rows with an empty ID both get key 0, so the second one fails.
                if (!_AddItem(stc.m_nID, stc))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged column count is keyList.Count, not the width of the file's header.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Cleared so a later LoadFromFile does not parse these bytes again.
            textBytes = null;
            return true;
        }

        //做检查后个文件的基础。要是经常做出可能造成数据失真的改动，请做个备份。
        public void SaveToFile()
        {
            // Nothing is written unless a load has read the file from disk and set filePath.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Both header lines are copied verbatim, each ended by AppendLine
            // (Environment.NewLine), while data rows end in \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, and each row gets one cell
            // per header column whatever the original line held.
            foreach (var item in m_hTblItemAttrChange)
            {
                var stc = item.Value;

                List<int> indexOffsetList;
                bool boolValue = spaceList.TryGetValue(stc, out indexOffsetList);
                for (int j = 0, length = anIndex.Count; j < length; j++)
                {
                    // Cells recorded as blank during the load stay blank, so an empty Type is not
                    // rewritten as 0.
                    if (boolValue && indexOffsetList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "ID":
                                sb.Append(stc.m_nID);
                                break;
                            case "Desc":
                                sb.Append(stc.m_strDesc);
                                break;
                            case "Ratio":
                                sb.Append(stc.m_strRatio);
                                break;
                            case "fightRatio":
                                sb.Append(stc.m_strfightRatio);
                                break;
                            case "ViewRule":
                                sb.Append(stc.m_strViewRule);
                                break;
                            case "Type":
                                sb.Append(stc.m_nType);
                                break;
                            case "Sort":
                                sb.Append(stc.m_nSort);
                                break;
                            case "LanguageName":
                                sb.Append(stc.m_strLanguageName);
                                break;
                            case "IsUse":
                                sb.Append(stc.m_strIsUse);
                                break;
                            case "AttrIcon":
                                sb.Append(stc.m_strAttrIcon);
                                break;
                            // Writes back the original cell at this position; j < cells.Length
                            // covers rows shorter than the header.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(stc, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Cells are separated by tabs and the last column closes the row, so a
                    // 10-column header gives 9 tabs per row.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears attributes such as read-only so the overwrite can succeed; skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter oWrite;
            // false overwrites the file instead of appending; Encoding.Unicode writes UTF-16
            // little-endian with a byte-order mark, whatever encoding the loaded file had.
            oWrite = new StreamWriter(filePath, false, Encoding.Unicode);
            oWrite.Write(sb);
            oWrite.Close();
            oWrite.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this ID; _AddItem relies on that null to detect a new key.
        /// </summary>
        public StrucCTblItemAttrChange Get(int nID)
        {
            if (m_hTblItemAttrChange.ContainsKey(nID))
                return m_hTblItemAttrChange[nID];
            return null;
        }

        /// <summary>
        /// Adds the row under nID unless the key is already present; a repeat is logged and returns
        /// false, which stops LoadFromFile. The key is logged as uint, so -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblItemAttrChange poItem)
        {
            if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblItemAttrChange.Add(nID, poItem);
            return true;
        }
    }

}
