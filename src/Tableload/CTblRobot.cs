/*
 * Defines a robot row type with eight integer fields, and a loader that fills m_hTblRobot, keyed
 * by RobotId, from a tab-separated table and can save it back. StrucCTblRobot reads and writes its
 * fields in one fixed binary order. CTblRobot takes its bytes from PreLoadFileBundle or from
 * LoadTableTxt, keeps the two header lines verbatim and maps the header columns to fields by name.
 * It records blank cells and unknown columns so that SaveToFile can rebuild each row in the same
 * column layout, which means a save depends on the state left by LoadFromFile.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A plain row record whose eight int fields start at 0. A table cell that is empty or fails to
    /// parse also ends up as 0.
    /// </summary>
    [Serializable]
    public class StrucCTblRobot
    {
        public int m_nRobotId;
        public int m_nAttrMin;
        public int m_nAttrMax;
        public int m_nLevel;
        public int m_nJungong;
        public int m_nSection;
        public int m_nVip;
        public int m_nBuddyCount;

        public StrucCTblRobot()
        {
            this.m_nRobotId = 0;
            this.m_nAttrMin = 0;
            this.m_nAttrMax = 0;
            this.m_nLevel = 0;
            this.m_nJungong = 0;
            this.m_nSection = 0;
            this.m_nVip = 0;
            this.m_nBuddyCount = 0;
        }

        /// <summary>
        /// Reads eight 32-bit little-endian integers, 32 bytes in all, in the order Serialize
        /// writes them. Changing the order, or adding a field to one method and not the other,
        /// shifts every later value.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nRobotId = br.ReadInt32();

            m_nAttrMin = br.ReadInt32();

            m_nAttrMax = br.ReadInt32();

            m_nLevel = br.ReadInt32();

            m_nJungong = br.ReadInt32();

            m_nSection = br.ReadInt32();

            m_nVip = br.ReadInt32();

            m_nBuddyCount = br.ReadInt32();

        }
        /// <summary>
        /// Writes each field with BinaryWriter.Write(int) at four bytes apiece, so a row always
        /// takes 32 bytes and reads back through Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write( m_nRobotId);

            bw.Write( m_nAttrMin);

            bw.Write( m_nAttrMax);

            bw.Write( m_nLevel);

            bw.Write( m_nJungong);

            bw.Write( m_nSection);

            bw.Write( m_nVip);

            bw.Write( m_nBuddyCount);

        }

    }

    /// <summary>
    /// Every member works on one loaded copy of the table. LoadFromFile rebuilds all private
    /// collections and SaveToFile reads them, so a field edited in code is still saved as empty if
    /// its cell was blank at load.
    /// </summary>
    public class CTblRobot
    {
        /// <summary>
        /// Rows by RobotId. These row objects are the same objects used as keys in spaceList and
        /// cellList.
        /// </summary>
        public Dictionary<int, StrucCTblRobot> m_hTblRobot = new Dictionary<int, StrucCTblRobot>();
        /// <summary>
        /// Resource path without an extension. After "$area$" is replaced with the area argument,
        /// it is passed to the table helper, and it is printed in each log message.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/robot";

        /// <summary>
        /// Save target, assigned only when LoadFromFile fetches the data itself through
        /// LoadTableTxt.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Maps each column position to its header name, with "NODEFINE" for names missing from
        /// keyList. Its size decides how many cells every saved row has.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// All lines of the data, blank ones kept. Entries 0 and 1 are the header lines that
        /// SaveToFile writes back, and rows start at entry 2.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row, the column indexes that were empty at load. The keys are the row objects,
        /// and StrucCTblRobot does not override equality, so each row gets its own entry by
        /// reference.
        /// </summary>
        private Dictionary<StrucCTblRobot, List<int>> spaceList = new Dictionary<StrucCTblRobot, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblRobot, string[]> cellList = new Dictionary<StrucCTblRobot, string[]>();
        /// <summary>
        /// Text of the most recent save.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Pending bytes from PreLoadFileBundle or LoadTableTxt. The field is set to null once a
        /// load finishes parsing or stops on a duplicate RobotId.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Recognized header names. The header is checked against this list, and a name outside it
        /// turns its column into "NODEFINE".
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "RobotId",
            "AttrMin",
            "AttrMax",
            "Level",
            "Jungong",
            "Section",
            "Vip",
            "BuddyCount"
        };

        /// <summary>
        /// Requests the bundle asynchronously and stores the bytes in textBytes when they arrive. A
        /// later LoadFromFile uses those bytes instead of calling LoadTableTxt, and leaves filePath
        /// unchanged. The callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundleFilePath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundleFilePath, bytes =>
            {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no data is available or a RobotId repeats, and true once every row is
        /// added. The row dictionary, column map, blank-cell records and unknown-cell records are
        /// all reset before reading.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            this.m_hTblRobot.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            this.oVecLines = new List<string>();
            string sAreaFile = m_strFile.Replace("$area$", area);
            if (this.textBytes == null)
            {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
                // Substring(9) drops the leading "gamedata/", giving for example
                // "tbdata/table/robot" appended to path, plus ".txt".
                this.filePath = path + sAreaFile.Substring(9) + ".txt";
            }
            // No data, so it returns false with the table already empty.
            if (this.textBytes == null)
            {
                return false;
            }
            Stream stream = new MemoryStream(this.textBytes);
            StreamReader reader = new StreamReader(stream);
            // The first line goes into oVecLines before the loop, even when it is null because the
            // data is empty.
            string line = reader.ReadLine();
            this.oVecLines.Add(line);
            while (line != null)
            {
                line = reader.ReadLine();
                // A whitespace-only line is logged and kept, but skipped as a row.
                if ((line != null) && string.IsNullOrEmpty(line.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", new object[] { m_strFile, this.oVecLines.Count + 1 });
                }
                if (line != null)
                {
                    this.oVecLines.Add(line);
                }
            }
            reader.Close();
            // Column names come from the second line. If there is none, this list index throws
            // before any row is read.
            string[] vecDesc = this.oVecLines[1].Split(new char[] { '\t' });
            // A mismatch is only logged, and a header with more or fewer columns is still parsed
            // by name.
            if (vecDesc.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.LogTable, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < vecDesc.Length; i++)
            {
                string strKey = vecDesc[i];
                // An unknown name keeps its position in anIndex as "NODEFINE". For example, the
                // headers "RobotId", "Extra", "Level" give 0 RobotId, 1 NODEFINE and 2 Level, so
                // Level is still read from the third cell.
                if (!this.keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, vecDesc[i]));
                    strKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = strKey;
                }
                else
                {
                    this.anIndex.Add((int)i, strKey);
                }
            }
            // Rows start at the third line, and each non-blank line creates a fresh
            // StrucCTblRobot. Error messages print j + 1, the 1-based line in the data.
            for (uint j = 2; j < this.oVecLines.Count; j++)
            {
                if (string.IsNullOrEmpty(this.oVecLines[(int)j].Trim()))
                    continue;
                string[] strs = this.oVecLines[(int)j].Split(new char[] { '\t' });
                StrucCTblRobot item = new StrucCTblRobot();
                int iCol = 0;
                // Cells map to fields by position. Missing trailing cells leave their fields at 0
                // from the constructor and are not marked empty, so a save writes "0" there.
                for (int size = strs.Length; iCol < size; iCol++)
                {
                    string str = strs[iCol];
                    // A cell past the last header column has no name, so it is skipped here and
                    // lost on save.
                    if (iCol > (this.anIndex.Count - 1))
                    {
                        continue;
                    }
                    string strKey = this.anIndex[iCol];
                    List<int> arlInfo;
                    switch (strKey)
                    {
                        case "RobotId":
                            // Every numeric column is handled the same way. A non-empty cell goes
                            // through int.TryParse, which leaves 0 on failure, and the failure is
                            // logged with the field name. An empty cell gives 0 and its column
                            // goes into spaceList. For example, the cells "7", "x", "" give 7,
                            // then 0 with an error, then 0 saved back as an empty cell.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nRobotId))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nRobotId" });
                                    }
                                }
                                break;
                            }
                            item.m_nRobotId = 0;
                            // The first blank cell of a row creates that row's list under the row
                            // object, and later blank cells in the same row are added to it.
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "AttrMin":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nAttrMin))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nAttrMin" });
                                    }
                                }
                                break;
                            }
                            item.m_nAttrMin = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "AttrMax":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nAttrMax))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nAttrMax" });
                                    }
                                }
                                break;
                            }
                            item.m_nAttrMax = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "Level":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nLevel" });
                                    }
                                }
                                break;
                            }
                            item.m_nLevel = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "Jungong":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nJungong))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nJungong" });
                                    }
                                }
                                break;
                            }
                            item.m_nJungong = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "Section":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nSection))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nSection" });
                                    }
                                }
                                break;
                            }
                            item.m_nSection = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "Vip":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nVip))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nVip" });
                                    }
                                }
                                break;
                            }
                            item.m_nVip = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        case "BuddyCount":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out item.m_nBuddyCount))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", new object[] { m_strFile, (j + 1), "nBuddyCount" });
                                    }
                                }
                                break;
                            }
                            item.m_nBuddyCount = 0;
                            if (!this.spaceList.TryGetValue(item, out arlInfo))
                            {
                                arlInfo = new List<int>();
                                arlInfo.Add(iCol);
                                this.spaceList.Add(item, arlInfo);
                                break;
                            }
                            arlInfo.Add(iCol);
                            break;

                        // The row's full cell array is stored under the row object. Several
                        // unknown columns in one row all store the same array, and the save
                        // indexes it by column.
                        case "NODEFINE":
                            this.cellList[item] = strs;
                            break;
                    }
                }
                // A duplicate RobotId stops the load, and textBytes is cleared in that case too.
                if (!this._AddItem(item.m_nRobotId, item))
                {
                    this.textBytes = null;
                    return false;
                }
            }
            // The line count includes the headers and any blank lines, and the column count is the
            // size of keyList.
            LSLog.Log(LSLogTag.LogTable, string.Format("Load File{0} ok, {1} lines, {2} cols", new object[] { m_strFile, this.oVecLines.Count, this.keyList.Count }));
            // Dropping the bytes after success makes another LoadFromFile fetch fresh data, unless
            // a new preload has filled textBytes first.
            this.textBytes = null;
            return true;
        }

        /// <summary>
        /// Requires a prior load. Writes the header lines unchanged, then the rows in dictionary
        /// order, tab-separated, with "\r\n" endings and UTF-16 encoding. A null or empty filePath
        /// skips the save.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            this.sb = new StringBuilder();
            // Header lines are copied as read and ended by AppendLine, which uses
            // Environment.NewLine, unlike the "\r\n" written after each data row.
            this.sb.Append(this.oVecLines[0]);
            this.sb.AppendLine();
            this.sb.Append(this.oVecLines[1]);
            this.sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblRobot> pair in this.m_hTblRobot)
            {
                StrucCTblRobot item = pair.Value;
                // bEmpty says whether the row had blank cells. Those columns are written empty, so
                // the saved file loads back with the same zeros and blanks.
                bool bEmpty = this.spaceList.TryGetValue(item, out var arlInfo);
                int i = 0;
                // The width comes from the header, so every saved row has the same number of cells
                // whatever its original length.
                int count = this.anIndex.Count;
                while (i < count)
                {
                    if (bEmpty && arlInfo.Contains(i))
                    {
                        this.sb.Append("");
                    }
                    else
                    {
                        switch (this.anIndex[i])
                        {
                            case "RobotId":
                                this.sb.Append(item.m_nRobotId.ToString());
                                break;

                            case "AttrMin":
                                this.sb.Append(item.m_nAttrMin.ToString());
                                break;

                            case "AttrMax":
                                this.sb.Append(item.m_nAttrMax.ToString());
                                break;

                            case "Level":
                                this.sb.Append(item.m_nLevel.ToString());
                                break;

                            case "Jungong":
                                this.sb.Append(item.m_nJungong.ToString());
                                break;

                            case "Section":
                                this.sb.Append(item.m_nSection.ToString());
                                break;

                            case "Vip":
                                this.sb.Append(item.m_nVip.ToString());
                                break;

                            case "BuddyCount":
                                this.sb.Append(item.m_nBuddyCount.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns copy the original cell at this index. A row with
                                // no stored cells, or one shorter than this column, writes nothing
                                // here.
                                if (this.cellList.TryGetValue(item, out cells) && i < cells.Length) this.sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells, and "\r\n" goes after the last one.
                    if (i < (this.anIndex.Count - 1))
                    {
                        this.sb.Append("\t");
                    }
                    else
                    {
                        this.sb.Append("\r\n");
                    }
                    i++;
                }
            }
            // An existing read-only file would block the overwrite, so its attributes are reset
            // first.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the file rather than appending, and Encoding.Unicode makes the writer
            // emit UTF-16 with a byte order mark.
            StreamWriter writer = new StreamWriter(this.filePath, false, Encoding.Unicode);
            writer.Write(this.sb);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Looks up a row by RobotId and returns null instead of throwing when the id is absent.
        /// </summary>
        public StrucCTblRobot Get(int nRobotId)
        {
            if (this.m_hTblRobot.ContainsKey(nRobotId))
            {
                return this.m_hTblRobot[nRobotId];
            }
            return null;
        }

        /// <summary>
        /// Rejects a RobotId already in the table, logs it and returns false so LoadFromFile stops.
        /// The id is printed cast to uint, so -5 shows as 4294967291.
        /// </summary>
        public bool _AddItem(int nRobotId, StrucCTblRobot poItem)
        {
            if (this.Get(nRobotId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nRobotId {1} repeat", m_strFile, (uint)nRobotId), new object[0]);
                return false;
            }
            this.m_hTblRobot.Add(nRobotId, poItem);
            return true;
        }
    }
}
