/*
 * Loads a tab-separated table into m_hTblGrowthGuideTask and can write the rows back as text; each
 * GuideID key holds a group of rows. The text comes from bytes stored by PreLoadFileBundle or,
 * failing that, from LoadTableTxt. The first line is kept as is, the second names the columns, and
 * every later line becomes one item. A row with a blank or zero GuideID joins the group of the
 * last keyed row, through _AddItem and m_nLastKey. LoadFromFile fills oVecLines, anIndex,
 * spaceList and cellList, and SaveToFile reads them; SaveToFile does nothing until a load has set
 * filePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Tableload;

namespace Tableload
{
    public class CTblGrowthGuideTask
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the text through
        /// LoadTableTxt, so a load that uses preloaded bundle bytes leaves it as it was.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the source text as read, blank ones included; indexes 0 and 1 are copied
        /// unchanged into the saved file.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the latest SaveToFile and stays readable after the write.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Raw text of the table, set by PreLoadFileBundle or LoadFromFile and cleared when a load
        /// finishes or fails at a row, so each load reads fresh data.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle load. When it completes, the bytes are kept for the next
        /// LoadFromFile, which parses them instead of calling LoadTableTxt. The callback receives
        /// m_strFile rather than the resolved table name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // $area$ is replaced by the area argument; the m_strFile assigned below holds no such
            // token, so the name stays unchanged.
            string tableName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tableName, bytes =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Rebuilds all table state from the text. Returns false when no bytes are available or a
        /// row cannot be added; true means every non-blank data row is in m_hTblGrowthGuideTask.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing every collection and m_nLastKey first keeps rows from a previous load out
            // of the new groups and indexes.
            m_hTblGrowthGuideTask.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            m_nLastKey = 0;
            oVecLines = new List<string>();
            var tableName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tableName);
                // Substring(9) drops the leading "gamedata/" from the table name, giving path +
                // "tbdata/table/growthguide_task.txt".
                filePath = path + tableName.Substring(9) + ".txt";
            }

            if (textBytes == null) return false;
            Stream file = new MemoryStream(textBytes);
            var readFile = new StreamReader(file);
            // The first line is stored before the loop. Each later line is stored even when blank,
            // so list positions keep matching file rows.
            var szLine = readFile.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = readFile.ReadLine();
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                {
                    // oVecLines.Count + 1 is the 1-based number of the line just read: with two
                    // lines stored, a blank third line reports row 3.
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                }

                if (szLine != null) oVecLines.Add(szLine);
            }

            readFile.Close();
            // Line index 1 holds the column names; a count that differs from keyList is logged,
            // but loading continues by name.
            var keyWords = oVecLines[1].Split('\t');
            if (keyWords.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Framework,
                    string.Format(
                        "File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < keyWords.Length; i++)
            {
                var keyName = keyWords[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.Framework,
                        string.Format(
                            "Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                            m_strFile, keyWords[i]));
                    // Unknown columns are mapped to NODEFINE so the loader keeps their cells on read and
                    // writes them back on save.
                    keyName = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int) i] = keyName;
                }
                else
                {
                    anIndex.Add((int) i, keyName);
                }
            }

            // Data rows start at index 2; blank lines were logged during reading and are skipped
            // here.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] words = oVecLines[(int) i].Split('\t');
                StrucCTblGrowthGuideTask item = new StrucCTblGrowthGuideTask();
                int count = 0;
                int j = words.Length;
                while (count < j)
                {
                    string word = words[count];
                    // Cells beyond the last header column have no name in anIndex and are ignored.
                    if (count > anIndex.Count - 1)
                    {
                        count++;
                        continue;
                    }

                    switch (anIndex[count])
                    {
                        case "GuideID":
                            if (word.Length > 0)
                            {
                                // TryParse leaves 0 when the text is not a number. The row is
                                // kept, and only an error naming the 1-based file line i + 1 is
                                // logged.
                                if (!Int32.TryParse(word, out item.m_nGuideID))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "nGuideID");
                                }
                            }
                            else
                            {
                                // An empty numeric cell becomes 0, and its column index is
                                // recorded for this item in spaceList, so SaveToFile writes it
                                // back empty instead of "0".
                                item.m_nGuideID = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "GuideName":
                            if (keyWords.Length > count)
                            {
                                item.m_strGuideName = word;
                            }

                            break;

                        case "SecondGuideID":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nSecondGuideID))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "nSecondGuideID");
                                }
                            }
                            else
                            {
                                item.m_nSecondGuideID = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "SystemID":
                            if (word.Length > 0)
                            {
                                if (!Int32.TryParse(word, out item.m_nSystemID))
                                {
                                    if (!string.IsNullOrEmpty(word))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, i + 1, "nSystemID");
                                }
                            }
                            else
                            {
                                item.m_nSystemID = 0;
                                if (spaceList.TryGetValue(item, out var nList))
                                {
                                    nList.Add(count);
                                }
                                else
                                {
                                    nList = new List<int>();
                                    nList.Add(count);
                                    spaceList.Add(item, nList);
                                }
                            }

                            break;

                        case "NODEFINE":
                            // The whole row is stored, and SaveToFile picks each cell by its
                            // column index, so several NODEFINE columns share one array.
                            cellList[item] = words;
                            break;
                    }

                    count++;
                }

                // A blank or unparsed GuideID reaches _AddItem as 0 and joins the previous group.
                // A failure abandons the load and drops the bytes, so the next call reloads them.
                if (!_AddItem(item.m_nGuideID, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Framework,
                $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the first two source lines, then one tab-separated line per stored item, walking
        /// each group in list order. The result goes to filePath as UTF-16 text that replaces any
        /// existing content.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var itData in m_hTblGrowthGuideTask)
            {
                for (int j = 0; j < itData.Value.Count; j++)
                {
                    StrucCTblGrowthGuideTask poItem = itData.Value[j];
                    bool haveSpace = spaceList.TryGetValue(poItem, out var nList);
                    for (int i = 0, iMax = anIndex.Count; i < iMax; i++)
                    {
                        // A cell recorded as empty is written empty, except the GuideID cell of a
                        // group's first item, which always carries the key.
                        if (((j != 0) || (i != 0)) & haveSpace && nList.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "GuideID":
                                    // Only the first item of a group writes the key; the rows that
                                    // followed it get an empty GuideID, so reloading rebuilds the
                                    // same group. Example: group 5 with three items saves as 5,
                                    // blank, blank.
                                    if (j == 0)
                                    {
                                        sb.Append(poItem.m_nGuideID.ToString());
                                        break;
                                    }

                                    sb.Append("");
                                    break;
                                case "GuideName":
                                    sb.Append(poItem.m_strGuideName.ToString());
                                    break;
                                case "SecondGuideID":
                                    sb.Append(poItem.m_nSecondGuideID.ToString());
                                    break;
                                case "SystemID":
                                    sb.Append(poItem.m_nSystemID.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }

                        // Cells are separated by tabs, and the last one ends the line with \r\n;
                        // the two header lines use AppendLine instead.
                        if (i < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears attributes such as read-only so the overwrite can succeed; this is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// GuideID to its group: the first keyed row, followed by the blank-key rows that came
        /// after it in the file.
        /// </summary>
        public Dictionary<int, List<StrucCTblGrowthGuideTask>> m_hTblGrowthGuideTask =
            new Dictionary<int, List<StrucCTblGrowthGuideTask>>();

        /// <summary>
        /// Column index to header name, or NODEFINE for names missing from keyList; filled on each
        /// load and used to lay out the saved columns.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per item, the column indexes whose numeric cell was empty in the source.
        /// </summary>
        private Dictionary<StrucCTblGrowthGuideTask, List<int>> spaceList =
            new Dictionary<StrucCTblGrowthGuideTask, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGrowthGuideTask, string[]> cellList =
            new Dictionary<StrucCTblGrowthGuideTask, string[]>();
        /// <summary>
        /// Column names the parser maps to fields; any other header name is treated as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "GuideID",
            "GuideName",
            "SecondGuideID",
            "SystemID"
        };

        /// <summary>
        /// Returns the group for the key, or null when it is absent; _AddItem relies on the null to
        /// detect a new key.
        /// </summary>
        public List<StrucCTblGrowthGuideTask> Get(int nGuideID)
        {
            if (m_hTblGrowthGuideTask.ContainsKey(nGuideID))
                return m_hTblGrowthGuideTask[nGuideID];
            return null;
        }

        /// <summary>
        /// Accepts a row by key. Zero means the row continues the last keyed group: it takes
        /// m_nLastKey, is stamped with that key and appended, or fails when no keyed row has been
        /// added yet. A non-zero key that already exists fails; a new one starts a group and
        /// becomes m_nLastKey. Example: GuideID 7, blank, 9 gives 7 with two items and 9 with one.
        /// </summary>
        public bool _AddItem(int nGuideID, StrucCTblGrowthGuideTask poItem)
        {
            if (nGuideID == 0)
            {
                nGuideID = m_nLastKey;
                if (nGuideID == 0)
                {
                    LSLog.LogErrorFormat($"Load File {m_strFile} failed, key of first row is null");
                    return false;
                }

                poItem.m_nGuideID = nGuideID;
                Get(nGuideID).Add(poItem);
                return true;
            }

            if (Get(nGuideID) != null)
            {
                LSLog.LogErrorFormat($"Load File {m_strFile} failed, nGuideID:{nGuideID} is repeated!");
                return false;
            }

            var mList = new List<StrucCTblGrowthGuideTask>();
            mList.Add(poItem);
            m_hTblGrowthGuideTask.Add(nGuideID, mList);
            m_nLastKey = nGuideID;

            return true;
        }
        public static string m_strFile = "gamedata/tbdata/table/growthguide_task";

        /// <summary>
        /// This value is static and is reset by LoadFromFile, so a key left by an earlier load
        /// cannot catch a leading keyless row in the next one.
        /// </summary>
        public static int m_nLastKey = 0;
    }
}
