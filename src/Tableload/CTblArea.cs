/*
 * Loads a tab-separated text table into rows keyed by integer ID, and can write those rows back in
 * the same column layout. The raw bytes come from one of two places: PreLoadFileBundle's
 * asynchronous callback, or, when no bytes are waiting, a synchronous read inside LoadFromFile.
 * Either way the bytes serve one load and are then dropped. LoadFromFile keeps the first two
 * lines, builds a column-position map from the header line, and fills m_hTblArea through _AddItem,
 * which rejects repeated IDs. SaveToFile reuses the lines, column map, blank-cell records and
 * unknown-column cells left by the last load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    public class CTblArea
    {
        /// <summary>
        /// Maps each row's ID to its row. Get and _AddItem go through it, and every load clears it
        /// first.
        /// </summary>
        public Dictionary<int, StrucCTblArea> m_hTblArea = new Dictionary<int, StrucCTblArea>();
        /// <summary>
        /// Maps each column position in the header line to its column name, with unknown names
        /// stored as NODEFINE. Both the load and the save walk the columns through this map.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Holds, per row, the column positions whose cells were empty on load, so the save writes
        /// them empty instead of a default 0. Lookups use the same row objects held in m_hTblArea.
        /// </summary>
        private Dictionary<StrucCTblArea, List<int>> spaceList = (new Dictionary<StrucCTblArea, List<int>>());//空格列表
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblArea, string[]> cellList = new Dictionary<StrucCTblArea, string[]>();
        /// <summary>
        /// Lists the known column names. A header with a different count only logs a notice.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "ID",
            "link",
            "Desc",
            "datalan1",
            "datalan3",
            "datalan5",
        };

        /// <summary>
        /// Reads the bundle asynchronously and keeps the bytes in textBytes, where the next
        /// LoadFromFile uses them instead of reading again. The path argument is not used here, and
        /// the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            // With the current m_strFile, which holds no $area$ token, the replace leaves the path
            // unchanged.
            var pathFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(pathFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Target file of SaveToFile. It is set only when LoadFromFile reads the bytes itself, so a
        /// load from preloaded bundle bytes leaves it unchanged.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Holds every line of the last load, including blank ones. Indexes 0 and 1 are written
        /// back verbatim on save, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset first, so a failed load leaves only the rows added
            // before the failing row.
            m_hTblArea.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();

            var pathFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, pathFile);
                // Drops the first 9 characters of the table path. For path "root/" this gives
                // "root/tbdata/table/area.txt".
                filePath = path + pathFile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            // The first line is kept even when it is null. A second line must exist, because it is
            // split as the header below.
            string sText = sr.ReadLine();
            oVecLines.Add(sText);
            while (sText != null)//一行一行读取数据，直到文件末尾
            {
                sText = sr.ReadLine();
                // A blank or whitespace-only line is logged and kept in oVecLines, and skipped as a row.
                if (sText != null && string.IsNullOrEmpty(sText.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sText != null) oVecLines.Add(sText);
            }
            sr.Close();

            string[] curKeyList = oVecLines[1].Split('\t');
            if (!(curKeyList.Length == keyList.Count))
            {
                LSLog.Log(LSLogTag.EDITOR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < curKeyList.Length; i++)
            {
                var alterKey = curKeyList[i];
                if (!keyList.Contains(alterKey))
                {
                    LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, curKeyList[i]));
                    // An unknown column name is mapped to NODEFINE. Its cells are kept on load and
                    // written back on save, which keeps column positions and their data stable.
                    alterKey = "NODEFINE";
                }

                // anIndex is cleared at the start of each load, so it holds only this header's
                // columns.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = alterKey;
                }
                else
                {
                    anIndex.Add((int)i, alterKey);
                }
            }
            
            // Data rows start after the first two lines. The i + 1 in the error logs is the
            // 1-based line number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] lineStr = oVecLines[(int)i].Split('\t');

                StrucCTblArea oVecLine = new StrucCTblArea();
                var iCol = 0;
                var cellCount = lineStr.Length;
                while (iCol < cellCount)
                {
                    string key = lineStr[iCol];
                    // Cells beyond the header's column count are ignored and are not written back
                    // on save.
                    if (iCol > (anIndex.Count - 1))
                    {
                        iCol++;
                        continue;
                    }
                    switch (anIndex[iCol])
                    {
                        case "ID":
                            {
                                // A non-empty ID that fails to parse is logged, and int.TryParse
                                // sets m_nID to 0, so that row is added under ID 0.
                                if (key.Length > 0)
                                {
                                    if (!int.TryParse(key, out oVecLine.m_nID))
                                    {
                                        if (!string.IsNullOrEmpty(key))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                    }
                                }
                                else
                                {
                                    // An empty ID becomes 0, and its column is recorded in
                                    // spaceList so the save writes the cell empty rather than 0.
                                    oVecLine.m_nID = 0;
                                    List<int> temp;
                                    if (spaceList.TryGetValue(oVecLine, out temp))
                                    {
                                        temp.Add(iCol);
                                    }
                                    else
                                    {
                                        temp = new List<int>();
                                        temp.Add(iCol);
                                        spaceList.Add(oVecLine, temp);
                                    }
                                }
                            }
                            break;
                        case "link":
                            {
                                if (curKeyList.Length > iCol)
                                {
                                    oVecLine.m_strlink = key;
                                }
                            }
                            break;
                        case "Desc":
                            {
                                if (curKeyList.Length > iCol)
                                {
                                    oVecLine.m_strDesc = key;
                                }
                            }
                            break;
                        case "datalan1":
                            {
                                if (curKeyList.Length > iCol)
                                {
                                    oVecLine.m_strdatalan1 = key;
                                }
                            }
                            break;
                        case "datalan3":
                            {
                                if (curKeyList.Length > iCol)
                                {
                                    oVecLine.m_strdatalan3 = key;
                                }
                            }
                            break;
                        case "datalan5":
                            {
                                if (curKeyList.Length > iCol)
                                {
                                    oVecLine.m_strdatalan5 = key;
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // Stores the whole split row, not one cell, so each NODEFINE
                                // column picks its own cell by position on save.
                                cellList[oVecLine] = lineStr;
                            }
                            break;
                        default: break;
                    }
                    iCol++;
                }
                // A repeated ID stops the load at this row and returns false. textBytes is cleared
                // first so the next load does not reuse these bytes.
                if (!_AddItem(oVecLine.m_nID, oVecLine))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The reported line count includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.EDITOR, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }


        /// <summary>
        /// Rebuilds the file from the two stored header lines plus one line per row, in the order
        /// m_hTblArea enumerates them, and overwrites filePath. Blank lines seen at load are not
        /// written. Nothing is written until a load has set filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            // The first two lines end with the platform newline from AppendLine, while data rows
            // end with CR LF below.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var item in m_hTblArea)
            {
                var itemValue = item.Value;

                List<int> ignoreIndex;
                var ignore = spaceList.TryGetValue(itemValue, out ignoreIndex);

                for (int i = 0, iEnd = anIndex.Count; i < iEnd; i++)
                {
                    // Cells that were empty on load stay empty, whatever the row's field now
                    // holds.
                    if (ignore && ignoreIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ID":
                            {
                                sb.Append(itemValue.m_nID.ToString());
                            }
                                break;
                            case "link":
                            {
                                sb.Append(itemValue.m_strlink.ToString());
                            }
                                break;
                            case "Desc":
                            {
                                sb.Append(itemValue.m_strDesc.ToString());
                            }
                                break;
                            case "datalan1":
                            {
                                sb.Append(itemValue.m_strdatalan1.ToString());
                            }
                                break;
                            case "datalan3":
                            {
                                sb.Append(itemValue.m_strdatalan3.ToString());
                            }
                                break;
                            case "datalan5":
                            {
                                sb.Append(itemValue.m_strdatalan5.ToString());
                            }
                                break;
                            case "NODEFINE":
                            {
                                string[] cells;
                                // A row that has fewer cells than this position gets an empty
                                // cell.
                                if (cellList.TryGetValue(itemValue, out cells) && i < cells.Length) sb.Append(cells[i]);
                            }
                                break;
                            default: break;
                        }
                    }

                    // Columns are separated by tabs, and the last column ends the line with CR LF.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears attributes such as read-only so that overwriting succeeds. This is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark and replaces the
            // whole file.
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        public StrucCTblArea Get(int nID)
        {
            if (m_hTblArea.ContainsKey(nID))
                return m_hTblArea[nID];
            return null;
        }

        /// <summary>
        /// Adds a row under nID. It returns false and logs when the ID is already present, which
        /// makes LoadFromFile stop.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblArea poItem)
        {
            if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblArea.Add(nID, poItem);
            return true;
        }

        public static string m_strFile = "gamedata/tbdata/table/area";
    }
}
