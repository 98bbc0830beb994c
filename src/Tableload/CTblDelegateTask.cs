/*
 * Loads a tab-separated table into StrucCTblDelegateTask records keyed by CopyID, and can write
 * those records back to the text file they came from. The bytes come either from
 * PreLoadFileBundle, which leaves them in textBytes for the next LoadFromFile, or from a
 * synchronous read inside LoadFromFile, which also sets filePath. While parsing, LoadFromFile
 * keeps the raw lines and maps each header column to a known key or NODEFINE in anIndex. It also
 * records empty integer cells in spaceList and rows with unknown columns in cellList, then adds
 * each row through _AddItem. SaveToFile rebuilds the text from these same collections, so it
 * relies on the state the last LoadFromFile left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One instance holds one loaded copy of the table. Each LoadFromFile clears the records and
    /// the per-column bookkeeping before refilling them.
    /// </summary>
    public class CTblDelegateTask
    {
        /// <summary>
        /// Starts an asynchronous bundle load and only stores the bytes; nothing is parsed until
        /// LoadFromFile runs. The path argument is not used here. The callback gets m_strFile
        /// rather than the name with the area substituted, and it runs only when the loader invokes
        /// the lambda.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<String> callback = null)
        {
            // With the default m_strFile, which has no "$area$" marker, the name passes through
            // unchanged whatever area is given.
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                // Stored bytes take priority in the next LoadFromFile, which then skips its own
                // read and leaves filePath as it was.
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Every collection filled by a load is reset here, so a second call replaces the
            // previous contents instead of adding to them.
            m_hTblDelegateTask.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle are used as they are. Only without them is the file
            // read here, and only on this branch is filePath set, which SaveToFile needs.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Substring(9) drops the nine-character "gamedata/" prefix. With path "work/", the
                // default name gives "work/tbdata/table/delegate_task.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }

            // A failed read returns false before any line is parsed, so the collections stay
            // empty.
            if (textBytes == null)
            {
                return false;
            }

            System.IO.Stream m_streamReader = new MemoryStream(textBytes);
            System.IO.StreamReader sr = new System.IO.StreamReader(m_streamReader);

            // The first line is stored before the loop. oVecLines[0] is a header line that
            // SaveToFile writes back unchanged, and oVecLines[1] holds the column keys.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                // oVecLines.Count + 1 in the log is the 1-based line number of the line just read.
                // With three lines stored, a blank fourth line is logged as row 4.
                line = sr.ReadLine();
                // Blank lines are reported and kept in oVecLines, but skipped as rows.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                {
                    oVecLines.Add(line);
                }
            }

            // Closing the reader also closes the MemoryStream over textBytes.
            sr.Close();

            //read Tips
            var arrTips = oVecLines[1].Split('\t');
            // A column count different from keyList only logs. Loading goes on, with unknown names
            // handled below, and names missing from the file are simply absent from anIndex.
            if (arrTips.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Other,
                    string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //read Keys
            {
                // anIndex ends with one entry per header column, so its Count equals
                // arrTips.Length. That count sets how many cells of each row are read and how many
                // are written on save.
                for (UInt32 index = 0; index < arrTips.Length; index++)
                {
                    string key = arrTips[index];
                    // An unknown column is mapped to "NODEFINE". Its cells are kept on load and
                    // written back, so their data survives a save.
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Other,
                            string.Format(
                                "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                                m_strFile, arrTips[index]));
                        key = "NODEFINE";
                    }

                    // anIndex is cleared at the start of each load, so each position is added once.
                    if (anIndex.ContainsKey((int) index))
                    {
                        anIndex[(int) index] = key;
                    }
                    else
                    {
                        anIndex.Add((int) index, key);
                    }
                }
            }


            // Data rows start at index 2, after the header line and the key line. index + 1 in the
            // error messages is therefore the 1-based line number in the file.
            for (UInt32 index = 2; index < oVecLines.Count; index++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) index].Trim()))
                    continue;
                string[] row_array = oVecLines[(int) index].Split('\t');
                StrucCTblDelegateTask structItem = new StrucCTblDelegateTask();
                int col_index = 0;
                int col_total = row_array.Length;
                while (col_index < col_total)
                {
                    string one = row_array[col_index];
                    // Cells past the last header column are ignored. They are also lost on save,
                    // since SaveToFile writes only anIndex.Count cells per row.
                    if (col_index > anIndex.Count - 1)
                    {
                        col_index++;
                        continue;
                    }

                    switch (anIndex[col_index])
                    {
                        // An empty integer cell becomes 0, and its column is remembered in
                        // spaceList under this row's record. SaveToFile then writes that cell back
                        // empty instead of "0". The same pattern repeats for every integer column
                        // below.
                        case "CopyID":
                            if (one.Length > 0)
                            {
                                // On a failed parse, TryParse leaves the field at 0 and the error
                                // is logged. The column is not added to spaceList, so the save
                                // writes "0" where the text was; for example, "12a" is saved as 0.
                                if (!Int32.TryParse(one, out structItem.m_nCopyID))
                                {
                                    if (!String.IsNullOrEmpty(one))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            index + 1, "nCopyID");
                                }
                            }
                            else
                            {
                                structItem.m_nCopyID = 0;

                                List<int> slist1;
                                // The list is created at the row's first empty integer cell and
                                // extended at later ones. A row with empty MaxBuddyCnt and Ratio
                                // ends up with both column positions.
                                if (spaceList.TryGetValue(structItem, out slist1))
                                {
                                    slist1.Add(col_index);
                                }
                                else
                                {
                                    slist1 = new List<int>();
                                    slist1.Add(col_index);
                                    spaceList.Add(structItem, slist1);
                                }
                            }

                            break;
                        // String columns take the cell as it is, empty text included. They never
                        // enter spaceList, because an empty string already saves as empty.
                        case "FirstPrize":
                            if (arrTips.Length > col_index)
                            {
                                structItem.m_strFirstPrize = one;
                            }

                            break;
                        case "SecondPrize":
                            if (arrTips.Length > col_index)
                            {
                                structItem.m_strSecondPrize = one;
                            }

                            break;
                        case "ThirdPrize":
                            if (arrTips.Length > col_index)
                            {
                                structItem.m_strThirdPrize = one;
                            }

                            break;
                        case "MaxBuddyCnt":
                            if (one.Length > 0)
                            {
                                if (!Int32.TryParse(one, out structItem.m_nMaxBuddyCnt))
                                {
                                    if (!String.IsNullOrEmpty(one))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            index + 1, "nMaxBuddyCnt");
                                }
                            }
                            else
                            {
                                structItem.m_nMaxBuddyCnt = 0;

                                List<int> slist6;
                                if (spaceList.TryGetValue(structItem, out slist6))
                                {
                                    slist6.Add(col_index);
                                }
                                else
                                {
                                    slist6 = new List<int>();
                                    slist6.Add(col_index);
                                    spaceList.Add(structItem, slist6);
                                }
                            }

                            break;
                        case "SpecialBuddyId":
                            if (one.Length > 0)
                            {
                                if (!Int32.TryParse(one, out structItem.m_nSpecialBuddyId))
                                {
                                    if (!String.IsNullOrEmpty(one))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            index + 1, "nSpecialBuddyId");
                                }
                            }
                            else
                            {
                                structItem.m_nSpecialBuddyId = 0;

                                List<int> slist7;
                                if (spaceList.TryGetValue(structItem, out slist7))
                                {
                                    slist7.Add(col_index);
                                }
                                else
                                {
                                    slist7 = new List<int>();
                                    slist7.Add(col_index);
                                    spaceList.Add(structItem, slist7);
                                }
                            }

                            break;
                        case "Ratio":
                            if (one.Length > 0)
                            {
                                if (!Int32.TryParse(one, out structItem.m_nRatio))
                                {
                                    if (!String.IsNullOrEmpty(one))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            index + 1, "nRatio");
                                }
                            }
                            else
                            {
                                structItem.m_nRatio = 0;

                                List<int> slist8;
                                if (spaceList.TryGetValue(structItem, out slist8))
                                {
                                    slist8.Add(col_index);
                                }
                                else
                                {
                                    slist8 = new List<int>();
                                    slist8.Add(col_index);
                                    spaceList.Add(structItem, slist8);
                                }
                            }

                            break;
                        case "Time":
                            if (arrTips.Length > col_index)
                            {
                                structItem.m_strTime = one;
                            }

                            break;
                        case "ExtraPrize":
                            if (one.Length > 0)
                            {
                                if (!Int32.TryParse(one, out structItem.m_nExtraPrize))
                                {
                                    if (!String.IsNullOrEmpty(one))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,
                                            index + 1, "nExtraPrize");
                                }
                            }
                            else
                            {
                                structItem.m_nExtraPrize = 0;

                                List<int> slist10;
                                if (spaceList.TryGetValue(structItem, out slist10))
                                {
                                    slist10.Add(col_index);
                                }
                                else
                                {
                                    slist10 = new List<int>();
                                    slist10.Add(col_index);
                                    spaceList.Add(structItem, slist10);
                                }
                            }

                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not one cell, so one entry serves
                            // every unknown column of the row. SaveToFile then picks cells out of
                            // it by column position.
                            cellList[structItem] = row_array;
                            break;
                    }

                    col_index++;
                }

                // A duplicate CopyID stops the whole load. Rows after it are not read and
                // textBytes is cleared.
                if (!_AddItem(structItem.m_nCopyID, structItem))
                {
                    // Rows added before the duplicate stay in m_hTblDelegateTask, so after a false
                    // return the table is partly filled. An empty or unparsable CopyID counts as
                    // 0, so two such rows collide.
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the two header lines and any blank lines. The column count
            // is keyList's size, not the file's.
            LSLog.Log(LSLogTag.Other,
                String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // textBytes is cleared so the next LoadFromFile reads the file again, unless
            // PreLoadFileBundle supplies new bytes first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Returns without writing when filePath is empty, which is the case until a load has read
        /// through LoadTableTxt. The first two stored lines are copied verbatim. Records follow in
        /// the dictionary's enumeration order, one line each, with cells joined by tabs in anIndex
        /// order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            // sb is public and keeps the last text built, also after the write.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblDelegateTask)
            {
                StrucCTblDelegateTask ptem = item.Value;
                List<int> slist0;
                // spaceList is looked up with the record object LoadFromFile created for the row,
                // so the empty-cell positions follow that record.
                bool bHaveSpace = spaceList.TryGetValue(ptem, out slist0);
                for (int S_index = 0, S_length = anIndex.Count; S_index < S_length; ++S_index)
                {
                    // Columns that were empty in the source stay empty here, which keeps integer
                    // blanks from turning into 0.
                    if (bHaveSpace && slist0.Contains(S_index))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[S_index])
                        {
                            case "CopyID":
                                sb.Append(ptem.m_nCopyID.ToString());
                                break;
                            case "FirstPrize":
                                sb.Append(ptem.m_strFirstPrize.ToString());
                                break;
                            case "SecondPrize":
                                sb.Append(ptem.m_strSecondPrize.ToString());
                                break;
                            case "ThirdPrize":
                                sb.Append(ptem.m_strThirdPrize.ToString());
                                break;
                            case "MaxBuddyCnt":
                                sb.Append(ptem.m_nMaxBuddyCnt.ToString());
                                break;
                            case "SpecialBuddyId":
                                sb.Append(ptem.m_nSpecialBuddyId.ToString());
                                break;
                            case "Ratio":
                                sb.Append(ptem.m_nRatio.ToString());
                                break;
                            case "Time":
                                sb.Append(ptem.m_strTime.ToString());
                                break;
                            case "ExtraPrize":
                                sb.Append(ptem.m_nExtraPrize.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A NODEFINE column copies the cell at the same position from the
                                // stored row. If the stored row is shorter than the header, an
                                // empty cell is written.
                                if (cellList.TryGetValue(ptem, out cells) && S_index < cells.Length) sb.Append(cells[S_index]);
                                break;
                        }
                    }

                    // The last column ends the line with "\r\n" on every platform, while the two
                    // header lines above end with AppendLine's Environment.NewLine.
                    if (S_index < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only so the overwrite can go through. This is skipped if the file does not
            // exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false overwrites the whole file. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark, whatever encoding the file had before.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null for an unknown id, and _AddItem uses that null as its duplicate test.
        /// </summary>
        public StrucCTblDelegateTask Get(int nCopyID)
        {
            if (m_hTblDelegateTask.ContainsKey(nCopyID))
                return m_hTblDelegateTask[nCopyID];
            return null;
        }

        /// <summary>
        /// Refuses an id that is already present and logs it. The cast to UInt32 shows a negative
        /// id as its unsigned value, for example -1 as 4294967295.
        /// </summary>
        public bool _AddItem(int nCopyID, StrucCTblDelegateTask poItem)
        {
            if (Get(nCopyID) != null)
            {
                LSLog.LogErrorFormat(
                    string.Format("Load File {0} failed, nCopyID {1} repeat", m_strFile, (UInt32) (nCopyID)));
                return false;
            }

            m_hTblDelegateTask.Add(nCopyID, poItem);
            return true;
        }

        /// <summary>
        /// Static, so all instances share this name. It serves as the bundle name, the log label
        /// and, minus its first nine characters, the base of filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/delegate_task";

        /// <summary>
        /// Records by CopyID. The field is public, so callers can read it directly as well as
        /// through Get.
        /// </summary>
        public Dictionary<int, StrucCTblDelegateTask> m_hTblDelegateTask = new Dictionary<int, StrucCTblDelegateTask>();
        /// <summary>
        /// Maps a column position to its key name, or to NODEFINE for names not in keyList. Both
        /// the parser and SaveToFile walk the columns through it.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the column positions whose integer cell was empty in the source.
        /// </summary>
        Dictionary<StrucCTblDelegateTask, List<int>> spaceList = new Dictionary<StrucCTblDelegateTask, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblDelegateTask, string[]> cellList = new Dictionary<StrucCTblDelegateTask, string[]>();
        /// <summary>
        /// The column names this class can parse. Header names outside this list become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>()
            {"CopyID", "FirstPrize", "SecondPrize", "ThirdPrize", "MaxBuddyCnt", "SpecialBuddyId", "Ratio", "Time", "ExtraPrize"};

        /// <summary>
        /// Set only when LoadFromFile reads the file itself. While it is empty, SaveToFile writes
        /// nothing.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every non-null line of the last load, blank ones included. SaveToFile uses only the
        /// first two.
        /// </summary>
        List<string> oVecLines;

        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed, filled by PreLoadFileBundle or LoadFromFile. They are
        /// cleared when parsing finishes or stops on a duplicate id.
        /// </summary>
        private byte[] textBytes;
    }
}
