/*
 * Loads a tab-separated behavior table into lists of StrucCTblBehavior rows keyed by template ID,
 * and can write the table back to disk. The bytes come either from PreLoadFileBundle's async
 * bundle read, which must finish before LoadFromFile runs, or from a disk read inside
 * LoadFromFile. The first row is kept as it is, the second row names the columns, and every later
 * row is parsed cell by cell according to its column name. _AddItem groups rows so that a row with
 * a zero or blank ID joins the previous ID. The blank-cell records, the raw cells of unknown
 * columns and the kept lines let SaveToFile rebuild the text, but only after a disk load has set
 * filePath.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
namespace Tableload {
    /// <summary>
    /// One instance holds one loaded table, and its index and blank-cell maps belong to that
    /// instance. m_strFile and m_nLastKey are static and shared by every instance.
    /// </summary>
    public class CTblBehavior {
        /// <summary>
        /// Stores the bundle bytes in textBytes, and the next LoadFromFile parses them instead of
        /// reading from disk, leaving filePath unset. The callback receives m_strFile, not the name
        /// with $area$ replaced. If LoadFromFile runs before the callback, textBytes is still null
        /// and the table is read from disk.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            var strFile = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) => {
                this.textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Returns false if no bytes are found or a row fails _AddItem. The index, line and
        /// blank-cell state is rebuilt on every call, and the static m_nLastKey is reset here.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBehavior.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            oVecLines = new List<string>();
            var strFile = m_strFile.Replace("$area$",area);
            // This disk branch runs only when no bundle bytes are waiting. Substring(9) drops the
            // first nine characters, so with m_strFile "gamedata/tbdata/table/behavior" and path
            // "root/", filePath becomes "root/tbdata/table/behavior.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";
            }
            // When neither source gives bytes, the method returns with the maps already cleared,
            // so the table is empty after this false return.
            if (textBytes == null) return false;
            Stream ms = new MemoryStream(textBytes);
            // StreamReader detects a byte-order mark, so a UTF-16 file written by SaveToFile reads
            // back correctly. Text without a mark is decoded as UTF-8.
            StreamReader oSr = new StreamReader(ms);
            // The first row skips the blank-row check. It is never parsed and is written back
            // unchanged by SaveToFile.
            string strLine = oSr.ReadLine();
            oVecLines.Add(strLine);
            // Every line goes into oVecLines, blank ones included, so list index nLine is file row
            // nLine + 1 in the error messages. For example, a blank line read after five stored
            // lines is reported as row 6.
            while (strLine != null)
            {
                strLine = oSr.ReadLine();
                // A whitespace-only row is reported and kept in oVecLines, but not parsed as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oSr.Close();

            //find index
            string[] kVecIndexInfo = oVecLines[1].Split('\t');
            //Check keyList
            if (kVecIndexInfo.Length != keyList.Count)
            {
                // A width mismatch is only logged and loading goes on. Each header name is then
                // matched on its own, so the columns may appear in any order.
                LSLog.Log(LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Maps each column position to its header name, and a name missing from keyList
            // becomes NODEFINE, so its cells are kept raw instead of parsed. For example, the
            // header "TemplateID\tNote\tBehavior" gives 0 to TemplateID, 1 to NODEFINE and 2 to
            // Behavior.
            for (uint nCol = 0; nCol < kVecIndexInfo.Length; ++nCol)
            {
                var key = kVecIndexInfo[nCol];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Error,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, kVecIndexInfo[nCol]));
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so no columns beyond the new
                // header's width keep their old names.
                if (anIndex.ContainsKey((int)nCol))
                {
                    anIndex[(int)nCol] = key;
                }
                else
                {
                    anIndex.Add((int)nCol, key);
                }
            }

            //从第三行开始读内容
            for (uint nLine = 2; nLine < oVecLines.Count; ++nLine)
            {
                // Blank rows were logged while reading and are skipped here, so they never reach
                // m_hTblBehavior or the saved file.
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                string[] kVecCell = oVecLines[(int)nLine].Split('\t');
                // Each row gets a new item, and that item is also the key under which spaceList
                // and cellList record this row's blank and raw cells.
                StrucCTblBehavior poItem = new StrucCTblBehavior();
                for (int nCell_i = 0, len = kVecCell.Length; nCell_i < len; nCell_i++)
                {
                    var strCell = kVecCell[nCell_i];
                    // Cells beyond the header's width are neither parsed nor saved.
                    if (nCell_i > anIndex.Count - 1) continue;
                    switch (anIndex[nCell_i])
                    {
                        case "TemplateID":
                            // Each numeric column follows the same pattern. A non-empty cell is
                            // parsed, and a parse failure is logged with the 1-based row. An empty
                            // cell sets 0 and records the column index in spaceList, so SaveToFile
                            // writes the cell empty instead of 0. For TemplateID, a value of 0
                            // makes _AddItem attach the row to the previous key.
                            if (strCell.Length > 0)
                            {
                                // int.TryParse leaves 0 on failure, so an unreadable ID such as
                                // "12a" is logged and then treated like a blank one by _AddItem.
                                if (!int.TryParse(strCell, out poItem.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTemplateID");
                                }
                            }
                            else
                            {
                                poItem.m_nTemplateID = 0;
                                List<int> cList;
                                // The row's list is created at its first blank numeric cell and
                                // grows at later ones. For example, blanks at columns 2 and 14
                                // give [2, 14].
                                if (spaceList.TryGetValue(poItem, out cList))
                                {
                                    cList.Add(nCell_i);
                                }
                                else
                                {
                                    cList = new List<int>();
                                    cList.Add(nCell_i);
                                    spaceList.Add(poItem, cList);
                                }
                            }
                            break;
                        case "Description":
                            // Text columns store the raw cell, empty cells included. They are not
                            // recorded in spaceList, because an empty string saves back as an
                            // empty cell.
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strDescription = strCell;
                            }
                            break;
                        case "WeaponIndex":
                            if (strCell.Length > 0)
                            {
                                if (!int.TryParse(strCell, out poItem.m_nWeaponIndex))
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nWeaponIndex");
                                }
                            }
                            else
                            {
                                poItem.m_nWeaponIndex = 0;
                                List<int> cList;
                                if (spaceList.TryGetValue(poItem, out cList))
                                {
                                    cList.Add(nCell_i);
                                }
                                else
                                {
                                    cList = new List<int>();
                                    cList.Add(nCell_i);
                                    spaceList.Add(poItem, cList);
                                }
                            }
                            break;
                        case "Behavior":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strBehavior = strCell;
                            }
                            break;
                        case "PrimeActions":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strPrimeActions = strCell;
                            }
                            break;
                        case "OpportunityActions":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strOpportunityActions = strCell;
                            }
                            break;
                        case "ComboActions":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strComboActions = strCell;
                            }
                            break;
                        case "Condition":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strCondition = strCell;
                            }
                            break;
                        case "Prop":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strProp = strCell;
                            }
                            break;
                        case "Param":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strParam = strCell;
                            }
                            break;
                        case "ConActions":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strConActions = strCell;
                            }
                            break;
                        case "ParryProp":
                            if (strCell.Length > 0)
                            {
                                // The invariant culture makes the dot the decimal mark on every
                                // machine. For example, "0.25" reads as 0.25, while "0,25" fails,
                                // is logged and leaves 0.
                                if (!double.TryParse(strCell, NumberStyles.Float, CultureInfo.InvariantCulture, out poItem.m_dParryProp))
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "dParryProp");
                                }
                            }
                            else
                            {
                                poItem.m_dParryProp = 0;
                                List<int> cList;
                                if (spaceList.TryGetValue(poItem, out cList))
                                {
                                    cList.Add(nCell_i);
                                }
                                else
                                {
                                    cList = new List<int>();
                                    cList.Add(nCell_i);
                                    spaceList.Add(poItem, cList);
                                }
                            }
                            break;
                        case "ParryCounterProp":
                            if (strCell.Length > 0)
                            {
                                if (!double.TryParse(strCell, NumberStyles.Float, CultureInfo.InvariantCulture, out poItem.m_dParryCounterProp))
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "dParryCounterProp");
                                }
                            }
                            else
                            {
                                poItem.m_dParryCounterProp = 0;
                                List<int> cList;
                                if (spaceList.TryGetValue(poItem, out cList))
                                {
                                    cList.Add(nCell_i);
                                }
                                else
                                {
                                    cList = new List<int>();
                                    cList.Add(nCell_i);
                                    spaceList.Add(poItem, cList);
                                }
                            }
                            break;
                        case "TimeActions":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strTimeActions = strCell;
                            }
                            break;
                        case "TimeActionCycle":
                            if (strCell.Length > 0)
                            {
                                if (!int.TryParse(strCell, out poItem.m_nTimeActionCycle))
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTimeActionCycle");
                                }
                            }
                            else
                            {
                                poItem.m_nTimeActionCycle = 0;
                                List<int> cList;
                                if (spaceList.TryGetValue(poItem, out cList))
                                {
                                    cList.Add(nCell_i);
                                }
                                else
                                {
                                    cList = new List<int>();
                                    cList.Add(nCell_i);
                                    spaceList.Add(poItem, cList);
                                }
                            }
                            break;
                        case "StateCondition1":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strStateCondition1 = strCell;
                            }
                            break;
                        case "LogicalOperation":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strLogicalOperation = strCell;
                            }
                            break;
                        case "StateCondition2":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strStateCondition2 = strCell;
                            }
                            break;
                        case "StateTimeAction":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strStateTimeAction = strCell;
                            }
                            break;
                        case "StateActionCycleTime":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strStateActionCycleTime = strCell;
                            }
                            break;
                        case "BeAttackLaySkillData":
                            if (kVecIndexInfo.Length > nCell_i)
                            {
                                poItem.m_strBeAttackLaySkillData = strCell;
                            }
                            break;
                        // Columns unknown to keyList keep the row's cells, so SaveToFile writes
                        // their data back.
                        case "NODEFINE":
                        {
                            // The same array is stored again for each NODEFINE column of the row.
                            // SaveToFile takes each unknown column's cell from it by position.
                            cellList[poItem] = kVecCell;
                        }
                            break;
                    }
                }
                // On failure, the rows already added stay in m_hTblBehavior until the next load
                // clears them. textBytes is dropped, so a retry reads from disk unless another
                // preload runs first.
                if (!_AddItem(poItem.m_nTemplateID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the two header rows and any blank rows. The column figure is
            // keyList's size, not the header's width.
            LSLog.Log(LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes means each bundle preload serves exactly one load.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the table text from m_hTblBehavior together with anIndex, spaceList, cellList
        /// and oVecLines from the last LoadFromFile, then overwrites filePath. Each stored item
        /// becomes one row with exactly anIndex.Count cells.
        /// </summary>
        public void SaveToFile()
        {
            // filePath is only set by a disk load. After a bundle load it stays null, so this
            // check stops the save in that case as well.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The two header rows are copied unchanged, so the names of unknown columns survive
            // the save.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows come out grouped by key, and the rows of one key keep the order in which they
            // were read.
            foreach (var item in m_hTblBehavior)
            {
                for (int i = 0;i<item.Value.Count;i++) {
                    StrucCTblBehavior cItem = item.Value[i];
                    List<int> cList = new List<int>();
                    // TryGetValue sets cList to null when the item had no blank numeric cell. The
                    // condition below tests !isSpace before calling cList.Contains, so Contains is
                    // never called on null.
                    var isSpace = spaceList.TryGetValue(cItem, out cList);

                    for (int nCell = 0, len = anIndex.Count; nCell < len; nCell++)
                    {
                        // A cell is written from the item unless it was blank in the file, and
                        // column 0 of a key's first row is always written. With TemplateID in
                        // column 0, rows read as 101, blank, blank save as 101, empty, empty in
                        // that column.
                        if ((i == 0 && nCell == 0) || !isSpace || !cList.Contains(nCell)) { 
                            switch (anIndex[nCell])
                            {
                                case "TemplateID":
                                    // Only a key's first row writes the ID. Later rows write an
                                    // empty cell, so a reload joins them to the same key again.
                                    if (i == 0)
                                        sb.Append(cItem.m_nTemplateID.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Description":
                                    sb.Append(cItem.m_strDescription.ToString());
                                    break;
                                case "WeaponIndex":
                                    sb.Append(cItem.m_nWeaponIndex.ToString());
                                    break;
                                case "Behavior":
                                    sb.Append(cItem.m_strBehavior.ToString());
                                    break;
                                case "PrimeActions":
                                    sb.Append(cItem.m_strPrimeActions.ToString());
                                    break;
                                case "OpportunityActions":
                                    sb.Append(cItem.m_strOpportunityActions.ToString());
                                    break;
                                case "ComboActions":
                                    sb.Append(cItem.m_strComboActions.ToString());
                                    break;
                                case "Condition":
                                    sb.Append(cItem.m_strCondition.ToString());
                                    break;
                                case "Prop":
                                    sb.Append(cItem.m_strProp.ToString());
                                    break;
                                case "Param":
                                    sb.Append(cItem.m_strParam.ToString());
                                    break;
                                case "ConActions":
                                    sb.Append(cItem.m_strConActions.ToString());
                                    break;
                                case "ParryProp":
                                    // Written with the invariant culture, as it is parsed.
                                    sb.Append(cItem.m_dParryProp.ToString(CultureInfo.InvariantCulture));
                                    break;
                                case "ParryCounterProp":
                                    sb.Append(cItem.m_dParryCounterProp.ToString(CultureInfo.InvariantCulture));
                                    break;
                                case "TimeActions":
                                    sb.Append(cItem.m_strTimeActions.ToString());
                                    break;
                                case "TimeActionCycle":
                                    sb.Append(cItem.m_nTimeActionCycle.ToString());
                                    break;
                                case "StateCondition1":
                                    sb.Append(cItem.m_strStateCondition1.ToString());
                                    break;
                                case "LogicalOperation":
                                    sb.Append(cItem.m_strLogicalOperation.ToString());
                                    break;
                                case "StateCondition2":
                                    sb.Append(cItem.m_strStateCondition2.ToString());
                                    break;
                                case "StateTimeAction":
                                    sb.Append(cItem.m_strStateTimeAction.ToString());
                                    break;
                                case "StateActionCycleTime":
                                    sb.Append(cItem.m_strStateActionCycleTime.ToString());
                                    break;
                                case "BeAttackLaySkillData":
                                    sb.Append(cItem.m_strBeAttackLaySkillData.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Nothing is written when the row has no stored cells or is
                                    // shorter than this column's position.
                                    if (cellList.TryGetValue(cItem, out cells) && nCell < cells.Length) sb.Append(cells[nCell]);
                                    break;
                            }
                        } else {
                            sb.Append("");
                        }

                        // Tabs separate the cells and \r\n ends the last one, so every data row
                        // has the header's width.
                        if (nCell < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Clears a read-only flag before overwriting. This is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, and false
            // replaces the file's contents instead of appending to them.
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns the live list of rows for the key in file order, or null when the key is absent.
        /// Changing the returned list changes the table.
        /// </summary>
        public List<StrucCTblBehavior> Get(int nTemplateID)
        {
            if (m_hTblBehavior.ContainsKey(nTemplateID))
                return m_hTblBehavior[nTemplateID];

            return null;
        }

/// <summary>
/// A zero ID takes m_nLastKey, the last key opened in this load, appends the row to that key's list
/// and writes the key into the item. A zero ID with no earlier key fails. A non-zero ID that is
/// already present fails as a duplicate, so a key's rows must be contiguous: the sequence 101,
/// blank, 102, 101 fails at the second 101.
/// </summary>
public bool _AddItem(int nTemplateID, StrucCTblBehavior poItem)
{
if (nTemplateID == 0)
{
    nTemplateID = m_nLastKey;
    if (nTemplateID == 0)
    {
        LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
        return false;
    }
    poItem.m_nTemplateID = nTemplateID;
    // m_nLastKey is set only after its list is added below and is reset when each load starts, so
    // within one load this lookup finds the list.
    Get(nTemplateID).Add(poItem);
    return true;
}
else if (Get(nTemplateID) != null)
{
    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
    return false;
}
List<StrucCTblBehavior> poItemList = new List<StrucCTblBehavior>();
poItemList.Add(poItem);
m_hTblBehavior.Add(nTemplateID,poItemList);
m_nLastKey = nTemplateID;
return true;
}
/// <summary>
/// Maps each key to all rows read for it, in file order. The first item is the row that named the
/// key.
/// </summary>
public Dictionary<int, List<StrucCTblBehavior>> m_hTblBehavior = new Dictionary<int, List<StrucCTblBehavior>>();
/// <summary>
/// This static name is shared by all instances, and it also appears in every log message.
/// </summary>
static public string m_strFile = "gamedata/tbdata/table/behavior";
        /// <summary>
        /// Maps each column position to its header name, or to NODEFINE for names missing from
        /// keyList. Each load rebuilds it, and it drives both the parse and the save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// This is static and shared by all instances. LoadFromFile resets it, so a load that
        /// starts with a blank key fails instead of joining an earlier load's key.
        /// </summary>
        static public int m_nLastKey = 0;
/// <summary>
/// For each row item, holds the column indices of numeric cells that were empty in the file, so the
/// save writes them empty instead of 0. An item with no empty numeric cell has no entry.
/// </summary>
private Dictionary<StrucCTblBehavior, List<int>> spaceList = new Dictionary<StrucCTblBehavior, List<int>>();
/// <summary>
/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
/// </summary>
private Dictionary<StrucCTblBehavior, string[]> cellList = new Dictionary<StrucCTblBehavior, string[]>();

        /// <summary>
        /// SaveToFile does nothing while this is null or empty.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Holds every line of the last load, blank rows included, but the save reuses only the
        /// first two.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Lists the column names this class can parse. Order does not matter, because columns are
        /// matched by header name, but a count that differs from the header's width is logged.
        /// </summary>
        public List<string> keyList = new List<string>(){
            "TemplateID",
            "Description",
            "WeaponIndex",
            "Behavior",
            "PrimeActions",
            "OpportunityActions",
            "ComboActions",
            "Condition",
            "Prop",
            "Param",
            "ConActions",
            "ParryProp",
            "ParryCounterProp",
            "TimeActions",
            "TimeActionCycle",
            "StateCondition1",
            "LogicalOperation",
            "StateCondition2",
            "StateTimeAction",
            "StateActionCycleTime",
            "BeAttackLaySkillData",
        };

        /// <summary>
        /// Holds the text of the last save, and each SaveToFile call replaces it.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Holds the bytes from PreLoadFileBundle, or from disk inside LoadFromFile. They are
        /// cleared after parsing.
        /// </summary>
        private byte[] textBytes = null;
    }
}
