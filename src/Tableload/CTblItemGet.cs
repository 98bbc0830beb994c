/*
 * Loads a two-column tab-separated table into a dictionary of StrucCTblItemGet rows keyed by id,
 * and can write the rows back to the source text file. PreLoadFileBundle may supply the bytes
 * ahead of time; otherwise LoadFromFile reads them through LoadTableTxt and records the save path.
 * Loading maps header columns to id, itemid or NODEFINE and parses each row. It remembers which
 * integer cells were blank and the raw cells of rows with unknown columns. SaveToFile rebuilds the
 * file from that state.
 */
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    // 数据表类声明
    public class CTblItemGet
    {
        /// <summary>
        /// Asset path; dropping its first nine characters, "gamedata/", and adding ".txt" gives the
        /// save path.
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/itemget";
        /// <summary>
        /// Rows keyed by id; _AddItem refuses a repeat, so a key appears only once.
        /// </summary>
        public Dictionary<int, StrucCTblItemGet> m_hTblItemGet = new Dictionary<int, StrucCTblItemGet>();

        /// <summary>
        /// Set only by a disk read in LoadFromFile; while it is empty, SaveToFile returns at once.
        /// </summary>
        string filePath;
        /// <summary>
        /// All lines of the last loaded file; the first two become the saved header.
        /// </summary>
        List<String> oVecLines;

        //列索引和属性名
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Text of the most recent save.
        /// </summary>
        public StringBuilder sb;
        //由key保存空间引用信息
        Dictionary<StrucCTblItemGet, List<int>> spaceList = new Dictionary<StrucCTblItemGet, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblItemGet, string[]> cellList = new Dictionary<StrucCTblItemGet, string[]>();
        /// <summary>
        /// The two column names this class parses; any other header name becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<String>()
        {
            "id", "itemid"
        };

        /// <summary>
        /// Preloaded bytes for the next LoadFromFile, cleared once they are parsed.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Stores the bundle bytes on callback and reports m_strFile; LoadFromFile must run
        /// afterwards to parse them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var assetpath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetpath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(String path = "", string area = "land")
        {
            // Every collection is reset, so only the last load's state remains.
            m_hTblItemGet.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var assetpath = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority; only a disk read records filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, assetpath);
                // Example: path "D:/res/" gives "D:/res/tbdata/table/itemget.txt".
                filePath = path + assetpath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream fr = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fr);
            String strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Whitespace-only lines are logged with their 1-based row number and kept; the
                // data loop skips them.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            // Column names come from the second line, so at least two lines are needed.
            String[] astrFields = oVecLines[1].Split('\t');
            if (astrFields.Length != keyList.Count)                // 判断文件是否变动,用于增加列
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //建立索引
            for (uint i = 0; i < astrFields.Length; i++)
            {
                // Example: header "id\tnote\titemid" maps 0→id, 1→NODEFINE, 2→itemid.
                var fieldname = astrFields[i];
                //有新增属性，则添加到名字为“NODEFINE”的列
                if (!keyList.Contains(fieldname))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, astrFields[i]));
                    fieldname = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = fieldname;
                }
                else
                {
                    anIndex.Add((int)i, fieldname);
                }
            }
            //前两行是表头，跳过，所以从2开始
            for (uint i = 2; i < oVecLines.Count; ++i)          // 数据

            {
                // Blank rows are neither parsed nor saved.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                String[] astrField = oVecLines[(int)i].Split('\t');//按Tab分隔符切开的各个字符串
                // A new object for each row, which spaceList and cellList find by reference.
                StrucCTblItemGet stc = new StrucCTblItemGet();                //用于存储临时解析的数据行
                // Cells past the header width are ignored; missing cells leave 0.
                for (int j = 0, length = astrField.Length; j < length; j++) //一行数据                   
                {
                    var data = astrField[j];    // 每列数据
                    //有些行被新建了，说明它是最后一行；或者有些行被后期删除了，数据表却没删，这时候已经超出实体类的结构了
                    //所以最大值是表结构的最大值
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "id":
                            // An empty id becomes 0, and its column is recorded so the save writes
                            // it blank. A non-numeric id is logged and left at 0 by TryParse
                            // without being recorded, so the save writes 0.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nid)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                                }
                            }
                            else
                            {
                                stc.m_nid = 0;
                                List<int> spaceRef;
                                bool boolValue = spaceList.TryGetValue(stc, out spaceRef);
                                if (boolValue)
                                {
                                    spaceRef.Add(j);
                                }
                                else
                                {
                                    spaceRef = new List<int>();
                                    spaceRef.Add(j);
                                    spaceList.Add(stc, spaceRef);
                                }
                            }
                            break;

                        case "itemid":
                            // An empty itemid becomes 0 and is written back blank; a row with both
                            // cells empty records {0, 1} when the header follows keyList order.
                            if (data.Length > 0)
                            {
                                if (!(int.TryParse(data, out stc.m_nitemid)))
                                {
                                    if (!string.IsNullOrEmpty(data))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nitemid");
                                }
                            }
                            else
                            {
                                stc.m_nitemid = 0;
                                List<int> spaceRef;
                                bool boolValue = spaceList.TryGetValue(stc, out spaceRef);
                                if (boolValue)
                                {
                                    spaceRef.Add(j);
                                }
                                else
                                {
                                    spaceRef = new List<int>();
                                    spaceRef.Add(j);
                                    spaceList.Add(stc, spaceRef);
                                }
                            }
                            break;

                        case "NODEFINE":
                            // Keeps the whole split row to restore unknown columns on save.
                            cellList[stc] = astrField;
                            break;
                    }
                }
                // A repeated id ends the load with false, leaving earlier rows in place; two rows
                // with an empty id both get key 0, so the second fails.
                if (!_AddItem(stc.m_nid, stc))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Cleared so a later LoadFromFile does not parse these bytes again.
            textBytes = null;
            return true;
        }

        //做检查后个文件的基础。要是经常做出可能造成数据失真的改动，请做个备份。
        public void SaveToFile()
        {
            // Nothing is written unless a load read the file from disk.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The header lines are copied verbatim and ended by AppendLine; data rows end in \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, one cell per header column.
            foreach (var item in m_hTblItemGet)
            {
                var stc = item.Value;

                List<int> indexOffsetList;
                bool boolValue = spaceList.TryGetValue(stc, out indexOffsetList);
                for (int j = 0, length = anIndex.Count; j < length; j++)
                {
                    // Cells recorded as blank during the load stay blank instead of becoming 0.
                    if (boolValue && indexOffsetList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "id":
                                sb.Append(stc.m_nid);
                                break;
                            case "itemid":
                                sb.Append(stc.m_nitemid);
                                break;
                            // Restores the original cell at this position when the row has one.
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(stc, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // With a two-column header, each row is "id\titemid\r\n".
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only so the overwrite succeeds; skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter oWrite;
            // Overwrites the file as UTF-16 little-endian with a byte-order mark.
            oWrite = new StreamWriter(filePath, false, Encoding.Unicode);
            oWrite.Write(sb);
            oWrite.Close();
            oWrite.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public StrucCTblItemGet Get(int nid)
        {
            if (m_hTblItemGet.ContainsKey(nid))
                return m_hTblItemGet[nid];
            return null;
        }

        /// <summary>
        /// Adds the row unless id is taken; a repeat is logged with the id cast to uint, so -1
        /// shows as 4294967295.
        /// </summary>
        public bool _AddItem(int nid, StrucCTblItemGet poItem)
        {
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (uint)nid));
                return false;
            }
            m_hTblItemGet.Add(nid, poItem);
            return true;
        }
    }

}
