/*
 * Loads a tab-separated table of guild PK judge rows into m_hTblGuildPkJudge, keyed by the Times
 * column, and can write the same table back to its text file. The bytes come from
 * PreLoadFileBundle's async fetch or, when none are waiting, from LoadTableTxt inside
 * LoadFromFile, and each load uses them once and clears them. LoadFromFile keeps four things: the
 * raw lines, a map from column position to name built from the header line, the positions of empty
 * cells, and the full cells of rows with unknown columns. SaveToFile uses all four to rebuild each
 * row in its original layout. Get looks up one row by Times.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

namespace Tableload
{
    public class CTblGuildPkJudge
    {
        /// <summary>
        /// Rows by their Times value. Only _AddItem fills it, so each Times value appears once.
        /// </summary>
        public Dictionary<int, StrucCTblGuildPkJudge> m_hTblGuildPkJudge = new Dictionary<int, StrucCTblGuildPkJudge>();
        /// <summary>
        /// Column position to column name, from the header line, with unknown names stored as
        /// NODEFINE. SaveToFile writes exactly this many cells per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Target of SaveToFile. LoadFromFile sets it only when it reads the bytes itself; after a
        /// load from preloaded bytes it keeps its earlier value.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file: index 0 is the first line, index 1 is the header of
        /// column names, and data starts at index 2. SaveToFile copies the first two back
        /// unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row, the column positions whose cell was empty, so the save writes them empty
        /// instead of the 0 the parse stored.
        /// </summary>
        private Dictionary<StrucCTblGuildPkJudge, List<int>> spaceList = new Dictionary<StrucCTblGuildPkJudge, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildPkJudge, string[]> cellList = new Dictionary<StrucCTblGuildPkJudge, string[]>();
        /// <summary>
        /// Relative table name. LoadFromFile drops its first 9 characters, gamedata/, to build
        /// filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/guildpkjudge";
        /// <summary>
        /// Text built by the last SaveToFile; rebuilt on each call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed, set by PreLoadFileBundle or LoadTableTxt. Every load ends by
        /// setting it back to null, so each set of bytes is parsed once.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Column names this code can read. Any other header is kept in position, and its cells are
        /// kept for the save.
        /// </summary>
        public List<string> keyList = new List<string> {"Times","Rank" };

        /// <summary>
        /// Starts an async fetch of the table bytes, and the callback gets m_strFile once they are
        /// stored. Calling LoadFromFile after the callback makes it parse these bytes instead of
        /// reading the file.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string sAreaFile = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sAreaFile, (byte[] bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table into m_hTblGuildPkJudge, replacing all earlier state. Returns false
        /// when no bytes are available or a Times value repeats; on a repeat, the rows added before
        /// it stay in the dictionary.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGuildPkJudge.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string sAreaFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sAreaFile);
                // Example: path "out/" gives "out/tbdata/table/guildpkjudge.txt".
                filePath = path + sAreaFile.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;

            Stream pStream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(pStream);

            // The first line is stored before the loop, then each later ReadLine result until it
            // returns null, so oVecLines holds the lines in file order.
            string sLine = reader.ReadLine();
            oVecLines.Add(sLine);

            while (sLine != null)
            {
                sLine = reader.ReadLine();
                // Whitespace-only rows are reported and kept in oVecLines, but not parsed as rows.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (sLine != null) oVecLines.Add(sLine);
            }
            reader.Close();

            // The second line names the columns. A count that differs from keyList only logs;
            // loading goes on, and columns are matched by name below.
            string[] indexs = oVecLines[1].Split('\t');
            if (indexs.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < indexs.Length; i++)
            {
                var strKey = indexs[i];
                if (!keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.Default, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, indexs[i]));
                    // An unknown column keeps its position under the name NODEFINE, so its cells
                    // are skipped in parsing but kept for the save.
                    strKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = strKey;
                } else
                {
                    anIndex.Add((int)i, strKey);
                }
            }

            // Data rows start at index 2. Error logs give the row as i + 1, the 1-based line
            // number, so index 2 is reported as row 3.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strs = oVecLines[(int)i].Split('\t');
                var pBase = new StrucCTblGuildPkJudge();
                for (int nTmp = 0, _nMax = strs.Length; nTmp < _nMax; nTmp++)
                {
                    var str = strs[nTmp];
                    // Cells beyond the header's column count have no name and are dropped; the
                    // save does not write them either.
                    if (nTmp > (anIndex.Count - 1))
                        continue;
                    switch (anIndex[nTmp])
                    {
                        case "Times":
                            // A non-empty cell that is not an integer logs an error and leaves
                            // m_nTimes at 0, because TryParse sets its out value to 0 on failure.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out pBase.m_nTimes))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
                                }
                            } else
                            {
                                // An empty Times cell gives key 0 and records this column in
                                // spaceList. A second row with an empty Times then collides at key
                                // 0 and fails the load.
                                pBase.m_nTimes = 0;
                                List<int> arlInfo;
                                if (spaceList.TryGetValue(pBase, out arlInfo))
                                {
                                    arlInfo.Add(nTmp);
                                } else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(nTmp);
                                    spaceList.Add(pBase, arlInfo);
                                }
                            }
                            break;
                        case "Rank":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out pBase.m_nRank))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRank");
                                }
                            } else
                            {
                                pBase.m_nRank = 0;
                                List<int> arlInfo;
                                if (spaceList.TryGetValue(pBase, out arlInfo))
                                {
                                    arlInfo.Add(nTmp);
                                } else
                                {
                                    arlInfo = new List<int>();
                                    arlInfo.Add(nTmp);
                                    spaceList.Add(pBase, arlInfo);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, not just this cell; SaveToFile picks the
                            // cell at each NODEFINE position from it.
                            cellList[pBase] = strs;
                            break;
                    }
                }
                // The row is keyed by its parsed Times. Clearing textBytes before returning false
                // makes the next load fetch fresh bytes.
                if (!_AddItem(pBase.m_nTimes, pBase))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Default, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the two kept header lines plus one line per stored row, and
        /// overwrites filePath as UTF-16 (Encoding.Unicode). Does nothing when filePath is empty.
        /// It reads oVecLines and anIndex, so a load must run first.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, with one cell per header
            // column.
            foreach (var poLevel in m_hTblGuildPkJudge)
            {
                var pBase = poLevel.Value;
                List<int> arlInfo;
                bool bEmpty = spaceList.TryGetValue(pBase, out arlInfo);
                for (int i = 0, imax = anIndex.Count; i < imax; i++)
                {
                    // A cell that was empty on load is written empty again, whatever the field
                    // holds now.
                    if ((bEmpty && arlInfo.Contains(i)))
                    {
                        sb.Append("");
                    } else
                    {
                        switch (anIndex[i])
                        {
                            case "Times":
                                sb.Append(pBase.m_nTimes.ToString());
                                break;
                            case "Rank":
                                sb.Append(pBase.m_nRank.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The bounds check covers rows that had fewer cells than the
                                // header; such a cell is written empty.
                                if (cellList.TryGetValue(pBase, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab goes between cells and CRLF after the last, so every row is
                    // anIndex.Count cells wide.
                    if (i < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only so the StreamWriter can overwrite the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var output = new StreamWriter(filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns the row with this Times, or null when there is none.
        /// </summary>
        public StrucCTblGuildPkJudge Get(int nTimes)
        {
            if (m_hTblGuildPkJudge.ContainsKey(nTimes)) return m_hTblGuildPkJudge[nTimes];
            return null;
        }

        public bool _AddItem(int nTimes, StrucCTblGuildPkJudge poItem)
        {
            if (Get(nTimes) != null)
            {
                // The cast prints a negative key as its unsigned value, for example -1 as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTimes {1} repeat", m_strFile, ((uint)nTimes)));
                return false;
            }
            m_hTblGuildPkJudge.Add(nTimes, poItem);
            return true;
        }
    }
}
