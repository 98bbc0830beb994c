/*
 * Loads a tab-separated table into lists of rows keyed by an integer ID, and can write the loaded
 * rows back to a text file. PreLoadFileBundle can fill the byte buffer ahead of time. Otherwise
 * LoadFromFile reads the file through the table helper. It then takes the second line as column
 * keys and parses every later non-blank line into one row object. A row whose ID cell is blank or
 * 0 joins the list of the last row that started a group, tracked by the static m_nLastKey that
 * _AddItem keeps. spaceList and cellList record blank integer cells and unknown-column cells
 * during the load, so SaveToFile, which needs a prior load, can rebuild those cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    public class CTblGuildTreasureBox
    {
        /// <summary>
        /// Each ID maps to its rows in file order. The first row carries the ID; the later rows are
        /// those whose ID cell was blank or 0. Get hands out these lists directly.
        /// </summary>
        public Dictionary<int, List<StrucCTblGuildTreasureBox>> m_hTblGuildTreasureBox = new Dictionary<int, List<StrucCTblGuildTreasureBox>>();
        /// <summary>
        /// LoadFromFile and PreLoadFileBundle replace any $area$ token in this path with the area
        /// argument. The default value holds no such token, so area leaves it unchanged.
        /// </summary>
        static public string m_strFile = "gamedata/tbdata/table/guildtreasure";
        /// <summary>
        /// ID of the most recent row that started a new group. Being static, it is shared by all
        /// instances. LoadFromFile sets it to 0 before reading, so a blank ID on the first data row
        /// cannot attach to a group from an earlier load.
        /// </summary>
        static public int m_nLastKey = 0;

        /// <summary>
        /// Maps column position to column key, built from the second line of the file. It is
        /// cleared at the start of each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Positions of the integer cells that were empty on load, listed per row object. The
        /// loader sets those fields to 0, and the save writes an empty cell at these positions
        /// instead of 0. For example, if CoolTime sits at position 5 and a row leaves it empty,
        /// m_nCoolTime becomes 0, the row's list holds 5, and the save writes nothing there.
        /// </summary>
        Dictionary<StrucCTblGuildTreasureBox, List<int>> spaceList = new Dictionary<StrucCTblGuildTreasureBox, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildTreasureBox, string[]> cellList = new Dictionary<StrucCTblGuildTreasureBox, string[]>();
        /// <summary>
        /// The columns this code knows. A header key missing from this list is read as NODEFINE,
        /// and its cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>
                          {
                              "ID",
"MaxCount",
"ExtraTrans",
"PlayerMaxExtraCount",
"TransProp",
"CoolTime",
"Active",
"ActiveLimit",
"MinActivePlayerCount",
"ActiveTransTreasure",
"DropGuarantee",
"GuaranteeDropID",
"DropID",
"ItemID",
"Desc",
"PreviewDropID",
"PreviewDesc",
                          };
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the file itself; a load
        /// from preloaded bytes keeps whatever value an earlier load left.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load, blank ones included. Index 1 holds the column keys, and
        /// SaveToFile writes indexes 0 and 1 back unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile; each save replaces it.
        /// </summary>
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Raw file bytes for the next LoadFromFile, which reads the file itself only while this is
        /// still null.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Asks the table helper for the file's bytes and stores them for the next LoadFromFile.
        /// The callback receives m_strFile rather than the resolved bundle path. A LoadFromFile
        /// that runs before the helper invokes the lambda finds no bytes and reads the file itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundlePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlePath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the whole table: every map and m_nLastKey is reset first, so a load that stops
        /// at a rejected row keeps the rows added before that row. Returns false when no bytes can
        /// be had, or when _AddItem rejects a row because the first ID is blank or an ID repeats.
        /// </summary>
        public bool LoadFromFile(
            string path = "",
            string area = "land")
        {
            m_hTblGuildTreasureBox.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string real_file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, real_file);
                // Substring(9) drops the leading "gamedata/", which is 9 characters long. With
                // path "root/", filePath becomes "root/tbdata/table/guildtreasure.txt".
                filePath = path + real_file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            // note 读取txt
            Stream s = new MemoryStream(textBytes);
            // StreamReader detects a byte order mark and otherwise reads UTF-8, so a file written
            // by SaveToFile in UTF-16 reads back correctly.
            StreamReader sr = new StreamReader(s);

            string textStr = sr.ReadLine();

            // The first line is stored before the loop, so each oVecLines index equals the file
            // line number minus one. The loop then appends every later line until ReadLine returns
            // null.
            oVecLines.Add(textStr);
            while (textStr != null)
            {
                textStr = sr.ReadLine();
                // A whitespace-only line is logged and stored in oVecLines, but not loaded as a row.
                // The logged row number is 1-based.
                if (textStr != null && String.IsNullOrEmpty(textStr.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (textStr != null)
                    oVecLines.Add(textStr);
            }
            sr.Close();

            // note 检查表是否被更改
            string[] oKeys = oVecLines[1].Split('\t');
            // A width mismatch is only logged and the load goes on. Each position is matched by
            // key name below, so reordered columns still fill the right fields.
            if (oKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.ConfigLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i2 = 0; i2 < oKeys.Length; i2++)
            {
                // Each position gets its own entry. A key repeated in the header therefore maps
                // two positions to one field, and on load the later column's value wins.
                string key = oKeys[i2];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oKeys[i2]));
                    key = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i2))
                {
                    anIndex[(int)i2] = key;
                }
                else
                {
                    anIndex.Add((int)i2, key);
                }
            }

            // note 读取每行
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Data rows start at index 2. Because skipped lines stay in oVecLines, the row
                // number i + 1 in error messages is still the 1-based file line.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps the empty strings between adjacent tabs, so an empty cell arrives as
                // a zero-length sVec rather than as a missing column.
                string[] oVec = oVecLines[(int)i].Split('\t');

                // A fresh row object is made for each line. Fields that get no cell from this line
                // keep the values the constructor gave them.
                StrucCTblGuildTreasureBox oItem = new StrucCTblGuildTreasureBox();

                // note 读取每列
                for (int j = 0, max = oVec.Length; j < max; j++)
                {
                    string sVec = oVec[j];
                    // Cells beyond the header's width have no key, so they are not parsed, and the
                    // save writes none of them.
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "ID":
                            {
                                // A blank ID becomes 0, which _AddItem reads as a continuation of
                                // the previous group, and the position is recorded so the save
                                // writes it blank. Non-numeric text is logged, and because
                                // int.TryParse sets its out value to 0 on failure, that row also
                                // joins the previous group, but without a spaceList entry. An
                                // explicit 0 behaves the same way.
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nID))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nID");
                                    }
                                }
                                else
                                {
                                    oItem.m_nID = 0;

                                    List<int> listSpace;
                                    // The lookup is by row object, so all blank columns of one row
                                    // share one list; the row's first blank cell creates it.
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "MaxCount":
                            {
                                if (sVec.Length > 0)
                                {
                                    // Every integer column follows the same pattern as ID. A
                                    // number is parsed; a blank becomes 0 and is remembered in
                                    // spaceList. Text such as "1x" is logged with the 1-based line
                                    // number and leaves the field at 0, which the save then writes
                                    // as "0".
                                    if (!int.TryParse(sVec, out oItem.m_nMaxCount))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nMaxCount");
                                    }
                                }
                                else
                                {
                                    oItem.m_nMaxCount = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "ExtraTrans":
                            {
                                if (oKeys.Length > j)
                                {
                                    // String columns are copied as they are, with no trimming or
                                    // parsing. An empty cell gives an empty string that saves back
                                    // as empty, so string columns need no spaceList entry.
                                    oItem.m_strExtraTrans = sVec;
                                }
                            }
                            break;
                        case "PlayerMaxExtraCount":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nPlayerMaxExtraCount))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nPlayerMaxExtraCount");
                                    }
                                }
                                else
                                {
                                    oItem.m_nPlayerMaxExtraCount = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "TransProp":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strTransProp = sVec;
                                }
                            }
                            break;
                        case "CoolTime":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nCoolTime))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nCoolTime");
                                    }
                                }
                                else
                                {
                                    oItem.m_nCoolTime = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "Active":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strActive = sVec;
                                }
                            }
                            break;
                        case "ActiveLimit":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nActiveLimit))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nActiveLimit");
                                    }
                                }
                                else
                                {
                                    oItem.m_nActiveLimit = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "MinActivePlayerCount":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nMinActivePlayerCount))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nMinActivePlayerCount");
                                    }
                                }
                                else
                                {
                                    oItem.m_nMinActivePlayerCount = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "ActiveTransTreasure":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strActiveTransTreasure = sVec;
                                }
                            }
                            break;
                        case "DropGuarantee":
                            {
                                if (sVec.Length > 0)
                                {
                                    // With its default number style, int.TryParse accepts leading
                                    // and trailing white space, so a cell of " 3" loads as 3 and
                                    // saves back as "3".
                                    if (!int.TryParse(sVec, out oItem.m_nDropGuarantee))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDropGuarantee");
                                    }
                                }
                                else
                                {
                                    oItem.m_nDropGuarantee = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "GuaranteeDropID":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nGuaranteeDropID))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nGuaranteeDropID");
                                    }
                                }
                                else
                                {
                                    oItem.m_nGuaranteeDropID = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "DropID":
                            {
                                if (sVec.Length > 0)
                                {
                                    if (!int.TryParse(sVec, out oItem.m_nDropID))
                                    {
                                        if (!string.IsNullOrEmpty(sVec)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nDropID");
                                    }
                                }
                                else
                                {
                                    oItem.m_nDropID = 0;

                                    List<int> listSpace;
                                    if (spaceList.TryGetValue(oItem, out listSpace))
                                    {
                                        listSpace.Add(j);
                                    }
                                    else
                                    {
                                        listSpace = new List<int>();
                                        listSpace.Add(j);
                                        spaceList.Add(oItem, listSpace);
                                    }
                                }
                            }
                            break;
                        case "ItemID":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strItemID = sVec;
                                }
                            }
                            break;
                        case "Desc":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strDesc = sVec;
                                }
                            }
                            break;
                        case "PreviewDropID":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strPreviewDropID = sVec;
                                }
                            }
                            break;
                        case "PreviewDesc":
                            {
                                if (oKeys.Length > j)
                                {
                                    oItem.m_strPreviewDesc = sVec;
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // The whole split line is stored, not just the one cell. With
                                // several unknown columns the same array is stored again, and on
                                // save each unknown position picks its own cell from it.
                                cellList[oItem] = oVec;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // _AddItem files the row under its own ID or under the previous group's. If the
                // row is rejected, the load stops at this line and returns false.
                if (!_AddItem(oItem.m_nID, oItem))
                {
                    // note 第一个主键为空？
                    textBytes = null;
                    return false;
                }
            }
            // The reported line count includes the two header lines and any blank lines. The
            // column count is keyList's, not the file's.
            LSLog.Log(LSLogTag.ConfigLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The buffer is dropped after a load, failed or not, so the next LoadFromFile reads from
            // disk again unless PreLoadFileBundle runs first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rewrites the file from the loaded rows. It writes the two stored header lines, then one
        /// tab-separated line per row object, taking groups in the dictionary's enumeration order
        /// and rows within a group in list order. It needs a prior LoadFromFile that read from
        /// disk, which sets filePath and oVecLines. Blank lines from the source are not written
        /// back.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            // The header lines end with AppendLine, which uses Environment.NewLine, while data
            // rows end with "\r\n" below.
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var kv in m_hTblGuildTreasureBox)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {

                    var val = kv.Value[i];
                    List<int> listSpace;
                    // isSpace is true when any integer cell of this row was empty on load;
                    // listSpace then holds those positions.
                    bool isSpace = spaceList.TryGetValue(val, out listSpace);
                    for (int j = 0, max = anIndex.Count; j < max; j++)
                    {
                        // Recorded blank positions are written empty, except position 0 of a
                        // group's first row, which always goes through the switch. A continuation
                        // row's blank ID cell is recorded, so with ID at position 0 it is written
                        // empty here.
                        if (((i != 0 || j != 0) && isSpace) && listSpace.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                            switch (anIndex[j])
                            {
                                case "ID":
                                    {
                                        // Only a group's first row writes the ID, and later rows
                                        // write an empty ID cell that reloads as a continuation.
                                        // For example, group 5 with three rows saves as a line
                                        // with 5 followed by two lines with an empty ID cell.
                                        if (i == 0)
                                            sb.Append(val.m_nID.ToString());
                                        else
                                            sb.Append("");
                                    }
                                    break;
                                case "MaxCount":
                                    {
                                        sb.Append(val.m_nMaxCount.ToString());
                                    }
                                    break;
                                case "ExtraTrans":
                                    {
                                        sb.Append(val.m_strExtraTrans.ToString());
                                    }
                                    break;
                                case "PlayerMaxExtraCount":
                                    {
                                        sb.Append(val.m_nPlayerMaxExtraCount.ToString());
                                    }
                                    break;
                                case "TransProp":
                                    {
                                        sb.Append(val.m_strTransProp.ToString());
                                    }
                                    break;
                                case "CoolTime":
                                    {
                                        sb.Append(val.m_nCoolTime.ToString());
                                    }
                                    break;
                                case "Active":
                                    {
                                        sb.Append(val.m_strActive.ToString());
                                    }
                                    break;
                                case "ActiveLimit":
                                    {
                                        sb.Append(val.m_nActiveLimit.ToString());
                                    }
                                    break;
                                case "MinActivePlayerCount":
                                    {
                                        sb.Append(val.m_nMinActivePlayerCount.ToString());
                                    }
                                    break;
                                case "ActiveTransTreasure":
                                    {
                                        sb.Append(val.m_strActiveTransTreasure.ToString());
                                    }
                                    break;
                                case "DropGuarantee":
                                    {
                                        sb.Append(val.m_nDropGuarantee.ToString());
                                    }
                                    break;
                                case "GuaranteeDropID":
                                    {
                                        sb.Append(val.m_nGuaranteeDropID.ToString());
                                    }
                                    break;
                                case "DropID":
                                    {
                                        sb.Append(val.m_nDropID.ToString());
                                    }
                                    break;
                                case "ItemID":
                                    {
                                        sb.Append(val.m_strItemID.ToString());
                                    }
                                    break;
                                case "Desc":
                                    {
                                        sb.Append(val.m_strDesc.ToString());
                                    }
                                    break;
                                case "PreviewDropID":
                                    {
                                        sb.Append(val.m_strPreviewDropID.ToString());
                                    }
                                    break;
                                case "PreviewDesc":
                                    {
                                        sb.Append(val.m_strPreviewDesc.ToString());
                                    }
                                    break;
                                case "NODEFINE":
                                    {
                                        string[] cells;
                                        // An unknown cell comes back from the row's stored line at
                                        // the same position. If the row has no stored line, or its
                                        // line is shorter than j, the cell is left empty.
                                        if (cellList.TryGetValue(val, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    }
                                    break;
                            }
                        // Tabs go between the anIndex.Count cells and the last cell ends the line.
                        // Every row is therefore written at the header's width, whatever its width
                        // was on load.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // This clears a read-only flag so the overwrite can go ahead. It is skipped if the file
            // does not exist, and the writer then creates the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, and the false
            // argument replaces the whole file instead of appending.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the live list for the ID, so changes made through it change the table. An
        /// unknown ID gives null.
        /// </summary>
        public List<StrucCTblGuildTreasureBox> Get(int nID)
        {
            if (m_hTblGuildTreasureBox.ContainsKey(nID))
                return m_hTblGuildTreasureBox[nID];
            return null;
        }

        /// <summary>
        /// A nonzero ID starts a new group and becomes m_nLastKey; a repeat of any earlier ID
        /// fails, adjacent or not. An ID of 0 means the row belongs to the last group: its m_nID is
        /// overwritten with that key and the row is appended to that group's list. Trace: IDs 7, 0,
        /// 0, 9 give 7 with three rows and 9 with one row, while IDs 0, 7 fail at the first row.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblGuildTreasureBox poItem)
        {
            if (nID == 0)
            {
                // note ID为空则从上一行ID继续添加物品列表
                nID = m_nLastKey;
                if (nID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nID = nID;
                // Get cannot return null here: LoadFromFile resets the static, so m_nLastKey
                // names a key added in this load.
                Get(nID).Add(poItem);
                return true;
            }
            else if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }

            List<StrucCTblGuildTreasureBox> tmp = new List<StrucCTblGuildTreasureBox>();
            tmp.Add(poItem);
            m_hTblGuildTreasureBox.Add(nID, tmp);
            m_nLastKey = nID;
            return true;
        }
    }
}
