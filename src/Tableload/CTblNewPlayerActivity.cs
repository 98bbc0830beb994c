/*
 * Loads a tab-separated table into m_hTblNewPlayerActivity keyed by Level, and can write the
 * loaded rows back to a text file. The first text line is kept as is, the second names the
 * columns, and each later non-blank line becomes one StrucCTblNewPlayerActivity. Header names are
 * mapped to column positions through anIndex. Unrecognised names become NODEFINE so their cells
 * can be saved back, and empty integer cells are remembered in spaceList so a save writes them
 * blank rather than as 0. The bytes come either from PreLoadFileBundle's async callback or from a
 * direct read inside LoadFromFile, and each load uses them up and clears them.
 */
using System;
using System.IO;
using LitJson;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
    public class CTblNewPlayerActivity
    {
        /// <summary>
        /// Rows by their Level value; _AddItem keeps the keys unique.
        /// </summary>
        public Dictionary<int, StrucCTblNewPlayerActivity> m_hTblNewPlayerActivity = new Dictionary<int, StrucCTblNewPlayerActivity>();
        /// <summary>
        /// Maps each header position to a known key name or NODEFINE; its count sets how many cells
        /// of a row are read and how many are written.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();//索引列
        /// <summary>
        /// For each row object, the positions of integer cells that were empty in the text, so
        /// SaveToFile writes them back empty instead of 0.
        /// </summary>
        private Dictionary<StrucCTblNewPlayerActivity, List<int>> spaceList = new Dictionary<StrucCTblNewPlayerActivity, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblNewPlayerActivity, string[]> cellList = new Dictionary<StrucCTblNewPlayerActivity, string[]>();
        /// <summary>
        /// Column names this loader knows; any other header name becomes NODEFINE, and a header
        /// whose count differs from this list only logs a note.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "Level",
            "Exp",
            "Reward",
        };
        /// <summary>
        /// Resource path of the table; its first 9 characters, "gamedata/", are dropped when
        /// forming filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/newplayeractivity";

        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself, not when
        /// they came from PreLoadFileBundle, and while it is empty SaveToFile does nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Raw text bytes handed from PreLoadFileBundle to LoadFromFile; LoadFromFile sets it back
        /// to null after parsing so the next load reads fresh data.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Every text line of the last load, including the two header lines that SaveToFile copies
        /// back.
        /// </summary>
        private List<string> oVecLines = null;
        public StringBuilder sb;

        /// <summary>
        /// Starts an async bundle read and stores the bytes in textBytes when it completes.
        /// LoadFromFile must run after the callback to use them, otherwise it reads the text
        /// itself. The callback receives m_strFile, not the resolved path, and path is not used
        /// here.
        /// </summary>
        public void PreLoadFileBundle(string path = "",
            string area = "land",
            Action<string> callback = null)
        {
            // m_strFile holds no $area$ token, so with the current path this leaves it unchanged.
            var resPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(resPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
            return;
        }

        /// <summary>
        /// Rebuilds all loaded state from text. Returns false when no bytes can be had or a Level
        /// repeats; on a repeat, the rows added before it stay in m_hTblNewPlayerActivity.
        /// </summary>
        public bool LoadFromFile(string path = ""
            , string area = "land")
        {
            this.m_hTblNewPlayerActivity.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            oVecLines = new List<string>();

            var resPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, resPath);
                // Example: path "data/" gives "data/tbdata/table/newplayeractivity.txt".
                filePath = path + resPath.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            // The text needs at least two lines, since oVecLines[1] is read as the header below.
            Stream ms = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(ms);
            string strLine = sr.ReadLine();
            // The first line is stored before the loop; each later line is read in the loop, and
            // only non-null lines are added.
            oVecLines.Add(strLine);
            while (strLine != null)
            {

                strLine = sr.ReadLine();
                // Blank lines are logged with their 1-based row number: after three stored lines,
                // a blank fourth logs row 4. They are still stored, and skipped when rows are
                // parsed.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //check index
            var strIndex = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on with whatever names the header
            // holds.
            if (strIndex.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < strIndex.Length; i++)
            {
                string key = strIndex[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strIndex[i]));
                    // Unknown columns are kept as placeholders so column positions stay aligned
                    // and SaveToFile writes their kept cells back.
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

            // Data starts at index 2, after the two header lines; i + 1 in the logs is the 1-based
            // text row.
            for (uint i = 2u; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strLineData = oVecLines[(int)i].Split('\t');
                StrucCTblNewPlayerActivity structTblItem = new StrucCTblNewPlayerActivity();
                int n = 0;
                foreach (string ItemData in strLineData)
                {
                    // Cells past the last header column are ignored; a row with fewer cells leaves
                    // its remaining fields at constructor defaults.
                    if (n > anIndex.Count - 1)
                        break;
                    switch (anIndex[(int)n])
                    {
                        case "Level":
                            if (ItemData.Length > 0)
                            {
                                // On a parse failure TryParse leaves 0 in the field and the row
                                // and column are logged, but the row is still kept.
                                if (!int.TryParse(ItemData, out structTblItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(ItemData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // An empty Level reads as 0 and its position goes into spaceList
                                // under this row object, so the save writes it empty again; the
                                // row is still keyed as Level 0.
                                structTblItem.m_nLevel = 0;
                                if (spaceList.TryGetValue(structTblItem, out var lines))
                                {
                                    lines.Add(n);
                                }
                                else
                                {
                                    lines = new List<int>();
                                    lines.Add(n);
                                    spaceList.Add(structTblItem, lines);
                                }
                            }
                            break;
                        case "Exp":
                            if (ItemData.Length > 0)
                            {
                                if (!int.TryParse(ItemData, out structTblItem.m_nExp))
                                {
                                    if (!string.IsNullOrEmpty(ItemData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
                                }
                            }
                            else
                            {
                                // Example: the row "5\t\tgift" gives m_nExp 0 with position 1
                                // recorded, and a save writes "5\t\tgift" again rather than
                                // "5\t0\tgift".
                                structTblItem.m_nExp = 0;
                                if (spaceList.TryGetValue(structTblItem, out var lines))
                                {
                                    lines.Add(n);
                                }
                                else
                                {
                                    lines = new List<int>();
                                    lines.Add(n);
                                    spaceList.Add(structTblItem, lines);
                                }
                            }
                            break;
                        case "Reward":
                            if (strIndex.Length > n)
                            {
                                structTblItem.m_strReward = ItemData;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row so SaveToFile can pick out each NODEFINE
                            // cell by its position; several NODEFINE columns share this one array.
                            cellList[structTblItem] = strLineData;
                            break;
                        default:
                            break;
                    }
                    n++;
                }
                // The row is keyed by Level once all cells are read; two rows with an empty or
                // unparsable Level both key 0, and the second one fails the load.
                if (!_AddItem(structTblItem.m_nLevel, structTblItem))
                {
                    // Cleared so a later call does not parse these bytes again.
                    textBytes = null;
                    return false;
                }

            }
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two stored header lines and then one tab-separated line per loaded row, in
        /// anIndex column order, to filePath as UTF-16 text. It needs an earlier LoadFromFile that
        /// set filePath and oVecLines, and blank data lines of the source are not written back.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var st in this.m_hTblNewPlayerActivity)
            {
                var stItem = st.Value;
                var hasspace = spaceList.TryGetValue(stItem, out var Lines);
                for (int i = 0, i_max = anIndex.Count; i < i_max; ++i)
                {
                    // Positions recorded as empty on load are written empty, whatever the field
                    // now holds.
                    if (hasspace && Lines.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Level": sb.Append(stItem.m_nLevel.ToString()); break;
                            case "Exp": sb.Append(stItem.m_nExp.ToString()); break;
                            case "Reward": sb.Append(stItem.m_strReward.ToString()); break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the cell kept from the source row at the same position; a
                                // row with no kept array, or one shorter than this position, gets
                                // an empty cell.
                                if (cellList.TryGetValue(stItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" ends the row, while the header lines above
                    // end with AppendLine.
                    if (i < anIndex.Count - 1) sb.Append("\t"); else
                        sb.Append("\r\n");
                }
            }
            // Clears read-only so the overwrite can succeed; skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites rather than appends; Encoding.Unicode writes UTF-16 little-endian.
            var objSw = new StreamWriter(filePath, false, Encoding.Unicode);
            objSw.Write(sb);
            objSw.Close();
            objSw.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this Level.
        /// </summary>
        public StrucCTblNewPlayerActivity Get(int nLevel)
        {
            if (this.m_hTblNewPlayerActivity.ContainsKey(nLevel))
                return this.m_hTblNewPlayerActivity[nLevel];
            else
                return null;
        }

        /// <summary>
        /// Adds a row under nLevel, or logs and returns false if the key is taken, leaving the
        /// existing row in place. The log prints the key as unsigned, so -1 shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblNewPlayerActivity poItem)
        {
            if (this.Get(nLevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint)nLevel));
                return false;
            }
            this.m_hTblNewPlayerActivity.Add(nLevel, poItem);
            return true;
        }
    }

}
