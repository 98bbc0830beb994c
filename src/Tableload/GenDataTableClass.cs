/*
 * Reads tab-separated game table text into keyed records and writes those records back as text in
 * the loaded column layout; two record classes here also read and write themselves field by field
 * through a BinaryReader or BinaryWriter. For each table, bytes come from an asynchronous bundle
 * preload or, failing that, a synchronous table read. The second line names the columns, each
 * mapped by position to a known field or to NODEFINE, and every later nonblank line becomes one
 * record. Empty cells and cells of unknown columns are remembered per record, so SaveToFile can
 * write them back as they were. The GameConfig table groups rows by key, where a row with key 0
 * joins the group above it. LoadFromFile must run before SaveToFile, which reuses its first two
 * lines and column map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// Holds the ForceSync table: records keyed by their ping value in m_hTblForceSync, plus the
    /// column map and the blank-cell and unknown-column bookkeeping that SaveToFile needs to write
    /// the file back in its loaded layout.
    /// </summary>
    public class CTblForceSync
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads through LoadTableTxt; a
        /// load from preloaded bundle bytes leaves it as it was, which on a fresh instance is null,
        /// and SaveToFile then writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line read by the last load, blank ones included; indices 0 and 1 are written back
        /// verbatim as the first two lines on save.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile call; each save replaces it.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw file bytes waiting to be parsed. PreLoadFileBundle fills it, and LoadFromFile
        /// consumes it and sets it back to null on success and on a duplicate-key failure.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle read; when the bytes arrive they are kept in textBytes, so
        /// the next LoadFromFile parses them instead of calling LoadTableTxt. Call LoadFromFile
        /// after the callback fires: a load that runs first reads the table itself, and the late
        /// bytes are then used by the following load.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile holds no "$area$" token, so the name stays unchanged unless m_strFile is
            // reassigned; the callback receives m_strFile, not this substituted name.
            string _file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// 从文件中读取数据
        /// </summary>
        /// <returns>如果读取成功则返回true, 否则返回false</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // State from an earlier load is dropped first, so records, column map and blank-cell
            // records describe only this file. After a duplicate-key failure these still hold the
            // rows parsed before the duplicate.
            m_hTblForceSync.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string _file = m_strFile.Replace("$area$", area);
            // Bytes from PreLoadFileBundle take priority; the table is read synchronously only
            // when there are none.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _file);
                // Substring(9) drops the first nine characters, which for
                // "gamedata/tbdata/table/forcesync" removes "gamedata/", giving path +
                // "tbdata/table/forcesync.txt".
                filePath = path + _file.Substring(9) + ".txt";
            }
            // LoadTableTxt can give null; the load then fails with every collection already
            // cleared.
            if (textBytes == null)
                return false;

            // A StreamReader on a stream detects a byte-order mark and otherwise reads UTF-8, so a
            // file that SaveToFile wrote as UTF-16 with its mark reads back correctly.
            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            // The first line is stored unconditionally, and the loop then appends each further
            // line until ReadLine returns null, so oVecLines mirrors the file line for line.
            string strLine = streamReader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = streamReader.ReadLine();
                // The row number is 1-based and is the position the line is about to take. A blank
                // line is logged but still kept in oVecLines, and skipped as a record.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            // Closing the reader also closes the MemoryStream; the bytes stay in textBytes until
            // the end of the load.
            streamReader.Close();
            // Line index 1 is the header: its tab-separated names fix each column's meaning, and
            // data begins at index 2. The file must have at least these two lines.
            string[] strFields = oVecLines[1].Split('\t');
            // A column count that differs from keyList is only logged; loading carries on with the
            // columns as named in the file.
            if (!(strFields.Length == keyList.Count))
            {
                LSLog.Log(LSLogTag.Tool, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Builds anIndex from column position to field name, so the parser below works by name
            // and accepts reordered columns. Example: header "disY\tping\tfoo" gives 0→disY,
            // 1→ping, 2→NODEFINE.
            for (uint iFieldIndex = 0; iFieldIndex < strFields.Length; ++iFieldIndex)
            {
                string strName = strFields[iFieldIndex];
                if (!keyList.Contains(strName))
                {
                    LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                        m_strFile, strFields[iFieldIndex]));
                    // Unknown column names map to NODEFINE, so their cells are kept on load and
                    // written back on save.
                    strName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)iFieldIndex))
                {
                    anIndex[(int)iFieldIndex] = strName;
                }
                else
                {
                    anIndex.Add((int)iFieldIndex, strName);
                }
            }
            // Rows start at index 2. Blank lines are skipped and hold no record, so they are
            // absent from the saved file.
            for (uint iLineIndex = 2; iLineIndex < oVecLines.Count; ++iLineIndex)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)iLineIndex].Trim()))
                    continue;
                // Cells are split on tabs only; spaces inside a cell stay part of its text.
                string[] strLineFields = oVecLines[(int)iLineIndex].Split('\t');
                // Each row gets its own record instance, which is also its key in spaceList and
                // cellList.
                StrucCTblForceSync poItem = new StrucCTblForceSync();
                int iField = 0;
                int iFieldCount = strLineFields.Length;
                // Only the cells the row actually has are visited. In a row shorter than the
                // header, the missing fields are neither set nor recorded as blank, so on save
                // their current values are written instead of empty cells.
                while (iField < iFieldCount)
                {
                    string strField = strLineFields[iField];
                    // Cells beyond the last header column have no name and are ignored, so they
                    // are not written back on save.
                    if (iField > anIndex.Count - 1)
                    {
                    }
                    else
                    {
                        // Switches on the column's name, not its position; header names outside
                        // keyList arrive here as NODEFINE.
                        switch (anIndex[iField])
                        {
                            case "ping":
                                // A non-empty cell is parsed. An empty cell becomes 0, and its
                                // column index is recorded in spaceList so that save writes it
                                // back empty instead of as 0.
                                if (strField.Length > 0)
                                {
                                    // On a bad number, TryParse leaves 0 in the field, and the
                                    // error names the 1-based file row. The bad text is not
                                    // recorded, so save writes "0": a cell "abc" is saved as "0".
                                    if (!int.TryParse(strField, out poItem.m_nping))
                                    {
                                        if (!string.IsNullOrEmpty(strField))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLineIndex + 1, "nping");
                                    }
                                }
                                else
                                {
                                    poItem.m_nping = 0;
                                    List<int> oVecSpace;
                                    // The record itself is the key in spaceList: the first blank
                                    // cell of a row creates its list, and later blank cells of
                                    // that row append to it.
                                    if (spaceList.TryGetValue(poItem, out oVecSpace))
                                    {
                                        oVecSpace.Add(iField);
                                    }
                                    else
                                    {
                                        oVecSpace = new List<int>();
                                        oVecSpace.Add(iField);
                                        spaceList.Add(poItem, oVecSpace);
                                    }
                                }
                                break;
                            case "disX":
                                if (strField.Length > 0)
                                {
                                    // Parsed with the invariant culture, so the decimal point is
                                    // "." whatever the machine's locale. Thousands separators are
                                    // accepted, so "1,000.5" loads as 1000.5 and is saved as
                                    // "1000.5".
                                    if (!double.TryParse(strField, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poItem.m_ddisX))
                                    {
                                        if (!string.IsNullOrEmpty(strField))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLineIndex + 1, "ddisX");
                                    }
                                }
                                else
                                {
                                    poItem.m_ddisX = 0;
                                    List<int> oVecSpace;
                                    if (spaceList.TryGetValue(poItem, out oVecSpace))
                                    {
                                        oVecSpace.Add(iField);
                                    }
                                    else
                                    {
                                        oVecSpace = new List<int>();
                                        oVecSpace.Add(iField);
                                        spaceList.Add(poItem, oVecSpace);
                                    }
                                }
                                break;
                            case "disY":
                                if (strField.Length > 0)
                                {
                                    if (!double.TryParse(strField, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poItem.m_ddisY))
                                    {
                                        if (!string.IsNullOrEmpty(strField))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLineIndex + 1, "ddisY");
                                    }
                                }
                                else
                                {
                                    poItem.m_ddisY = 0;
                                    List<int> oVecSpace;
                                    if (spaceList.TryGetValue(poItem, out oVecSpace))
                                    {
                                        oVecSpace.Add(iField);
                                    }
                                    else
                                    {
                                        oVecSpace = new List<int>();
                                        oVecSpace.Add(iField);
                                        spaceList.Add(poItem, oVecSpace);
                                    }
                                }
                                break;
                            case "NODEFINE":
                                // The whole row's cell array is stored once per row, however many
                                // unknown columns it has; save takes cell i from it for each
                                // unknown column i.
                                cellList[poItem] = strLineFields;
                                break;
                        }
                    }
                    iField++;
                }
                // The record is stored under its ping value. A repeated ping ends the load with
                // false. Two rows whose ping cell is empty both get key 0 and so collide.
                if (!_AddItem(poItem.m_nping, poItem))
                {
                    // With the bytes cleared, a retry reads through LoadTableTxt instead of
                    // reusing the rejected bytes.
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The cache is cleared, as on failure, so a later load reads fresh data.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// 将数据写入文件
        /// </summary>
        public void SaveToFile()
        {
            // Returns silently when no path is known. Otherwise oVecLines must have been filled by
            // a load, because the first two lines are taken from it.
            if (string.IsNullOrEmpty(filePath))
                return;

            // The first two loaded lines are copied verbatim, each ended by Environment.NewLine,
            // while the data rows below end with "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // One row is written per record, in the dictionary's enumeration order; blank lines
            // and any text after the last header column are not reproduced.
            foreach (KeyValuePair<int, StrucCTblForceSync> kvp in m_hTblForceSync)
            {
                StrucCTblForceSync poItem = kvp.Value;
                List<int> oVecSpace;
                bool exist = spaceList.TryGetValue(poItem, out oVecSpace);
                for (int i = 0, size = anIndex.Count; i < size; ++i)
                {
                    // Cells recorded as blank on load are written empty again. Example: header
                    // "ping\tdisX\tdisY" and row "3\t\t1.5" load with disX 0 and spaceList [1],
                    // and save as "3\t\t1.5" rather than "3\t0\t1.5".
                    if (exist && oVecSpace.Contains(i))
                        sb.Append("");
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ping":
                                sb.Append(poItem.m_nping.ToString());
                                break;
                            case "disX":
                                // double.ToString uses the invariant culture, matching the
                                // invariant double.TryParse used on load.
                                sb.Append(poItem.m_ddisX.ToString(CultureInfo.InvariantCulture));
                                break;
                            case "disY":
                                sb.Append(poItem.m_ddisY.ToString(CultureInfo.InvariantCulture));
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the original text of an unknown column; if the row had no
                                // cell there, the cell stays empty.
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Separators follow anIndex, so every saved row has exactly as many cells as
                    // the loaded header.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n");
                }
            }
            // A read-only file would make the StreamWriter fail, so its attributes are reset to
            // Normal before it is overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // With append false the file is truncated; Encoding.Unicode writes UTF-16
            // little-endian with a byte-order mark, which the StreamReader in LoadFromFile
            // detects.
            StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write(sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        
        /// <summary>
        /// 索引
        /// </summary>
        public StrucCTblForceSync Get(int nping)
        {
            // Returns the record for this ping, or null when none was loaded; _AddItem relies on
            // the null to detect duplicates.
            if (m_hTblForceSync.ContainsKey(nping))
                return m_hTblForceSync[nping];
            return null;
        }
        
        /// <summary>
        /// 添加成员
        /// </summary>
        public bool _AddItem(int nping, StrucCTblForceSync poItem)
        {
            // Keys must be unique. The log shows the key cast to uint, so a negative ping prints
            // as a large number, e.g. -1 as 4294967295.
            if (Get(nping) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nping {1} repeat", (m_strFile), (uint)nping));
                return false;
            }
            // The record is stored only after the duplicate check, so a failed add leaves the map
            // unchanged.
            m_hTblForceSync.Add(nping, poItem);
            return true;
        }
        /// <summary>
        /// Loaded records by ping. SaveToFile writes from this map, so whatever callers change in
        /// it is what gets saved.
        /// </summary>
        public Dictionary<int, StrucCTblForceSync> m_hTblForceSync = new Dictionary<int, StrucCTblForceSync>();
        /// <summary>
        /// Maps each column position to a field name or NODEFINE, built from the header of the last
        /// load; SaveToFile uses its count as the number of cells per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the column indices whose cells were empty on load, so SaveToFile can
        /// write them empty rather than as 0.
        /// </summary>
        private Dictionary<StrucCTblForceSync, List<int>> spaceList = new Dictionary<StrucCTblForceSync, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblForceSync, string[]> cellList = new Dictionary<StrucCTblForceSync, string[]>();
        /// <summary>
        /// The column names this code can parse. Header names not listed map to NODEFINE, and a
        /// count mismatch with the header is logged.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "ping", 
            "disX", 
            "disY"
        };
        /// <summary>文件路径</summary>
        public static string m_strFile = "gamedata/tbdata/table/forcesync";
    }
}
namespace Tableload
{
    /// <summary>
    /// Record for one GameConfig row. Deserialize and Serialize handle the four fields in the same
    /// fixed order, and the binary data holds no field names, so both methods must change together.
    /// </summary>
    [Serializable]
    public class StrucCTblGameConfig
    {
        public int m_nParamID;
        public int m_nItemID;
        public string m_strValue;
        public string m_strName;

        /// <summary>
        /// Ids default to 0 and text to empty strings, so a new record's text fields are not null.
        /// </summary>
        public StrucCTblGameConfig()
        {
            m_nParamID = 0;
            m_nItemID = 0;
            m_strValue = "";
            m_strName = "";
        }

        /// <summary>
        /// Reads ParamID, ItemID, Value and Name in the order Serialize writes them: each int is
        /// four bytes from BinaryReader, and the strings go through GameData.DataUtil.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nParamID = br.ReadInt32();
            m_nItemID = br.ReadInt32();
            m_strValue = GameData.DataUtil.ReadString(br);
            m_strName = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nParamID);
            bw.Write(m_nItemID);
            GameData.DataUtil.Write(bw, m_strValue);
            GameData.DataUtil.Write(bw, m_strName);
        }
    }

}


namespace Tableload
{
    /// <summary>
    /// Holds the GameConfig table. Unlike CTblForceSync, a key maps to a list of rows: a row whose
    /// ParamID is empty or 0 joins the group of the nearest keyed row above it, and SaveToFile
    /// writes such rows with the key cell empty.
    /// </summary>
    public class CTblGameConfig
    {
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;

        /// <summary>
        /// Same bundle preload as in CTblForceSync: the bytes wait in textBytes for the next
        /// LoadFromFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// 从文件中读取数据
        /// </summary>
        /// <returns>如果读取成功则返回true, 否则返回false</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGameConfig.Clear();
            anIndex.Clear();
            // m_nLastKey is static, so resetting it here keeps the last key of an earlier load
            // from becoming the group of this file's first keyless row.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string _file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _file);
                // Substring(9) strips "gamedata/", giving path + "tbdata/table/gameconfig.txt".
                filePath = path + _file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            string strLine = streamReader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = streamReader.ReadLine();
                // Blank lines are logged with a 1-based row number and kept in oVecLines, but
                // skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            streamReader.Close();
            string[] strFields = oVecLines[1].Split('\t');
            if (!(strFields.Length == keyList.Count))
            {
                LSLog.Log(LSLogTag.Tool, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint iFieldIndex = 0; iFieldIndex < strFields.Length; ++iFieldIndex)
            {
                string strName = strFields[iFieldIndex];
                if (!keyList.Contains(strName))
                {
                    LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                        m_strFile, strFields[iFieldIndex]));
                    strName = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)iFieldIndex))
                {
                    anIndex[(int)iFieldIndex] = strName;
                }
                else
                {
                    anIndex.Add((int)iFieldIndex, strName);
                }
            }
            // Blank lines are skipped without ending a group: a keyless row after a blank line
            // still joins the key above it.
            for (uint iLineIndex = 2; iLineIndex < oVecLines.Count; ++iLineIndex)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)iLineIndex].Trim()))
                    continue;
                string[] strLineFields = oVecLines[(int)iLineIndex].Split('\t');
                // Each row is a new record, which is also its key in spaceList and cellList.
                StrucCTblGameConfig poItem = new StrucCTblGameConfig();
                int iField = 0;
                int iFieldCount = strLineFields.Length;
                while (iField < iFieldCount)
                {
                    string strField = strLineFields[iField];
                    if (iField > anIndex.Count - 1)
                    {
                    }
                    else
                    {
                        switch (anIndex[iField])
                        {
                            case "ParamID":
                                // An empty ParamID is stored as 0 and recorded as blank; _AddItem
                                // then treats 0 as a continuation of the previous key.
                                if (strField.Length > 0)
                                {
                                    if (!int.TryParse(strField, out poItem.m_nParamID))
                                    {
                                        if (!string.IsNullOrEmpty(strField))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLineIndex + 1, "nParamID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nParamID = 0;
                                    List<int> oVecSpace;
                                    if (spaceList.TryGetValue(poItem, out oVecSpace))
                                    {
                                        oVecSpace.Add(iField);
                                    }
                                    else
                                    {
                                        oVecSpace = new List<int>();
                                        oVecSpace.Add(iField);
                                        spaceList.Add(poItem, oVecSpace);
                                    }
                                }
                                break;
                            case "ItemID":
                                if (strField.Length > 0)
                                {
                                    if (!int.TryParse(strField, out poItem.m_nItemID))
                                    {
                                        if (!string.IsNullOrEmpty(strField))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iLineIndex + 1, "nItemID");
                                    }
                                }
                                else
                                {
                                    poItem.m_nItemID = 0;
                                    List<int> oVecSpace;
                                    if (spaceList.TryGetValue(poItem, out oVecSpace))
                                    {
                                        oVecSpace.Add(iField);
                                    }
                                    else
                                    {
                                        oVecSpace = new List<int>();
                                        oVecSpace.Add(iField);
                                        spaceList.Add(poItem, oVecSpace);
                                    }
                                }
                                break;
                            case "Value":
                                // Text cells are kept as read, and an empty one stays "", so they
                                // round-trip without a blank record.
                                if (strFields.Length > iField)
                                {
                                    poItem.m_strValue = strField;
                                }
                                break;
                            case "Name":
                                if (strFields.Length > iField)
                                {
                                    poItem.m_strName = strField;
                                }
                                break;
                            case "NODEFINE":
                                cellList[poItem] = strLineFields;
                                break;
                        }
                    }
                    iField++;
                }
                // Routes the row: a non-zero ParamID starts a new group, and 0 appends to the last
                // group. Example: ParamID cells "5", "", "7" give 5→[row1, row2] and 7→[row3],
                // with row2's ParamID set to 5.
                if (!_AddItem(poItem.m_nParamID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Tool, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// 将数据写入文件
        /// </summary>
        public void SaveToFile()
        {
            // Returns silently when no path is known, as in CTblForceSync.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Groups are written in the dictionary's enumeration order and each group's rows in
            // list order, so continuation rows stay right below their key row.
            foreach (KeyValuePair<int, List<StrucCTblGameConfig>> kvp in m_hTblGameConfig)
            {
                for (int bb = 0; bb < kvp.Value.Count; bb++)
                {
                    StrucCTblGameConfig poItem = kvp.Value[bb];
                    List<int> oVecSpace;
                    bool exist = spaceList.TryGetValue(poItem, out oVecSpace);
                    for (int i = 0, size = anIndex.Count; i < size; ++i)
                    {
                        // Recorded blanks are written empty, except column 0 of a group's first
                        // row, which always goes through the switch. Continuation rows get an
                        // empty ParamID from their blank record or from the ParamID case below.
                        if (!(bb == 0 && i == 0) && exist && oVecSpace.Contains(i))
                            sb.Append("");
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "ParamID":
                                    // Only a group's first row shows the key. A continuation row's
                                    // ParamID is written empty even when the file held an explicit
                                    // "0": rows "5" and "0" save as "5" and "".
                                    if (bb == 0)
                                    {
                                        sb.Append(poItem.m_nParamID.ToString());
                                    }
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;
                                case "ItemID":
                                    sb.Append(poItem.m_nItemID.ToString());
                                    break;
                                case "Value":
                                    sb.Append(poItem.m_strValue.ToString());
                                    break;
                                case "Name":
                                    sb.Append(poItem.m_strName.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Restores the text of an unknown column from the row's stored
                                    // cells; a row shorter than that column gets an empty cell.
                                    if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
                }
            }
            // Clears a read-only attribute before the file is truncated and rewritten as UTF-16
            // with a byte-order mark.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write(sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        
        /// <summary>
        /// 索引
        /// </summary>
        public List<StrucCTblGameConfig> Get(int nParamID)
        {
            // Returns the whole group for the key, or null. The caller gets the same list the map
            // holds, so changes to it are saved.
            if (m_hTblGameConfig.ContainsKey(nParamID))
                return m_hTblGameConfig[nParamID];
            return null;
        }
        
        /// <summary>
        /// 添加成员
        /// </summary>
        public bool _AddItem(int nParamID, StrucCTblGameConfig poItem)
        {
            // Key 0, from an empty or "0" ParamID cell, means the row continues the last group. A
            // keyless first data row has no group to join, so the load fails.
            if (nParamID == 0)
            {
                nParamID = m_nLastKey;
                if (nParamID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", (m_strFile)));
                    return false;
                }
                // The row takes the group's key, so after loading its ParamID reads as the real
                // key.
                poItem.m_nParamID = nParamID;
                // Within a load, m_nLastKey is set only right after its list is stored, so Get
                // returns that list here.
                Get(nParamID).Add(poItem);
                return true;
            }
            // A key may lead only one group. Keyed rows "5", "7", "5" fail on the third, because
            // continuation rows must follow their key directly.
            if (Get(nParamID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nParamID:{1} is repeated!", (m_strFile), nParamID));
                return false;
            }
            List<StrucCTblGameConfig> oVecTblGameConfig = new List<StrucCTblGameConfig>();
            oVecTblGameConfig.Add(poItem);
            m_hTblGameConfig.Add(nParamID, oVecTblGameConfig);
            // Remembers this key so that the keyless rows after it join this group.
            m_nLastKey = nParamID;
            return true;
        }
        /// <summary>
        /// Loaded rows grouped by ParamID, each list in file order with the keyed row first.
        /// </summary>
        public Dictionary<int, List<StrucCTblGameConfig>> m_hTblGameConfig = new Dictionary<int, List<StrucCTblGameConfig>>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the columns that were empty on load; a continuation row's ParamID
        /// column is among them when its cell was empty.
        /// </summary>
        private Dictionary<StrucCTblGameConfig, List<int>> spaceList = new Dictionary<StrucCTblGameConfig, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGameConfig, string[]> cellList = new Dictionary<StrucCTblGameConfig, string[]>();
        /// <summary>
        /// Header names this class parses; any other name becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "ParamID", 
            "ItemID", 
            "Value", 
            "Name"
        };
        /// <summary>文件路径</summary>
        public static string m_strFile = "gamedata/tbdata/table/gameconfig";
        /// <summary>
        /// Static, so it is shared by every instance. It is reset when a load starts.
        /// </summary>
        public static int m_nLastKey = 0;
    }
}

namespace Tableload
{
    /// <summary>
    /// Record with six int and sixteen string fields. Deserialize and Serialize handle every field
    /// in the same fixed order, and that order alone ties the bytes to the fields.
    /// </summary>
    [Serializable]
    public class StrucCTblGateItemDev
    {
        public int m_nCopyItemID;
        public string m_strComment;
        public int m_nType;
        public string m_strDescription;
        public string m_strItem_Description;
        public int m_nLvLimit;
        public int m_nLvTemplate;
        public string m_strLvMaterials;
        public int m_nStarLvLimit;
        public string m_strModelRotation;
        public string m_strModelScale;
        public string m_strModelOffset;
        public string m_strUsableCount;
        public int m_nPartID;
        public string m_strSkillEffList;
        public string m_strStarBaseAttr;
        public string m_strStarAddAttr;
        public string m_strStarParam;
        public string m_strAttackBase;
        public string m_strDecompose;
        public string m_strForbidPvpUse;
        public string m_strForbidEnterMatchType;

        /// <summary>
        /// Ints start at 0 and strings empty, so a new record's text fields are not null.
        /// </summary>
        public StrucCTblGateItemDev()
        {
            m_nCopyItemID = 0;
            m_strComment = "";
            m_nType = 0;
            m_strDescription = "";
            m_strItem_Description = "";
            m_nLvLimit = 0;
            m_nLvTemplate = 0;
            m_strLvMaterials = "";
            m_nStarLvLimit = 0;
            m_strModelRotation = "";
            m_strModelScale = "";
            m_strModelOffset = "";
            m_strUsableCount = "";
            m_nPartID = 0;
            m_strSkillEffList = "";
            m_strStarBaseAttr = "";
            m_strStarAddAttr = "";
            m_strStarParam = "";
            m_strAttackBase = "";
            m_strDecompose = "";
            m_strForbidPvpUse = "";
            m_strForbidEnterMatchType = "";
        }

        /// <summary>
        /// Reads exactly in Serialize's order: each int as four bytes through BinaryReader, strings
        /// through GameData.DataUtil. Moving or adding a field shifts every later read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nCopyItemID = br.ReadInt32();
            m_strComment = GameData.DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_strDescription = GameData.DataUtil.ReadString(br);
            m_strItem_Description = GameData.DataUtil.ReadString(br);
            m_nLvLimit = br.ReadInt32();
            m_nLvTemplate = br.ReadInt32();
            m_strLvMaterials = GameData.DataUtil.ReadString(br);
            m_nStarLvLimit = br.ReadInt32();
            m_strModelRotation = GameData.DataUtil.ReadString(br);
            m_strModelScale = GameData.DataUtil.ReadString(br);
            m_strModelOffset = GameData.DataUtil.ReadString(br);
            m_strUsableCount = GameData.DataUtil.ReadString(br);
            m_nPartID = br.ReadInt32();
            m_strSkillEffList = GameData.DataUtil.ReadString(br);
            m_strStarBaseAttr = GameData.DataUtil.ReadString(br);
            m_strStarAddAttr = GameData.DataUtil.ReadString(br);
            m_strStarParam = GameData.DataUtil.ReadString(br);
            m_strAttackBase = GameData.DataUtil.ReadString(br);
            m_strDecompose = GameData.DataUtil.ReadString(br);
            m_strForbidPvpUse = GameData.DataUtil.ReadString(br);
            m_strForbidEnterMatchType = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in Deserialize's order. Inserting a field here needs the same change
        /// there, and data written before the change then no longer lines up.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nCopyItemID);
            GameData.DataUtil.Write(bw, m_strComment);
            bw.Write(m_nType);
            GameData.DataUtil.Write(bw, m_strDescription);
            GameData.DataUtil.Write(bw, m_strItem_Description);
            bw.Write(m_nLvLimit);
            bw.Write(m_nLvTemplate);
            GameData.DataUtil.Write(bw, m_strLvMaterials);
            bw.Write(m_nStarLvLimit);
            GameData.DataUtil.Write(bw, m_strModelRotation);
            GameData.DataUtil.Write(bw, m_strModelScale);
            GameData.DataUtil.Write(bw, m_strModelOffset);
            GameData.DataUtil.Write(bw, m_strUsableCount);
            bw.Write(m_nPartID);
            GameData.DataUtil.Write(bw, m_strSkillEffList);
            GameData.DataUtil.Write(bw, m_strStarBaseAttr);
            GameData.DataUtil.Write(bw, m_strStarAddAttr);
            GameData.DataUtil.Write(bw, m_strStarParam);
            GameData.DataUtil.Write(bw, m_strAttackBase);
            GameData.DataUtil.Write(bw, m_strDecompose);
            GameData.DataUtil.Write(bw, m_strForbidPvpUse);
            GameData.DataUtil.Write(bw, m_strForbidEnterMatchType);
        }

    }

}
