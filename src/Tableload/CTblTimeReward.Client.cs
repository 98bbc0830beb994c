/*
 * Loads a tab-separated table into a dictionary of StrucCTblTimeReward rows keyed by ID, and can
 * write that table back to a text file. The bytes come from one of two places: PreLoadFileBundle
 * stores them in textBytes for the next LoadFromFile, or LoadFromFile reads the file itself and
 * then also sets the save path. LoadFromFile keeps every raw line and maps each header cell either
 * to a known field name or to NODEFINE. It then parses the data rows and records blank integer
 * cells and unknown-column cells so that SaveToFile can write them back. SaveToFile depends on
 * state left by a load: the first two raw lines, the column map and filePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /*表格操作类*/
    public class CTblTimeReward
    {
        // 以ID此ID
        public Dictionary<int, StrucCTblTimeReward> m_hTblTimeReward = new Dictionary<int, StrucCTblTimeReward>();
        // 索引
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        // 文件路径
        private string filePath;

        // 字段List
        public List<string> keyList = new List<string>() {
			"ID",
			"StartTime",
			"EndTime",
			"Reward",
			"VIPLevel",
			"ReplaceCost",
			"Type"
		};

        /// <summary>
        /// Every raw line of the last load, blank ones included. Index 0 is a leading line written
        /// back as it is, index 1 is the header row, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;

        // FileName
        public static string m_strFile = "gamedata/tbdata/table/timereward";

        // StringBuilder
        public StringBuilder sb;

        // 空白列表
        private Dictionary<StrucCTblTimeReward, List<int>> spaceList = new Dictionary<StrucCTblTimeReward, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblTimeReward, string[]> cellList = new Dictionary<StrucCTblTimeReward, string[]>();
        /// <summary>
        /// Bytes handed over by PreLoadFileBundle. When present, LoadFromFile uses them instead of
        /// reading the file, and it sets this field back to null both when it finishes and when it
        /// stops on a duplicate ID.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// The path argument is not used here. The callback receives m_strFile only after the bytes
        /// have been stored.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile contains no $area$ token, so the name stays unchanged whatever area is
            // passed.
            string fileName = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (byte[] bytes) =>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        // 从文件读表
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears everything from a previous load so that rows, column indices and blank-cell
            // records from two loads do not mix.
            m_hTblTimeReward.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string fileName = m_strFile.Replace("$area$", area);

            // Only this branch sets filePath. After a load that uses preloaded bytes, SaveToFile
            // writes to the path set by an earlier direct load, or returns at once if there was
            // none.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the nine characters of "gamedata/". For example, path "root/"
                // gives "root/tbdata/table/timereward.txt".
                filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;

            Stream stream = new MemoryStream(textBytes);

            // StreamReader detects the encoding from a byte order mark and otherwise reads the
            // bytes as UTF-8.
            StreamReader sr = new StreamReader(stream);
            string strLine = sr.ReadLine();

            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = sr.ReadLine();

                // oVecLines.Count + 1 is the 1-based line number of this line, because the line is
                // added just after the check: with 3 lines already stored, a blank line is
                // reported as row 4.
                if (strLine != null)
                {
                    // A blank row is logged and still kept, but skipped as a row.
                    if (string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }

                if (null != strLine)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            // The header is the second line of the file; the first line is only kept for
            // SaveToFile.
            string[] strs = oVecLines[1].Split('\t');
            // A column count that differs from keyList is only logged, and loading goes on with
            // the columns the file actually has.
            if (strs.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint nCol = 0; nCol < strs.Length; ++nCol)
            {
                string temp = strs[nCol];
                // An unknown header maps to "NODEFINE". Its values are kept on load and written
                // back on save.
                if (!keyList.Contains(temp))
                {
                    LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strs[nCol]));
                    temp = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)nCol))
                {
                    anIndex[(int)nCol] = temp;
                }
                else
                {
                    anIndex.Add((int)nCol, temp);
                }
            }

            for (uint nLine = 2; nLine < oVecLines.Count; ++nLine)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                string[] values = oVecLines[(int)nLine].Split('\t');
                // Each row gets its own object, and that object is the key in spaceList and
                // cellList, which ties the blank-cell and extra-cell records to this row.
                StrucCTblTimeReward data = new StrucCTblTimeReward();

                for (int nCol = 0; nCol < values.Length; ++nCol)
                {
                    string strval = values[nCol];
                    // Cells beyond the last header column have no name in anIndex, so they are
                    // ignored.
                    if (nCol > anIndex.Count - 1) continue;
                    switch (anIndex[nCol])
                    {
                        case "ID":
                            if (strval.Length > 0)
                            {
                                // TryParse leaves 0 when it fails, so an ID such as "abc" loads as
                                // 0 and is logged with nLine + 1, the 1-based row in the file.
                                if (!int.TryParse(strval, out data.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(strval)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nID");
                                }
                            }
                            else
                            {
                                // A blank ID becomes 0 in memory, and its column goes into
                                // spaceList so that SaveToFile writes an empty cell rather than
                                // "0".
                                data.m_nID = 0;
                                List<int> empty;
                                if (spaceList.TryGetValue(data, out empty))
                                {
                                    empty.Add(nCol);
                                }
                                else
                                {
                                    empty = new List<int>();
                                    empty.Add(nCol);
                                    spaceList.Add(data, empty);
                                }
                            }
                        break;
                        case "StartTime":
                            // String cells are copied as they are, empty ones included, so they
                            // need no spaceList entry.
                            if (strs.Length > nCol) data.m_strStartTime = strval;
                        break;
                        case "EndTime":
                            if (strs.Length > nCol) data.m_strEndTime = strval;
                        break;
                        case "Reward":
                            if (strs.Length > nCol) data.m_strReward = strval;
                        break;
                        case "VIPLevel":
                            if (strval.Length > 0)
                            {
                                if (!int.TryParse(strval, out data.m_nVIPLevel))
                                {
                                    if (!string.IsNullOrEmpty(strval)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nVIPLevel");
                                }
                            }
                            else
                            {
                                // Same blank handling as ID: 0 in memory, an empty cell on save.
                                data.m_nVIPLevel = 0;
                                List<int> empty;
                                if (spaceList.TryGetValue(data, out empty))
                                {
                                    empty.Add(nCol);
                                }
                                else
                                {
                                    empty = new List<int>();
                                    empty.Add(nCol);
                                    spaceList.Add(data, empty);
                                }
                            }
                        break;
                        case "ReplaceCost":
                            if (strs.Length > nCol) data.m_strReplaceCost = strval;
                        break;
                        case "Type":
                            if (strval.Length > 0)
                            {
                                if (!int.TryParse(strval, out data.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(strval)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nType");
                                }
                            }
                            else
                            {
                                data.m_nType = 0;
                                List<int> empty;
                                if (spaceList.TryGetValue(data, out empty))
                                {
                                    empty.Add(nCol);
                                }
                                else
                                {
                                    empty = new List<int>();
                                    empty.Add(nCol);
                                    spaceList.Add(data, empty);
                                }
                            }
                        break;
                        // Stores the whole row array. SaveToFile picks cells[i] by column index,
                        // so each NODEFINE column gets its own original cell back.
                        case "NODEFINE": cellList[data] = values; break;
                    }
                }
                // A duplicate ID stops the load and returns false. Rows added before it stay in
                // the table, and textBytes is cleared, so the next load reads the file again.
                if (!_AddItem(data.m_nID, data))
                {
                    textBytes = null;
                    return false;
                }

            }

            // The line count includes the two leading lines and any blank lines, and the column
            // count is keyList's, not the file's.
            LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next LoadFromFile fetch its data again instead of
            // reusing this buffer.
            textBytes = null;
            return true;
        }

        // 保存到文件
        public void SaveToFile()
        {
            // Without a path from a direct load, nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();

            // The first two lines are copied back as they were. AppendLine uses
            // Environment.NewLine here, while data rows below end in "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, and blank source lines are
            // not reproduced.
            foreach (var vkv in m_hTblTimeReward)
            {
                StrucCTblTimeReward value = vkv.Value;

                List<int> listSpace;
                bool hasSpace = spaceList.TryGetValue(value, out listSpace);

                // Loops over the loaded header's columns, so the output keeps the file's column
                // order and count, NODEFINE columns included.
                for (var i = 0; i < anIndex.Count; i++)
                {
                    if (hasSpace && listSpace.Contains(i))
                    {
                        // Nothing is appended, which leaves the cell empty where the source had a
                        // blank integer.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ID":
                                sb.Append(value.m_nID.ToString());
                                break;
                            case "StartTime":
                                sb.Append(value.m_strStartTime.ToString());
                                break;
                            case "EndTime":
                                sb.Append(value.m_strEndTime.ToString());
                                break;
                            case "Reward":
                                sb.Append(value.m_strReward.ToString());
                                break;
                            case "VIPLevel":
                                sb.Append(value.m_nVIPLevel.ToString());
                                break;
                            case "ReplaceCost":
                                sb.Append(value.m_strReplaceCost.ToString());
                                break;
                            case "Type":
                                sb.Append(value.m_nType.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The index check covers a row that had fewer cells than the
                                // header.
                                if (cellList.TryGetValue(value, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" goes after the last one; for example, 7
                    // columns give 6 tabs per row.
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resetting the attributes to Normal clears flags such as read-only so the
            // StreamWriter can replace the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false truncates any existing file, and Encoding.Unicode writes UTF-16 little-endian
            // with a byte order mark.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /*获取接口*/
        public StrucCTblTimeReward Get(int nID)
        {
            // A missing ID gives null, which _AddItem relies on to detect duplicates.
            if (m_hTblTimeReward.ContainsKey(nID))
                return m_hTblTimeReward[nID];
            return null;
        }

        /*增加一个条目*/
        public bool _AddItem(int nID, StrucCTblTimeReward poItem)
        {
            //此ID已存在
            if (Get(nID) != null)
            {
                // The ID is logged as unsigned, so -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;

            }

            // The row is added only after the duplicate check, so the dictionary never receives a
            // repeated key from this method.
            m_hTblTimeReward.Add(nID, poItem);
            return true;
        }
    }
}
