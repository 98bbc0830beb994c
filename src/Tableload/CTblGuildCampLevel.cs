/*
 * Defines the row type of the guild camp level table, which has a fixed binary layout, and a
 * loader that reads the table's tab-separated text into rows keyed by the Level column and can
 * write it back. The loader reads optional preloaded bytes or the file from disk, and maps each
 * header position to a column name or NODEFINE. It records, for each row, its empty cells and the
 * raw cells of unknown columns. SaveToFile rebuilds each row from those records. A repeated Level
 * ends the load with false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload {
    /// <summary>
    /// Row type with four integer columns, all 0 until set. The Serializable attribute marks it for
    /// .NET runtime serialization, which is separate from the Serialize and Deserialize methods
    /// below.
    /// </summary>
    [Serializable()]
    public class StrucCTblGuildCampLevel {
        public int m_nLevel;
        public int m_nNeedGold;
        public int m_nGuildLevel;
        public int m_nPercent;
        /// <summary>
        /// Fields that a short row does not reach keep these zeros after parsing, and are saved as
        /// 0 rather than blank, because they are not recorded in spaceList.
        /// </summary>
        public StrucCTblGuildCampLevel() {
            m_nLevel = 0;
            m_nNeedGold = 0;
            m_nGuildLevel = 0;
            m_nPercent = 0;
        }

        /// <summary>
        /// Reads four 32-bit little-endian integers, 16 bytes in all, in the order Level, NeedGold,
        /// GuildLevel, Percent. It must mirror Serialize exactly, since the stream holds no field
        /// names or lengths. With fewer than 16 bytes left, BinaryReader throws
        /// EndOfStreamException.
        /// </summary>
        public void Deserialize(BinaryReader br) {
            m_nLevel = br.ReadInt32();
            m_nNeedGold = br.ReadInt32();
            m_nGuildLevel = br.ReadInt32();
            m_nPercent = br.ReadInt32();
        }

        /// <summary>
        /// Writes the same four integers in the same order, so a row written here comes back
        /// unchanged through Deserialize. Reordering fields in one method needs the same change in
        /// the other.
        /// </summary>
        public void Serialize(BinaryWriter bw) {
            bw.Write(m_nLevel);
            bw.Write(m_nNeedGold);
            bw.Write(m_nGuildLevel);
            bw.Write(m_nPercent);
        }
    }

    public class CTblGuildCampLevel {
        /// <summary>
        /// Asset key. Its first 9 characters, "gamedata/", are dropped to form the disk path, so
        /// with an empty path the file is tbdata/table/guildcamplevel.txt.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildcamplevel";

        /// <summary>
        /// Rows keyed by Level. Each Level appears once, and an empty or unparsable Level cell
        /// gives key 0.
        /// </summary>
        public Dictionary<int, StrucCTblGuildCampLevel> m_hTblGuildCampLevel = new Dictionary<int, StrucCTblGuildCampLevel>();

        /// <summary>
        /// Maps a header position to a column name, or to NODEFINE for a name outside keyList. It
        /// sets how many cells each saved row has.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Positions of empty cells for each row object, so the save writes them blank instead of
        /// 0. The row type has no Equals override, so a lookup matches only the same instance.
        /// </summary>
        Dictionary<StrucCTblGuildCampLevel, List<int>> spaceList = new Dictionary<StrucCTblGuildCampLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblGuildCampLevel, string[]> cellList = new Dictionary<StrucCTblGuildCampLevel, string[]>();
        /// <summary>
        /// Known column names. A header name outside this list becomes NODEFINE; a header count
        /// other than these four is only logged.
        /// </summary>
        public List<string> keyList = new List<string> { "Level", "NeedGold", "GuildLevel", "Percent"};

        /// <summary>
        /// Set only when LoadFromFile reads from disk. While it is null or empty, SaveToFile writes
        /// nothing.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;

        /// <summary>
        /// Bytes from PreLoadFileBundle, used by one LoadFromFile call and then set to null.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Fetches the bytes asynchronously for the next load. If LoadFromFile runs before the
        /// callback, it reads from disk instead.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes can be had or a Level repeats, and true otherwise. The data
        /// is cleared first, so a failed load leaves an empty or partial table. Bad cells and
        /// header mismatches are only logged.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land") {
            // Clear datas first
            m_hTblGuildCampLevel.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // With path "out/", "gamedata/tbdata/table/guildcamplevel" loses its first 9
                // characters and becomes "out/tbdata/table/guildcamplevel.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null) {
                // Asset not found
                return false;
            }

            Stream stream = new MemoryStream(textBytes);
            StreamReader strRead = new StreamReader(stream);

            // At least two lines are needed, since the column names come from oVecLines[1].
            string strLine = strRead.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null) {
                strLine = strRead.ReadLine();
                // Report the empty line
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }

            strRead.Close();

            // First check the index define
            string[] anIndexItem = oVecLines[1].Split('\t');
            // A mismatch is only logged; each cell is read by the header map below.
            if (anIndexItem.Length != keyList.Count)
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));

            for (uint i = 0; i < anIndexItem.Length; ++i) {
                string key = anIndexItem[i];
                if (!keyList.Contains(key)) {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, anIndexItem[i]));
                    key = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i)) {
                    anIndex[(int)i] = key;
                }
                else {
                    anIndex.Add((int)i, key);
                }
            }


            // Data starts at index 2, blank lines are skipped, and i + 1 is the 1-based row number
            // reported in errors.
            for (uint i = 2; i < oVecLines.Count; ++i) {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] anVal = oVecLines[(int)i].Split('\t');
                StrucCTblGuildCampLevel data = new StrucCTblGuildCampLevel();
                int j = 0;
                int c = anVal.Length;
                while (j < c) {
                    string strVal = anVal[j];
                    // With a 4-column header, a fifth cell, at j = 4, is ignored.
                    if (j > anIndex.Count - 1) //Index is more than Define in Tbl   (列数超定义）
                    {
                        j++;
                        continue;
                    }

                    switch (anIndex[j]) {
                        case "Level":
                            // A non-empty cell is parsed, and a bad value is logged and left as 0.
                            // An empty cell gives 0 and its position is recorded, so the save
                            // writes it blank. The other three columns repeat this pattern.
                            if (strVal.Length > 0) {
                                if (!int.TryParse(strVal, out data.m_nLevel)) {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else {
                                data.m_nLevel = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without)) {
                                    without.Add(j);
                                }
                                else {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "NeedGold":
                            if (strVal.Length > 0) {
                                if (!int.TryParse(strVal, out data.m_nNeedGold)) {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedGold");
                                }
                            }
                            else {
                                data.m_nNeedGold = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without)) {
                                    without.Add(j);
                                }
                                else {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "GuildLevel":
                            if (strVal.Length > 0) {
                                if (!int.TryParse(strVal, out data.m_nGuildLevel)) {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildLevel");
                                }
                            }
                            else {
                                data.m_nGuildLevel = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without)) {
                                    without.Add(j);
                                }
                                else {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        case "Percent":
                            if (strVal.Length > 0) {
                                if (!int.TryParse(strVal, out data.m_nPercent)) {
                                    if (!string.IsNullOrEmpty(strVal))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPercent");
                                }
                            }
                            else {
                                data.m_nPercent = 0;
                                List<int> without;
                                if (spaceList.TryGetValue(data, out without)) {
                                    without.Add(j);
                                }
                                else {
                                    without = new List<int>();
                                    without.Add(j);
                                    spaceList.Add(data, without);
                                }
                            }
                            break;

                        default:  //NODEFINE is NODEFINE
                            // Keeps the whole split row so the save can copy every NODEFINE cell
                            // by its position.
                            cellList[data] = anVal;
                            break;
                    }

                    j++;
                }

                // A repeated Level stops the load here. Later rows are not parsed, and the rows
                // already added stay in the dictionary.
                if (!_AddItem(data.m_nLevel, data)) {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The cache is cleared here and on a failed row above.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Needs an earlier disk load in this instance. It copies oVecLines[0] and oVecLines[1],
        /// then writes each row as anIndex.Count tab-separated cells ending in \r\n, taking blanks
        /// from spaceList and unknown cells from cellList. The file is replaced and written in
        /// UTF-16.
        /// </summary>
        public void SaveToFile() {
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblGuildCampLevel> pair in m_hTblGuildCampLevel) {
                StrucCTblGuildCampLevel data = pair.Value;
                List<int> without;
                bool bFind = spaceList.TryGetValue(data, out without);
                int j = 0, c = anIndex.Count;
                while (j < c) {
                    // Recorded empty positions are written blank instead of the 0 held in the
                    // field.
                    if (bFind && without.Contains(j)) {
                        sb.Append("");
                    }
                    else {
                        switch (anIndex[j]) {
                            case "Level":
                                sb.Append(data.m_nLevel.ToString());
                                break;
                            case "NeedGold":
                                sb.Append(data.m_nNeedGold.ToString());
                                break;
                            case "GuildLevel":
                                sb.Append(data.m_nGuildLevel.ToString());
                                break;
                            case "Percent":
                                sb.Append(data.m_nPercent.ToString());
                                break;
                            default:  //NODEFINE is NODEFINE
                                string[] cells;
                                // An unknown column is written empty when its row has no stored
                                // array or the array is too short.
                                if (cellList.TryGetValue(data, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    // A row with Level 1, NeedGold 500, GuildLevel 2 and Percent 10 is written as
                    // 1, 500, 2 and 10 separated by tabs, followed by \r\n.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                    j++;
                }
            }

            // Clearing attributes is skipped if filePath does not exist. The file is overwritten in UTF-16.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // False means overwrite rather than append. A reader that detects the byte order mark
            // loads the text back.
            var content = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            content.Write(sb);
            content.Close();
            content.Dispose();
        }

        /// <summary>
        /// Null means no row has that Level; _AddItem relies on this.
        /// </summary>
        public StrucCTblGuildCampLevel Get(int nLevel) {
            if (m_hTblGuildCampLevel.ContainsKey(nLevel))
                return (m_hTblGuildCampLevel[nLevel]);
            return null;
        }

        /// <summary>
        /// Refuses a Level that is already present and keeps the first row; LoadFromFile then
        /// returns false.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblGuildCampLevel poItem) {
            if (Get(nLevel) != null) {
                // The key is shown as uint, so -1 prints as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)(nLevel)));
                return false;
            }
            m_hTblGuildCampLevel.Add(nLevel, poItem);
            return true;
        }

    }
}
