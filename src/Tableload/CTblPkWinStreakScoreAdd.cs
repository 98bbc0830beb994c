/*
 * Loads a tab-separated table of win-streak score rows into a dictionary keyed by StreakTimes, and
 * can write that table back out as text. The bytes come either from PreLoadFileBundle, whose
 * callback parks them in textBytes, or from a direct LoadTableTxt read inside LoadFromFile when
 * nothing is parked; only the direct read records a save path. The first text line is kept
 * verbatim, the second names the columns, and each later non-blank line becomes one
 * StrucCTblPkWinStreakScoreAdd. Empty cells and unknown columns are remembered per row, so
 * SaveToFile can reproduce them instead of writing parsed values.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    public class CTblPkWinStreakScoreAdd
    {
        /// <summary>
        /// Save target, set only when LoadFromFile reads the bytes itself; while it is null or
        /// empty, SaveToFile returns without writing.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line read in the last load, including both header lines and blank rows; SaveToFile
        /// copies the first two back unchanged.
        /// </summary>
        List<string> oVecLines;
        
        /// <summary>
        /// Parsed rows keyed by their StreakTimes value; _AddItem rejects a second row with the
        /// same key.
        /// </summary>
        public Dictionary<int, StrucCTblPkWinStreakScoreAdd> m_hTblPkWinStreakScoreAdd = new Dictionary<int, StrucCTblPkWinStreakScoreAdd>();
        /// <summary>
        /// Holds no "$area$" token, so the area replacement leaves it unchanged; its first 9
        /// characters, "gamedata/", are cut off when filePath is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/pkstreakwinscoreadd";
        public StringBuilder sb;
        /// <summary>
        /// Maps each column position to its column name. Names not in keyList are stored as
        /// "NODEFINE". It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row object, the column positions whose cells were empty; the parsed field is 0
        /// there, but SaveToFile writes an empty cell instead of "0".
        /// </summary>
        private Dictionary<StrucCTblPkWinStreakScoreAdd, List<int>> spaceList = new Dictionary<StrucCTblPkWinStreakScoreAdd, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPkWinStreakScoreAdd, string[]> cellList = new Dictionary<StrucCTblPkWinStreakScoreAdd, string[]>();
        /// <summary>
        /// Expected column names; a header with a different column count only triggers a log
        /// message.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            	"StreakTimes",	
	"Score",	
	"Ratio"
        };
        /// <summary>
        /// Bytes from PreLoadFileBundle waiting for the next LoadFromFile, which nulls them once it
        /// is done, so each preload feeds a single load.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// The path parameter is not used here, and the callback receives m_strFile rather than the
        /// bytes.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) 
		=>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds all state from scratch on every call, returning false when no bytes are
        /// available or a StreakTimes value repeats.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblPkWinStreakScoreAdd.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            // With no preloaded bytes, a direct read is made; e.g. path "D:/x/" gives filePath
            // "D:/x/tbdata/table/pkstreakwinscoreadd.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            Stream textStream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(textStream);

            // The first line is stored before the loop; each pass reads the next line, so the
            // final null ends the loop without being added.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                // Blank rows are logged with their 1-based row number and still kept. The row
                // parser skips them.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (line != null)
                    oVecLines.Add(line);
            }
            sr.Close();
            // The second line holds the column names, so the text needs at least two lines or this
            // indexing throws.
            string[] columnArr = oVecLines[1].Split('\t');
            if (columnArr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.NET, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Fills anIndex so that a cell's position selects the field it is parsed into.
            for (uint i = 0; i < columnArr.Length; i++)
            {
                string keyStr = columnArr[i];
                if (!keyList.Contains(keyStr))
                {
                    LSLog.Log(LSLogTag.NET, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, columnArr[i]));
                    // Unknown columns are not parsed; their cells are kept and written back on save.
                    keyStr = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = keyStr;
                }
                else
                {
                    anIndex.Add((int)i, keyStr);
                }
            }
            // Data starts at index 2; blank rows stay in oVecLines, so j + 1 is the 1-based row
            // number used in error logs.
            for (uint j = 2; j < oVecLines.Count; j++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)j].Trim()))
                    continue;
                string[] valueArr = oVecLines[(int)j].Split('\t');
                StrucCTblPkWinStreakScoreAdd oTblItem = new StrucCTblPkWinStreakScoreAdd();
                int i = 0;
                int lenArray = valueArr.Length;
                while (i < lenArray)
                {
                    string strValue = valueArr[i];
                    // Cells past the last header column have no name and are skipped.
                    if (i > anIndex.Count - 1)
                    {
                        i++;
                        continue;
                    }
                    switch (anIndex[i])
                    {
                        case "StreakTimes":
                            {
                                // A non-empty cell that fails to parse is logged and leaves the
                                // field at 0, since TryParse writes 0 on failure; the row is still
                                // added.
                                if (strValue.Length > 0)
                                {
                                    if (false == int.TryParse(strValue, out oTblItem.m_nStreakTimes))
                                    {
                                        if (!string.IsNullOrEmpty(strValue))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, j + 1, "nStreakTimes");
                                    }
                                }
                                else
                                {
                                    // An empty cell counts as 0, and its position is recorded so
                                    // the save keeps it empty.
                                    oTblItem.m_nStreakTimes = 0;
                                    List<int> typePosList;
                                    if (spaceList.TryGetValue(oTblItem, out typePosList))
                                    {
                                        typePosList.Add(i);
                                    }
                                    else
                                    {
                                        typePosList = new List<int>();
                                        typePosList.Add(i);
                                        spaceList.Add(oTblItem, typePosList);
                                    }
                                }
                            }
                            break;

                        case "Score":
                            {
                                if (strValue.Length > 0)
                                {
                                    if (false == int.TryParse(strValue, out oTblItem.m_nScore))
                                    {
                                        if (!string.IsNullOrEmpty(strValue))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, j + 1, "nScore");
                                    }
                                }
                                else
                                {
                                    oTblItem.m_nScore = 0;
                                    List<int> typePosList;
                                    if (spaceList.TryGetValue(oTblItem, out typePosList))
                                    {
                                        typePosList.Add(i);
                                    }
                                    else
                                    {
                                        typePosList = new List<int>();
                                        typePosList.Add(i);
                                        spaceList.Add(oTblItem, typePosList);
                                    }
                                }
                            }
                            break;

                        case "Ratio":
                            if (strValue.Length > 0)
                            {
                                if (false == int.TryParse(strValue, out oTblItem.m_nRatio))
                                {
                                    if (!string.IsNullOrEmpty(strValue))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, j + 1, "nRatio");
                                }
                            }
                            else
                            {
                                oTblItem.m_nRatio = 0;
                                List<int> typePosList;
                                if (spaceList.TryGetValue(oTblItem, out typePosList))
                                {
                                    typePosList.Add(i);
                                }
                                else
                                {
                                    typePosList = new List<int>();
                                    typePosList.Add(i);
                                    spaceList.Add(oTblItem, typePosList);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole cell array of the row, overwriting the same array
                            // on later NODEFINE columns; SaveToFile picks the cells back out by
                            // position.
                            cellList[oTblItem] = valueArr;
                            break;
                        default:
                            break;
                    }
                    i++;
                }

                // A repeated StreakTimes aborts the load and drops any parked bytes.
                if (false == _AddItem(oTblItem.m_nStreakTimes, oTblItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.NET, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes UTF-16 text: both header lines verbatim, then one line per stored row in the
        /// dictionary's enumeration order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var line in m_hTblPkWinStreakScoreAdd)
            {
                StrucCTblPkWinStreakScoreAdd oTblItem = line.Value;
                List<int> typePosList;
                bool bSpace = spaceList.TryGetValue(oTblItem, out typePosList);
                // Iterates over header positions, not keyList, so unknown columns keep their place
                // in the output.
                for (int i = 0, lenArray = anIndex.Count; i < lenArray; i++)
                {
                    // Positions that were empty at load stay empty here.
                    if (bSpace && typePosList.Contains(i))
                    {
                        sb.Append(""); 
                    }
                    else
                    {
                        switch (anIndex[i])
                        {

                            case "StreakTimes":
                                sb.Append(oTblItem.m_nStreakTimes.ToString());
                                break;

                            case "Score":
                                sb.Append(oTblItem.m_nScore.ToString());
                                break;

                            case "Ratio":
                                sb.Append(oTblItem.m_nRatio.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes nothing when the row had no stored cells or its array is
                                // shorter than this position.
                                if (cellList.TryGetValue(oTblItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // Tabs go between cells, and CRLF follows the last one, so each row stays a
                    // single line.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Resets attributes such as read-only, which would otherwise make the overwrite fail.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath, false, UnicodeEncoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null for an unknown StreakTimes.
        /// </summary>
        public StrucCTblPkWinStreakScoreAdd Get(int nStreakTimes)
        {
            if (m_hTblPkWinStreakScoreAdd.ContainsKey(nStreakTimes)) return m_hTblPkWinStreakScoreAdd[nStreakTimes]; else return null;
        }

        /// <summary>
        /// Called by LoadFromFile for each parsed row; the false return from a duplicate key is
        /// what makes the load fail.
        /// </summary>
        public bool _AddItem(int nStreakTimes, StrucCTblPkWinStreakScoreAdd poItem)
        {
            if (Get(nStreakTimes) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStreakTimes {1} repeat", m_strFile, (uint)nStreakTimes));
                return false;
            }
            m_hTblPkWinStreakScoreAdd.Add(nStreakTimes, poItem);
            return true;
        }
    }
}
