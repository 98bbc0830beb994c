/*
 * Loads the robot player table from tab-separated text into a dictionary keyed by RobotId, and can
 * write it back to disk. PreLoadFileBundle may store bytes first. LoadFromFile then maps each
 * header position to a column name in anIndex and builds one StrucCTblRobotPlayer per data row,
 * noting blank integer cells in spaceList and the cells of rows with unknown columns in cellList.
 * SaveToFile rebuilds every row from the two stored header lines, anIndex and those side maps, so
 * it needs an earlier LoadFromFile that read from disk. The record class also has a binary form,
 * and Deserialize and Serialize share its field order.
 */
using Tableload;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LitJson;
using System.Xml.Serialization;

namespace Tableload
{
    /// <summary>
    /// One robot player row; field order here matches the keyList column names of CTblRobotPlayer.
    /// </summary>
    [Serializable]
    public class StrucCTblRobotPlayer
    {
        /// <summary>
        /// Key of the record in CTblRobotPlayer. A blank RobotId cell loads as 0, so a second row
        /// with a blank id fails as a repeat of 0.
        /// </summary>
        public int m_nRobotId;
        public string m_strDesc;
        /// <summary>
        /// String fields hold the raw cell text; this file does no further parsing of them.
        /// </summary>
        public string m_strLevel;
        public string m_strBuddyList;
        public int m_nBuddyCount;
        public string m_strBreakThrough;
        public string m_strRouseLevel;
        public string m_strStar;
        public string m_strVip;
        public string m_strGrade;
        public string m_strAttrRange;
        /// <summary>
        /// Integer fields are 0 when their cell is blank or fails to parse.
        /// </summary>
        public int m_nGrowUpPercent;
        public int m_nGrowUpMaxDay;
        public int m_nGrowUpLevel;
        public int m_nGrowUpLevelMax;
        public int m_nAttrMin;
        public int m_nAttrMax;
        /// <summary>
        /// A row that lacks a column keeps these defaults. Strings start empty rather than null, so
        /// the ToString calls in SaveToFile always have a value.
        /// </summary>
        public StrucCTblRobotPlayer()
        {
            m_nRobotId = 0;
            m_strDesc = "";
            m_strLevel = "";
            m_strBuddyList = "";
            m_nBuddyCount = 0;
            m_strBreakThrough = "";
            m_strRouseLevel = "";
            m_strStar = "";
            m_strVip = "";
            m_strGrade = "";
            m_strAttrRange = "";
            m_nGrowUpPercent = 0;
            m_nGrowUpMaxDay = 0;
            m_nGrowUpLevel = 0;
            m_nGrowUpLevelMax = 0;
            m_nAttrMin = 0;
            m_nAttrMax = 0;
        }

        /// <summary>
        /// Function
        /// Read
        /// </summary>
        /// <param name="br">
        /// Binary Read
        /// </param>
        public void Deserialize(System.IO.BinaryReader br)
        {
            // Reads fields in exactly the order Serialize writes them, with ints as 4-byte
            // BinaryReader values and strings through GameData.DataUtil. Adding or moving a field
            // means changing both methods the same way, or every later field is misread.
            m_nRobotId = br.ReadInt32();
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strLevel = GameData.DataUtil.ReadString(br);
            m_strBuddyList = GameData.DataUtil.ReadString(br);
            m_nBuddyCount = br.ReadInt32();
            m_strBreakThrough = GameData.DataUtil.ReadString(br);
            m_strRouseLevel = GameData.DataUtil.ReadString(br);
            m_strStar = GameData.DataUtil.ReadString(br);
            m_strVip = GameData.DataUtil.ReadString(br);
            m_strGrade = GameData.DataUtil.ReadString(br);
            m_strAttrRange = GameData.DataUtil.ReadString(br);
            m_nGrowUpPercent = br.ReadInt32();
            m_nGrowUpMaxDay = br.ReadInt32();
            m_nGrowUpLevel = br.ReadInt32();
            m_nGrowUpLevelMax = br.ReadInt32();
            m_nAttrMin = br.ReadInt32();
            m_nAttrMax = br.ReadInt32();
        }

