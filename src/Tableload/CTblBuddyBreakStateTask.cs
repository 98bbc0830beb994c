/*
 * Loads a tab-separated table into lists of rows keyed by an integer Quality, and can write it
 * back with SaveToFile. The bytes come either from PreLoadFileBundle or from a synchronous read
 * inside LoadFromFile. Row 0 is kept verbatim, row 1 is the header that anIndex turns into column
 * names, and rows from 2 on are data. A row with a blank or zero Quality joins the group of the
 * nearest keyed row above it. The load records blank integer cells and the cells of unknown
 * columns, so the save can write them back as they were; SaveToFile depends on state left by a
 * prior LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// One instance holds one loaded copy of the table, but the grouping key m_nLastKey is static
    /// and shared by all instances.
    /// </summary>
    public class CTblBuddyBreakStateTask
    {
        /// <summary>
        /// As initialized this path has no $area$ token, so the Replace calls change it only if the
        /// field is reassigned; LoadFromFile drops its first nine characters to build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddybreakstatetask";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it, so a load whose first
        /// row has a blank Quality fails instead of using the last key of an earlier load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Maps each Quality to its rows in file order: the keyed row first, then each continuation
        /// row that followed it, with m_nQuality set to the group key.
        /// </summary>
        public Dictionary<int, List<StrucCTblBuddyBreakStateTask>> m_hTblBuddyBreakStateTask = new Dictionary<int, List<StrucCTblBuddyBreakStateTask>>();
        /// <summary>
        /// Maps column position to header name from row 1; unknown headers become "NODEFINE" and
        /// their cells are kept per row and written back on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the indexes of integer columns that were blank in the file, so the
        /// save writes them blank instead of 0.
        /// </summary>
        private Dictionary<StrucCTblBuddyBreakStateTask, List<int>> spaceList = new Dictionary<StrucCTblBuddyBreakStateTask, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuddyBreakStateTask, string[]> cellList = new Dictionary<StrucCTblBuddyBreakStateTask, string[]>();
        /// <summary>
        /// Must match the header names in the file exactly; any header not listed here is not parsed
        /// on load, and its cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>(){"Quality","TaskId","Name","Describe","ICON","TaskType","TaskCond","TaskReward"};
        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself; after a bundle preload it keeps its
        /// earlier value, and SaveToFile returns without writing if that is null or empty.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line of the last load, blank lines included; SaveToFile reuses entries 0 and 1 as
        /// its first two lines.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Starts an asynchronous bundle load whose bytes land in textBytes for the next
        /// LoadFromFile; path is unused, and the callback receives m_strFile, not the
        /// area-substituted name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string strResFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strResFile, (bytes) => { textBytes = bytes; if (callback != null) callback(m_strFile); });
        }

        /// <summary>
        /// LoadFromFile sets this back to null after parsing, so a later load without a new preload
        /// reads the table again through LoadTableTxt.
        /// </summary>
        byte[] textBytes = null;

        /// <summary>
        /// Returns false when no bytes are available or when _AddItem rejects a row (no keyed row
        /// before a continuation row, or a repeated Quality); rows added before the failing one
        /// stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBuddyBreakStateTask.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Example: with path "root/", strFile "gamedata/tbdata/table/buddybreakstatetask"
                // loses its first nine characters, giving
                // "root/tbdata/table/buddybreakstatetask.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            Stream s = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(s);
            // The first line is stored before the loop, so oVecLines[0] is the raw first row;
            // later lines are added only while ReadLine returns non-null.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // The reported row is 1-based: with three lines stored, a blank next line is
                // reported as row 4. Blank lines are still stored but produce no item, so a save
                // drops them.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // Index 1 is the header; a width different from keyList is only logged, and loading
            // goes on with whatever columns match.
            string[] part0 = oVecLines[1].Split('\t');
            if (part0.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Each header name not in keyList is mapped to NODEFINE, so any number of unknown
            // columns share one case below.
            for (uint i = 0; i < part0.Length; i++)
            {
                string val = part0[i];
                if (!keyList.Contains(val))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, part0[i]));
                    val = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so it holds only this header's
                // columns.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = val;
                }
                else
                {
                    anIndex.Add((int)i, val);
                }
            }

            // Data starts at index 2; the i + 1 used in error messages is the 1-based file row.
            for (uint i = 2; (int)i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTblBuddyBreakStateTask poItem = new StrucCTblBuddyBreakStateTask();
                string[] part = oVecLines[(int)i].Split('\t');
                for (int cc = 0; cc < part.Length; cc++)
                {
                    string col0 = part[cc];
                    // Cells beyond the header width are ignored and are not written back; fields
                    // whose columns are missing from a short row keep their constructor values.
                    if (cc > anIndex.Count - 1) continue;
                    switch (anIndex[cc])
                    {
                        case "Quality":
                            {
                                // A blank cell sets 0 and records the column in spaceList; a
                                // non-numeric cell is logged and TryParse leaves 0 without
                                // recording it, so a save writes "0" there. Either way the row
                                // then counts as a continuation row in _AddItem.
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nQuality))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nQuality");
                                    }
                                }
                                else
                                {
                                    poItem.m_nQuality = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "TaskId":
                            {
                                // Same blank-versus-invalid handling as Quality, but a 0 here has
                                // no effect on grouping.
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nTaskId))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nTaskId");
                                    }
                                }
                                else
                                {
                                    poItem.m_nTaskId = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "Name":
                            {
                                // The earlier bound on cc already keeps it below the header width,
                                // so this check holds for every cell that reaches it, and the cell
                                // is copied whether empty or not.
                                if (part0.Length > cc)
                                {
                                    poItem.m_strName = col0;
                                }
                                break;
                            }
                        case "Describe":
                            {
                                if (part0.Length > cc)
                                {
                                    poItem.m_strDescribe = col0;
                                }
                                break;
                            }
                        case "ICON":
                            {
                                if (part0.Length > cc)
                                {
                                    poItem.m_strICON = col0;
                                }
                                break;
                            }
                        case "TaskType":
                            {
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nTaskType))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nTaskType");
                                    }
                                }
                                else
                                {
                                    poItem.m_nTaskType = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "TaskCond":
                            {
                                if (part0.Length > cc)
                                {
                                    poItem.m_strTaskCond = col0;
                                }
                                break;
                            }
                        case "TaskReward":
                            {
                                if (part0.Length > cc)
                                {
                                    poItem.m_strTaskReward = col0;
                                }
                                break;
                            }
                        case "NODEFINE":
                            {
                                // The whole split row is kept, not one cell, so each NODEFINE
                                // column reads its own index from the same array on save.
                                cellList[poItem] = part;
                                break;
                            }
                    }
                }
                // The key passed is the parsed Quality; _AddItem may replace a 0 with the last key
                // and writes that key back into poItem.
                if (!_AddItem(poItem.m_nQuality, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the loaded groups rather than from oVecLines, so edits to items
        /// in m_hTblBuddyBreakStateTask are saved, while blank data lines are not.
        /// </summary>
        public void SaveToFile()
        {
            // A null or empty filePath returns early.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Each group is written as its keyed row followed by its continuation rows, which
            // restores the blank-Quality layout; groups come out in the dictionary's enumeration
            // order.
            foreach (KeyValuePair<int, List<StrucCTblBuddyBreakStateTask>> info in m_hTblBuddyBreakStateTask)
            {
                for (int i = 0; i < info.Value.Count; i++)
                {
                    StrucCTblBuddyBreakStateTask bat = info.Value[i];
                    List<int> space;
                    bool needSpace = spaceList.TryGetValue(bat, out space);
                    for (int cc = 0, ccs = anIndex.Count; cc < ccs; cc++)
                    {
                        // Blank-cell restoration is skipped for column 0 of a group's first row,
                        // so that cell is always written from its field.
                        if ((i > 0 || cc > 0) && needSpace && space.Contains(cc))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[cc])
                            {
                                case "Quality":
                                    {
                                        // Only a group's first row carries the key. Example: a row
                                        // with Quality 5 and a following row with blank Quality
                                        // load as group 5, with both items at m_nQuality 5, and
                                        // save back as 5 and blank.
                                        if (i == 0)
                                            sb.Append(bat.m_nQuality.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    }
                                case "TaskId":
                                    {
                                        sb.Append(bat.m_nTaskId.ToString());
                                        break;
                                    }
                                case "Name":
                                    {
                                        sb.Append(bat.m_strName.ToString());
                                        break;
                                    }
                                case "Describe":
                                    {
                                        sb.Append(bat.m_strDescribe.ToString());
                                        break;
                                    }
                                case "ICON":
                                    {
                                        sb.Append(bat.m_strICON.ToString());
                                        break;
                                    }
                                case "TaskType":
                                    {
                                        sb.Append(bat.m_nTaskType.ToString());
                                        break;
                                    }
                                case "TaskCond":
                                    {
                                        sb.Append(bat.m_strTaskCond.ToString());
                                        break;
                                    }
                                case "TaskReward":
                                    {
                                        sb.Append(bat.m_strTaskReward.ToString());
                                        break;
                                    }
                                case "NODEFINE":
                                    {
                                        string[] cells;
                                        // Cells of unknown columns come from the row's stored
                                        // split; a row without one, or a split shorter than the
                                        // header, gets an empty cell.
                                        if (cellList.TryGetValue(bat, out cells) && cc < cells.Length) sb.Append(cells[cc]);
                                        break;
                                    }
                            }
                        }
                        // Each row gets exactly anIndex.Count cells, with tabs between them and
                        // CRLF after the last; the first two lines instead end with
                        // Environment.NewLine from AppendLine.
                        if (cc < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // A read-only attribute is cleared first so the overwrite can open the file.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // The file is overwritten, not appended, as UTF-16 little-endian text.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        public System.Text.StringBuilder sb;
        #region BySelf
        /// <summary>
        /// Returns the live list for a key, so adding to it changes the table; returns null when
        /// the key is absent.
        /// </summary>
        public List<StrucCTblBuddyBreakStateTask> Get(int nQuality)
        {
            if (m_hTblBuddyBreakStateTask.ContainsKey(nQuality))
                return m_hTblBuddyBreakStateTask[nQuality];
            return null;
        }

        /// <summary>
        /// A key of 0 means continuation: the row joins the group of m_nLastKey and fails only when
        /// no keyed row came before. A non-zero key must be new; it starts a group and becomes
        /// m_nLastKey.
        /// </summary>
        public bool _AddItem(int nQuality, StrucCTblBuddyBreakStateTask poItem)
        {
            if (nQuality == 0)
            {
                nQuality = m_nLastKey;
                if (nQuality == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nQuality = nQuality;
                // m_nLastKey is assigned right after its group is added, so this lookup finds the
                // group that key started.
                Get(nQuality).Add(poItem);
                return true;
            }
            if (Get(nQuality) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
                return false;
            }

            List<StrucCTblBuddyBreakStateTask> temp = new List<StrucCTblBuddyBreakStateTask>();
            temp.Add(poItem);
            m_hTblBuddyBreakStateTask.Add(nQuality, temp);
            m_nLastKey = nQuality;

            return true;
        }
        #endregion

    }
}
