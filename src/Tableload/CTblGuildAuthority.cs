/*
 * Loads a tab-separated guild authority table into row objects keyed by the Type column, and can
 * write the table back to its text file. LoadFromFile uses bytes cached by PreLoadFileBundle when
 * there are any, and otherwise reads the file from disk and remembers its path. It keeps the raw
 * lines, maps each header position to a known column name or NODEFINE, and then parses each data
 * row. While parsing it records which cells were empty and the raw cells of rows with unknown
 * columns. SaveToFile uses those records and the same header map to rebuild each row. Get finds
 * rows by Type, and _AddItem rejects a repeated Type, which ends the load with false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// Every LoadFromFile call clears the rows and the three helper maps and starts a new line
    /// list. filePath is only replaced when the bytes come from disk, so after a preloaded load it
    /// keeps any earlier value.
    /// </summary>
    public class CTblGuildAuthority
    {
        /// <summary>
        /// Asset key of the table. Its first 9 characters, "gamedata/", are cut off when the disk
        /// path is built, so with an empty path the file is tbdata/table/guildauthority.txt.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildauthority";

        /// <summary>
        /// Loaded rows keyed by their Type value. A Type appears at most once, because _AddItem
        /// refuses a repeat; an empty or unparsable Type cell gives key 0.
        /// </summary>
        public Dictionary<int, StrucCTblGuildAuthority> m_hTblGuildAuthority = new Dictionary<int, StrucCTblGuildAuthority>();

        /// <summary>
        /// Maps a column position in the header row to a column name, or to NODEFINE for a name not
        /// in keyList. Both the parser and SaveToFile walk columns through this map, so a saved row
        /// has as many cells as the header row had.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose number cells were empty in the file.
        /// Those fields hold 0, and SaveToFile writes an empty cell for them instead of 0, so blank
        /// cells stay blank after a save. A row with no empty number cell has no entry.
        /// </summary>
        Dictionary<StrucCTblGuildAuthority, List<int>> spaceList = new Dictionary<StrucCTblGuildAuthority, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildAuthority, string[]> cellList = new Dictionary<StrucCTblGuildAuthority, string[]>();
        /// <summary>
        /// Column names this class knows how to read. Any other header name is kept in anIndex as
        /// NODEFINE and its cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string> { "Type", "Name", "Transfer", "Appoint", "Dismiss",
                                                        "Approve", "SetUp", "DelateTime", "TechManagement",
                                                        "ApplyType", "GuildChallenge", "TagHerosWar"};

        /// <summary>
        /// Disk path used by SaveToFile. It is set only when LoadFromFile reads the bytes through
        /// LoadTableTxt; while it is null or empty, SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank ones included. Index 0 is the first header
        /// line, kept only so SaveToFile can copy it; index 1 holds the column names; data starts
        /// at index 2.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Text built by the last SaveToFile call. It is replaced on each save and stays readable
        /// afterwards.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Raw table bytes, filled by PreLoadFileBundle or by LoadFromFile. Because LoadFromFile
        /// sets them to null when it ends, preloaded bytes serve a single load.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Starts an asynchronous fetch of the table bytes and stores them for the next
        /// LoadFromFile call, which then skips the disk read. If LoadFromFile runs before the
        /// callback, textBytes is still null and the table is read from disk instead. The callback
        /// receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                // Overwrites any bytes already cached; the next load uses them as they are.
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the table from the cached bytes or from disk, and returns true when every data
        /// row was added. It returns false when no bytes can be had or when a Type repeats. In both
        /// cases the dictionary has already been cleared, and after a repeat it holds only the rows
        /// added before the repeated one. Header mismatches and unparsable cells are only logged
        /// and do not stop the load.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clear datas first
            m_hTblGuildAuthority.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // The disk path is the key with its first 9 characters dropped. With path "out/",
                // "gamedata/tbdata/table/guildauthority" gives
                // "out/tbdata/table/guildauthority.txt". The path is stored even when LoadTableTxt
                // returns null.
                filePath = path + file.Substring(9) + ".txt";
            }
            // Returning here leaves the dictionary and the maps empty.
            if (textBytes == null)
            {
                // Asset not found
                return false;
            }

            // StreamReader detects a byte order mark and otherwise reads UTF-8, so a file that
            // SaveToFile wrote as UTF-16 loads back with the same text.
            Stream stream = new MemoryStream(textBytes);
            StreamReader strRead = new StreamReader(stream);

            // The first line is added before the loop. The file needs at least two lines, because
            // the column names are read from oVecLines[1] below.
            string strLine = strRead.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                // The row number in the message is the 1-based position of the line just read:
                // with two lines already stored, a blank third line is reported as row 3.
                strLine = strRead.ReadLine();
                // Report the empty line
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                // Blank lines are reported but still kept, so row numbers in the messages match
                // the file. The data loop then skips them.
                if (strLine != null) oVecLines.Add(strLine);
            }

            // Closing the reader also closes the memory stream beneath it.
            strRead.Close();

            // First check the index define
            string[] anIndexItem = oVecLines[1].Split('\t');
            // A different column count is only logged. The load goes on, and the header map
            // decides how each cell is read.
            if (anIndexItem.Length != keyList.Count)
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));

            for (uint i = 0; i < anIndexItem.Length; ++i)
            {
                string key = anIndexItem[i];
                // A header name outside keyList becomes NODEFINE, so the parser keeps that row's
                // raw cells for the save instead of dropping them.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, anIndexItem[i]));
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


            // Data rows start at index 2, after the two header lines, and blank lines are skipped
            // here without adding a row. i is the 0-based line index, so i + 1 in the error
            // messages is the file's row number.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps an empty string between two adjacent tabs, so an empty cell still
                // has its own position and lines up with its header column.
                string[] anVal = oVecLines[(int)i].Split('\t');
                StrucCTblGuildAuthority data = new StrucCTblGuildAuthority();
                int j = 0;
                // The loop runs over the cells of this row, not over the header. A short row
                // leaves its later fields at the values a new row object starts with, and records
                // nothing in spaceList for them.
                int c = anVal.Length;
                while (j < c)
                {
                    string strVal = anVal[j];
                    // Cells past the last header column have no name in anIndex and are ignored:
                    // with a 12-column header, cells at positions 12 and later are skipped.
                    if (j > anIndex.Count - 1) //Index is more than Define in Tbl   (列数超定义）
                    {
                        j++;
                        continue;
                    }

                    // Each named case parses one field. The column position j, not its name, is
                    // what spaceList and cellList keep for the save.
                    switch (anIndex[j])
                    {
                        case "Type":
                            // A non-empty cell is parsed. If parsing fails, TryParse leaves
                            // m_nType at 0, an error is logged, and the row is still added under
                            // key 0. An empty cell also gives 0, and its position is recorded so
                            // the save writes it back empty.
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                }
                            }
                            else
                            {
                                data.m_nType = 0;
                                List<int> without;
                                // spaceList is keyed by this row object. The list is created on
                                // the row's first empty cell, and later empty cells of the same
                                // row append to it.
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "Name":
                            // Name is stored as raw text with no parsing. An empty name stays an
                            // empty string and is not recorded in spaceList, since writing it back
                            // already gives an empty cell.
                            if (anIndexItem.Length > j)
                            {
                                data.m_strName = strVal;
                            }
                            break;

                        // Transfer and each number column after it follow the same pattern as
                        // Type: parse a non-empty cell, log and keep 0 on a bad value, and record
                        // an empty cell's position in spaceList.
                        case "Transfer":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nTransfer))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTransfer");
                                }
                            }
                            else
                            {
                                data.m_nTransfer = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "Appoint":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nAppoint))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAppoint");
                                }
                            }
                            else
                            {
                                data.m_nAppoint = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "Dismiss":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nDismiss))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDismiss");
                                }
                            }
                            else
                            {
                                data.m_nDismiss = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "Approve":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nApprove))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nApprove");
                                }
                            }
                            else
                            {
                                data.m_nApprove = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "SetUp":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nSetUp))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSetUp");
                                }
                            }
                            else
                            {
                                data.m_nSetUp = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "DelateTime":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nDelateTime))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nDelateTime");
                                }
                            }
                            else
                            {
                                data.m_nDelateTime = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "TechManagement":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nTechManagement))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTechManagement");
                                }
                            }
                            else
                            {
                                data.m_nTechManagement = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "ApplyType":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nApplyType))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nApplyType");
                                }
                            }
                            else
                            {
                                data.m_nApplyType = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "GuildChallenge":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nGuildChallenge))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildChallenge");
                                }
                            }
                            else
                            {
                                data.m_nGuildChallenge = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "TagHerosWar":
                            if (strVal.Length > 0)
                            {
                                if (!int.TryParse(strVal, out data.m_nTagHerosWar))
                                {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTagHerosWar");
                                }
                            }
                            else
                            {
                                data.m_nTagHerosWar = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without))
                                {
                                    without.Add(j);
                                }
                                else
                                {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        default:  //NODEFINE is NODEFINE
                            // The whole split row is stored, not just this cell, so SaveToFile can
                            // take cells[j] at every NODEFINE position. A row with several unknown
                            // columns stores the same array again.
                            cellList[data] = anVal;
                            break;
                    }

                    j++;
                }

                // The row is keyed by its Type value. On a repeat, the rows after this one are not
                // parsed, and the rows already added stay in the dictionary.
                if (!_AddItem(data.m_nType, data))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The logged column count is keyList.Count, the number of known columns, not the
            // header's count. The line count includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Cached bytes are dropped here and on a failed row above, so the next call reads the
            // file again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the loaded table back to filePath as tab-separated UTF-16 text, replacing the
        /// file. It needs an earlier disk load in this instance, because it copies the two header
        /// lines from oVecLines and uses anIndex, spaceList and cellList from that load.
        /// </summary>
        public void SaveToFile()
        {
            // Returns without writing when no disk path was stored, for example when only
            // preloaded bytes have been loaded.
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            // The header lines are written as they were read. AppendLine uses Environment.NewLine,
            // while the data rows below end with \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the order the dictionary enumerates them. Blank lines of the
            // original file are not written.
            foreach (KeyValuePair<int, StrucCTblGuildAuthority> pair in m_hTblGuildAuthority)
            {
                StrucCTblGuildAuthority data = pair.Value;
                List<int> without;
                // Looked up once per row. bFind is false for a row that had no empty number cell.
                bool bFind = spaceList.TryGetValue(data, out without);
                // c is the header column count, so each saved row has exactly that many cells,
                // even if the original row had more or fewer.
                int j = 0, c = anIndex.Count;
                while (j < c)
                {
                    // A recorded empty position writes nothing, keeping the cell blank instead of
                    // writing the 0 held in the field.
                    if (bFind && without.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Known columns write the field's current value, so changes made to the
                        // row objects after loading appear in the saved file.
                        switch (anIndex[j])
                        {
                            case "Type":
                                sb.Append(data.m_nType.ToString());
                                break;
                            case "Name":
                                sb.Append(data.m_strName.ToString());
                                break;
                            case "Transfer":
                                sb.Append(data.m_nTransfer.ToString());
                                break;
                            case "Appoint":
                                sb.Append(data.m_nAppoint.ToString());
                                break;
                            case "Dismiss":
                                sb.Append(data.m_nDismiss.ToString());
                                break;
                            case "Approve":
                                sb.Append(data.m_nApprove.ToString());
                                break;
                            case "SetUp":
                                sb.Append(data.m_nSetUp.ToString());
                                break;
                            case "DelateTime":
                                sb.Append(data.m_nDelateTime.ToString());
                                break;
                            case "TechManagement":
                                sb.Append(data.m_nTechManagement.ToString());
                                break;
                            case "ApplyType":
                                sb.Append(data.m_nApplyType.ToString());
                                break;
                            case "GuildChallenge":
                                sb.Append(data.m_nGuildChallenge.ToString());
                                break;
                            case "TagHerosWar":
                                sb.Append(data.m_nTagHerosWar.ToString());
                                break;
                            default:  //NODEFINE is NODEFINE
                                string[] cells;
                                // Unknown columns write back the raw cell at the same position in
                                // the stored row. A row with no stored array, or with fewer than j
                                // + 1 cells, gets an empty cell here.
                                if (cellList.TryGetValue(data, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    // A tab separates cells, and the last column ends the row with \r\n. For a
                    // 3-column header, cells a, b and c become a, tab, b, tab, c, then \r\n.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                    j++;
                }
            }

            // Clears a read-only flag so the overwrite can succeed. This is skipped if the file does
            // not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The false argument makes StreamWriter overwrite the file instead of appending.
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, which
            // LoadFromFile's reader detects.
            var content = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            content.Write(sb);
            content.Close();
            content.Dispose();
        }


        /// <summary>
        /// Returns the row with the given Type, or null when none has it. _AddItem uses the null
        /// result to detect a repeat.
        /// </summary>
        public StrucCTblGuildAuthority Get(int nType)
        {
            if (m_hTblGuildAuthority.ContainsKey(nType))
                return (m_hTblGuildAuthority[nType]);
            return null;
        }

        /// <summary>
        /// Adds a row under nType unless that key already exists. On a repeat it logs an error and
        /// returns false, leaving the first row in place, and LoadFromFile then stops.
        /// </summary>
        public bool _AddItem(int nType, StrucCTblGuildAuthority poItem)
        {
            if (Get(nType) != null)
            {
                // The key is cast to uint for the message, so a negative Type shows as a large
                // number: -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType {1} repeat", m_strFile, (uint)(nType)));
                return false;
            }
            m_hTblGuildAuthority.Add(nType, poItem);
            return true;
        }
    }
}
