/*
 * Loads the match table from tab-separated text into m_hTblMatch, keyed by MatchId, and can write
 * the loaded rows back as UTF-16 text. StrucCTblMatch, at the end, is the row type, and it can
 * also be written to and read from binary. Bytes come from PreLoadFileBundle's async callback,
 * which parks them in textBytes, or from the synchronous read inside LoadFromFile when nothing is
 * parked. A load keeps every raw line and rebuilds anIndex (column position to field name),
 * spaceList (numeric cells that were blank) and cellList (cells of unknown columns). SaveToFile
 * reads all of that state, so it has to follow a load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload {
    public class CTblMatch
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself, not when
        /// a preload supplied them.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded text. Index 0 is copied back unchanged on save, index 1 is
        /// the header, and data rows follow.
        /// </summary>
        private List<string> oVecLines = null;
        /// <summary>
        /// Left holding the text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb = null;
        /// <summary>
        /// Bytes parked by the preload callback for the next load. They are cleared once a load
        /// finishes or stops on a repeated ID.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 异步预加载
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // With the current m_strFile, which has no $area$ placeholder, the replace leaves the
            // name unchanged.
            string sFile = m_strFile.Replace("$area$", area);
            // The load completes later through the callback. The callback receives m_strFile, the
            // name before the area replacement.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sFile, new Action<byte[]>(bytes =>
           {
               textBytes = bytes;
               if (callback != null) callback(m_strFile);
           }));
        }
        /// <summary>
        /// 从table/tablename.bytes文件中读取
        /// </summary>
        public bool LoadFromFile(string path = "", string area="land")
        {
            // Everything is cleared first, so a reload replaces the earlier rows; IDs from a
            // previous load do not count as repeats.
            m_hTblMatch.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string sFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFile);
                // Substring(9) drops the leading "gamedata/". With path "out/" the save path
                // becomes "out/tbdata/table/match.txt".
                filePath = path + sFile.Substring(9) + ".txt";
            }
            // Reached when neither a preload nor the synchronous read supplied bytes; the maps
            // stay empty.
            if (textBytes == null)
            {
                return false;
            }

            System.IO.Stream stream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(stream);
            // The first line is stored before the loop. The loop stops at the first null from
            // ReadLine, so no null follows it in oVecLines.
            string sbLine = reader.ReadLine();
            oVecLines.Add(sbLine);
            while (sbLine != null)
            {
                sbLine = reader.ReadLine();
                // A whitespace-only row is logged and kept, but skipped as an item.
                if (sbLine != null && string.IsNullOrEmpty(sbLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sbLine != null)
                    oVecLines.Add(sbLine);
            }
            reader.Close();
            // Row index 1 holds the column names, and each name fixes the meaning of the cell at
            // the same position in every data row.
            string[] akeys = oVecLines[1].Split('\t');
            // A mismatch is only logged. A wider header still loads, with the extra columns
            // treated as NODEFINE, and a narrower one leaves the absent fields at their defaults.
            if (akeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tools, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // ============ build list =========
            for (uint i = 0; i < akeys.Length; i++)
            {
                string skey = akeys[i];
                // Mapping is by position, not by keyList order. If two header cells share a known
                // name, both feed the same field and the later cell wins on load.
                if (!keyList.Contains(skey))
                {
                    LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, akeys[i]));
                    // Unknown header names become "NODEFINE". Their cells are kept on load and
                    // written back on save.
                    skey = "NODEFINE";
                }

                // The index is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i)) {
                    anIndex[(int)i] = skey;
                }
                else {
                    anIndex.Add((int)i, skey);
                }
            }
            // Data starts at index 2. The i + 1 in the error messages is the 1-based row number in
            // the file.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] aValues = oVecLines[(int)i].Split('\t');
                StrucCTblMatch poItem = new StrucCTblMatch();
                int value_max = aValues.Length;
                for (int j = 0; j < value_max; ++j)
                {
                    string svalue = aValues[j];
                    // Cells beyond the header's width are ignored. Fields whose column a short row
                    // never reaches keep the constructor's 0 or "" and are not recorded in
                    // spaceList, so the save writes "0" for a missing numeric cell.
                    if(j > anIndex.Count - 1){
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "MatchId":
                            if (svalue.Length > 0)
                            {
                                // On a failed parse TryParse leaves the field at 0. A MatchId cell
                                // of "x7" is logged and loads as 0, which then becomes the row's
                                // key.
                                if (!int.TryParse(svalue, out poItem.m_nMatchId))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMatchId"); }
                            }
                            else
                            {
                                // A blank numeric cell loads as 0, and its column index is
                                // recorded in spaceList against this item so the save writes it
                                // back blank. Example: header "MatchId\tType\tPriority" and row
                                // "7\t\t2" give m_nType 0 and an entry of [1]. The row is saved as
                                // "7\t\t2", not "7\t0\t2".
                                poItem.m_nMatchId = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        // Type and each numeric column below follow the same pattern as MatchId:
                        // parse when non-empty, log on failure, record the index in spaceList when
                        // blank.
                        case "Type":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nType))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType"); }
                            }
                            else
                            {
                                poItem.m_nType = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Priority":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nPriority))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPriority"); }
                            }
                            else
                            {
                                poItem.m_nPriority = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Min":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nMin))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMin"); }
                            }
                            else
                            {
                                poItem.m_nMin = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Max":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nMax))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMax"); }
                            }
                            else
                            {
                                poItem.m_nMax = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "CopyId":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nCopyId))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCopyId"); }
                            }
                            else
                            {
                                poItem.m_nCopyId = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Level":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nLevel))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel"); }
                            }
                            else
                            {
                                poItem.m_nLevel = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Condition":
                            if (akeys.Length > j)
                            {
                                // Condition is text, so an empty cell is stored as "" and written
                                // back as "", and needs no spaceList entry.
                                poItem.m_strCondition = svalue;
                            }
                            break;
                        case "Subtype":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nSubtype))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSubtype"); }
                            }
                            else
                            {
                                poItem.m_nSubtype = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "TimeoutUseRobot":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nTimeoutUseRobot))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimeoutUseRobot"); }
                            }
                            else
                            {
                                poItem.m_nTimeoutUseRobot = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "CreateLobbyRoom":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nCreateLobbyRoom))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCreateLobbyRoom"); }
                            }
                            else
                            {
                                poItem.m_nCreateLobbyRoom = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "StartNow":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nStartNow))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStartNow"); }
                            }
                            else
                            {
                                poItem.m_nStartNow = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, so with several unknown columns the
                            // save can pick each column's cell from one array by its index.
                            cellList[poItem] = aValues;
                            break;
                    }
                }


                // A repeated MatchId stops loading and returns false, leaving earlier rows loaded
                // and textBytes cleared.
                if (!_AddItem(poItem.m_nMatchId, poItem))
                {
                    // The key is MatchId as parsed, so rows with a blank or bad MatchId all use 0
                    // and the second one ends the load here.
                    textBytes = null;
                    return false;
                }
            }
            // The column count logged is the size of keyList, not the header's width.
            LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes means the next load reads the file again unless a new preload
            // arrives first.
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            // Without a path the call does nothing, which is the case after a load that used only
            // preloaded bytes and no earlier synchronous read.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The first two lines are written back unchanged, so the saved header matches the one
            // anIndex was built from.
            sb.Append(oVecLines[0]);
            // AppendLine ends these two lines with Environment.NewLine, while the data rows below
            // end with an explicit "\r\n".
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order. Blank rows skipped on load
            // are not written.
            foreach (var item in m_hTblMatch)
            {
                StrucCTblMatch s = item.Value;
                List<int> space;
                // Looked up once per row. A false result means none of this row's numeric cells
                // was blank on load.
                var spaceResult = spaceList.TryGetValue(s, out space);
                // Every row gets as many cells as the header had columns, however long it was on
                // load.
                for (int i = 0, imax = anIndex.Count; i < imax; i++)
                {
                    if(spaceResult && space.Contains(i))
                    {
                        sb.Append("");
                    }
                    else {
                        // Known columns write the field's current value, so values changed in
                        // m_hTblMatch after the load are what get saved.
                        switch (anIndex[i])
                        {
                            case "MatchId":
                                sb.Append(s.m_nMatchId.ToString());
                                break;
                            case "Type":
                                sb.Append(s.m_nType.ToString());
                                break;

                            case "Priority":
                                sb.Append(s.m_nPriority.ToString());
                                break;

                            case "Min":
                                sb.Append(s.m_nMin.ToString());
                                break;

                            case "Max":
                                sb.Append(s.m_nMax.ToString());
                                break;

                            case "CopyId":
                                sb.Append(s.m_nCopyId.ToString());
                                break;

                            case "Level":
                                sb.Append(s.m_nLevel.ToString());
                                break;

                            case "Condition":
                                sb.Append(s.m_strCondition.ToString());
                                break;

                            case "Subtype":
                                sb.Append(s.m_nSubtype.ToString());
                                break;

                            case "TimeoutUseRobot":
                                sb.Append(s.m_nTimeoutUseRobot.ToString());
                                break;

                            case "CreateLobbyRoom":
                                sb.Append(s.m_nCreateLobbyRoom.ToString());
                                break;

                            case "StartNow":
                                sb.Append(s.m_nStartNow.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same index from the stored row. If the row
                                // had no cell there, the column is left empty.
                                if (cellList.TryGetValue(s, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // Tabs separate cells, and the last cell ends the row with "\r\n", so the file
                    // ends with a line break.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only attribute is cleared before overwriting; skipped when the file is
            // missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false overwrites any existing file. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            StreamWriter mFile = new StreamWriter(filePath, false, Encoding.Unicode);
            mFile.Write(sb);
            mFile.Close();
            mFile.Dispose();
        }

        /// <summary>
        /// Maps each column position to its field name for the current header, with unknown names
        /// stored as "NODEFINE". Both the load and the save walk the columns through this map.
        /// </summary>
        Dictionary<int,string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column indices whose numeric cell was blank on load.
        /// StrucCTblMatch does not override equality here, so lookups match the same object, not
        /// equal values.
        /// </summary>
        Dictionary<StrucCTblMatch, List<int>> spaceList = new Dictionary<StrucCTblMatch, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblMatch, string[]> cellList = new Dictionary<StrucCTblMatch, string[]>();
        /// <summary>
        /// The header names this code parses; any other name becomes NODEFINE. Only membership and
        /// the count are used, so the order here need not match the file.
        /// </summary>
        public List<string> keyList = new List<string>{  
            "MatchId",
            "Type",
            "Priority",
            "Min",
            "Max",
            "CopyId",
            "Level",
            "Condition",
            "Subtype",
            "TimeoutUseRobot",
            "CreateLobbyRoom",
            "StartNow",
        };


        /// <summary>
        /// Loaded rows by MatchId, filled by LoadFromFile through _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblMatch> m_hTblMatch = new Dictionary<int, StrucCTblMatch>();

        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public StrucCTblMatch Get(int nMatchId)
        {
            if (m_hTblMatch.ContainsKey(nMatchId))
                return m_hTblMatch[nMatchId];
            return null;
        }

        /// <summary>
        /// Adds the row unless its ID is present. On a repeat the row is dropped, an error is
        /// logged and false is returned. The ID is printed cast to uint, so -1 shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nMatchId, StrucCTblMatch poItem)
        {
            StrucCTblMatch poOldItem = Get(nMatchId);
            if (poOldItem != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMatchId {1} repeat", m_strFile, (uint)nMatchId));
                return false;
            }

            m_hTblMatch.Add(nMatchId, poItem);
            return true;
        }

        /// <summary>
        /// The $area$ replace in both loaders acts on this name, and its leading "gamedata/" is
        /// what Substring(9) removes for the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/match";
    }

    /// <summary>
    /// One match row. The constructor's 0 and "" are the values fields keep when a text row is too
    /// short to reach their column.
    /// </summary>
    [Serializable]
    public class StrucCTblMatch
    {

        public int m_nMatchId;
        public int m_nType;
        public int m_nPriority;
        public int m_nMin;
        public int m_nMax;
        public int m_nCopyId;
        public int m_nLevel;
        public string m_strCondition;
        public int m_nSubtype;
        public int m_nTimeoutUseRobot;
        public int m_nCreateLobbyRoom;
        public int m_nStartNow;

        public StrucCTblMatch()
        {

            m_nMatchId = 0;
            m_nType = 0;
            m_nPriority = 0;
            m_nMin = 0;
            m_nMax = 0;
            m_nCopyId = 0;
            m_nLevel = 0;
            m_strCondition = "";
            m_nSubtype = 0;
            m_nTimeoutUseRobot = 0;
            m_nCreateLobbyRoom = 0;
            m_nStartNow = 0;
        }
        /// <summary>
        /// Fields are read in exactly the order Serialize writes them. Adding or moving a field
        /// must be done in both methods, or every later field reads the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nMatchId = br.ReadInt32();
            m_nType = br.ReadInt32();
            m_nPriority = br.ReadInt32();
            m_nMin = br.ReadInt32();
            m_nMax = br.ReadInt32();
            m_nCopyId = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            // The string uses GameData.DataUtil's own encoding, so it must be written with the
            // matching DataUtil.Write.
            m_strCondition = GameData.DataUtil.ReadString(br);
            m_nSubtype = br.ReadInt32();
            m_nTimeoutUseRobot = br.ReadInt32();
            m_nCreateLobbyRoom = br.ReadInt32();
            m_nStartNow = br.ReadInt32();
        }

        /// <summary>
        /// Writes twelve fields, eleven of them ints as four bytes each and Condition through
        /// DataUtil, in the order Deserialize reads them.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nMatchId);
            bw.Write(m_nType);
            bw.Write(m_nPriority);
            bw.Write(m_nMin);
            bw.Write(m_nMax);
            bw.Write(m_nCopyId);
            bw.Write(m_nLevel);
            GameData.DataUtil.Write(bw, m_strCondition);
            bw.Write(m_nSubtype);
            bw.Write(m_nTimeoutUseRobot);
            bw.Write(m_nCreateLobbyRoom);
            bw.Write(m_nStartNow);
        }


    }
} // namespace Tableload
