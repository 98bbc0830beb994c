/*
 * Defines the card-draw row type with its binary form, and loads and saves the tab-separated
 * card-draw table that keeps those rows in m_hTblCardDraw, keyed by each row's Type value.
 * StrucCTblCardDraw writes its fields through a BinaryWriter and reads them back through a
 * BinaryReader in one fixed order. CTblCardDraw.LoadFromFile parses text from bytes cached by
 * PreLoadFileBundle or read through the table helper, mapping header names to fields and unknown
 * names to NODEFINE. It notes empty numeric cells and the raw cells of rows with unknown columns,
 * so SaveToFile can rebuild the text. SaveToFile depends on the header lines, column map and file
 * path kept by the last load.
 */
using System.Collections.Generic;
using Object = System.Object;
using System.IO;
using System;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the card-draw table. The constructor starts every number at 0 and every string
    /// empty, and a row keeps those values for any column its line does not reach.
    /// </summary>
    [Serializable]
    public class StrucCTblCardDraw
    {
        public Int32 m_nType;								//卡池类型
        public Int32 m_nItemID;							//卡池道具标签
        public Int32 m_nPrice;							//价格
        public Int32 m_nDiscount;							//打折
        public Int32 m_nDiscountPrice;							//打折后价格
        public Int32 m_nPoolID;							//池子ID
        public Int32 m_nFirstDropID;							//首次抽奖必定包含的掉落项
        public String m_strWishSet;							//可抽取卡池项集合
        public String m_strWishList;							//心愿方案列表
        public Int32 m_nShopCoinNum;							//限时折扣高品质亲密度
        public String m_strDesc;							//描述
        public Int32 m_nsortId;							//心愿单排序
        public Int32 m_nbtnBuddyId;
        public StrucCTblCardDraw()
        {
            m_nType = 0;
            m_nItemID = 0;
            m_nPrice = 0;
            m_nDiscount = 0;
            m_nDiscountPrice = 0;
            m_nPoolID = 0;
            m_nFirstDropID = 0;
            m_strWishSet = "";
            m_strWishList = "";
            m_nShopCoinNum = 0;
            m_strDesc = "";
            m_nsortId = 0;
            m_nbtnBuddyId = 0;
        }
        /// <summary>
        /// Reads fields in exactly the order Serialize writes them: ten Int32 values of four bytes
        /// each and three strings through DataUtil, interleaved as declared. Adding, removing or
        /// reordering a field means changing both methods together, or every later field is read
        /// from the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nType = br.ReadInt32();
            m_nItemID = br.ReadInt32();
            m_nPrice = br.ReadInt32();
            m_nDiscount = br.ReadInt32();
            m_nDiscountPrice = br.ReadInt32();
            m_nPoolID = br.ReadInt32();
            m_nFirstDropID = br.ReadInt32();
            m_strWishSet = DataUtil.ReadString(br);
            m_strWishList = DataUtil.ReadString(br);
            m_nShopCoinNum = br.ReadInt32();
            m_strDesc = DataUtil.ReadString(br);
            m_nsortId = br.ReadInt32();
            m_nbtnBuddyId = br.ReadInt32();
        }
        /// <summary>
        /// Mirror of Deserialize. Each Int32 goes out as four little-endian bytes and each string
        /// through DataUtil.Write, in declaration order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nType);
            bw.Write(m_nItemID);
            bw.Write(m_nPrice);
            bw.Write(m_nDiscount);
            bw.Write(m_nDiscountPrice);
            bw.Write(m_nPoolID);
            bw.Write(m_nFirstDropID);
            DataUtil.Write(bw, m_strWishSet);
            DataUtil.Write(bw, m_strWishList);
            bw.Write(m_nShopCoinNum);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nsortId);
            bw.Write(m_nbtnBuddyId);
        }
    }

    /// <summary>
    /// Holds one loaded card-draw table at a time. Rows are keyed by their Type cell, so each Type
    /// value may appear on only one line.
    /// </summary>
    public class CTblCardDraw
    {
        /// <summary>
        /// Set only when LoadFromFile reads through LoadTableTxt; while it is null or empty,
        /// SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Column position to the key name read from the last header line, or NODEFINE when the
        /// name is not in keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// All non-null lines from the last load, blank ones included. Index 0 is the first header
        /// line, index 1 the column names, and rows follow.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// StrucCTblCardDraw does not override Equals or GetHashCode, so this map looks rows up by
        /// reference and each parsed row gets its own entry. Values are the column indexes whose
        /// numeric cells were empty.
        /// </summary>
        private Dictionary<StrucCTblCardDraw, List<int>> spaceList = new Dictionary<StrucCTblCardDraw, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCardDraw, string[]> cellList = new Dictionary<StrucCTblCardDraw, string[]>();
        /// <summary>
        /// The column names this class parses. A header name outside the list becomes NODEFINE, and
        /// each entry needs a matching case label in LoadFromFile and SaveToFile to be read or
        /// written.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "Type",
            "ItemID",
            "Price",
            "Discount",
            "DiscountPrice",
            "PoolID",
            "FirstDropID",
            "WishSet",
            "WishList",
            "ShopCoinNum",
            "Desc",
            "sortId",
            "btnBuddyId",
        };
        /// <summary>
        /// The text the last SaveToFile built; each save replaces it.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes to parse: set by PreLoadFileBundle or LoadTableTxt and cleared after each load,
        /// whether it succeeds or stops on a duplicate.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Loads the table's bytes through the helper's bundle loader and stores them in textBytes,
        /// where the next LoadFromFile uses them instead of reading the text file. Because that
        /// load skips setting filePath, a later save has no target unless an earlier file read set
        /// one. The callback receives m_strFile, not the replaced path.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The default m_strFile holds no $area$ token, so area does not alter this path.
            string spath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(spath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// 从文件中读取抽卡表信息
        /// </summary>
        /// <param name="path">配置文件</param>
        /// <returns>读取成功与否</returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing every map first means rows, blank markers and kept cells from a previous
            // load do not carry into this one.
            m_hTblCardDraw.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();
            string spath = m_strFile.Replace("$area$", area);
            // Preloaded bytes win; only without them does the file get read here and filePath get
            // recorded.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, spath);
                // Substring(9) removes the leading "gamedata/", so path "cfg/" yields
                // "cfg/tbdata/table/card_draw.txt".
                filePath = path + spath.Substring(9) + ".txt";
            }
            // Neither source gave bytes, so the method returns false with the maps already
            // emptied.
            if (textBytes == null)
                return false;

            // The reader detects a byte order mark and otherwise decodes as UTF-8.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            
            // The first line is kept untouched for saving, the second names the columns, and rows
            // start at the third, so the file needs at least two lines.
            string sLine = sr.ReadLine();

            oVecLines.Add(sLine);
            while (sLine != null)
            {
                sLine = sr.ReadLine();
                // Blank lines are logged and kept in oVecLines, but skipped as rows.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            sr.Close();
            
            // Split on tabs, so a header ending in a tab adds one more column with an empty name,
            // which is mapped to NODEFINE.
            string[] asWord = oVecLines[1].Split('\t');

            // A header width that differs from keyList is only logged; parsing continues column by
            // column.
            if (asWord.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Example: header "Type\tPrice\tExtra" gives anIndex {0: Type, 1: Price, 2: NODEFINE}.
            // A name listed twice sends both positions to one field, and the later cell's value is
            // kept.
            for (uint index = 0; index < asWord.Length; index++)
            {
                string key = asWord[index];
                if (!this.keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, asWord[index]));
                    // Unknown columns are not parsed; their cells are kept and written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so a shorter header leaves no stale
                // trailing column entries behind.
                if (anIndex.ContainsKey((int)index))
                {
                    anIndex[(int)index] = key;
                }
                else
                {
                    anIndex.Add((int)index, key);
                }
            }

            // Errors report index + 1 as the row, matching the 1-based line in the file.
            for (uint index = 2; index < oVecLines.Count; index++)
            {
                // Blank lines are not turned into rows, so a save does not write them back.
                if (string.IsNullOrEmpty(oVecLines[(int)index].Trim()))
                    continue;
                string[] asLineWord = oVecLines[(int)index].Split('\t');
                StrucCTblCardDraw poItem = new StrucCTblCardDraw();
                // Cells beyond the header width are skipped, and a short line leaves its missing
                // fields at the constructor defaults.
                for (int i = 0; i < asLineWord.Length; i++)
                {
                    string sWord = asLineWord[i];
                    if (i > anIndex.Count - 1)
                        continue;
                    switch (anIndex[i])
                    {
                        case "Type":

                            // A cell like "abc" or "3000000000" fails TryParse, which leaves the
                            // field 0. The error is logged, but the cell is not marked blank, so
                            // saving writes "0" in its place.
                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nType");
                                }
                            }
                            else
                            {
                                // An empty numeric cell keeps 0, and its column index is recorded
                                // under this row in spaceList; the first empty cell creates the
                                // list and later ones append. Example: "4\t\t90" under header
                                // Type, ItemID, Price gives ItemID 0 with list [1], and the save
                                // writes that cell empty.
                                poItem.m_nType = 0;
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
                        case "ItemID":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nItemID))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nItemID");
                                }
                            }
                            else
                            {
                                poItem.m_nItemID = 0;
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
                        case "Price":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nPrice))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nPrice");
                                }
                            }
                            else
                            {
                                poItem.m_nPrice = 0;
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
                        case "DiscountPrice":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nDiscountPrice))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nDiscountPrice");
                                }
                            }
                            else
                            {
                                poItem.m_nDiscountPrice = 0;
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
                        case "PoolID":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nPoolID))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nPoolID");
                                }
                            }
                            else
                            {
                                poItem.m_nPoolID = 0;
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
                        case "FirstDropID":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nFirstDropID))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nFirstDropID");
                                }
                            }
                            else
                            {
                                poItem.m_nFirstDropID = 0;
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
                        case "WishSet":

                            // String columns store the cell text directly, empty or not, so no
                            // blank marker is needed to write them back the same way.
                            if (asWord.Length > i)
                            {
                                poItem.m_strWishSet = sWord;
                            }

                            break;
                        case "WishList":

                            if (asWord.Length > i)
                            {
                                poItem.m_strWishList = sWord;
                            }

                            break;
                        case "ShopCoinNum":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nShopCoinNum))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nShopCoinNum");
                                }
                            }
                            else
                            {
                                poItem.m_nShopCoinNum = 0;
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
                        case "Desc":

                            if (asWord.Length > i)
                            {
                                poItem.m_strDesc = sWord;
                            }

                            break;
                        case "sortId":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nsortId))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nsortId");
                                }
                            }
                            else
                            {
                                poItem.m_nsortId = 0;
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
                        case "btnBuddyId":

                            if (sWord.Length > 0)
                            {
                                if (!Int32.TryParse(sWord, out poItem.m_nbtnBuddyId))
                                {
                                    if (!string.IsNullOrEmpty(sWord))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, index + 1, "nbtnBuddyId");
                                }
                            }
                            else
                            {
                                poItem.m_nbtnBuddyId = 0;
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
                        case "NODEFINE":
                            // The row's full cell array is stored once, however many unknown
                            // columns it has, and saving reads it by column position.
                            cellList[poItem] = asLineWord;
                            break;
                        default:
                            break;
                    }
                }

                // The row's Type is its key. If the header has no Type column, or a Type cell is
                // empty, the key is 0, so a second such row fails as a duplicate.
                if (!_AddItem(poItem.m_nType, poItem))
                {
                    // A duplicate aborts the load part-way, keeping the rows added so far and
                    // dropping the cached bytes.
                    textBytes = null;
                    return false;
                }

            }
            // The line count includes both header lines and blank lines, and the column count is
            // keyList's size, not the header width.
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, (int)oVecLines.Count, (int)keyList.Count));
            // Clearing the cache means the next load reads the table again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the last load and overwrites filePath. It returns at once when
        /// filePath was never set. It reads oVecLines[0] and [1], so it needs a load that got past
        /// reading the file.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            // The two header lines use AppendLine, which is Environment.NewLine, while data rows
            // end with an explicit "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows follow dictionary enumeration order, which need not match their order in the
            // loaded file.
            foreach (var item in m_hTblCardDraw)
            {
                var poItem = item.Value;
                var blank = spaceList.TryGetValue(poItem, out var emptys);
                // Each row spans the header width from the last load, so its cells line up with
                // the preserved header line.
                for (int i = 0, iLen = anIndex.Count; i < iLen; i++)
                {
                    // Columns recorded as empty at load are written empty instead of the 0 stored
                    // in the field.
                    if (blank && emptys.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Type":
                                sb.Append(poItem.m_nType.ToString());
                                break;
                            case "ItemID":
                                sb.Append(poItem.m_nItemID.ToString());
                                break;
                            case "Price":
                                sb.Append(poItem.m_nPrice.ToString());
                                break;
                            case "Discount":
                                sb.Append(poItem.m_nDiscount.ToString());
                                break;
                            case "DiscountPrice":
                                sb.Append(poItem.m_nDiscountPrice.ToString());
                                break;
                            case "PoolID":
                                sb.Append(poItem.m_nPoolID.ToString());
                                break;
                            case "FirstDropID":
                                sb.Append(poItem.m_nFirstDropID.ToString());
                                break;
                            case "WishSet":
                                sb.Append(poItem.m_strWishSet.ToString());
                                break;
                            case "WishList":
                                sb.Append(poItem.m_strWishList.ToString());
                                break;
                            case "ShopCoinNum":
                                sb.Append(poItem.m_nShopCoinNum.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "sortId":
                                sb.Append(poItem.m_nsortId.ToString());
                                break;
                            case "btnBuddyId":
                                sb.Append(poItem.m_nbtnBuddyId.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Uses the same position in the row's stored cells; with no stored
                                // array, or one too short, the cell stays empty.
                                if (cellList.TryGetValue(poItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // N header columns give N-1 tabs per row, then "\r\n" after the last cell.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Removes read-only so the file can be overwritten. This is skipped if filePath does not
            // exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // The file is overwritten, not appended to, and Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark, whatever the loaded file used.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 获得某卡池信息
        /// </summary>
        /// <param id="nType">卡池类型</param>
        /// <returns>卡池信息</returns>
        public StrucCTblCardDraw Get(Int32 nType)
        {
            // Returns null when no row has this Type, so callers must check.
            if (m_hTblCardDraw.ContainsKey(nType))
                return m_hTblCardDraw[nType];
            return null;
        }

        /// <summary>
        /// Refuses a Type that is already present. The log casts it to UInt32, so -1 appears as
        /// 4294967295.
        /// </summary>
        public bool _AddItem(Int32 nType, StrucCTblCardDraw poItem)
        {
            if (Get(nType) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nType {1} repeat", m_strFile, (UInt32)nType));
                return false;
            }


            m_hTblCardDraw.Add(nType, poItem);
            return true;
        }

        /// <summary>
        /// 抽卡表
        /// </summary>
        public Dictionary<Int32, StrucCTblCardDraw> m_hTblCardDraw = new Dictionary<Int32, StrucCTblCardDraw>();
        /// <summary>
        /// 抽卡配置文件名
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/card_draw";
    }
}