        /// <summary>
        /// Function
        /// Write
        /// </summary>
        /// <param name="bw">
        /// Binary Write
        /// </param>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            // Mirror of Deserialize; the write order here is the binary layout that Deserialize
            // expects.
            bw.Write(m_nRobotId);
            GameData.DataUtil.Write(bw, m_strDesc);
            GameData.DataUtil.Write(bw, m_strLevel);
            GameData.DataUtil.Write(bw, m_strBuddyList);
            bw.Write(m_nBuddyCount);
            GameData.DataUtil.Write(bw, m_strBreakThrough);
            GameData.DataUtil.Write(bw, m_strRouseLevel);
            GameData.DataUtil.Write(bw, m_strStar);
            GameData.DataUtil.Write(bw, m_strVip);
            GameData.DataUtil.Write(bw, m_strGrade);
            GameData.DataUtil.Write(bw, m_strAttrRange);
            bw.Write(m_nGrowUpPercent);
            bw.Write(m_nGrowUpMaxDay);
            bw.Write(m_nGrowUpLevel);
            bw.Write(m_nGrowUpLevelMax);
            bw.Write(m_nAttrMin);
            bw.Write(m_nAttrMax);
        }
    };

    /// <summary>
    /// Table of robot player settings keyed by RobotId, loaded from a tab-separated file with a
    /// pass-through first line and a column-name second line.
    /// </summary>
    public class CTblRobotPlayer
    {
        /// <summary>
        /// Filled only through _AddItem during LoadFromFile, and read through Get or directly.
        /// </summary>
        public Dictionary<int, StrucCTblRobotPlayer> m_hTblRobotPlayer = new Dictionary<int, StrucCTblRobotPlayer>();
        /// <summary>
        /// Maps a header column index to its name in keyList, or to "NODEFINE". Both the load
        /// switch and the save loop are driven by it, so it fixes the column order of the saved
        /// file.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by record instance; holds the indexes of blank integer cells in one row so they
        /// are saved blank rather than as 0.
        /// </summary>
        Dictionary<StrucCTblRobotPlayer, List<int>> spaceList = new Dictionary<StrucCTblRobotPlayer, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblRobotPlayer, string[]> cellList = new Dictionary<StrucCTblRobotPlayer, string[]>();
        /// <summary>
        /// Set only when LoadFromFile reads the table itself. SaveToFile returns at once while it
        /// is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Known column names. A header name not in this list is treated as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() {"RobotId","Desc","Level","BuddyList","BuddyCount","BreakThrough","RouseLevel","Star","Vip","Grade","AttrRange","GrowUpPercent","GrowUpMaxDay","GrowUpLevel","GrowUpLevelMax","AttrMin","AttrMax" };
        /// <summary>
        /// Holds no "$area$" token, so the Replace calls below leave it as is whatever area is
        /// passed.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/robot_player";
        /// <summary>
        /// Keeps every line read, including blank ones and the two header lines, so SaveToFile can
        /// copy the headers back verbatim.
        /// </summary>
        private List<string> oVecLines;//每行字符串
        /// <summary>
        /// Public; after SaveToFile it still holds the full text that was written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Either bytes preloaded by PreLoadFileBundle or bytes read in LoadFromFile. LoadFromFile
        /// sets it back to null before returning, except on a missing file.
        /// </summary>
        private byte[] textBytes;

        /**
        * @brief 预加载bundle
        */
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // fileName is a local. The callback below is passed m_strFile, not this value.
            string fileName = m_strFile.Replace("$area$", area);
            // Preloaded bytes are used by the next LoadFromFile instead of a file read, which also
            // leaves filePath unchanged.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                // Runs when the async load finishes. If LoadFromFile runs before that, it reads
                // from file, and these bytes then wait for the following load.
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        //读取表格文件
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // anIndex is cleared here, so a narrower header than the previous load leaves no
            // stale column entries.
            m_hTblRobotPlayer.Clear();
            anIndex.Clear();

            // Both side maps use record instances from the previous load as keys, so they are
            // emptied along with the table.
            spaceList.Clear();
            cellList.Clear();

            // A new list each load, so header lines from an earlier file do not remain.
            oVecLines = new List<string>();

            //使用资源加载表格
            string fileName = m_strFile.Replace("$area$", area);
            // With preloaded bytes present the path argument is ignored.
            if (textBytes == null) {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) strips the first nine characters of the name, giving e.g.
                // "tbdata/table/robot_player.txt" under path.
                filePath = path + fileName.Substring(9) + ".txt";
            }
            // Reached when the file read also returns null; the table stays empty.
            if (this.textBytes == null) {
                return false;
            }

            Stream s = new MemoryStream(textBytes);
            // StreamReader(Stream) decodes as UTF-8 but detects a byte-order mark, so the UTF-16
            // text written by SaveToFile loads back correctly.
            StreamReader reader = new StreamReader(s);
            string sLine = reader.ReadLine();
            // Stored even if null, so an empty file fails when the header line is read.
            oVecLines.Add(sLine);
            // The loop ends at the first null ReadLine. Each non-null line is stored, so the row
            // number logged is the 1-based file line; with three lines stored, a blank fourth line
            // logs row 4.
            while (sLine != null)
            {
                sLine = reader.ReadLine();
                // Blank lines are logged and kept, but skipped as records.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            // Closing the reader also closes the MemoryStream; the data is now only in oVecLines.
            reader.Close();

            // Column names come from line 1; line 0 is only echoed back on save.
            string[] strIndexList = oVecLines[1].Split(new Char[] { '\t' });
            // A column count mismatch is only logged; loading continues by name, so reordered
            // columns still map correctly.
            if (strIndexList.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Runs once per header name, so anIndex ends with exactly strIndexList.Length entries;
            // an 18-name header gives keys 0 to 17.
            for (uint i = 0; i < strIndexList.Length; ++i)
            {
                string str = strIndexList[i];
                // Columns not in keyList are read as "NODEFINE"; their cells are written back on save.
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strIndexList[i]));
                    // Several unknown columns all get the same name, each at its own index.
                    str = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }

            // Data begins at the third line; i + 1 in the log messages is the 1-based file line.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Trim makes a line of only spaces or tabs count as blank, in line with the
                // empty-row log in the read loop.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty entries, so two adjacent tabs give an empty cell at the
                // correct column index. A 3-cell row under a 17-column header fills columns 0 to 2
                // and leaves the rest at constructor defaults.
                string[] strList = oVecLines[(int)i].Split(new Char[] { '\t' });
                // A new instance for each row also acts as the key into spaceList and cellList.
                // The class does not override Equals or GetHashCode, so lookups match by
                // reference.
                StrucCTblRobotPlayer vRecord = new StrucCTblRobotPlayer();
                for (int j = 0, count = strList.Length; j < count; ++j)
                {
                    string str = strList[j];
                    // Extra cells past the header width are dropped.
                    if (j > anIndex.Count - 1) continue;
                    // Matching on the column name instead of the position means a reordered header
                    // still fills the right fields.
                    switch (anIndex[j])
                    {
                        case "RobotId":
                            // Each integer column follows the same rule: blank becomes 0 and is
                            // recorded in spaceList, unparsable text becomes 0 with an error log,
                            // and the row is kept either way.
                            if (str.Length > 0)
                            {
                                // When parsing fails, TryParse leaves 0 in the field.
                                if (!Int32.TryParse(str, out vRecord.m_nRobotId))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRobotId");
                                }
                            }
                            else
                            {
                                // The list records column j so that SaveToFile writes an empty
                                // cell there. For example, a blank BuddyCount at column 4 and a
                                // blank AttrMax at column 16 give this row the list [4, 16].
                                vRecord.m_nRobotId = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        // Every string column takes the cell text as is, including an empty
                        // string.
                        case "Desc":
                            // Header width always exceeds j here because of the check above, so
                            // string cells are always copied as is.
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strDesc = str;
                            }
                            break;
                        case "Level":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strLevel = str;
                            }
                            break;
                        case "BuddyList":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strBuddyList = str;
                            }
                            break;
                        case "BuddyCount":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nBuddyCount))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuddyCount");
                                }
                            }
                            else
                            {
                                vRecord.m_nBuddyCount = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "BreakThrough":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strBreakThrough = str;
                            }
                            break;
                        case "RouseLevel":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strRouseLevel = str;
                            }
                            break;
                        case "Star":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strStar = str;
                            }
                            break;
                        case "Vip":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strVip = str;
                            }
                            break;
                        case "Grade":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strGrade = str;
                            }
                            break;
                        case "AttrRange":
                            if (strIndexList.Length > j)
                            {
                                vRecord.m_strAttrRange = str;
                            }
                            break;
                        case "GrowUpPercent":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nGrowUpPercent))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGrowUpPercent");
                                }
                            }
                            else
                            {
                                vRecord.m_nGrowUpPercent = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "GrowUpMaxDay":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nGrowUpMaxDay))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGrowUpMaxDay");
                                }
                            }
                            else
                            {
                                vRecord.m_nGrowUpMaxDay = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "GrowUpLevel":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nGrowUpLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGrowUpLevel");
                                }
                            }
                            else
                            {
                                vRecord.m_nGrowUpLevel = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "GrowUpLevelMax":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nGrowUpLevelMax))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGrowUpLevelMax");
                                }
                            }
                            else
                            {
                                vRecord.m_nGrowUpLevelMax = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "AttrMin":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nAttrMin))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttrMin");
                                }
                            }
                            else
                            {
                                vRecord.m_nAttrMin = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        case "AttrMax":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out vRecord.m_nAttrMax))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttrMax");
                                }
                            }
                            else
                            {
                                vRecord.m_nAttrMax = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(vRecord, out list))
                                {
                                    list.Add(j);
                                }
                                else
                                {
                                    list = new List<int>();
                                    list.Add(j);
                                    spaceList.Add(vRecord, list);
                                }
                            }
                            break;
                        // An unknown column has no field, so the whole split row is kept. With
                        // several NODEFINE columns the same array is stored each time.
                        case "NODEFINE":
                            cellList[vRecord] = strList;
                            break;
                        default:
                            break;
                    }
                }

                // A repeated RobotId stops the load with false, leaving earlier rows in the table
                // and clearing the bytes buffer.
                if (!_AddItem(vRecord.m_nRobotId, vRecord))
                {
                    textBytes = null;
                    return false;
                }
            }

            // Reports keyList.Count instead of the header width. The line count includes both
            // header lines and any blank lines, so 2 header lines plus 10 rows log 12.
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the buffer forces the next load to read from file again.
            textBytes = null;
            return true;
        }

        //保存表格文件
        public void SaveToFile()
        {
            // Saving needs the path set by a direct file load; otherwise it does nothing.
            if (string.IsNullOrEmpty(filePath))
                return;
            // A new builder each save, so text from an earlier save is not carried over.
            sb = new System.Text.StringBuilder();
            // Header lines are copied verbatim from the last load, including names this class does
            // not know.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Row order follows the dictionary, not the original file order.
            foreach (var kv in m_hTblRobotPlayer)
            {
                // Records come from the current dictionary, so records added or changed in memory
                // after loading are saved too.
                StrucCTblRobotPlayer vRecord = kv.Value;

                List<int> list;
                // When a row has no blank integer cells, list stays null; the && below keeps
                // Contains from being called on it.
                bool isSpace = spaceList.TryGetValue(vRecord, out list);
                // Iterating over anIndex instead of keyList writes exactly as many cells as the
                // header has, in header order, so unknown and reordered columns keep their places.
                for (int i = 0, count = anIndex.Count; i < count; ++i)
                {
                    // Cells that were blank in the source are written blank even though the record
                    // holds 0.
                    if (isSpace && list.Contains(i))
                    {
                        // Appending "" adds nothing; the tab written after it is what marks the
                        // empty cell.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "RobotId":
                                // Integers are written with ToString, so a cell that failed to
                                // parse on load is written back as 0, not as its original text.
                                sb.Append(vRecord.m_nRobotId.ToString());
                                break;
                            case "Desc":
                                sb.Append(vRecord.m_strDesc.ToString());
                                break;
                            case "Level":
                                sb.Append(vRecord.m_strLevel.ToString());
                                break;
                            case "BuddyList":
                                sb.Append(vRecord.m_strBuddyList.ToString());
                                break;
                            case "BuddyCount":
                                sb.Append(vRecord.m_nBuddyCount.ToString());
                                break;
                            case "BreakThrough":
                                sb.Append(vRecord.m_strBreakThrough.ToString());
                                break;
                            case "RouseLevel":
                                sb.Append(vRecord.m_strRouseLevel.ToString());
                                break;
                            case "Star":
                                sb.Append(vRecord.m_strStar.ToString());
                                break;
                            case "Vip":
                                sb.Append(vRecord.m_strVip.ToString());
                                break;
                            case "Grade":
                                sb.Append(vRecord.m_strGrade.ToString());
                                break;
                            case "AttrRange":
                                sb.Append(vRecord.m_strAttrRange.ToString());
                                break;
                            case "GrowUpPercent":
                                sb.Append(vRecord.m_nGrowUpPercent.ToString());
                                break;
                            case "GrowUpMaxDay":
                                sb.Append(vRecord.m_nGrowUpMaxDay.ToString());
                                break;
                            case "GrowUpLevel":
                                sb.Append(vRecord.m_nGrowUpLevel.ToString());
                                break;
                            case "GrowUpLevelMax":
                                sb.Append(vRecord.m_nGrowUpLevelMax.ToString());
                                break;
                            case "AttrMin":
                                sb.Append(vRecord.m_nAttrMin.ToString());
                                break;
                            case "AttrMax":
                                sb.Append(vRecord.m_nAttrMax.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the cell at the same column index from the stored row. A
                                // row shorter than the header writes nothing there, and a row
                                // without a stored array writes nothing.
                                if (cellList.TryGetValue(vRecord, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }


                    // Tabs between fields and CRLF after the last, regardless of the source's line
                    // endings.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only so the rewrite can succeed; skipped if the file is absent.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Output is UTF-16 with a byte-order mark, overwriting the file.
            StreamWriter outstream = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            // Writes the whole built text in one call; the header lines end with AppendLine's
            // newline, and data rows end with CRLF.
            outstream.Write(sb);
            outstream.Close();
            outstream.Dispose();
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing; _AddItem uses this to detect a
        /// repeat.
        /// </summary>
        public StrucCTblRobotPlayer Get(int nRobotId)
        {
            if (m_hTblRobotPlayer.ContainsKey(nRobotId))
                return m_hTblRobotPlayer[nRobotId];
            else
                return null;
        }

        /// <summary>
        /// Rejects a repeated RobotId with a log and false so the load halts; the id is logged as
        /// unsigned.
        /// </summary>
        public bool _AddItem(int nRobotId, StrucCTblRobotPlayer poItem)
        {
            // Because the check goes through Get, any id already in the table is refused,
            // including 0 from an earlier blank cell.
            if (Get(nRobotId) != null)
            {
                // For example, a RobotId of -1 appears in the message as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nRobotId {1} repeat", m_strFile, (uint)nRobotId));
                return false;
            }

            // Add would throw on an existing key, and the Get check above prevents that case.
            m_hTblRobotPlayer.Add(nRobotId, poItem);
            return true;
        }
    };



}
