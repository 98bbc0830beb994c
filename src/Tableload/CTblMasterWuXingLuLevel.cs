/*
 * Loads a tab-separated table into m_hTblMasterWuXingLuLevel, grouping rows under an integer
 * ItemID, and can write the table back to a text file. The bytes come either from
 * PreLoadFileBundle, which stores them for the next LoadFromFile, or from LoadFromFile reading the
 * text itself, which also sets the save path. LoadFromFile keeps every source line and maps header
 * positions to fields through anIndex. It then parses each row and passes it to _AddItem, where a
 * row whose ItemID parses to zero joins the group of the last keyed row. spaceList and cellList,
 * filled during the load, let SaveToFile put back blank cells and unknown columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Tableload {
    /// <summary>
    /// Each LoadFromFile rebuilds the instance state. SaveToFile reads oVecLines, anIndex,
    /// spaceList and cellList as the most recent load left them, so it has to come after a load.
    /// </summary>
    public class CTblMasterWuXingLuLevel {


        /// <summary>
        /// Each key holds one or more rows in file order: the row that named the ItemID, then any
        /// following rows whose ItemID cell was empty, "0" or not a number.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblMasterWuXingLuLevel>> m_hTblMasterWuXingLuLevel = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblMasterWuXingLuLevel>>();

        public static string m_strFile = "gamedata/tbdata/table/masterwuxinglulevel";

        /// <summary>
        /// This is static, so every instance of this class shares it. LoadFromFile resets it to 0
        /// before reading rows, so a table whose first row has a blank ItemID fails the load.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Set only when LoadFromFile reads the text itself rather than using preloaded bytes.
        /// While it is null or empty, SaveToFile returns without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load, including the first line, the header line and blank lines,
        /// so an index here equals the 0-based line number. SaveToFile copies indexes 0 and 1
        /// verbatim.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Holds the full text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Maps a column position to its header name. Columns not in keyList are stored as
        /// "NODEFINE"; their cells are kept on load and written back on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each row object, the column positions whose integer cell was empty in the source.
        /// SaveToFile writes those cells empty again rather than as "0". The keys are the row
        /// objects themselves, so only the exact instance stored in the table matches.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuLevel, List<int>> spaceList = new Dictionary<StrucCTblMasterWuXingLuLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuLevel, string[]> cellList = new Dictionary<StrucCTblMasterWuXingLuLevel, string[]>();
        /// <summary>
        /// Bytes waiting to be parsed. LoadFromFile sets this back to null after parsing, and also
        /// when _AddItem fails, so a later load without a new preload reads the text file again.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// The headers this class understands, matched against the header line by exact text. Any
        /// other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "ItemID","Level","Attr","Consume" };

        /// <summary>
        /// The bytes arrive through the callback. Only a LoadFromFile that runs after they land in
        /// textBytes uses them; the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var strBundleLoadPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strBundleLoadPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }

        /// <summary>
        /// Returns false when no bytes can be obtained or _AddItem rejects a row. Cells that are
        /// not numbers and blank lines are only logged. After a failure, the dictionary keeps the
        /// rows added before the rejected one.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterWuXingLuLevel.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new System.Collections.Generic.List<string>();

            var strLoadPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strLoadPath);
                // Substring(9) drops the leading "gamedata/", so a path of "root/" gives
                // "root/tbdata/table/masterwuxinglulevel.txt".
                filePath = path + strLoadPath.Substring(9) + ".txt"; //editor save only 

            }
            if (textBytes == null) return false;

            // StreamReader honours a byte order mark and otherwise reads UTF-8, so the UTF-16 text
            // written by SaveToFile reads back correctly.
            Stream stream = new MemoryStream(textBytes);
            StreamReader oFile = new StreamReader(stream);

            string strLine = oFile.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oFile.ReadLine();
                // Blank lines are only logged and kept; they are skipped as rows. The logged
                // row number is 1-based.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oFile.Close();

            // Index 1 is the header line. The file needs at least two lines, or this indexing
            // throws.
            string[] strColumn = oVecLines[1].Split('\t');
            // A column-count mismatch is only logged, and the load goes on with whatever columns
            // the header lists.
            if (strColumn.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LOCK_STEP, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Cells are matched by header position, not by keyList order. For example, the header
            // "ItemID\tLevel\tNote\tAttr" maps 0 to ItemID, 1 to Level, 2 to NODEFINE and 3 to
            // Attr.
            for (uint i = 0; i < strColumn.Length; i++)
            {
                var key = strColumn[i];
                if (!keyList.Contains(key))
                {
                     LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strColumn[i]));
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int)i] = key;

                }
                else
                {
                    anIndex.Add((int) i, key);
                }
            }
            // Data rows start at index 2, and i + 1 in the error logs is the 1-based line number.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] strRowArray = oVecLines[(int) i].Split('\t');
                var poItem = new StrucCTblMasterWuXingLuLevel();
                // nReadNum is the cell's column position. Cells beyond the last header column are
                // dropped, and a short row leaves the remaining fields as the constructor set
                // them.
                int nReadNum = 0;
                foreach (var strRow in strRowArray)
                {
                    if (nReadNum > anIndex.Count - 1)
                        break;

                    switch (anIndex[nReadNum])
                    {
                        case "ItemID":
                            // A non-empty cell that fails to parse is logged and leaves m_nItemID
                            // at 0, as TryParse sets it. _AddItem then treats the row as a
                            // continuation, but spaceList does not record the cell.
                            if (strRow.Length > 0)
                            {
                                if (!int.TryParse(strRow, out poItem.m_nItemID))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nItemID = 0;
                                // Records this position so the save writes the cell empty. The
                                // zero ItemID also makes _AddItem attach the row to the previous
                                // key.
                                List<int> spaces;
                                if (spaceList.TryGetValue(poItem, out spaces))
                                {
                                    spaces.Add(nReadNum);
                                }
                                else
                                {
                                    spaces = new List<int>();
                                    spaces.Add(nReadNum);
                                    spaceList.Add(poItem, spaces);
                                }
                            }
                            break;
                        case "Level":
                            if (strRow.Length > 0)
                            {
                                if (!int.TryParse(strRow, out poItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nLevel = 0;
                                List<int> spaces;
                                if (spaceList.TryGetValue(poItem, out spaces))
                                {
                                    spaces.Add(nReadNum);
                                }
                                else
                                {
                                    spaces = new List<int>();
                                    spaces.Add(nReadNum);
                                    spaceList.Add(poItem, spaces);
                                }
                            }
                            break;
                        case "Attr":
                            {
                                // Text cells are stored exactly as read, empty ones included, and
                                // are never added to spaceList, so an empty cell saves back as an
                                // empty string.
                                if (strColumn.Length > nReadNum)
                                {
                                    {
                                        poItem.m_strAttr = strRow;
                                    }
                                }
                            }
                            break;
                        case "Consume":
                            {
                                if (strColumn.Length > nReadNum)
                                {
                                    {
                                        poItem.m_strConsume = strRow;
                                    }
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row for this row object. SaveToFile takes
                            // cells[j] by position, so unknown columns survive a round trip while
                            // known columns are rebuilt from the fields.
                            cellList[poItem] = strRowArray;
                            break;
                        default:
                            break;
                    }
                    nReadNum++;
                }
                // A zero ItemID here means "continue the previous group", not a key of its own.
                if (!_AddItem(poItem.m_nItemID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the first line, the header line and blank lines, and the
            // column figure is the keyList size rather than the header's width.
            LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the first two stored lines, then every group's rows in list order. Blank source
        /// lines are not written back, and each row ends with "\r\n".
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            //write file
            foreach (var poValueList in m_hTblMasterWuXingLuLevel)
            {
                for (int i = 0; i < poValueList.Value.Count; i++)
                {
                    var poItem = poValueList.Value[i];
                    List<int> spaces;
                    bool isSpace = spaceList.TryGetValue(poItem, out spaces);

                    var keyCount = anIndex.Count;
                    for (int j = 0; j < keyCount; j++)
                    {
                        // A cell that was blank in the source is written empty, except column 0 of
                        // a group's first row, which is always written from the fields.
                        if ((i != 0 || j != 0) && isSpace && spaces.Contains(j))
                        {
                            sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                        switch (anIndex[j])
                        {
                            case "ItemID":
                                // Only a group's first row writes the key. Later rows leave the
                                // cell empty, so the next load joins them to that key again. For
                                // example, rows "101" and "" load as one group of two rows and
                                // save back the same way, and a row saved with "0" comes back with
                                // an empty cell.
                                if (i == 0)//id
                                    sb.Append(poItem.m_nItemID.ToString());
                                else
                                    sb.Append(""); //in space use id 0 as identity
                                break;
                            case "Level":
                                sb.Append(poItem.m_nLevel.ToString());
                                break;
                            case "Attr":
                                sb.Append(poItem.m_strAttr.ToString());
                                break;
                            case "Consume":
                                sb.Append(poItem.m_strConsume.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the stored source cell at this position, or nothing if no
                                // cells were stored for this row.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            default:
                                break;
                        }

                        if (j < keyCount - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            //writer 
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark. The attribute
            // reset just above clears read-only so the overwrite can proceed.
            StreamWriter wtableitemclass = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            wtableitemclass.Write(sb);
            wtableitemclass.Close();
            wtableitemclass.Dispose();

        }


        /// <summary>
        /// Returns the whole group for the key, or null when the key was not loaded.
        /// </summary>
        public List<StrucCTblMasterWuXingLuLevel> Get(  int nItemID )
        {
            if( m_hTblMasterWuXingLuLevel.ContainsKey( nItemID ) )
                return m_hTblMasterWuXingLuLevel[ nItemID ];
            return null;
        }

        /// <summary>
        /// A zero key appends the row to m_nLastKey's group and rewrites its m_nItemID to that key.
        /// A nonzero key must be new; it starts a group and becomes m_nLastKey. For example, keys
        /// 101, 0, 102 give 101 with two rows and 102 with one, and a later 101 fails the load.
        /// </summary>
        public bool _AddItem( int nItemID, StrucCTblMasterWuXingLuLevel poItem )
        {
            if( nItemID == 0 ){
                nItemID = m_nLastKey;
                if (nItemID == 0) {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", CTblMasterWuXingLuLevel.m_strFile));
                    return false;
                }
                poItem.m_nItemID = nItemID;
                // m_nLastKey is assigned only after its group is added, below.
                Get(nItemID).Add(poItem);
                return true;
            }
            if (Get(nItemID) != null) {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID:{1} is repeated!", CTblMasterWuXingLuLevel.m_strFile, nItemID));
                return false;
            }
            var itemList = new System.Collections.Generic.List<StrucCTblMasterWuXingLuLevel>();
            itemList.Add(poItem);
            m_hTblMasterWuXingLuLevel.Add( nItemID, itemList );
            m_nLastKey = nItemID;
            return true;
        }

    }
}
