/*
 * Reads a tab-separated reward table into lists keyed by City, and can write the loaded rows back
 * to a text file. The bytes come either from PreLoadFileBundle, which stages them in textBytes, or
 * from LoadFromFile reading the file itself. LoadFromFile maps each header column to a known name
 * or NODEFINE, parses each data row, and passes it to _AddItem. _AddItem starts a new list for a
 * non-zero City and appends a row with City 0 to the list most recently started. spaceList and
 * cellList keep blank numeric cells and unknown columns so SaveToFile can rebuild the rows;
 * SaveToFile needs a prior LoadFromFile for its header lines and column map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    //玩家总榜发奖配置
    public class CTblHerosWarReward
    {
        /// <summary>
        /// Set only when LoadFromFile reads the text itself. When the bytes came from
        /// PreLoadFileBundle it keeps its earlier value, which is null on a fresh instance, and
        /// SaveToFile returns without writing while it is empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded text, blank ones included, so a list index plus one is the
        /// line's number in the file. SaveToFile copies the first two entries back unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Each list holds one City group in file order: the row that carried the key first, then
        /// the rows after it whose City was blank or 0.
        /// </summary>
        public Dictionary<int, List<StrucCTblHerosWarReward>> m_hTblHerosWarReward = new Dictionary<int, List<StrucCTblHerosWarReward>>();
        /// <summary>
        /// Table text waiting to be parsed. LoadFromFile sets it back to null whenever a parse
        /// returns, so one preload feeds one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Contains no $area$ token, so the Replace calls in this class leave the name unchanged
        /// whatever area is passed.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/heroswarreward";
        /// <summary>
        /// Holds the text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it, so a load that
        /// starts with a blank City fails.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Maps each column position to the key name found in the second line, or to NODEFINE for a
        /// name missing from keyList. Both parsing and saving walk the columns through this map.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose numeric cell was blank, so that
        /// SaveToFile writes those cells blank instead of 0.
        /// </summary>
        private Dictionary<StrucCTblHerosWarReward, List<int>> spaceList = new Dictionary<StrucCTblHerosWarReward, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblHerosWarReward, string[]> cellList = new Dictionary<StrucCTblHerosWarReward, string[]>();
        /// <summary>
        /// The column names this class can parse. The header may list them in any order, because
        /// anIndex maps columns by name rather than by position.
        /// </summary>
        public List<string> keyList = new List<string>() { "City", "Rank", "BaseReward", "GuildReward" };

        /// <summary>
        /// Starts an asynchronous fetch of the table bytes. When the fetch completes, the bytes
        /// wait in textBytes and the callback receives m_strFile, not the bytes. A LoadFromFile
        /// call after that parses these bytes instead of reading the file, and it leaves filePath
        /// as it was.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds all table state from scratch and returns true once every data row has been
        /// added. It returns false when no bytes can be had or when _AddItem rejects a row; in that
        /// case the groups added before the failing row stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 从文件中加载全部的配置信息
            m_hTblHerosWarReward.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // Reached only when no preloaded bytes are waiting, which is why filePath is set
                // only on this path.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the leading "gamedata/". With path "out/", for example, the
                // save target becomes "out/tbdata/table/heroswarreward.txt".
                filePath = (path + fileName.Substring(9) + ".txt");
            }

            if (textBytes == null)
                return false;

            Stream oFileStream = new MemoryStream(textBytes);
            // With no encoding given, StreamReader reads UTF-8 but honours a byte order mark, so
            // the UTF-16 text written by SaveToFile loads back correctly.
            StreamReader oReader = new StreamReader(oFileStream);
            String strLine = oReader.ReadLine();
            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // A whitespace-only line is logged under Count + 1, its 1-based line number,
                // because it has not been added yet. It is still stored, so later indexes stay
                // equal to line numbers minus one.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat(@"File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            oReader.Close();

            // The second line names the columns. The first line is kept but never parsed.
            string[] strVecExplane = oVecLines[1].Split('\t');  //取第2行
            // A column count mismatch is only logged, and loading goes on with the columns as
            // found.
            if (strVecExplane.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint index = 0; index < strVecExplane.Length; index++)
            {
                string keyName = strVecExplane[index];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strVecExplane[index]));
                    // Unknown columns become NODEFINE so that their cells can be kept and written
                    // back unchanged.
                    keyName = "NODEFINE";
                }
                // anIndex was cleared above and each index appears once, so the Add branch is the
                // one taken.
                if (anIndex.ContainsKey((int)index))
                {
                    anIndex[(int)index] = keyName;
                }
                else
                {
                    anIndex.Add((int)index, keyName);
                }
            }

            // Starting at index 2 skips the two header lines. Blank lines that were stored earlier
            // are skipped here.
            for (uint row = 2; row < oVecLines.Count; row++)//表格第3行开始才是数据
            {
                if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
                    continue;
                String[] strLine2 = oVecLines[(int)row].Split('\t');
                StrucCTblHerosWarReward stItem = new StrucCTblHerosWarReward();

                for (int idx = 0, len = strLine2.Length; idx < len; idx++)
                {
                    String strCell = strLine2[idx];
                    // Cells past the header's last column are dropped and are not written by
                    // SaveToFile.
                    if (idx > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[idx])
                    {
                        case "City":
                            if (strCell.Length > 0)
                            {
                                // On a failed parse TryParse sets the field to 0. A bad value such
                                // as "abc" is therefore logged with its 1-based line number and
                                // then treated by _AddItem like a blank City.
                                if (Int32.TryParse(strCell, out stItem.m_nCity) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nCity");
                                }
                            }
                            else
                            {
                                // A blank City records the column in spaceList and leaves the
                                // field 0, which makes _AddItem attach this row to the previous
                                // group.
                                stItem.m_nCity = 0;
                                List<int> lstIndex;
                                if (spaceList.TryGetValue(stItem, out lstIndex))
                                {
                                    lstIndex.Add(idx);
                                }
                                else
                                {
                                    lstIndex = new List<int>();
                                    lstIndex.Add(idx);
                                    spaceList.Add(stItem, lstIndex);
                                }

                            }
                            break;
                        case "Rank":
                            // Same rule as City: a bad value is logged and leaves 0, and a blank
                            // cell is recorded so that the save writes it blank rather than 0.
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nRank) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nRank");
                                }
                            }
                            else
                            {
                                stItem.m_nRank = 0;
                                List<int> lstIndex;
                                if (spaceList.TryGetValue(stItem, out lstIndex))
                                {
                                    lstIndex.Add(idx);
                                }
                                else
                                {
                                    lstIndex = new List<int>();
                                    lstIndex.Add(idx);
                                    spaceList.Add(stItem, lstIndex);
                                }

                            }
                            break;
                        case "BaseReward":
                            // The text is stored as is, empty included. No blank is recorded for
                            // it, so an empty cell is saved as an empty string.
                            if (strVecExplane.Length > idx)
                            {
                                stItem.m_strBaseReward = strCell;
                            }
                            break;
                        case "GuildReward":
                            if (strVecExplane.Length > idx)
                            {
                                stItem.m_strGuildReward = strCell;
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is kept once per row, even when the row has
                            // several NODEFINE columns. SaveToFile picks the cell at each NODEFINE
                            // position from it.
                            cellList[stItem] = strLine2;
                            break;
                        default:
                            break;
                    }
                }
                // A zero City here comes from a blank cell, an unparsable cell or a literal 0.
                if (!_AddItem(stItem.m_nCity, stItem))
                {
                    // Clearing textBytes on failure means that a retry reads the file through
                    // LoadTableTxt rather than reusing preloaded bytes.
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Overwrites filePath with the loaded table as UTF-16 text. It reuses oVecLines for the
        /// header and anIndex for the column order, so LoadFromFile must have run first. It returns
        /// early when filePath was never set.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The two header lines are copied verbatim and end with Environment.NewLine, while
            // data rows end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups are written in the dictionary's enumeration order.
            foreach (KeyValuePair<int, List<StrucCTblHerosWarReward>> kv in m_hTblHerosWarReward)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    StrucCTblHerosWarReward stItem = kv.Value[i];

                    List<int> lstIndex;
                    bool bHasSpace = spaceList.TryGetValue(stItem, out lstIndex);

                    for (int j = 0, len = anIndex.Count; j < len; j++)
                    {
                        // The only cell exempt from the blank check is column 0 of a group's first
                        // row. Example: group 1 holding Rank 1 and a continuation row with Rank 2
                        // saves as "1\t1\t..." followed by "\t2\t...".
                        if ((i != 0 || j != 0)
                            && bHasSpace
                            && lstIndex.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "City":
                                    // Only the first row of a group writes the City key. Every
                                    // later row leaves that cell blank, so a reload attaches it to
                                    // the same group again.
                                    if (i == 0)
                                    {
                                        sb.Append(stItem.m_nCity.ToString());
                                    }
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;
                                case "Rank":
                                    sb.Append(stItem.m_nRank.ToString());
                                    break;
                                case "BaseReward":
                                    sb.Append(stItem.m_strBaseReward.ToString());
                                    break;
                                case "GuildReward":
                                    sb.Append(stItem.m_strGuildReward.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // A NODEFINE cell is written from the saved row when that row
                                    // was long enough. Otherwise the cell is left empty.
                                    if (cellList.TryGetValue(stItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // A tab goes between columns and the last column ends the row, so each row
                        // has exactly anIndex.Count cells.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Resetting the attributes clears a read-only flag so that the writer below can open
            // the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 with a byte order mark, and LoadFromFile's
            // StreamReader detects that mark on the next read.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //--------------------------------------------------
        public List<StrucCTblHerosWarReward> Get(int nCity)
        {
            // Returns the stored list itself, so any change to it changes the table. An unknown
            // City gives null.
            if (m_hTblHerosWarReward.ContainsKey(nCity))
                return m_hTblHerosWarReward[nCity];
            return null;
        }

        /// <summary>
        /// Adds one parsed row under nCity and returns false when a key rule is broken. With rows
        /// whose City is 5, blank and 7, the table ends with key 5 holding two rows and key 7
        /// holding one. A later row with City 5 fails as repeated.
        /// </summary>
        public Boolean _AddItem(int nCity, StrucCTblHerosWarReward poItem)
        {
            if (nCity == 0)
            {
                nCity = m_nLastKey;
                if (nCity == 0)
                {
                    // A row without a City that comes before any keyed row has no group to join,
                    // so the whole load stops.
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // The row takes the group's key, so its own City field matches the list it sits
                // in.
                poItem.m_nCity = nCity;
                // Get cannot return null here, since m_nLastKey is set only after its list is
                // added and LoadFromFile resets it.
                Get(nCity).Add(poItem);
            }
            else
            {
                {
                    // Only a non-zero City that already started a group is rejected here. Rows
                    // that continue a group go through the branch above.
                    if (Get(nCity) != null)
                    {
                        LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCity:{1} is repeated!", m_strFile, nCity));
                        return false;
                    }
                }

                List<StrucCTblHerosWarReward> oVecCTblHerosWarReward = new List<StrucCTblHerosWarReward>();
                oVecCTblHerosWarReward.Add(poItem);
                m_hTblHerosWarReward.Add(nCity, oVecCTblHerosWarReward);
                // Remembering the key here is what lets the following blank-City rows join this
                // group.
                m_nLastKey = nCity;
            }
            return true;
        }
    };
}
