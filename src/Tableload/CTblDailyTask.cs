/*
 * Reads the daily-task table, tab-separated text whose second line names the columns, into
 * StrucCTblDailyTask rows keyed by TaskID, and writes the rows back as text. PreLoadFileBundle can
 * hand in bytes ahead of time; otherwise LoadFromFile fetches them through LoadTableTxt and then
 * also knows where to save. Parsing routes each cell by its header: seven columns become ints,
 * nine stay strings, and for headers outside keyList the whole row is kept. Empty int cells and
 * unknown cells are remembered so that SaveToFile, which must follow LoadFromFile, reproduces
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// An instance keeps one loaded table plus the bookkeeping SaveToFile needs; LoadFromFile
    /// discards all of it before reading again.
    /// </summary>
    public class CTblDailyTask
    {
        /// <summary>
        /// Becomes path, plus the name after "gamedata/", plus ".txt", but only on loads that fetch
        /// their bytes themselves. If it was never set, SaveToFile writes nothing.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Raw text lines in file order, blanks included. It is rebuilt as a new list on each load,
        /// so a save after a reload uses the new header lines.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// The text built by the last SaveToFile, left readable after the write.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Bytes pending for the next parse. PreLoadFileBundle's callback sets them; LoadFromFile
        /// sets them to null when it ends normally or on a repeated TaskID.
        /// </summary>
        private byte[] textBytes;

        //----统一通过Table的helper加载
        //从bundle加载
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // Same $area$ substitution as in LoadFromFile; the declared name has no such token.
            var newFile = m_strFile.Replace("$area$", area);
            // Nothing is parsed here. The callback only stores the bytes and passes m_strFile on,
            // and LoadFromFile must then be called to build the table.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(newFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Each load starts from empty collections, so rows, blank-cell positions, unknown-cell
            // arrays and the column map all reflect only this file.
            m_hTblDailyTask.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            
            var newFile = m_strFile.Replace("$area$", area);
            // Bytes preloaded from the bundle take priority over LoadTableTxt; the synchronous
            // read happens only when none are held.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, newFile);
                // "gamedata/" is nine characters, so Substring(9) leaves
                // "tbdata/table/daily_task"; with path "root/" the target is
                // "root/tbdata/table/daily_task.txt".
                filePath = path + newFile.Substring(9) + ".txt";
            }
            //这种情况下可能资源还没有下载下来
            if (textBytes == null)
                return false;

            // Wraps the bytes in a stream so StreamReader can split them into lines; StreamReader
            // also checks for a byte-order mark to choose the decoding.
            Stream sr = new System.IO.MemoryStream(textBytes);
            StreamReader srd = new StreamReader(sr);
            // Reading one line before the loop keeps the first file line at index 0 and lets the
            // loop stop on the first null.
            string strLine = srd.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = srd.ReadLine();
                // A whitespace-only line is reported with its 1-based row (stored count plus one)
                // but still kept, so later indexes match file rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (uint)oVecLines.Count + 1);
                if (strLine != null)
                {
                    oVecLines.Add(strLine);
                }
            }
            srd.Close();

            // Index 1 must exist, so the text needs at least two lines. If the header has more or
            // fewer than 16 columns this only logs, and parsing uses the header as found.
            string[] arrayData = oVecLines[1].Split('\t');
            if (arrayData.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.SolreniaTag, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Each header position maps to its name, or to NODEFINE when keyList lacks it. For
            // example, a header "TaskID Extra TaskName" maps 0 to TaskID, 1 to NODEFINE and 2 to
            // TaskName.
            for (uint h = 0; h < arrayData.Length; h++)
            {
                string s = arrayData[h];
                if (!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.SolreniaTag, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", 
                        m_strFile, arrayData[h]));
                    // Columns not in keyList are read as NODEFINE and their cells saved back, so their
                    // content survives a save.
                    s = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)h))
                    anIndex[(int)h] = s;
                else
                    anIndex.Add((int)h, s);
            }

            // Data starts at index 2; whitespace-only rows are skipped here, so they never reach
            // the table or a save.
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                // Cells are split on tab only, so any spaces around a value stay in string fields.
                string[] arrayData1 = oVecLines[(int)nLine].Split('\t');
                StrucCTblDailyTask pstItem = new StrucCTblDailyTask();
                int nItemIndex = 0;
                // Cells are routed by their position in the header, and cells beyond the header's
                // width are dropped by the break below. A short row leaves the later fields at the
                // constructor's 0 or "".
                foreach (var col in arrayData1)
                {
                    if (nItemIndex > anIndex.Count - 1)
                        break;
                    switch (anIndex[nItemIndex])
                    {
                        case "TaskID":
                            // TaskID is the table key and is parsed like the other int columns. A
                            // blank cell here gives key 0, so only one row may leave it blank
                            // before the repeat check fails.
                            if(col.Length > 0)
                            {
                                // On failure TryParse sets the field to 0; the row is kept, and
                                // the log names the 1-based row and the field.
                                if (!int.TryParse(col, out pstItem.m_nTaskID))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTaskID");
                                }
                            }
                            else
                            {
                                // A blank int cell is stored as 0, but its position is added to
                                // this row's spaceList entry, which is created on the row's first
                                // blank cell and extended on later ones.
                                pstItem.m_nTaskID = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "TaskName":
                            if (arrayData.Length > nItemIndex)
                            {
                                // String columns are copied as they are; an empty cell stays ""
                                // and needs no spaceList entry, because it saves back as "".
                                pstItem.m_strTaskName =  col; 
                            }
                            break;

                        case "TaskDescription":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strTaskDescription =  col; 
                            }
                            break;

                        case "TaskType":
                            // A TaskType cell "3a" fails to parse, is logged and stored as 0, and
                            // since it was not empty it is saved back as "0".
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nTaskType))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTaskType");
                                }
                            }
                            else
                            {
                                pstItem.m_nTaskType = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "RandGroup":
                            // int.TryParse accepts surrounding whitespace and a sign, so " 12 "
                            // loads as 12 and is saved back as "12".
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nRandGroup))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nRandGroup");
                                }
                            }
                            else
                            {
                                pstItem.m_nRandGroup = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "RandWeight":
                            // A value outside the int range, such as "3000000000", fails to parse
                            // and becomes 0 with an error logged.
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nRandWeight))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nRandWeight");
                                }
                            }
                            else
                            {
                                pstItem.m_nRandWeight = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "minLevelLimit":
                            // minLevelLimit and maxLevelLimit are parsed independently; the loader
                            // does not compare them.
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nminLevelLimit))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nminLevelLimit");
                                }
                            }
                            else
                            {
                                pstItem.m_nminLevelLimit = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "maxLevelLimit":
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nmaxLevelLimit))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nmaxLevelLimit");
                                }
                            }
                            else
                            {
                                pstItem.m_nmaxLevelLimit = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "Stage":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strStage =  col; 
                            }
                            break;

                        case "FinishCondition":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strFinishCondition =  col; 
                            }
                            break;

                        case "AwardID":
                            if (arrayData.Length > nItemIndex)
                            {
                                // AwardID is held as text, not as a number, so it is neither
                                // parsed nor checked here.
                                pstItem.m_strAwardID =  col; 
                            }
                            break;

                        case "Activation":
                            // Decimals such as "1.5" fail to parse here and become 0 with an error
                            // logged.
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nActivation))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nActivation");
                                }
                            }
                            else
                            {
                                pstItem.m_nActivation = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "TaskDetail":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strTaskDetail =  col; 
                            }
                            break;

                        case "PlaceHolder":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strPlaceHolder =  col; 
                            }
                            break;

                        case "TaskJump":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strTaskJump =  col; 
                            }
                            break;

                        case "Desc":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strDesc =  col; 
                            }
                            break;

                        case "NODEFINE":
                            // Keeps a reference to the whole split row for this row object; all
                            // unknown columns of one row share it, and SaveToFile takes each cell
                            // by its position.
                            cellList[pstItem] = arrayData1;
                            break;
                    }

                    ++nItemIndex;
                }
                // The key is read only after every cell, so TaskID may be in any column. On a
                // repeated TaskID the load stops with false, earlier rows stay in the table and
                // later rows are not read.
                if (!_AddItem(pstItem.m_nTaskID, pstItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // Reports the stored lines, including the two header lines and any blank rows, and
            // keyList's count of known columns rather than the file's.
            LSLog.Log(LSLogTag.SolreniaTag, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes means a later LoadFromFile reads them again instead of reparsing
            // these.
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            // Without a target from a LoadTableTxt load there is nothing to write, so the method
            // returns before touching oVecLines.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first line and the header are copied from the last load unchanged, so the saved
            // file keeps the loaded column order even where keyList lists the columns differently.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // One output line per stored row, in dictionary enumeration order; blank rows read
            // during the load are not written.
            foreach (var item in m_hTblDailyTask)
            {
                StrucCTblDailyTask pstItem = item.Value;
                List<int> spaceColList = null;
                // When this row had blank int cells, spaceColList holds their positions, and those
                // cells are written empty.
                bool isContai =spaceList.TryGetValue(pstItem, out spaceColList);
                // Loops over the header's column count, not keyList's, so unknown columns keep
                // their place in each line.
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    if(isContai && spaceColList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "TaskID":
                                // The int is written through ToString, so a cell "007" loads as 7
                                // and is saved as "7".
                                sb.Append(pstItem.m_nTaskID.ToString());
                                break;

                            case "TaskName":
                                // String fields start as "" and loading only assigns split cells,
                                // so after a load they hold text for ToString.
                                sb.Append(pstItem.m_strTaskName.ToString());
                                break;

                            case "TaskDescription":
                                sb.Append(pstItem.m_strTaskDescription.ToString());
                                break;

                            case "TaskType":
                                sb.Append(pstItem.m_nTaskType.ToString());
                                break;

                            case "RandGroup":
                                sb.Append(pstItem.m_nRandGroup.ToString());
                                break;

                            case "RandWeight":
                                sb.Append(pstItem.m_nRandWeight.ToString());
                                break;

                            case "minLevelLimit":
                                sb.Append(pstItem.m_nminLevelLimit.ToString());
                                break;

                            case "maxLevelLimit":
                                sb.Append(pstItem.m_nmaxLevelLimit.ToString());
                                break;

                            case "Stage":
                                sb.Append(pstItem.m_strStage.ToString());
                                break;

                            case "FinishCondition":
                                sb.Append(pstItem.m_strFinishCondition.ToString());
                                break;

                            case "AwardID":
                                sb.Append(pstItem.m_strAwardID.ToString());
                                break;

                            case "Activation":
                                sb.Append(pstItem.m_nActivation.ToString());
                                break;

                            case "TaskDetail":
                                sb.Append(pstItem.m_strTaskDetail.ToString());
                                break;

                            case "PlaceHolder":
                                sb.Append(pstItem.m_strPlaceHolder.ToString());
                                break;

                            case "TaskJump":
                                sb.Append(pstItem.m_strTaskJump.ToString());
                                break;

                            case "Desc":
                                sb.Append(pstItem.m_strDesc.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns are filled from the stored row by position; a
                                // row with fewer cells than the header gets an empty cell there.
                                if (cellList.TryGetValue(pstItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // Cells are separated by tabs, and each row ends with "\r\n" after its last
                    // column.
                    if(i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Removes read-only and similar attributes before overwriting. This is skipped if the file
            // does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // append false replaces the whole file; Encoding.Unicode writes UTF-16 little-endian
            // with a byte-order mark.
            System.IO.StreamWriter swrier = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            swrier.Write(sb);
            swrier.Close();
            swrier.Dispose();
        }

        public StrucCTblDailyTask Get(int nTaskID)
        {
            // Null means no row has that TaskID.
            if (m_hTblDailyTask.ContainsKey(nTaskID))
                return m_hTblDailyTask[nTaskID] as StrucCTblDailyTask;
            return null;
        }

        public bool _AddItem(int nTaskID, StrucCTblDailyTask poItem)
        {
            // Rejects any TaskID already present, including 0 once one row has stored it.
            if (Get(nTaskID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTaskID {1} repeat", m_strFile, (uint)nTaskID));
                return false;
            }
            m_hTblDailyTask.Add(nTaskID, poItem);
            return true;
        }

        /// <summary>
        /// Loaded rows keyed by TaskID; public, and rebuilt entirely by each LoadFromFile.
        /// </summary>
        public Dictionary<int, StrucCTblDailyTask> m_hTblDailyTask = new Dictionary<int, StrucCTblDailyTask>();
        /// <summary>
        /// Maps header position to column name or NODEFINE; its count sets how many cells
        /// SaveToFile writes per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of int cells that were empty, so they save back empty
        /// rather than as "0". Rows are keys by object identity, as StrucCTblDailyTask defines no
        /// equality of its own.
        /// </summary>
        private Dictionary<StrucCTblDailyTask, List<int>> spaceList = new Dictionary<StrucCTblDailyTask, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblDailyTask, string[]> cellList = new Dictionary<StrucCTblDailyTask, string[]>();
        /// <summary>
        /// The sixteen known headers. Their order is not used for parsing, only for membership and
        /// the count check.
        /// </summary>
        public List<string> keyList = new List<string>() {
			"TaskID",
            "TaskName",
            "TaskDescription",
            "TaskType",
            "RandGroup",
            "RandWeight",
            "minLevelLimit",
            "maxLevelLimit",
            "Stage",
            "FinishCondition",
            "AwardID",
            "Activation",
            "TaskDetail",
            "PlaceHolder",
            "TaskJump",
            "Desc"
        };
        /// <summary>
        /// Static name with no $area$ token; LoadFromFile strips its first nine characters to build
        /// the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/daily_task";
    }
}
