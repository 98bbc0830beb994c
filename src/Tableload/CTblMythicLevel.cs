/*
 * Loads the mythic level table from tab-separated text into a dictionary keyed by Level, and can
 * write the loaded rows back out as text. The bytes come from one of two places. PreLoadFileBundle
 * stores them in textBytes for the next LoadFromFile, or LoadFromFile fetches them itself through
 * LoadTableTxt. LoadFromFile builds the column map anIndex from the header row and parses each
 * data row into a StrucCTblMythicLevel. It also records empty integer cells in spaceList and rows
 * with unknown columns in cellList. SaveToFile must run after LoadFromFile, because it reuses the
 * raw header lines, anIndex, spaceList and cellList to rebuild the same column layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    public class CTblMythicLevel
    {
        /// <summary>
        /// Set only when LoadFromFile reads the text itself through LoadTableTxt. After a bundle
        /// preload it keeps whatever it held before, and while it is null or empty SaveToFile
        /// writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every raw line of the last load, blank lines included, so each list index equals the
        /// zero-based file row. SaveToFile copies entries 0 and 1 back out as the header.
        /// </summary>
        private List<string> oVecLines;// 主要给批量表同步使用
        /// <summary>
        /// Replaced by a new builder on each SaveToFile call, and left holding the full text that
        /// was written.
        /// </summary>
        public StringBuilder sb;// 主要给导出批量修改表使用

        /// <summary>
        /// Only fetches bytes; parsing waits for LoadFromFile, which consumes textBytes and then
        /// sets it to null. The callback receives m_strFile, not the area-replaced name. With the
        /// shown m_strFile, which contains no "$area$", the replace leaves the name unchanged.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            // with unity bundle
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, bytes =>
            {
                // Because textBytes is now non-null, the next LoadFromFile skips its own
                // LoadTableTxt call, and filePath is not updated on that path.
                textBytes = bytes;

                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }

        /// <summary>
        /// Parses the text as tab-separated data. Line 0 is kept only for writing back, line 1
        /// holds the column names, and data starts at line 2. It returns false when there are no
        /// bytes or when a Level repeats. On a false return the dictionary stays partly filled, and
        /// textBytes is cleared on the duplicate path.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Every cache is reset first so a reload never mixes in rows or column positions from
            // an earlier file. textBytes is not reset here because it may hold preloaded bytes
            // that this call should parse.
            m_hTblMythicLevel.Clear();
            anIndex.Clear();

            spaceList.Clear();// 主要给批量表同步使用
            cellList.Clear();
            oVecLines = new List<string>();// 主要给批量表同步使用

            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // with unity bundle
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Substring(9) drops the first nine characters of the table name before it is
                // joined to path. For example, path "out/" and "gamedata/tbdata/table/mythiclevel"
                // give "out/tbdata/table/mythiclevel.txt".
                filePath = path + strFile.Substring(9) + ".txt"; // 主要给批量表同步使用
            }
            // Null here means neither a preload nor LoadTableTxt produced bytes; the dictionary
            // stays empty and filePath may already be set.
            if (textBytes == null)
            {
                return false;
            }

            // Read as Line
            Stream oFile = new MemoryStream(textBytes);
            StreamReader oReadFile = new StreamReader(oFile);

            // The first line is stored before the loop, and the loop keeps adding lines until
            // ReadLine returns null. The header lookup below therefore needs the file to have at
            // least two lines.
            string szLine = oReadFile.ReadLine();
            oVecLines.Add(szLine);// 主要给批量表同步使用
            while (szLine != null)
            {
                szLine = oReadFile.ReadLine();
                if (szLine != null
                    && string.IsNullOrEmpty(szLine.Trim()))
                {
                    // Blank lines are only reported and are still stored, so list positions stay
                    // aligned with file rows. Count + 1 is the one-based number of the line about
                    // to be added: with two lines already stored, a blank third line is reported
                    // as row 3.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                }
                if (szLine != null)
                    oVecLines.Add(szLine);// 主要给批量表同步使用
            }
            oReadFile.Close();

            //to add condition description
            string[] title = oVecLines[1].Split('\t');

            //data updated
            if (title.Length != keyList.Count)
            {
                // A header count that differs from keyList is only logged and loading goes on,
                // because columns are matched by name rather than by position.
                LSLog.Log(LSLogTag.BuildFile, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));

            }
            // anIndex maps column position to field name. Unknown headers become "NODEFINE" so
            // their cells are kept on load and written back on save. anIndex is cleared at the
            // start of each load.
            for (uint i = 0; i < title.Length; i++)
            {
                string key = title[i];
                //data added
                if (!keyList.Contains(key))
                {
                    // An unknown header is logged but not rejected, so an added column in the data
                    // file never stops the load.
                    LSLog.Log(LSLogTag.BuildFile, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, title[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }

            }

            //strslit split 
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Whitespace-only rows are skipped here, so they create no entry and SaveToFile
                // does not write them back.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are matched to columns by the running index j. Cells past the last header
                // fall into the empty first branch and are ignored. A row shorter than the header
                // leaves the missing fields at their constructor defaults.
                string[] oVecData = oVecLines[(int)i].Split('\t');
                StrucCTblMythicLevel pstItem = new StrucCTblMythicLevel();
                int j = 0;
                foreach (string aszData in oVecData)
                {
                    if (j > anIndex.Count - 1)
                    {
                    }
                    else if (anIndex[j] == "Level")
                    {
                        // Integer columns tell an empty cell apart from a bad one. A non-numeric
                        // value such as "abc" makes TryParse leave 0 in the field and logs the
                        // one-based row i + 1. An empty cell also ends as 0, but its column j is
                        // recorded in spaceList so SaveToFile writes it back empty instead of "0".
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nLevel))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                            }
                        }
                        else
                        {
                            pstItem.m_nLevel = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "MonsterAttrRatio")
                    {
                        // String columns copy the cell text unchanged, including an empty string.
                        // They are not tracked in spaceList because writing the empty string back
                        // already reproduces the blank cell.
                        if (title.Length > j)
                        {
                            pstItem.m_strMonsterAttrRatio = aszData;
                        }
                    }
                    else if (anIndex[j] == "WordsIndex")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strWordsIndex = aszData;
                        }
                    }
                    else if (anIndex[j] == "WeekRewardShow")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strWeekRewardShow = aszData;
                        }
                    }
                    else if (anIndex[j] == "WeekReward")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strWeekReward = aszData;
                        }
                    }
                    else if (anIndex[j] == "ReviveTimesAndCost")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strReviveTimesAndCost = aszData;
                        }
                    }
                    else if (anIndex[j] == "TimeScore")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nTimeScore))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimeScore");
                            }
                        }
                        else
                        {
                            pstItem.m_nTimeScore = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "TimeScoreTotal")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nTimeScoreTotal))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimeScoreTotal");
                            }
                        }
                        else
                        {
                            pstItem.m_nTimeScoreTotal = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "HpScore")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nHpScore))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHpScore");
                            }
                        }
                        else
                        {
                            pstItem.m_nHpScore = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "RecommendFightScore")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nRecommendFightScore))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRecommendFightScore");
                            }
                        }
                        else
                        {
                            pstItem.m_nRecommendFightScore = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "FightScoreLimit")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nFightScoreLimit))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFightScoreLimit");
                            }
                        }
                        else
                        {
                            pstItem.m_nFightScoreLimit = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "NODEFINE")
                    {
                        // The whole split row is stored once per row, however many unknown columns
                        // it has. SaveToFile later picks the needed cells out of it by column
                        // index.
                        cellList[pstItem] = oVecData;
                    }
                    j++;
                }
                // Level is the dictionary key. A row whose Level cell was empty or unparseable is
                // added under 0, so a second such row counts as a repeat and ends the load with
                // the rows added so far.
                if (!_AddItem(pstItem.m_nLevel, pstItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.BuildFile, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Preloaded bytes are used only once. After this, the next LoadFromFile goes back to
            // LoadTableTxt unless PreLoadFileBundle runs again.
            textBytes = null;

            return true;
        }

        // 主要给导出批量修改表使用
        public void SaveToFile()
        {
            // Without a path set by a direct load there is nowhere to write, so the method returns
            // before it builds sb.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            // The first two raw lines are copied verbatim, so the header keeps its original text,
            // including the names of columns mapped to NODEFINE.
            sb.Append(oVecLines[0]);
            sb.AppendLine(); // 自动换行
            sb.Append(oVecLines[1]);
            sb.AppendLine(); // 自动换行

            // Rows are written in the dictionary's enumeration order, and each row gets exactly
            // anIndex.Count cells, whatever its length in the source file.
            foreach (var kv in m_hTblMythicLevel)
            {
                var pstItem = kv.Value;
                bool hasVal = spaceList.TryGetValue(pstItem, out var list); // 是否有空格子的列
                int j = 0;
                int length = anIndex.Count;
                while (j < length)
                {
                    // A column recorded as empty at load time is written as nothing. For example,
                    // a blank TimeScore stays blank instead of becoming "0".
                    if (hasVal && list.Contains(j))
                    {
                        sb.Append(""); // 把空串留给那些空值的列
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Level":
                                sb.Append(pstItem.m_nLevel.ToString());
                                break;

                            case "MonsterAttrRatio":
                                sb.Append(pstItem.m_strMonsterAttrRatio.ToString());
                                break;

                            case "WordsIndex":
                                sb.Append(pstItem.m_strWordsIndex.ToString());
                                break;

                            case "WeekRewardShow":
                                sb.Append(pstItem.m_strWeekRewardShow.ToString());
                                break;

                            case "WeekReward":
                                sb.Append(pstItem.m_strWeekReward.ToString());
                                break;

                            case "ReviveTimesAndCost":
                                sb.Append(pstItem.m_strReviveTimesAndCost.ToString());
                                break;

                            case "TimeScore":
                                sb.Append(pstItem.m_nTimeScore.ToString());
                                break;

                            case "TimeScoreTotal":
                                sb.Append(pstItem.m_nTimeScoreTotal.ToString());
                                break;

                            case "HpScore":
                                sb.Append(pstItem.m_nHpScore.ToString());
                                break;

                            case "RecommendFightScore":
                                sb.Append(pstItem.m_nRecommendFightScore.ToString());
                                break;

                            case "FightScoreLimit":
                                sb.Append(pstItem.m_nFightScoreLimit.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // An unknown column takes its original cell from the stored row
                                // array. If the source row was shorter than the header, the cell
                                // is left empty.
                                if (cellList.TryGetValue(pstItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;

                        }
                    }
                    // Cells are tab-separated and the last cell ends the row with CRLF, while the
                    // two header lines end with AppendLine's platform newline.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                        sb.Append("\r\n"); // 换行
                    j++;
                }
            }

            // This clears read-only and similar attributes so the overwrite can succeed. It is
            // skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten, not appended to, and encoded as UTF-16 little-endian.
            // StreamWriter puts that encoding's byte order mark at the start.
            StreamWriter fs = new StreamWriter(filePath, false, Encoding.Unicode);

            fs.Write(sb);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Result of the last load, with one entry per Level value. Get and _AddItem read and add
        /// to it here, and SaveToFile walks it to write rows.
        /// </summary>
        public Dictionary<int, StrucCTblMythicLevel> m_hTblMythicLevel = new Dictionary<int, StrucCTblMythicLevel>();

        /// <summary>
        /// Maps each column position to its header name or to NODEFINE. Loading and saving both
        /// walk columns through it, so its count sets the number of cells in every written row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, lists the column indices whose integer cell was empty in the file.
        /// </summary>
        private Dictionary<StrucCTblMythicLevel, List<int>> spaceList = new Dictionary<StrucCTblMythicLevel, List<int>>();// 主要给批量表同步使用
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblMythicLevel, string[]> cellList = new Dictionary<StrucCTblMythicLevel, string[]>();

        //add condition field name
        public List<string> keyList = new List<string>
        {
            "Level",
            "MonsterAttrRatio",
            "WordsIndex",
            "WeekRewardShow",
            "WeekReward",
            "ReviveTimesAndCost",
            "TimeScore",
            "TimeScoreTotal",
            "HpScore",
            "RecommendFightScore",
            "FightScoreLimit",
        };

        /// <summary>
        /// Static, so every instance shares the table name. Both the load name and the SaveToFile
        /// path are derived from it.
        /// </summary>
        public static string
            m_strFile = "gamedata/tbdata/table/mythiclevel";
        /// <summary>
        /// Bytes waiting to be parsed. PreLoadFileBundle or LoadFromFile fills them, and they are
        /// set to null once LoadFromFile ends, either successfully or on a repeated Level.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Returns null rather than throwing for an unknown Level, and _AddItem relies on that null
        /// to detect repeats.
        /// </summary>
        public StrucCTblMythicLevel Get(int nLevel)
        {
            if (m_hTblMythicLevel.ContainsKey(nLevel))
                return m_hTblMythicLevel[nLevel];
            else
            {
                return null;
            }
        }
        /// <summary>
        /// A Level that is already present is rejected and the stored row is left unchanged, so the
        /// first row with a given Level wins. The uint cast in the message prints a negative Level
        /// as an unsigned number; for example, -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblMythicLevel poItem)
        {
            if (Get(nLevel) != null)
            {
                LSLog.LogErrorFormat($"Load File {m_strFile} failed, nLevel {(uint)nLevel} repeat");
                return false;
            }
            m_hTblMythicLevel.Add(nLevel, poItem);
            return true;
        }
    }
}
