using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    public class CTblCollectionTask
    {
        /// <summary>
        /// Rows keyed by their ID value. LoadFromFile clears it first, and a load that fails part
        /// way leaves in place the rows added before the failing one.
        /// </summary>
        public Dictionary<int, StrucCTblCollectionTask> m_hTblCollectionTask = new Dictionary<int, StrucCTblCollectionTask>();
        /// <summary>
        /// Table name passed to the table helper. LoadFromFile also builds the save path from it by
        /// dropping its first 9 characters.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/collection_task";


        /// <summary>
        /// Built fresh by each SaveToFile call, and left holding the last text written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile fetches the bytes itself, so a
        /// load fed by PreLoadFileBundle keeps the path of an earlier load, or has none.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Maps column position to column name, taken from header row 1. Columns not in keyList are
        /// stored as "NODEFINE"; their cells are kept on load and written back on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the column positions whose ID or Type cell was empty. SaveToFile writes an
        /// empty cell at those positions instead of the 0 the field was given on load.
        /// </summary>
        private Dictionary<StrucCTblCollectionTask, List<int>> spaceList = new Dictionary<StrucCTblCollectionTask, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCollectionTask, string[]> cellList = new Dictionary<StrucCTblCollectionTask, string[]>();

        //行策划追加字段，需在此追加
        public List<string> keyList = new List<string> { "ID","Title","Type","Condition","Reward","Desc"};
        /// <summary>
        /// Bytes handed over by PreLoadFileBundle. LoadFromFile uses them instead of reading from
        /// disk, then clears them whether the load succeeds or fails.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous bundle load and stores the bytes in textBytes when the helper
        /// calls back; the caller's callback then receives the table name. A LoadFromFile that runs
        /// after that callback parses these bytes instead of fetching its own.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bindFile = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bindFile, bytes => {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });

        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblCollectionTask.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();
            string bindFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, bindFile);
                // Substring(9) drops the leading "gamedata/" and ".txt" is added; with path "out/"
                // this gives "out/tbdata/table/collection_task.txt".
                filePath = path + (bindFile).Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream ms = new MemoryStream(textBytes);
            // StreamReader picks the encoding from a byte order mark when one is present, which
            // lets it read the UTF-16 text that SaveToFile writes.
            StreamReader sr = new StreamReader(ms);
            string current = sr.ReadLine();
            oVecLines.Add(current);
            while (current != null)
            {
                current = sr.ReadLine();
                if (current != null)
                {
                    // A blank line is only logged and kept in oVecLines. It is skipped as a row.
                    if (string.IsNullOrEmpty(current.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                    oVecLines.Add(current);
                }
            }
            sr.Close();

            string[] keys = oVecLines[1].Split('\t');
            // A count mismatch is only logged. Loading goes on with whatever columns the header
            // names.
            if (keys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Data, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < keys.Length; ++i)
            {
                string attr = keys[i];
                if (!keyList.Contains(attr))
                {
                    LSLog.Log(LSLogTag.Data, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keys[i]));
                    attr = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so no entries from an earlier
                // header remain.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = attr;
                }
                else
                {
                    anIndex.Add((int)i, attr);
                }
            }
            // Data rows start at index 2. Whitespace-only lines are skipped here, so they are not
            // written back on save.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Each cell is matched to its header column by position. Cells past the last
                // header column are ignored, and fields for columns that a short row lacks keep
                // their defaults.
                string[] text = oVecLines[(int)i].Split('\t');
                StrucCTblCollectionTask tempData = new StrucCTblCollectionTask();
                for (int n = 0, count = text.Length; n < count; n++)
                {
                    string value = text[n];
                    if (n > anIndex.Count - 1)
                        continue;
                    switch (anIndex[n])
                    {
                        case "ID":
                            if (value.Length > 0)
                            {
                                // On a non-numeric cell, TryParse leaves m_nID at 0 and the error
                                // is logged, so the row goes to ID 0. A later row that also ends
                                // up with 0 fails the load as a duplicate.
                                if (!int.TryParse(value, out tempData.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                }
                            }
                            else
                            {
                                // A blank ID also stores 0 but, unlike a bad value, records column
                                // n in spaceList so that the save leaves the cell blank.
                                tempData.m_nID = 0;
                                List<int> listint;
                                if (spaceList.TryGetValue(tempData, out listint))
                                {
                                    listint.Add(n);
                                }
                                else
                                {
                                    listint = new List<int>();
                                    listint.Add(n);
                                    spaceList.Add(tempData, listint);
                                }
                            }
                            break;
                        case "Title":
                            if (keys.Length > n)
                            {
                                tempData.m_strTitle = value;
                            }
                            break;
                        case "Type":
                            if (value.Length > 0)
                            {
                                if (!int.TryParse(value, out tempData.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                }
                            }
                            else
                            {
                                tempData.m_nType = 0;
                                List<int> listint;
                                if (spaceList.TryGetValue(tempData, out listint))
                                {
                                    listint.Add(n);
                                }
                                else
                                {
                                    listint = new List<int>();
                                    listint.Add(n);
                                    spaceList.Add(tempData, listint);
                                }
                            }
                            break;
                        case "Condition":
                            if (keys.Length > n)
                            {
                                tempData.m_strCondition = value;
                            }
                            break;
                        case "Reward":
                            if (keys.Length > n)
                            {
                                tempData.m_strReward = value;
                            }
                            break;
                        case "Desc":
                            if (keys.Length > n)
                            {
                                tempData.m_strDesc = value;
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is kept, and the save takes only the NODEFINE
                            // positions from it.
                            cellList[tempData] = text;
                            break;
                        default:
                            break;
                    }
                }
                // A duplicate ID stops the load at this row and drops the pending bytes.
                if (!_AddItem(tempData.m_nID, tempData))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Data, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing textBytes makes the next LoadFromFile fetch fresh bytes unless
            // PreLoadFileBundle runs again.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the two header lines, then one line per stored row with the columns in header
        /// order. Cells are tab-separated, each line ends in CRLF, and the text is written as
        /// UTF-16 (Encoding.Unicode). Blank and skipped source lines are not reproduced.
        /// </summary>
        public void SaveToFile()
        {
            // Returns early for an empty path or for a path that was never set.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblCollectionTask> kvp in m_hTblCollectionTask)
            {
                StrucCTblCollectionTask tempData = kvp.Value;
                List<int> listint;
                // True when this row had blank ID or Type cells during load.
                bool specail = spaceList.TryGetValue(tempData, out listint);
                for (int n = 0, count = anIndex.Count; n < count; n++)
                {
                    if (specail && listint.Contains(n))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[n])
                        {
                            case "ID":
                                sb.Append(tempData.m_nID.ToString());
                                break;
                            case "Title":
                                sb.Append(tempData.m_strTitle.ToString());
                                break;
                            case "Type":
                                sb.Append(tempData.m_nType.ToString());
                                break;
                            case "Condition":
                                sb.Append(tempData.m_strCondition.ToString());
                                break;
                            case "Reward":
                                sb.Append(tempData.m_strReward.ToString());
                                break;
                            case "Desc":
                                sb.Append(tempData.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(tempData, out cells) && n < cells.Length) sb.Append(cells[n]);
                                break;
                        }
                    }
                    // The last column ends the line instead of taking a tab. With 6 columns,
                    // positions 0 to 4 get a tab and position 5 gets CRLF.
                    if (n < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Resetting the attributes to Normal clears read-only, so the overwrite that follows
            // can open an existing file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Returns null for an ID that was not loaded.
        /// </summary>
        public StrucCTblCollectionTask Get(int nID)
        {
            if (m_hTblCollectionTask.ContainsKey(nID))
                return m_hTblCollectionTask[nID];
            return null;
        }
        /// <summary>
        /// Adds the row unless its ID is already taken. On a repeat it logs and returns false,
        /// which LoadFromFile treats as a failed load. The log casts the ID to uint, so -1 is shown
        /// as 4294967295.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblCollectionTask poItem)
        {
            if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            else
                m_hTblCollectionTask.Add(nID, poItem);

            return true;
        }
    }
}
