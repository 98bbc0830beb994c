/*
 * Loads a tab-separated text table into a dictionary of StrucCTblSeptAward records keyed by ID,
 * and can write the table back to its source file. LoadFromFile takes bytes prefetched by
 * PreLoadFileBundle or, when none are waiting, reads them from disk. It treats the second line as
 * the column header and maps each column index in anIndex to a known field name or to NODEFINE,
 * then parses each later line into a record. spaceList and cellList remember blank int cells and
 * rows with unknown columns, so that SaveToFile can rebuild each row in its original shape. Get
 * and _AddItem give lookup and the duplicate-ID check used while loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    [Serializable]
    public class StrucCTblSeptAward
    {
        /// Export json
        // PropertyName,Type,Rule,TS,LuaClientUse,CSClientUse,LuaServerUeas,CSServerUse,Customer,Comment,
        // ID,int,unique|int,A,TRUE,TRUE,FALSE,FALSE,,,
        // award,string,,A,TRUE,TRUE,TRUE,TRUE,,,
        // condition,string,,A,TRUE,TRUE,TRUE,TRUE,,,
        // SimpleDesc,string,,A,TRUE,TRUE,TRUE,TRUE,,,
        // DetailDesc,string,,A,TRUE,TRUE,TRUE,TRUE,,,
        // ItemDesc,string,,A,TRUE,TRUE,TRUE,TRUE,,,
        

        public int m_nID;
        public string m_strAward;
        public string m_strCondition;
        public string m_strSimpleDesc;
        public string m_strDetailDesc;
        public string m_strItemDesc;

        /// <summary>
        /// Strings start empty rather than null, so a row shorter than the header still saves,
        /// because SaveToFile calls ToString on the string fields.
        /// </summary>
        public StrucCTblSeptAward()
        {
            m_nID = 0;
            m_strAward = "";
            m_strCondition = "";
            m_strSimpleDesc = "";
            m_strDetailDesc = "";
            m_strItemDesc = "";
        }

        /// <summary>
        /// Field order mirrors Serialize: one four-byte ID, then five strings through DataUtil.
        /// Changing either side alone misreads every later field.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strAward = GameData.DataUtil.ReadString(br);
            m_strCondition = GameData.DataUtil.ReadString(br);
            m_strSimpleDesc = GameData.DataUtil.ReadString(br);
            m_strDetailDesc = GameData.DataUtil.ReadString(br);
            m_strItemDesc = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nID);
            GameData.DataUtil.Write(bw, m_strAward);
            GameData.DataUtil.Write(bw, m_strCondition);
            GameData.DataUtil.Write(bw, m_strSimpleDesc);
            GameData.DataUtil.Write(bw, m_strDetailDesc);
            GameData.DataUtil.Write(bw, m_strItemDesc);
        }
    }

    /// <summary>
    /// One instance holds one loaded table. LoadFromFile rebuilds all its lookup state, and
    /// SaveToFile reads that same state back.
    /// </summary>
    public class CTblSeptAward
    {
        /// <summary>
        /// Set only when LoadFromFile reads from disk; a later bundle load leaves it unchanged, and
        /// SaveToFile writes to it.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes fetched by PreLoadFileBundle that wait for the next LoadFromFile, which clears
        /// them once it has parsed the rows.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 数据访问的常量
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/septaward";
        
        /// <summary>
        /// 数据容器
        /// </summary>
        public Dictionary<int, StrucCTblSeptAward> m_hTblSeptAward = new Dictionary<int, StrucCTblSeptAward>();

        // 数据结构
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by record instance, since the record class keeps reference equality. It lists the
        /// column indexes whose int cell was empty, so the save can write them empty rather than 0.
        /// </summary>
        Dictionary<StrucCTblSeptAward, List<int>> spaceList = new Dictionary<StrucCTblSeptAward, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblSeptAward, string[]> cellList = new Dictionary<StrucCTblSeptAward, string[]>();

        /// <summary>
        /// 原始数据文件Key顺序
        /// </summary>
        public List<string> keyList = new List<string>() { "ID", "Award", "Condition", "SimpleDesc", "DetailDesc", "ItemDesc" };

        /// <summary>
        /// 提前加载bundle表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        /// <param name="callback"></param>
        public void PreLoadFileBundle(string path = "", string area = "land",System.Action<string> callback = null)
        {
            // realPath differs from m_strFile only if it holds the $area$ placeholder, which area
            // replaces.
            string realPath = m_strFile.Replace("$area$", area);
            // The callback runs after the bytes are stored, so a LoadFromFile started from it
            // parses them instead of reading from disk.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(realPath, (bytes) => {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// 从文件读入
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 清空容器
            m_hTblSeptAward.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string realPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
                // Substring(9) drops the nine characters of "gamedata/", so path "D:/p/" gives
                // "D:/p/tbdata/table/septaward.txt".
                filePath = path + realPath.Substring(9) +".txt";
            }
            // The containers were already cleared above, so a missing file leaves the table empty
            // and returns false.
            if (textBytes == null)
                return false;

            Stream stm = new MemoryStream(textBytes);
            TextReader txrdr = new StreamReader(stm);

            // The first line is stored even if null, and index 1 is read below, so the file needs
            // at least two lines.
            var readLine = txrdr.ReadLine();
            oVecLines.Add(readLine);
            while(null != readLine)
            {
                readLine = txrdr.ReadLine();
                // Whitespace-only rows are logged and still stored, but skipped as records.
                if (readLine != null && string.IsNullOrEmpty(readLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(null != readLine)
                    oVecLines.Add(readLine);
            }
            txrdr.Close();

            // The second line is the header that names the columns; the first line is never parsed
            // and is only copied out on save.
            var firstLineArr = oVecLines[1].Split('\t');
            // A width mismatch only logs; loading goes on with the per-column mapping built next.
            if (firstLineArr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (int nIndex = 0; nIndex < (uint)firstLineArr.Length; ++nIndex)
            {
                string strKey = firstLineArr[nIndex];
                if (keyList.Contains(strKey) == false)
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,  firstLineArr[nIndex]));
                    // Unknown columns map to "NODEFINE" so their values are kept on load and
                    // written back on save.
                    strKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey(nIndex))
                {
                    anIndex[nIndex] = strKey; continue;
                }
                anIndex.Add(nIndex, strKey);
            }
            // Data rows start at index 2; nLine + 1 in the error logs is the row's 1-based line in
            // the file.
            for (uint nLine = 2; nLine < oVecLines.Count; ++nLine)
            {
                readLine = oVecLines[(int)nLine];
                if (string.IsNullOrEmpty(readLine.Trim())) continue;
                // Split keeps empty cells: "5\t\tx" gives ["5", "", "x"], so with the header in
                // keyList order Award is empty and Condition is "x".
                var szLineArray = readLine.Split('\t');
                var poItem = new StrucCTblSeptAward();

                uint nField = 0;
                foreach (var szField in szLineArray)
                {
                    // Cells past the header width are skipped, and since continue bypasses
                    // ++nField, every later cell of the row is skipped too. A row with fewer cells
                    // leaves the rest at constructor defaults.
                    if (nField > anIndex.Count - 1)
                        continue;
                    switch (anIndex[(int)nField])
                    {
                        case "ID":
                            // An empty ID cell gives ID 0 and records the ID column's index in
                            // spaceList. A second such row also has ID 0 and fails _AddItem.
                            if (szField.Length > 0)
                            {
                                // TryParse leaves 0 on failure, so "abc" or "3000000000" (above
                                // 2147483647) logs an error and the row is still added with ID 0.
                                if (!int.TryParse(szField, out poItem.m_nID))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nID");
                                }
                            }
                            else
                            {
                                poItem.m_nID = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        case "Award":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strAward = szField;
                            }

                            break;
                        case "Condition":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strCondition = szField;
                            }

                            break;
                        case "SimpleDesc":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strSimpleDesc = szField;
                            }

                            break;
                        case "DetailDesc":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strDetailDesc = szField;
                            }

                            break;
                        case "ItemDesc":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strItemDesc = szField;
                            }

                            break;
                        case "NODEFINE":
                            // Stores the whole split row, not one cell, so SaveToFile can pick
                            // cells[i] by the same column index; several NODEFINE columns store
                            // the same array.
                            cellList[poItem] = szLineArray;
                            break;
                    }
                    ++nField;
                }

                // A duplicate ID ends the load with false, but rows added before it stay in
                // m_hTblSeptAward.
                if (!_AddItem(poItem.m_nID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,  oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// 保存到Txt文件
        /// </summary>
        public void SaveToFile()
        {
            // filePath is null, not empty, until a disk load has run; this check returns then too.
            if (string.IsNullOrEmpty(filePath))
                return;
            // The text stays in the public sb field after the write.
            sb = new StringBuilder();
            
            // The two header lines end with AppendLine's platform newline, while the data rows
            // below end with \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows follow the dictionary's enumeration order, which is not guaranteed to be file
            // order; blank source lines are not written back.
            foreach (var kv in m_hTblSeptAward)
            {
                var stru = kv.Value;
                List<int> tmpIndexList;
                bool def = spaceList.TryGetValue(stru, out tmpIndexList);
                for (int i = 0, length = anIndex.Count; i < length; i++)
                {
                    // A column recorded as blank on load is written empty, so an empty ID cell
                    // stays empty instead of becoming 0.
                    if (def && tmpIndexList.Contains(i))
                        sb.Append("");
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ID":
                                sb.Append(stru.m_nID.ToString());
                                break;
                            case "Award":
                                sb.Append(stru.m_strAward.ToString());
                                break;
                            case "Condition":
                                sb.Append(stru.m_strCondition.ToString());
                                break;
                            case "SimpleDesc":
                                sb.Append(stru.m_strSimpleDesc.ToString());
                                break;
                            case "DetailDesc":
                                sb.Append(stru.m_strDetailDesc.ToString());
                                break;
                            case "ItemDesc":
                                sb.Append(stru.m_strItemDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(stru, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and \r\n after the last, so every row has
                    // anIndex.Count cells, the header's width.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            
            //取消文件的只读属性
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark, whatever
            // encoding the source used.
            System.IO.StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }


        /// <summary>
        /// 向访问器Get提供的一次查询GetStruct
        /// </summary>
        public StrucCTblSeptAward Get(int nID)
        {

            // Returns null for an unknown ID rather than throwing, so callers check the result.
            if (m_hTblSeptAward.ContainsKey(nID))
                return m_hTblSeptAward[nID];
            return null;
        }

        public bool _AddItem(int nID, StrucCTblSeptAward poItem)
        {
            if (Get(nID) != null)
            {
                // The uint cast shows negative IDs wrapped: -1 is printed as 4294967295.
                string strMessage = string.Format("Load File {0} failed, nID {1} repeat", m_strFile,  (uint)(nID));
                LSLog.LogErrorFormat(strMessage);
                return false;
            }
            m_hTblSeptAward.Add(nID, poItem);
            return true;
        }
    }

}
