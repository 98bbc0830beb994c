/*
 * Loads a tab-separated rank-capacity table into a dictionary keyed by RankId, and can write the
 * table back to its text file. PreLoadFileBundle may hand in the raw bytes first; otherwise
 * LoadFromFile fetches the text itself and remembers the path that SaveToFile later writes to. The
 * first line is kept as a comment and the second as the column header, which anIndex maps by
 * position to a known key or to NODEFINE. Loading also records which cells were blank (spaceList)
 * and the raw cells of rows with unknown columns (cellList), so a save can reproduce them instead
 * of writing zeros or dropping columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{

    public class CTblRankCapacity
    {
        /// <summary>
        /// The table's path relative to the data root; LoadFromFile drops its first nine
        /// characters, the "gamedata/" prefix, when it builds the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/rankcapacity";

        /// <summary>
        /// Set only when LoadFromFile reads the text through LoadTableTxt; it is the file
        /// SaveToFile overwrites.
        /// </summary>
        private String filePath;
        private List<String> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Parsed rows by RankId; _AddItem refuses a second row with an id already present,
        /// including 0 from a blank id cell.
        /// </summary>
        public Dictionary<Int32 , StrucCTblRankCapacity> m_hTblRankCapacity = new Dictionary<Int32 , StrucCTblRankCapacity>();
        /// <summary>
        /// Column position to header name, or NODEFINE for headers not in keyList; it sets both the
        /// parse order and the save order of cells.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each parsed row object, the column positions whose cells were empty, so SaveToFile
        /// writes an empty cell there rather than the 0 stored in the field.
        /// </summary>
        private Dictionary<StrucCTblRankCapacity, List<int>> spaceList = new Dictionary<StrucCTblRankCapacity , List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblRankCapacity, string[]> cellList = new Dictionary<StrucCTblRankCapacity , string[]>();

        /// <summary>
        /// Raw table bytes, either from the bundle callback or from LoadTableTxt; LoadFromFile
        /// nulls it on both success and duplicate-key failure, so each load needs fresh bytes.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Fetches the bytes asynchronously and only stores them; the table is not parsed until
        /// LoadFromFile runs after the callback. The callback receives m_strFile, not the name
        /// after the $area$ replacement.
        /// </summary>
        public void PreLoadFileBundle(string path="", string area="land", Action<string> callback=null)
        {
            string strFileNew = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFileNew, bytes =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes can be obtained or a RankId repeats, true otherwise. The
        /// dictionaries are cleared first, so a failed load leaves only the rows added before the
        /// failing one.
        /// </summary>
        public Boolean LoadFromFile(String path = "", string area = "land")
        {
            m_hTblRankCapacity.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string strFileNew = m_strFile.Replace("$area$", area);

            // Bundle bytes from PreLoadFileBundle take precedence; only this text path sets
            // filePath. For example, path "data/" gives "data/tbdata/table/rankcapacity.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileNew);
                filePath = path + strFileNew.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream str = new MemoryStream(textBytes);
            StreamReader stm = new StreamReader(str);
            String s = stm.ReadLine(); // comment line
            oVecLines.Add(s);
            // Collects every following line; the row number logged for a blank line is its 1-based
            // position in the file, since Count + 1 is computed before the add.
            while (s != null)
            {
                s = stm.ReadLine();
                if (s != null && string.IsNullOrEmpty(s.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(s != null)
                    oVecLines.Add(s);
            }
            stm.Close();

            // The second line is the header, so the text needs at least two lines here. A count
            // mismatch with keyList is only logged; loading continues with the per-column mapping
            // below.
            String[] sKeys = oVecLines[1].Split('\t');
            if (sKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, String.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < sKeys.Length; ++i)
            {
                string key = sKeys[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Tableload, String.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeys[i]));
                    // An unknown header maps to NODEFINE, so its cells are kept on load and
                    // written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int) i] = key;
                }
                else
                {
                    anIndex.Add((int) i, key);
                }
            }
            // Data rows start at index 2, after the comment and header lines; whitespace-only rows
            // are skipped and produce no entry.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                String[] sLine = oVecLines[(int)i].Split('\t');
                StrucCTblRankCapacity stu = new StrucCTblRankCapacity();
                // Cells beyond the last header column are ignored. Each numeric column follows the
                // same pattern: a non-empty cell is parsed, and an empty one stores 0 and adds its
                // column to this row's spaceList entry.
                for (int ii = 0, max = sLine.Length; ii < max; ii++)
                {
                    String s2 = sLine[ii];
                    if (ii > anIndex.Count - 1) continue;

                    switch (anIndex[ii])
                    {
                        case ("RankId"):
                        {
                            if (s2.Length > 0)
                            {
                                // Int32.TryParse sets the field to 0 when it fails, so a cell like
                                // "abc" on the third line of the file logs row 3 and leaves RankId
                                // 0 with no spaceList entry, and a save then writes "0".
                                if (!Int32.TryParse(s2, out stu.m_nRankId))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRankId");
                                }
                            }
                            else
                            {
                                stu.m_nRankId = 0;
                                List<int> fields;
                                // spaceList is keyed by this row object, so the first blank cell
                                // of a row creates its list and later blank cells in the same row
                                // extend it.
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("Capacity"):
                        {
                            if (s2.Length > 0)
                            {
                                if (!Int32.TryParse(s2, out stu.m_nCapacity))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCapacity");
                                }
                            }
                            else
                            {
                                stu.m_nCapacity = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("PageSize"):
                        {
                            if (s2.Length > 0)
                            {
                                if (!Int32.TryParse(s2, out stu.m_nPageSize))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPageSize");
                                }
                            }
                            else
                            {
                                stu.m_nPageSize = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("ResetPeriodType"):
                        {
                            if (s2.Length > 0)
                            {
                                if (!Int32.TryParse(s2, out stu.m_nResetPeriodType))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nResetPeriodType");
                                }
                            }
                            else
                            {
                                stu.m_nResetPeriodType = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("KeepDay"):
                        {
                            if (s2.Length > 0)
                            {
                                if (!Int32.TryParse(s2, out stu.m_nKeepDay))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKeepDay");
                                }
                            }
                            else
                            {
                                stu.m_nKeepDay = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("NODEFINE"):
                            // Stores the whole split row, once per row even with several unknown
                            // columns; SaveToFile later picks the cell at the same position.
                            cellList[stu] = sLine;
                            break;
                    }
                }
                // Rows are added in file order, so when a RankId repeats the load stops at the
                // second occurrence and returns false with the earlier rows still in the table.
                if (!_AddItem(stu.m_nRankId, stu))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the comment and header lines, and the column count is that
            // of keyList, not of the file header.
            LSLog.Log(LSLogTag.Tableload, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the in-memory rows: the two header lines as loaded, then one line
        /// per row in the dictionary's enumeration order, with cells in anIndex order, separated by
        /// tabs and ended by CRLF.
        /// </summary>
        public void SaveToFile()
        {
            // A bundle load with no prior file load leaves filePath null, and this check
            // returns.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            foreach (KeyValuePair<Int32  , StrucCTblRankCapacity > pair in m_hTblRankCapacity)
            {
                StrucCTblRankCapacity stu = pair.Value;
                List<Int32> fields;
                bool bNeedSpace = spaceList.TryGetValue(stu, out fields);
                for (int ii = 0, max = anIndex.Count; ii < max; ii++)
                {
                    // A cell recorded as blank is written empty; the separator chosen here keeps
                    // the same column count as the other path.
                    if (bNeedSpace && fields.Contains(ii))
                    {
                        sb.Append(ii < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[ii])
                    {
                        case ("RankId"):
                        {
                            sb.Append(stu.m_nRankId.ToString());
                            break;
                        }
                        case ("Capacity"):
                        {
                            sb.Append(stu.m_nCapacity.ToString());
                            break;
                        }
                        case ("PageSize"):
                        {
                            sb.Append(stu.m_nPageSize.ToString());
                            break;
                        }
                        case ("ResetPeriodType"):
                        {
                            sb.Append(stu.m_nResetPeriodType.ToString());
                            break;
                        }
                        case ("KeepDay"):
                        {
                            sb.Append(stu.m_nKeepDay.ToString());
                            break;
                        }
                        case ("NODEFINE"):
                        {
                            string[] cells;
                            // Unknown columns are copied from the row's stored cells by position;
                            // a row shorter than the header gets an empty cell here.
                            if (cellList.TryGetValue(stu, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                            break;
                        }
                    }
                    if (ii < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");                        
                    }
                }

            }

            // Clears attributes such as read-only so the overwrite that follows can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            StreamWriter stw;
            // Overwrites the file rather than appending, encoding it as UTF-16 little-endian with
            // a byte-order mark.
            stw = new StreamWriter(filePath, false, Encoding.Unicode);

            stw.Write(sb);
            stw.Close();
            stw.Dispose();
        }

        /// <summary>
        /// Returns the row for nRankId, or null when no row has that id.
        /// </summary>
        public StrucCTblRankCapacity Get(int nRankId)
        {
            if (m_hTblRankCapacity.ContainsKey(nRankId))
                return m_hTblRankCapacity[nRankId];
            return null;
        }

        /// <summary>
        /// Used by LoadFromFile for each parsed row; a repeated id is logged and rejected without
        /// replacing the stored row.
        /// </summary>
        public bool _AddItem(Int32  nRankId, StrucCTblRankCapacity poItem)
        {
            if (Get(nRankId) != null)
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nRankId {1} repeat", m_strFile, (uint)nRankId));
                return false;
            }
            m_hTblRankCapacity.Add(nRankId, poItem);
            return true;
        }

        /// <summary>
        /// The column names this class knows how to parse and write; header names outside this list
        /// map to NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(){"RankId","Capacity","PageSize","ResetPeriodType","KeepDay",};
    }
}
