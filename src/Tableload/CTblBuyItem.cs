/*
 * Loads a tab-separated buy-item table into m_hTblBuyItem, keyed by each row's ID, and can write
 * the loaded rows back out as text. LoadFromFile takes bytes cached by PreLoadFileBundle, or else
 * reads them through the table helper. It maps each header column to a known key or to NODEFINE,
 * then parses every data row into a StrucCTblBuyItem. While parsing it records which numeric cells
 * were empty (spaceList) and the raw cells of rows with unknown columns (cellList), so SaveToFile
 * can write blanks as blanks and keep unknown columns. SaveToFile relies on state from the last
 * load: oVecLines, anIndex, filePath and these two maps.
 */
using System.Collections.Generic;
using Object = System.Object;
using System.IO;
using System;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// Each instance holds one loaded table at a time, and every load empties the previous contents
    /// before parsing.
    /// </summary>
    public class CTblBuyItem
    {

        /// <summary>
        /// Fetches the table bytes through the helper's bundle loader and keeps them in textBytes,
        /// so the next LoadFromFile parses them instead of calling LoadTableTxt. That load then
        /// leaves filePath unchanged. The callback receives m_strFile itself, not the path after
        /// the $area$ replacement.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // With the default m_strFile, which holds no $area$ token, area leaves the path
            // unchanged.
            string spath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(spath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// 从文件中读取购买物品表信息
        /// </summary>
        /// <param name="path">物品配置文件</param>
        /// <returns>读取成功与否</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Starting from empty maps keeps rows, blank markers and unknown-column cells from an
            // earlier load out of this one.
            m_hTblBuyItem.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();
            string spath = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle take precedence; only when none are cached is the
            // file read here and filePath recorded for SaveToFile.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, spath);
                // Substring(9) drops the leading "gamedata/" of the resource path, so path "cfg/"
                // gives "cfg/tbdata/table/buyitem.txt".
                filePath = path + spath.Substring(9) + ".txt";
            }
            // Both sources gave nothing, so the method returns with the cleared, empty maps.
            if (textBytes == null)
                return false;

            // StreamReader here detects a byte order mark and otherwise decodes as UTF-8.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            
            string sLine = sr.ReadLine();

            oVecLines.Add(sLine);
            while (sLine != null)
            {
                sLine = sr.ReadLine();
                // Whitespace-only lines are logged and kept in oVecLines, but not parsed as data rows.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            sr.Close();
            
            // Each tab-separated header name becomes the key for its column position.
            string[] asWord = oVecLines[1].Split('\t');

            // A width mismatch is only logged; loading goes on and unknown names are handled per
            // column below.
            if (asWord.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Example: header "ID\tCount\tNote" gives anIndex {0: ID, 1: Count, 2: NODEFINE}. A
            // name that appears twice maps both positions to one field, so the later cell's value
            // wins.
            for (uint index = 0; index < asWord.Length; index++)
            {
                string key = asWord[index];
                if (!this.keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asWord[index]));
                    // Unknown columns are mapped to NODEFINE so their cells are kept when
                    // loading and written back when saving.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so it only holds the current
                // header's columns.
                if (anIndex.ContainsKey((int)index))
                {
                    anIndex[(int)index] = key;
                }
                else
                {
                    anIndex.Add((int)index, key);
                }
            }

            // Error messages report index + 1, the 1-based line in the file. Skipped blank lines
            // are not stored as rows, so a save leaves them out.
            for (uint index = 2; index < oVecLines.Count; index++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)index].Trim()))
                    continue;
                string[] asLineWord = oVecLines[(int)index].Split('\t');
                StrucCTblBuyItem poItem = new StrucCTblBuyItem();
                // Cells past the header width are ignored, and a line with fewer cells leaves the
                // remaining fields as the new item had them.
                for (int i = 0; i < asLineWord.Length; i++)
                {
                    string sWord = asLineWord[i];
                    if (i > anIndex.Count - 1)
                        continue;
                    switch (anIndex[i])
                    {
                        case "ID":

                            // A non-numeric or out-of-range cell, such as "abc" or "3000000000",
                            // fails TryParse, which sets the field to 0. The error is logged but
                            // the cell is not marked blank, so a later save writes "0".
                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nID");
                                }
                            }
                            else
                            {
                                // An empty numeric cell becomes 0, and its column index is
                                // recorded under this row's item in spaceList. The first empty
                                // cell creates the list and later ones append. Example: "7\t\tfoo"
                                // under header ID, Count, CostItem stores Count 0 with list [1],
                                // and the save writes that cell empty again.
                                poItem.m_nID = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "Count":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nCount))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nCount");
                                }
                            }
                            else
                            {
                                poItem.m_nCount = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "CostItem":

                            // String cells are stored as they are, empty text included, and need
                            // no blank marker because an empty string writes back empty.
                            if (asWord.Length > i)
                            {
                                poItem.m_strCostItem = sWord;
                            }

                            break;
                        case "SystemId":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nSystemId))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nSystemId");
                                }
                            }
                            else
                            {
                                poItem.m_nSystemId = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "Limit":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nLimit))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nLimit");
                                }
                            }
                            else
                            {
                                poItem.m_nLimit = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "PriceFloat":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nPriceFloat))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nPriceFloat");
                                }
                            }
                            else
                            {
                                poItem.m_nPriceFloat = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "Discount":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nDiscount))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nDiscount");
                                }
                            }
                            else
                            {
                                poItem.m_nDiscount = 0;
                                var value = spaceList.TryGetValue(poItem, out var rows);
                                if (value)
                                {
                                    rows.Add(i);
                                    continue;
                                }
                                else
                                {
                                    rows = new List<int>();
                                    rows.Add(i);
                                    spaceList.Add(poItem, rows);
                                }
                            }
                            break;
                        case "PriceDesc":

                            if (asWord.Length > i)
                            {
                                poItem.m_strPriceDesc = sWord;
                            }

                            break;
                        case "NODEFINE":
                            // The whole row's cell array is stored once per row, however many
                            // unknown columns it has; the save picks cells from it by column
                            // index.
                            cellList[poItem] = asLineWord;
                            break;
                        default:
                            break;
                    }
                }

                // The ID parsed above is the row's key. A repeated ID stops the load with false,
                // and rows added before it stay in m_hTblBuyItem.
                if (!_AddItem(poItem.m_nID, poItem))
                {
                    textBytes = null;
                    return false;
                }

            }
            // The line count includes both header lines and any blank lines, and the column count
            // is keyList's size rather than the header width.
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, (int)oVecLines.Count, (int)keyList.Count));
            // The cached bytes are dropped once parsed, so the next load reads the file again
            // unless another preload runs first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the table text from the last load and overwrites filePath. It returns without
        /// writing when filePath was never set, for example after loading from preloaded bytes. It
        /// indexes oVecLines[0] and [1], so it needs a load that got past reading.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            // The header lines end with AppendLine, which is Environment.NewLine, while the data
            // rows below end with an explicit "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in dictionary enumeration order, not necessarily the file's
            // original row order.
            foreach (var item in m_hTblBuyItem)
            {
                var poItem = item.Value;
                var blank = spaceList.TryGetValue(poItem, out var emptys);
                // Every row spans the header width of the last load, so cells line up with the
                // preserved header line.
                for (int i = 0, iLen = anIndex.Count; i < iLen; i++)
                {
                    // A column recorded as empty at load time is written empty instead of the 0
                    // the field holds.
                    if (blank && emptys.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ID":
                                sb.Append(poItem.m_nID.ToString());
                                break;
                            case "Count":
                                sb.Append(poItem.m_nCount.ToString());
                                break;
                            case "CostItem":
                                sb.Append(poItem.m_strCostItem.ToString());
                                break;
                            case "SystemId":
                                sb.Append(poItem.m_nSystemId.ToString());
                                break;
                            case "Limit":
                                sb.Append(poItem.m_nLimit.ToString());
                                break;
                            case "PriceFloat":
                                sb.Append(poItem.m_nPriceFloat.ToString());
                                break;
                            case "Discount":
                                sb.Append(poItem.m_nDiscount.ToString());
                                break;
                            case "PriceDesc":
                                sb.Append(poItem.m_strPriceDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell comes from the same position in the row's stored raw
                                // cells, and it stays empty if the row has no stored array or the
                                // array is shorter.
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // A header of N columns gives N-1 tabs per row, then "\r\n" after the last
                    // cell.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only and other attributes so the overwrite can open the file. If the
            // file does not exist, this is skipped.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // The false argument overwrites rather than appends, and Encoding.Unicode writes
            // UTF-16 little-endian with a byte order mark, whatever encoding the loaded file had.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 获得某物品信息
        /// </summary>
        /// <param id="nID">物品ID</param>
        /// <returns>物品信息</returns>
        public StrucCTblBuyItem Get(Int32 nID)
        {
            // Returns null when no row has this ID, so callers must check before using the result.
            if (m_hTblBuyItem.ContainsKey(nID))
                return m_hTblBuyItem[nID];
            return null;
        }

        /// <summary>
        /// Rejects a row whose ID is already present. The log casts the ID to UInt32, so -1 shows
        /// as 4294967295.
        /// </summary>
        public bool _AddItem(Int32 nID, StrucCTblBuyItem poItem)
        {
            if (Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (UInt32)nID));
                return false;
            }


            m_hTblBuyItem.Add(nID, poItem);
            return true;
        }

        /// <summary>
        /// 购买物品表
        /// </summary>
        public Dictionary<Int32, StrucCTblBuyItem> m_hTblBuyItem = new Dictionary<Int32, StrucCTblBuyItem>();
        /// <summary>
        /// 购买物品配置文件名
        /// </summary>
        private string filePath;
        /// <summary>
        /// Column position to key name from the last header, with NODEFINE for names outside
        /// keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Every non-null line of the last load, blank ones included; index 0 and 1 are the two
        /// header lines.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row item, the column indexes whose numeric cells were empty, so the save can
        /// write them blank.
        /// </summary>
        private Dictionary<StrucCTblBuyItem, List<int>> spaceList = new Dictionary<StrucCTblBuyItem, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuyItem, string[]> cellList = new Dictionary<StrucCTblBuyItem, string[]>();
        /// <summary>
        /// The column names this class parses. Header names outside the list become NODEFINE, and
        /// each entry must match a case label in LoadFromFile and SaveToFile to be read or written.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "ID",
            "Count",
            "CostItem",
            "SystemId",
            "Limit",
            "PriceFloat",
            "Discount",
            "PriceDesc",
        };
        /// <summary>
        /// Holds the text built by the last SaveToFile and is replaced on each save.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed; set by PreLoadFileBundle or LoadTableTxt and cleared after a
        /// load finishes.
        /// </summary>
        private byte[] textBytes = null;
        public static string m_strFile = "gamedata/tbdata/table/buyitem";
    }
}
