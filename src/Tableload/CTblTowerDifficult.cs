/*
 * Loads a tab-separated table into row objects keyed by tower_id, and can write it back in the
 * same column layout. PreLoadFileBundle may fetch the bytes ahead of time. LoadFromFile uses those
 * bytes once, or else reads the text file itself; it takes column names from the second line and
 * builds one row from each later non-blank line. The load also fills anIndex, spaceList and
 * cellList beside the rows, and SaveToFile reads all of them, so a save reflects the latest load.
 * _AddItem refuses a repeated tower_id, and the load then ends with false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Holds one loaded table and its load-time bookkeeping. Every load clears the previous
    /// contents first, so one instance serves one table at a time.
    /// </summary>
    public class CTblTowerDifficult
    {
        /// <summary>
        /// The rows by tower_id. They are filled only through _AddItem, so no key appears twice. A
        /// row whose tower_id cell is blank or not a number goes in under key 0.
        /// </summary>
        public Dictionary<int, StrucCTblTowerDifficult> m_hTblTowerDifficult = new Dictionary<int, StrucCTblTowerDifficult>();
        /// <summary>
        /// The text file path the save writes to, for example path +
        /// "tbdata/table/tower_LevelDifficult.txt", where path is the load argument. It is set only
        /// in the text-file branch of LoadFromFile, and the Clear calls at the start of a load do
        /// not reset it.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Maps a column position to a header name, or to "NODEFINE" for a header this code does
        /// not know. It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Every line read from the loaded text, blank ones included. Index 0 is the first line,
        /// index 1 is the header and data starts at index 2; SaveToFile copies the first two back
        /// unchanged.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// For each row object, the cell positions of its int columns that were blank on load.
        /// SaveToFile writes those positions back as blanks rather than as the 0 stored in the
        /// field.
        /// </summary>
        private Dictionary<StrucCTblTowerDifficult, List<int>> spaceList = new Dictionary<StrucCTblTowerDifficult, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTowerDifficult, string[]> cellList = new Dictionary<StrucCTblTowerDifficult, string[]>();

        /// <summary>
        /// The table's resource path. It contains no "$area$", so the Replace calls leave it
        /// unchanged. Its first 9 characters, "gamedata/", are cut off when filePath is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/tower_LevelDifficult";

        /// <summary>
        /// The text that SaveToFile builds. It is replaced on each save and stays readable
        /// afterwards.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// The column headers this code can parse. A header outside this list is logged and its
        /// cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "tower_id",
            "monster_Attack",
            "monster_Defense",
            "monster_life",
            "monster_TwoLevel",
            "monster_TwoLevelLv",
            "monster_FiveAttack",
            "monster_FiveDefense",
            "monster_FiveDamageLv",
            "monster_FiveIgnoreLv",
            "boss_Attack",
            "boss_Defense",
            "boss_life",
            "boss_TwoLevel",
            "boss_TwoLevelLv",
            "boss_FiveAttack",
            "boss_FiveDefense",
            "boss_FiveDamageLv",
            "boss_FiveIgnoreLv",
        };

        /// <summary>
        /// Bytes fetched ahead of time by PreLoadFileBundle. LoadFromFile sets this back to null,
        /// also when it stops on a repeated tower_id, so the next load reads the file again.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle read and keeps the bytes for the next LoadFromFile.
        /// Nothing here parses rows, so the caller still has to call LoadFromFile once the callback
        /// has fired.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            // For the current m_strFile this yields the same string, whatever area is given.
            var af = m_strFile.Replace("$area$", area);
            // The lambda runs when the bundle read completes, which may be after this method has
            // returned.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(af, (bytes) =>
            {
                // If LoadFromFile runs before this assignment, it finds textBytes null and reads
                // the text file instead. These bytes then wait for the next load.
                textBytes = bytes;
                // The callback gets m_strFile, not the area-adjusted name af.
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds the table from preloaded bytes or from the text file, and returns true when
        /// every non-blank data line was added. It returns false when no bytes were found, or at
        /// the first repeated tower_id; the rows added before that line then stay in
        /// m_hTblTowerDifficult. The text needs at least two lines, because the header is read from
        /// the second.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing all four collections first keeps rows, column names, blank positions and
            // kept cells from an earlier load from mixing with this one.
            this.m_hTblTowerDifficult.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            this.oVecLines = new List<string>();
            var af = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority. In that case LoadTableTxt is not called and filePath
            // is not assigned, so filePath keeps whatever an earlier text load set.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, af);
                // With af = "gamedata/tbdata/table/tower_LevelDifficult", Substring(9) drops
                // "gamedata/" and the result is path + "tbdata/table/tower_LevelDifficult.txt".
                filePath = path + af.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            // The reader detects the encoding from a byte order mark and otherwise reads UTF-8.
            // Files written by SaveToFile in UTF-16 therefore load back through this same path.
            Stream oStream = new MemoryStream(textBytes);
            StreamReader oBuffer = new StreamReader(oStream);
            string strLine = oBuffer.ReadLine();

            // The first line is stored before the loop, which keeps it at index 0 ahead of the
            // header.
            this.oVecLines.Add(strLine);
            // Each pass reads the next line and then tests it, so the null that ReadLine returns
            // at the end of the stream is neither logged nor stored.
            while (strLine != null)
            {
                strLine = oBuffer.ReadLine();
                // The reported row is one-based and counts the line being read. A blank line is
                // still kept, but skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) this.oVecLines.Add(strLine);
            }

            // The whole text is now in oVecLines; the rest of the method works only from that
            // list.
            oBuffer.Close();

            // Splitting on tabs keeps empty entries. A trailing tab in the header gives an extra
            // empty name, which is not in keyList and becomes a NODEFINE column.
            String[] asKey = oVecLines[1].Split('\t');

            // This check only logs, and loading goes on with whatever columns the header has. For
            // example, a header with one extra unknown column has 20 names against the 19 known
            // ones.
            if (asKey.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // This rebuilds the position-to-header map from the current header, marking unknown
            // headers "NODEFINE" so their cells are kept on load and written back on
            // save.
            for (uint i = 0; i < asKey.Length; i++)
            {
                string index = asKey[i];
                // A known name maps to itself, and its position later selects the parse case. If
                // two positions carry the same known name, both feed the same field and the later
                // one wins.
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asKey[i]));
                    index = "NODEFINE";
                }

                // After this loop anIndex.Count equals asKey.Length, which the row loop and the
                // save loop use as the column count.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = index;
                }
                else
                {
                    anIndex.Add((int)i, index);
                }
            }

            // 记录数据
            for (uint i = 2; i < this.oVecLines.Count; i++)
            {
                // Whitespace-only lines were already logged while reading. They are skipped here,
                // so they produce no row and SaveToFile does not write them.
                if (string.IsNullOrEmpty(this.oVecLines[(int)i].Trim()))
                    continue;
                String[] asValue = this.oVecLines[(int)i].Split('\t');
                // A fresh row object for each line. Columns the line lacks keep whatever the
                // constructor set.
                StrucCTblTowerDifficult speStrucCTblTowerDifficult = new StrucCTblTowerDifficult();
                for (int index = 0; index < asValue.Length; index++)
                {
                    String strToken = asValue[index];
                    // Cells beyond the header's width are dropped. For example, under a 19-name
                    // header a 21-cell line loses its last two cells, and the save does not write
                    // them back.
                    if (index > anIndex.Count - 1)
                    {
                        continue;
                    }
                    // Every known int column follows one pattern. A number is stored as is. A
                    // non-number leaves the field at 0, because TryParse sets its out argument to
                    // 0 on failure, and is logged with the one-based file row i + 1. A blank cell
                    // sets 0 and records its position in spaceList.
                    switch (anIndex[index])
                    {
                        case "tower_id":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // For instance, cell "12a" on the third file line (i = 2) fails to
                                // parse, stores 0 and logs row 3, column ntower_id. It is not
                                // recorded as blank, so the save writes 0 there.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_ntower_id))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "ntower_id");
                                }
                            }
                            else
                            {
                                // A blank tower_id gives key 0, so two rows with a blank tower_id
                                // collide in _AddItem and the load stops at the second one.
                                speStrucCTblTowerDifficult.m_ntower_id = 0;
                                List<int> indexes;
                                // The first blank cell of a row creates its position list, keyed
                                // by this row object; later blank cells of the same row append to
                                // that list.
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_Attack":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_Attack))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_Attack");
                                }
                            }
                            else
                            {
                                // Worked case: the line "5\t\t120" gives tower_id 5, a blank
                                // monster_Attack stored as 0 with position 1 put in spaceList, and
                                // monster_Defense 120. Saved, it comes back as "5\t\t120".
                                speStrucCTblTowerDifficult.m_nmonster_Attack = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_Defense":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_Defense))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_Defense");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_Defense = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_life":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // Default integer parsing accepts surrounding white space and a
                                // leading sign, so " -3 " stores -3. The save then writes "-3",
                                // and the cell's text may differ from what was loaded.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_life))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_life");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_life = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_TwoLevel":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // A value outside the Int32 range, such as 99999999999, fails to
                                // parse like any other non-number: the field becomes 0 and an
                                // error is logged.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_TwoLevel))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_TwoLevel");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_TwoLevel = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_TwoLevelLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // The logged column name is the field name without its m_ prefix,
                                // not the header text, so "nmonster_TwoLevelLv" identifies this
                                // column in the log.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_TwoLevelLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_TwoLevelLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_TwoLevelLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_FiveAttack":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_FiveAttack))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_FiveAttack");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_FiveAttack = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_FiveDefense":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // A cell holding a decimal such as "1.5" also fails to parse,
                                // because the default integer parse accepts no fraction; the field
                                // becomes 0.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_FiveDefense))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_FiveDefense");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_FiveDefense = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_FiveDamageLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_FiveDamageLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_FiveDamageLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_FiveDamageLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "monster_FiveIgnoreLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nmonster_FiveIgnoreLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nmonster_FiveIgnoreLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nmonster_FiveIgnoreLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_Attack":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // The boss columns follow the same pattern as the monster columns;
                                // only the target field and the logged name differ.
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_Attack))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_Attack");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_Attack = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_Defense":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_Defense))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_Defense");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_Defense = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_life":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_life))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_life");
                                }
                            }
                            else
                            {
                                // A blank boss_life still yields a row. The field holds 0 in
                                // memory, while spaceList makes the save write the cell back
                                // blank.
                                speStrucCTblTowerDifficult.m_nboss_life = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_TwoLevel":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_TwoLevel))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_TwoLevel");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_TwoLevel = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_TwoLevelLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_TwoLevelLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_TwoLevelLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_TwoLevelLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_FiveAttack":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                // All blank positions of one row share one list. A row with blanks
                                // at positions 1 and 15, for example, ends with spaceList holding
                                // [1, 15].
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_FiveAttack))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_FiveAttack");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_FiveAttack = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_FiveDefense":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_FiveDefense))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_FiveDefense");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_FiveDefense = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_FiveDamageLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_FiveDamageLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_FiveDamageLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_FiveDamageLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        case "boss_FiveIgnoreLv":
                            // 读int的具体处理
                            if (strToken.Length > 0)
                            {
                                if (!Int32.TryParse(strToken, out speStrucCTblTowerDifficult.m_nboss_FiveIgnoreLv))
                                {
                                    if (!string.IsNullOrEmpty(strToken)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nboss_FiveIgnoreLv");
                                }
                            }
                            else
                            {
                                speStrucCTblTowerDifficult.m_nboss_FiveIgnoreLv = 0;
                                List<int> indexes;
                                if (this.spaceList.TryGetValue(speStrucCTblTowerDifficult, out indexes))
                                {
                                    indexes.Add(index);
                                }
                                else
                                {
                                    indexes = new List<int>();
                                    indexes.Add(index);
                                    this.spaceList.Add(speStrucCTblTowerDifficult, indexes);
                                }
                            }
                            break;
                        // Cells of columns with unknown headers are kept for the save.
                        case "NODEFINE":
                            // Every NODEFINE cell stores the row's whole cell array, so one entry
                            // per row is enough. SaveToFile picks the cell at each unknown
                            // position out of that array.
                            this.cellList[speStrucCTblTowerDifficult] = asValue;
                            break;
                    }
                }

                // The row is added only after all of its cells have been read, keyed by the
                // tower_id parsed from the line.
                if (!this._AddItem(speStrucCTblTowerDifficult.m_ntower_id, speStrucCTblTowerDifficult))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The column count in this log is keyList's size, not the number of header names.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, this.oVecLines.Count, this.keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the table back to the text file it was loaded from. The first two lines go out as
        /// read, then one line per row in the dictionary's enumeration order. Each cell is the
        /// stored value, or a blank for cells that were blank on load, or the kept cell for an
        /// unknown header.
        /// </summary>
        public void SaveToFile()
        {
            // filePath is only assigned when the text file was the source, so this skips writing
            // when it is null or empty.
            if (string.IsNullOrEmpty(filePath))
                return;

            // The first two lines are written from oVecLines, so they come out exactly as read
            // even if keyList has changed. AppendLine uses the platform newline, while row lines
            // end in "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Only rows present in m_hTblTowerDifficult are written. Rows added after the load are
            // written too, but they have no spaceList or cellList entry.
            foreach (var item in m_hTblTowerDifficult)
            {

                StrucCTblTowerDifficult struc = item.Value;
                List<int> spaceIndex;
                // The lookup uses the same row object that the load used as the key. A row with no
                // blank int cells has no entry, and all of its fields are then written.
                bool hasSpace = spaceList.TryGetValue(struc, out spaceIndex);

                // The column count follows the header that was loaded, not keyList. Unknown
                // columns keep their place with the cells kept from the load, which keeps the file's
                // layout.
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // 空格就跳过
                    if (hasSpace && spaceIndex.Contains(i))
                    {
                        // Appending nothing leaves the cell empty between its tabs, so a blank
                        // that was loaded as 0 goes back as blank.
                        sb.Append("");
                    }
                    else
                    {
                        // Each known name writes the field's current value, so edits made to a row
                        // object in the dictionary show up in the saved file.
                        switch (anIndex[i])
                        {
                            case "tower_id":
                                // int.ToString writes plain decimal digits; a tower_id of 0 from a
                                // blank cell is written only if its position was not recorded as
                                // blank.
                                sb.Append(struc.m_ntower_id.ToString());
                                break;
                            case "monster_Attack":
                                sb.Append(struc.m_nmonster_Attack.ToString());
                                break;
                            case "monster_Defense":
                                sb.Append(struc.m_nmonster_Defense.ToString());
                                break;
                            case "monster_life":
                                sb.Append(struc.m_nmonster_life.ToString());
                                break;
                            case "monster_TwoLevel":
                                sb.Append(struc.m_nmonster_TwoLevel.ToString());
                                break;
                            case "monster_TwoLevelLv":
                                sb.Append(struc.m_nmonster_TwoLevelLv.ToString());
                                break;
                            case "monster_FiveAttack":
                                sb.Append(struc.m_nmonster_FiveAttack.ToString());
                                break;
                            case "monster_FiveDefense":
                                sb.Append(struc.m_nmonster_FiveDefense.ToString());
                                break;
                            case "monster_FiveDamageLv":
                                sb.Append(struc.m_nmonster_FiveDamageLv.ToString());
                                break;
                            case "monster_FiveIgnoreLv":
                                sb.Append(struc.m_nmonster_FiveIgnoreLv.ToString());
                                break;
                            case "boss_Attack":
                                sb.Append(struc.m_nboss_Attack.ToString());
                                break;
                            case "boss_Defense":
                                sb.Append(struc.m_nboss_Defense.ToString());
                                break;
                            case "boss_life":
                                sb.Append(struc.m_nboss_life.ToString());
                                break;
                            case "boss_TwoLevel":
                                sb.Append(struc.m_nboss_TwoLevel.ToString());
                                break;
                            case "boss_TwoLevelLv":
                                sb.Append(struc.m_nboss_TwoLevelLv.ToString());
                                break;
                            case "boss_FiveAttack":
                                sb.Append(struc.m_nboss_FiveAttack.ToString());
                                break;
                            case "boss_FiveDefense":
                                sb.Append(struc.m_nboss_FiveDefense.ToString());
                                break;
                            case "boss_FiveDamageLv":
                                sb.Append(struc.m_nboss_FiveDamageLv.ToString());
                                break;
                            case "boss_FiveIgnoreLv":
                                sb.Append(struc.m_nboss_FiveIgnoreLv.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A position past the kept row's cell count writes nothing. For
                                // example, with unknown columns at positions 5 and 19, a row of 18
                                // cells keeps its cell at 5 but gets an empty cell at 19.
                                if (cellList.TryGetValue(struc, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab follows every cell except the last. With 19 columns, a row gets 18
                    // tabs and then "\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }

            }
            // Resetting the attributes to Normal lets the writer overwrite a file marked
            // read-only.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false truncates an existing file, and Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);

            // The whole text is built in memory first and written in a single call.
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Returns the row for ntower_id, or null when there is none. _AddItem uses this lookup to
        /// spot repeated keys.
        /// </summary>
        public StrucCTblTowerDifficult Get(int ntower_id)
        {
            // Two dictionary lookups are made, one by ContainsKey and one by the indexer; the
            // result is the same as a single TryGetValue.
            if (this.m_hTblTowerDifficult.ContainsKey(ntower_id))
                return this.m_hTblTowerDifficult[ntower_id];
            else
                return null;
        }

        /// <summary>
        /// Adds one row unless its key already exists. On a repeat it logs the file name and key,
        /// keeps the existing row and returns false, and LoadFromFile stops there.
        /// </summary>
        public bool _AddItem(int ntower_id, StrucCTblTowerDifficult poItem)
        {
            if (this.Get(ntower_id) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, ntower_id {1} repeat",
                    m_strFile, (UInt32)ntower_id));
                return false;
            }

            // A unique key is guaranteed by the Get check above, so Add does not throw on a
            // duplicate key.
            this.m_hTblTowerDifficult.Add(ntower_id, poItem);
            return true;
        }
    }
}
