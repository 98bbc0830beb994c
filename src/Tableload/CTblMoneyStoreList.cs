/*
 * Loads a tab-separated table into records keyed by StoreID and can write those records back to
 * the text file they came from. The bytes come either from PreLoadFileBundle, which only stores
 * them for the next LoadFromFile, or from LoadFromFile itself, which then also sets the save path.
 * LoadFromFile maps header names to column positions in anIndex and parses each data row. While
 * parsing it records which int cells were empty (spaceList) and keeps the whole row for rows with
 * unknown columns (cellList). SaveToFile relies on that state and on the lines kept by the last
 * load, so it must run after a load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Tableload
{
    public class CTblMoneyStoreList
    {
        
        /// <summary>
        /// Records keyed by StoreID, filled by _AddItem and emptied at the start of each load, so a
        /// load that stops on a repeated key leaves only the rows added before it.
        /// </summary>
        public Dictionary<int, StrucCTblMoneyStoreList> m_hTblMoneyStoreList = new Dictionary<int, StrucCTblMoneyStoreList>();
        /// <summary>
        /// Maps each header column position to a keyList name, or to "NODEFINE" for a name keyList
        /// lacks. Parsing and saving both walk the columns through this map, so a saved file keeps
        /// the header order of the loaded file.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each record, the positions of int cells that were empty on load. The parsed value is
        /// 0, but the save writes such a cell back as empty instead of "0".
        /// </summary>
        Dictionary<StrucCTblMoneyStoreList, List<int>> spaceList = new Dictionary<StrucCTblMoneyStoreList, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblMoneyStoreList, string[]> cellList = new Dictionary<StrucCTblMoneyStoreList, string[]>();
        /// <summary>
        /// Column names this class can parse. Cells are matched to these by header name, so their
        /// order here need not follow the file.
        /// </summary>
        public List<string> keyList = new List<string>() {
				"StoreID",
				"StoreName",
				"SystemID",
				"SortId",
			};
		/// <summary>
		/// Table name without extension; the load and save paths are built from it, with any
		/// "$area$" in it replaced by the area argument.
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/moneyStoreList";
        /// <summary>
        /// Assigned only when LoadFromFile reads the text itself. Bytes from PreLoadFileBundle
        /// leave it at whatever an earlier load set.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every raw line of the last load, including the first line, the header line and
        /// whitespace rows; the save copies the first two back verbatim.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the most recent SaveToFile.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting for the next LoadFromFile. A non-null value makes the load skip reading
        /// from disk, and the load sets it back to null after a full pass or a repeated key.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Fetches the table asynchronously and only stores the bytes; nothing is parsed until
        /// LoadFromFile runs. The callback receives m_strFile as it is, not the area-replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _m_strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_m_strFile, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMoneyStoreList.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string _m_strFile = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _m_strFile);
                // Substring(9) drops the first nine characters, here "gamedata/": with path
                // "D:/res/" the save path becomes "D:/res/tbdata/table/moneyStoreList.txt".
                filePath = path + _m_strFile.Substring(9) + ".txt";
            }

            // Neither a preload nor the disk read gave any bytes, so the freshly cleared table
            // stays empty.
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(stream);
            string strLine;
            // The first line is stored before the loop, so index 0 is always that line; the header
            // is expected at index 1 and data from index 2.
            strLine = reader.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = reader.ReadLine();
				// An all-whitespace row is logged and kept, but not parsed as a record.
				if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                // Storing every line, blank ones too, keeps a row's index plus one equal to its
                // line number in the file, which is the row the parse errors report.
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            reader.Close();
            string[] keyStr = oVecLines[1].Split('\t');
            // A different column count is only logged; columns are matched by name, so unknown
            // columns are not parsed (their cells are kept for the save) and absent ones keep
            // their defaults.
            if (keyStr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Log, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < keyStr.Length; ++i)
            {
                string str = keyStr[i];
                if(!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.Log, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, keyStr[i]));
                    str = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }
            // Data starts at index 2. Whitespace rows are passed over here, so they are not
            // written back on save.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sValue = oVecLines[(int)i].Split('\t');
                StrucCTblMoneyStoreList oItem = new StrucCTblMoneyStoreList();
                for (int j = 0; j < sValue.Length; ++j)
                {
                    // Cells past the last header column are dropped and never saved.
                    if (j > anIndex.Count - 1)
                        continue;
                    string temp = sValue[j];
                    switch(anIndex[j])
                    {
                        case "StoreID":
                            {
                                // An empty cell gives 0 and its position goes to spaceList. A
                                // non-numeric cell leaves TryParse's 0 and logs an error, but the
                                // row is still added. For example, "abc" on the fourth line logs
                                // row 4 and stores StoreID 0. Two rows whose StoreID both end up 0
                                // collide, so the second fails as a repeat.
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nStoreID))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nStoreID");
                                    }

                                }
                                else
                                {
                                    oItem.m_nStoreID = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "StoreName":
                            {
                                if (keyStr.Length > j)
                                {
                                    oItem.m_strStoreName = temp;
                                }
                            }
                            break;
                        case "SystemID":
                            {
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nSystemID))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSystemID");
                                    }

                                }
                                else
                                {
                                    oItem.m_nSystemID = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "SortId":
                            {
                                if (temp.Length > 0)
                                {
                                    if (!int.TryParse(temp, out oItem.m_nSortId))
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSortId");
                                    }

                                }
                                else
                                {
                                    oItem.m_nSortId = 0;
                                    List<int> values;
                                    if (spaceList.TryGetValue(oItem, out values))
                                    {
                                        values.Add(j);
                                    }
                                    else
                                    {
                                        values = new List<int>();
                                        values.Add(j);
                                        spaceList.Add(oItem, values);
                                    }
                                }
                            }
                            break;
                        case "NODEFINE":
                            {
                                // The whole row is kept, not just this cell, so the save can pick
                                // each unknown cell by its column position.
                                cellList[oItem] = sValue;
                                continue;
                            }
                    }
                }
                // Stops the whole load on the first repeated StoreID; textBytes is cleared, so the
                // next load reads the file again.
                if (!this._AddItem(oItem.m_nStoreID, oItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The column count in this log is keyList's, not the header's.
            LSLog.Log(LSLogTag.Log, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            //释放txt数据
            textBytes = null;
            return true;
        }


        public void SaveToFile()
        {
            // A null or empty filePath skips the save.
            if (string.IsNullOrEmpty(filePath))
                return;
            // Rebuilds the file from the last load's first two lines plus the current records.
            // Those two lines end with Environment.NewLine through AppendLine, while record lines
            // end with "\r\n".
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
        
            // One line per record, in the dictionary's enumeration order.
            foreach (var kvpair in m_hTblMoneyStoreList)
            {
                StrucCTblMoneyStoreList item = kvpair.Value;
                List<int> values;
                bool isSpace = spaceList.TryGetValue(item, out values);

                int start = 0, end = anIndex.Count;
                {
                    for (int i = start; i < end; i++)
                    {
                        // A cell that was empty on load is written empty. Its tab or line end
                        // still goes out so the columns stay aligned: a row "7\tShop\t\t2" is
                        // saved as "7\tShop\t\t2\r\n", not with 0 in the third column.
                        if (isSpace && values.Contains(i))
                        {
                            sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                        switch (anIndex[i])
                        {
                            case "StoreID":
                                {
                                    sb.Append(item.m_nStoreID.ToString());
                                }
                                break;
                            case "StoreName":
                                {
                                    sb.Append(item.m_strStoreName.ToString());
                                }
                                break;
                            case "SystemID":
                                {
                                    sb.Append(item.m_nSystemID.ToString());
                                }
                                break;
                            case "SortId":
                                {
                                    sb.Append(item.m_nSortId.ToString());
                                }
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column takes the loaded cell at the same position. A
                                // record with no saved cells, or with fewer cells than columns,
                                // gets an empty cell.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                        // Tabs go between cells and "\r\n" after the last, so each record line has
                        // exactly anIndex.Count cells.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears a read-only flag so the overwrite can go ahead; skipped if the file doesn't
            // exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false truncates any existing file; Encoding.Unicode writes the text as UTF-16
            // little-endian.
            StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }
        /// <summary>
        /// Looks up by StoreID and returns null, not an exception, when the key is absent.
        /// </summary>
        public StrucCTblMoneyStoreList Get(int nStoreID)
        {
            if (m_hTblMoneyStoreList.ContainsKey(nStoreID))
                return m_hTblMoneyStoreList[nStoreID];
            return null;
        }
        /// <summary>
        /// Adds a record unless its key is already present; on false, LoadFromFile stops. The log
        /// casts the key to uint, so a StoreID of -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nStoreID, StrucCTblMoneyStoreList poItem)
        {
            if (Get(nStoreID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStoreID {1} repeat", m_strFile, (uint)nStoreID));
                return false;
            }
            else
            {
                m_hTblMoneyStoreList.Add(nStoreID, poItem);
                return true;
            }
        }

    }
}
