/*
 * Loads a tab-separated market table into groups of rows keyed by TabID and writes the groups back
 * as text. LoadFromFile uses bytes fetched earlier by PreLoadFileBundle or loads them itself. It
 * keeps the first line as text, reads the second as the header and maps each header cell to its
 * column position in anIndex. Each later non-blank row becomes a StrucCTblMarket, and _AddItem
 * files it under its TabID or, when that is 0, under the last TabID seen. SaveToFile rebuilds the
 * text from the state the last load left behind, so it needs a LoadFromFile call first.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    
    public class CTblMarket
    {
        /// <summary>
        /// Target of SaveToFile, set only when LoadFromFile loads the bytes itself: the path
        /// argument, then the bundle name without its first nine characters, then ".txt". With path
        /// "root/" and the shown m_strFile, Substring(9) drops "gamedata/" and the result is
        /// "root/tbdata/table/market.txt". A load does not reset it, so a later load from preloaded
        /// bytes keeps the earlier value.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Bundle name of the table. LoadFromFile replaces any "$area$" token in it with the area
        /// argument; the shown value has none, so the name is used unchanged.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/market";
        /// <summary>
        /// Rows grouped by TabID. The first row of each list is the one whose TabID cell held the
        /// key; the rows after it had a TabID of 0 and were joined to it by _AddItem, in file
        /// order.
        /// </summary>
        public Dictionary<int, List<StrucCTblMarket>> m_hTblMarket = new Dictionary<int, List<StrucCTblMarket>>();
        /// <summary>
        /// Every non-null line read from the bytes, blank ones included. Index 0 is the line before
        /// the header and index 1 is the header, and SaveToFile copies both back verbatim.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it, so a leading row
        /// with an empty TabID fails the load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Maps each column position to a known header name, or "NODEFINE" for headers not in
        /// keyList. It is cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of number cells that were empty in the file,
        /// so SaveToFile writes them empty rather than as 0. StrucCTblMarket does not override
        /// Equals or GetHashCode, so keys match by reference and only the same objects held in
        /// m_hTblMarket find their entries.
        /// </summary>
        private Dictionary<StrucCTblMarket,List<int>> spaceList = new Dictionary<StrucCTblMarket,List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMarket, string[]> cellList = new Dictionary<StrucCTblMarket, string[]>();
        /// <summary>
        /// Holds the full text built by the most recent SaveToFile; each save replaces it with a
        /// new builder.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Header names this class knows, one per field of StrucCTblMarket. Its 21 entries are
        /// compared with the header's cell count, but a mismatch only logs a warning.
        /// </summary>
        public List<string> keyList = new List<string>{"TabID","TabName","GoodsID","Name","ItemID","ItemCount","TimesLimit","VipChange","MoneyType","Price","Discount","Refresh","StartTime","EndTime","MinLevel","MaxLevel","VipLevel","Section","Official","Recommend","Hot"};
        /// <summary>
        /// Raw table bytes waiting to be parsed. They are null after each return from LoadFromFile,
        /// so each call either uses a pending preload or fetches anew.
        /// </summary>
        private byte[] textBytes;
        
        /// <summary>
        /// Fetches the table bytes ahead of time. LoadFromFile then parses these bytes instead of
        /// loading again, and clears them whether it succeeds or fails.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {

            // The path parameter is not used here; only the area can affect the bundle name.
            var bundleName = m_strFile.Replace("$area$", area);

            // The fetch completes later, so LoadFromFile sees these bytes only if it runs after
            // this callback. The callback receives m_strFile, not the area-substituted name.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundleName, (byte[] bytes) => {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        
        /// <summary>
        /// Rebuilds the table from the bytes and returns true when every non-blank data row is
        /// filed. It returns false when no bytes can be had or _AddItem rejects a row. A file with
        /// fewer than two lines makes the header lookup throw, because oVecLines then has a single
        /// entry.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is cleared first, so a repeated or failed load does not mix with
            // the rows, column map or blank-cell records of an earlier one.
            m_hTblMarket.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var bundleName = m_strFile.Replace("$area$", area);
            // A pending preload is used first. Only without one is the table loaded here and
            // filePath set, which is what later lets SaveToFile write.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, bundleName);
                filePath = path + bundleName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            // StreamReader detects a byte order mark and otherwise reads UTF-8, so a UTF-16 file
            // written by SaveToFile, which carries a mark, is decoded as UTF-16.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);
            
            // The first line is read before the loop and stored even when it is null, which
            // happens for empty bytes.
            var line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                // Each pass reads the next line. When a blank one is logged, oVecLines.Count + 1
                // is its 1-based row number because it is not stored yet, so a blank third line
                // logs row 3.
                line = sr.ReadLine();
                // Blank rows are reported and still kept, but skipped as rows, so they join no tab.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (line != null)
                    oVecLines.Add(line);
            }
            // The reader is closed once all lines are buffered; the rest of the load works on
            // oVecLines.
            sr.Close();
            
            // The header is the second line. The first line takes no part in parsing and is kept
            // only for SaveToFile.
            string[] headStrs = oVecLines[1].Split('\t');
            // A count mismatch only logs. Parsing still goes by header name, so a missing known
            // column leaves its field at the constructor default.
            if (headStrs.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.NetworkMessage, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Builds anIndex with one entry per header cell, so anIndex.Count equals
            // headStrs.Length. A header named twice maps both positions to the same field, and the
            // later cell in a row wins.
            for (uint i = 0; i < headStrs.Length; i++)
            {
                string key = headStrs[i];
                // Unknown headers are mapped to "NODEFINE" so their cells are kept on load and
                // written back on save.
                if(!keyList.Contains(key)) {
                    LSLog.Log(LSLogTag.NetworkMessage, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, headStrs[i]));
                    key = "NODEFINE";
                }
                if(anIndex.ContainsKey((int) i)) {
                    anIndex[(int) i] = key;
                } else {
                    anIndex.Add((int) i, key);
                }
            }
            
            // Data starts at index 2, the third line. The i + 1 in the error logs is the 1-based
            // line number.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // A row with fewer cells than the header leaves the missing fields at their
                // defaults. Those cells are not recorded in spaceList, so SaveToFile writes 0 for
                // a missing number cell instead of leaving it empty.
                string[] allstr = oVecLines[(int)i].Split('\t');

                // A new object per row; its reference is the key under which spaceList and
                // cellList remember this row.
                StrucCTblMarket poItem = new StrucCTblMarket();
                for(int j = 0, len = allstr.Length; j < len; j++) {
                    string temp = allstr[j];
                    // Cells past the last header column are skipped here. SaveToFile writes only
                    // anIndex.Count columns, so these cells are also lost on save.
                    if(j > anIndex.Count - 1) {
                        continue;
                    }
                    // Fields are chosen by header name, not by position, so reordering columns in
                    // the file needs no code change.
                    switch(anIndex[j])
                    {
                    case "TabID":
                        // A non-empty cell is parsed. If parsing fails, int.TryParse leaves the
                        // field at 0, so _AddItem treats the row as a continuation row, although
                        // the cell is not recorded as empty.
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nTabID))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTabID");
                            }
                        }
                        else 
                        {
                            // An empty TabID becomes 0, which makes _AddItem attach the row to the
                            // previous keyed row. Recording the column lets SaveToFile leave the
                            // cell empty again, and SaveToFile also blanks TabID for every row
                            // after the first of a group.
                            poItem.m_nTabID = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "TabName":
                        // Text columns are copied as they stand, empty cells included. They are
                        // never recorded in spaceList because an empty string writes back empty.
                        if( headStrs.Length > j )
                        {
                            poItem.m_strTabName = temp;
                        }
                        break;
                    case "GoodsID":
                        // GoodsID and each number column after it follow the TabID pattern. An
                        // empty cell gives 0 and is remembered in spaceList, so it saves empty.
                        // Text that is not an integer, or a value out of int range such as
                        // 9999999999, is logged and gives 0 through int.TryParse. For a cell ""
                        // the saved cell is ""; for "abc" it is "0".
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nGoodsID))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nGoodsID");
                            }
                        }
                        else 
                        {
                            poItem.m_nGoodsID = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Name":
                        if( headStrs.Length > j )
                        {
                            poItem.m_strName = temp;
                        }
                        break;
                    case "ItemID":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nItemID))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nItemID");
                            }
                        }
                        else 
                        {
                            poItem.m_nItemID = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "ItemCount":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nItemCount))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nItemCount");
                            }
                        }
                        else 
                        {
                            poItem.m_nItemCount = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "TimesLimit":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nTimesLimit))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTimesLimit");
                            }
                        }
                        else 
                        {
                            poItem.m_nTimesLimit = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "VipChange":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nVipChange))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nVipChange");
                            }
                        }
                        else 
                        {
                            poItem.m_nVipChange = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "MoneyType":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nMoneyType))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMoneyType");
                            }
                        }
                        else 
                        {
                            poItem.m_nMoneyType = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Price":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nPrice))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nPrice");
                            }
                        }
                        else 
                        {
                            poItem.m_nPrice = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Discount":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nDiscount))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDiscount");
                            }
                        }
                        else 
                        {
                            poItem.m_nDiscount = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Refresh":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nRefresh))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRefresh");
                            }
                        }
                        else 
                        {
                            poItem.m_nRefresh = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    // Times are kept as raw text and never parsed, so any format passes the load
                    // and saves unchanged.
                    case "StartTime":
                        if( headStrs.Length > j )
                        {
                            poItem.m_strStartTime = temp;
                        }
                        break;
                    case "EndTime":
                        if( headStrs.Length > j )
                        {
                            poItem.m_strEndTime = temp;
                        }
                        break;
                    case "MinLevel":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nMinLevel))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMinLevel");
                            }
                        }
                        else 
                        {
                            poItem.m_nMinLevel = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "MaxLevel":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nMaxLevel))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxLevel");
                            }
                        }
                        else 
                        {
                            poItem.m_nMaxLevel = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "VipLevel":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nVipLevel))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nVipLevel");
                            }
                        }
                        else 
                        {
                            poItem.m_nVipLevel = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Section":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nSection))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSection");
                            }
                        }
                        else 
                        {
                            poItem.m_nSection = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Official":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nOfficial))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nOfficial");
                            }
                        }
                        else 
                        {
                            poItem.m_nOfficial = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Recommend":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nRecommend))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRecommend");
                            }
                        }
                        else 
                        {
                            poItem.m_nRecommend = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    case "Hot":
                        if(temp.Length > 0)
                        {
                            if(!int.TryParse(temp, out poItem.m_nHot))
                            {
                                if(!string.IsNullOrEmpty(temp))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nHot");
                            }
                        }
                        else 
                        {
                            poItem.m_nHot = 0;
                            List<int> arrSpaceList;
                            if(spaceList.TryGetValue(poItem, out arrSpaceList))
                            {
                                arrSpaceList.Add(j);
                            }
                            else
                            {
                                arrSpaceList = new List<int>();
                                arrSpaceList.Add(j);
                                spaceList.Add(poItem, arrSpaceList);
                            }
                        }
                        break;
                    // The whole split row is stored, once for each unknown column but always as
                    // the same array, and SaveToFile picks each unknown cell back out by its
                    // position.
                    case "NODEFINE":
                        cellList[poItem] = allstr;
                        break;
                    }
                }
                // Any key failure aborts the whole load with rows already added kept in
                // m_hTblMarket. textBytes is cleared too.
                if(!_AddItem(poItem.m_nTabID, poItem))
                {
                    // Without this, a following call would parse the same rejected bytes again
                    // instead of fetching new ones.
                    textBytes = null;
                    return false;
                }
            }
            
            // The line count includes the two leading lines and any blank rows, and the column
            // count is keyList's, not the file's.
            LSLog.Log(LSLogTag.NetworkMessage, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// Writes the loaded table back to filePath as tab-separated UTF-16 text. Blank rows read
        /// in are not written. Rows come out grouped by TabID, with groups in the order
        /// m_hTblMarket enumerates them and each group's rows in the order they were filed.
        /// </summary>
        public void SaveToFile()
        {
            // A null or empty filePath, left when the bytes came from PreLoadFileBundle, skips the
            // save.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The first two lines are written exactly as read, so header names, unknown columns
            // included, keep their original text.
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Within a group, index 0 is the row that carried the TabID. The index i drives the
            // TabID and blank-cell choices below.
            foreach (KeyValuePair<int, List<StrucCTblMarket>> each in m_hTblMarket)
            {
                for (int i = 0; i < each.Value.Count; i++)
                {
                    StrucCTblMarket temp = each.Value[i];

                    List<int> arrSpaceList;
                    // isSpaceList is false for rows with no empty number cells, and arrSpaceList
                    // is read only when it is true.
                    bool isSpaceList = spaceList.TryGetValue(temp, out arrSpaceList);
                    // One cell per header column, so every written row has the header's width even
                    // if its source row was shorter or longer.
                    for (int j = 0, len = anIndex.Count; j < len; j++)
                    {
                        // A column recorded as empty is written empty, except column 0 of a
                        // group's first row, which is always written from its field. For example,
                        // a continuation row whose Price cell was empty gets an empty Price cell
                        // rather than 0.
                        if ((i != 0 || j != 0) && isSpaceList && arrSpaceList.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch(anIndex[j])
                            {
                            case "TabID":
                                // Only the first row of a group gets its TabID; later rows get an
                                // empty cell, so reloading the file joins them to the same group
                                // again. A group for key 5 with three rows saves as 5 followed by
                                // two rows with an empty TabID.
                                if( i == 0 )sb.Append(temp.m_nTabID.ToString());
                                else sb.Append("");
                                break;
                            case "TabName":
                                // Calling ToString on the text fields needs them to be non-null.
                                // That holds because the constructor sets them to "" and the load
                                // assigns them only from split cells.
                                sb.Append(temp.m_strTabName.ToString());
                                break;
                            case "GoodsID":
                                sb.Append(temp.m_nGoodsID.ToString());
                                break;
                            case "Name":
                                sb.Append(temp.m_strName.ToString());
                                break;
                            case "ItemID":
                                sb.Append(temp.m_nItemID.ToString());
                                break;
                            case "ItemCount":
                                sb.Append(temp.m_nItemCount.ToString());
                                break;
                            case "TimesLimit":
                                sb.Append(temp.m_nTimesLimit.ToString());
                                break;
                            case "VipChange":
                                sb.Append(temp.m_nVipChange.ToString());
                                break;
                            case "MoneyType":
                                sb.Append(temp.m_nMoneyType.ToString());
                                break;
                            case "Price":
                                sb.Append(temp.m_nPrice.ToString());
                                break;
                            case "Discount":
                                sb.Append(temp.m_nDiscount.ToString());
                                break;
                            case "Refresh":
                                sb.Append(temp.m_nRefresh.ToString());
                                break;
                            case "StartTime":
                                sb.Append(temp.m_strStartTime.ToString());
                                break;
                            case "EndTime":
                                sb.Append(temp.m_strEndTime.ToString());
                                break;
                            case "MinLevel":
                                sb.Append(temp.m_nMinLevel.ToString());
                                break;
                            case "MaxLevel":
                                sb.Append(temp.m_nMaxLevel.ToString());
                                break;
                            case "VipLevel":
                                sb.Append(temp.m_nVipLevel.ToString());
                                break;
                            case "Section":
                                sb.Append(temp.m_nSection.ToString());
                                break;
                            case "Official":
                                sb.Append(temp.m_nOfficial.ToString());
                                break;
                            case "Recommend":
                                sb.Append(temp.m_nRecommend.ToString());
                                break;
                            case "Hot":
                                sb.Append(temp.m_nHot.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown cell is written only if this row had its cells stored
                                // and the stored row is long enough; otherwise the cell is left
                                // empty.
                                if (cellList.TryGetValue(temp, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            }
                        }
                        // A tab separates cells and a carriage return with line feed ends each
                        // row, including the last, so the file ends with a line break.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            
            // Clears a read-only flag so the writer can overwrite the file. This is skipped when
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath , FileAttributes.Normal);

            // Encoding.Unicode is UTF-16 little-endian. The writer replaces the whole file because
            // append is false, and it puts a byte order mark first, which LoadFromFile's reader
            // uses to detect the encoding.
            StreamWriter sw = new StreamWriter(filePath , false , System.Text.Encoding.Unicode);
            sw.Write(sb);
            // Close flushes the buffered text to the file; Dispose after it has nothing more to
            // write.
            sw.Close();
            sw.Dispose();
        }
        
        /// <summary>
        /// Returns the live list of a group, so changes to it change the table, or null when the
        /// TabID was never filed.
        /// </summary>
        public List<StrucCTblMarket> Get(int nTabID)
        {
            if(m_hTblMarket.ContainsKey(nTabID)) return m_hTblMarket[nTabID];
            return null;
        }
        
        /// <summary>
        /// Files one row. A non-zero TabID starts a new group and becomes the last key, and a zero
        /// TabID joins the group of the last key. TabIDs 5, 0, 0, 7 give key 5 with three rows and
        /// key 7 with one. The sequence 5, 0, 5 fails at the second 5, and a first row with TabID 0
        /// fails because no key has been seen yet.
        /// </summary>
        public bool _AddItem(int nTabID, StrucCTblMarket poItem)
        {
            if(nTabID == 0)
            {
                nTabID = m_nLastKey;
                if(nTabID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // Writing the key back means every row in a group reports the group's TabID, not
                // 0.
                poItem.m_nTabID = nTabID;
                // Get is non-null here because m_nLastKey is only ever set in the branch that adds
                // that key, and LoadFromFile resets it.
                List<StrucCTblMarket> tempList = Get(nTabID);
                tempList.Add(poItem);
            }
            else if(Get(nTabID) != null)
            {
                // A key may head only one group, so a repeat anywhere in the file, even after
                // other keys, fails the load.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTabID:{1} is repeated!", m_strFile, nTabID));
                return false;
            }
            else
            {
                List<StrucCTblMarket> apoItem = new List<StrucCTblMarket>();
                apoItem.Add(poItem);
                m_hTblMarket.Add(nTabID, apoItem);
                // Later zero-TabID rows attach to this group until the next keyed row.
                m_nLastKey = nTabID;
            }
            return true;
        }
    }
}
