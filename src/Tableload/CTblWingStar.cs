/*
 * Defines the row type of a tab-separated star table and a loader that groups its rows by Quality,
 * parses them from text or preloaded bundle bytes, and writes them back in the original layout.
 * StrucCTblWingStar carries one row and also converts itself to and from a binary stream.
 * LoadFromFile maps header names to column positions, records blank numeric cells and unknown
 * columns per row, and hands each row to _AddItem. _AddItem attaches rows whose Quality is 0 to
 * the group opened last. SaveToFile depends entirely on the state left by the last LoadFromFile
 * and rebuilds the text from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

// table自动生成工具生成的代码
namespace Tableload
{
    /// <summary>
    /// One table row. The class defines no Equals or GetHashCode, so the loader's spaceList and
    /// cellList key each row by object identity, and two rows with equal values stay separate
    /// entries.
    /// </summary>
    [System.Serializable]
    public class StrucCTblWingStar
    {
        public int m_nQuality;
        public int m_nShowStar;
        public int m_nStar;
        public string m_strConsume;
        public int m_nUpEnergy;
        public string m_strUpProbability;

        /// <summary>
        /// These defaults are what a row keeps for any column missing from the header. They also
        /// keep SaveToFile's ToString calls on the two string fields from meeting null.
        /// </summary>
        public StrucCTblWingStar()
        {
            m_nQuality = 0;
            m_nShowStar = 0;
            m_nStar = 0;
            m_strConsume = "";
            m_nUpEnergy = 0;
            m_strUpProbability = "";
        }
        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them; adding or reordering a
        /// field needs the same change in both methods, or every later field is read from the wrong
        /// bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nQuality = br.ReadInt32();
            m_nShowStar = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_strConsume = GameData.DataUtil.ReadString(br);
            m_nUpEnergy = br.ReadInt32();
            m_strUpProbability = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// The two strings go through GameData.DataUtil, so their byte layout is set there rather
        /// than by BinaryWriter.Write(string).
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nQuality);
            bw.Write(m_nShowStar);
            bw.Write(m_nStar);
            GameData.DataUtil.Write(bw, m_strConsume);
            bw.Write(m_nUpEnergy);
            GameData.DataUtil.Write(bw, m_strUpProbability);
        }
    }

    /// <summary>
    /// Per-load state lives in instance fields, but m_nLastKey is static, shared by every instance
    /// and reset by each instance's LoadFromFile.
    /// </summary>
    public class CTblWingStar
    {
        /// <summary>
        /// Set only by a LoadFromFile that reads the table itself; a load from preloaded bytes
        /// leaves it unchanged, and while it is empty SaveToFile returns at once.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All raw lines of the last load, blank ones included; SaveToFile reuses the first two,
        /// the comment and header lines.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// 文件路径
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/wingstar";

        /// <summary>
        /// 临时数据保存
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// 用Bundle做缓存
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 预加载文件Bundle
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile contains no $area$ token, so Replace leaves it unchanged and area has no
            // effect; path is not used by this method.
            string fileName = m_strFile.Replace("$area$", area);
            // The bytes are only cached here and are parsed by the next LoadFromFile, which must
            // therefore run after the callback fires to use them.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// 载入文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears all per-load state, including the static m_nLastKey, so no group from an
            // earlier load can receive this load's blank-Quality rows.
            m_hTblWingStar.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
            string sFileName = m_strFile.Replace("$area$", area);
            // Preloaded bytes win; only when there are none is the text read from path and the
            // save path derived.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                // Substring(9) removes "gamedata/", so with path "data/" the save target is
                // "data/tbdata/table/wingstar.txt".
                filePath = path + sFileName.Substring(9) + ".txt";
            }
            // Neither source produced bytes: nothing is parsed and the maps stay empty.
            if (textBytes == null) return false;
            Stream stream = new MemoryStream(textBytes);
            // The default UTF-8 reader still honours a byte order mark, so the UTF-16 output of
            // SaveToFile loads back correctly.
            StreamReader scrstream = new StreamReader(stream);
            string sLine = scrstream.ReadLine();

            // 开头注释部分
            oVecLines.Add(sLine);
            // 行循环
            while(sLine != null)
            {
                sLine = scrstream.ReadLine();
                // The reported row is 1-based: with two lines already stored, a blank third line
                // logs row 3. The blank line is still stored and only skipped during parsing.
                if( sLine != null && string.IsNullOrEmpty(sLine.Trim()) )
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if( sLine != null) oVecLines.Add(sLine);
                
            }
            scrstream.Close();
            // 第二行 name 映射
            string[] tbl_line2 = oVecLines[0 + 1].Split('\t');
            // A differing column count is only logged; parsing still proceeds by column name.
            if (tbl_line2.Length != keyList.Count)
                LSLog.Log(LSLogTag.LogCommon, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            for (uint i = 0; i < tbl_line2.Length; i++)
            {
                string key = tbl_line2[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.LogCommon, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",
                                                    m_strFile, tbl_line2[i]));
                    // Columns not in keyList become "NODEFINE": their cells are kept on load and
                    // written back on save.
                    key = "NODEFINE";
                }
                
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // 从第三行开始就是真正的数据了
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // A blank data line yields no row, so it does not come back on save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Empty entries are kept, so a blank cell still sits at its column's index.
                string[] atmp_line = oVecLines[(int)i].Split('\t');
                StrucCTblWingStar item = new StrucCTblWingStar();

                for (int j = 0, size = atmp_line.Length; j < size; ++j)
                {      
                    string strItem = atmp_line[j];
                    // Cells past the header's width are ignored and are not written back on save.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    
                    // 按key分别解析
                    switch (anIndex[j])
                    {
                        case "Quality":
                            // Blank Quality becomes 0 and is recorded in spaceList; an unparsable
                            // value is logged and left at 0 by TryParse. Either way _AddItem then
                            // treats the row as a continuation of the previous group.
                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nQuality))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nQuality = 0;
                                // The first blank numeric cell of a row creates its list in
                                // spaceList; later blanks of the same row add their column indexes
                                // to it.
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "ShowStar":

                            // ShowStar, Star and UpEnergy follow the same rule as Quality: blank
                            // becomes 0 and the column index is remembered so the save writes it
                            // blank rather than 0.
                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nShowStar))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowStar");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nShowStar = 0;
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "Star":

                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nStar))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nStar = 0;
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "Consume":

                            // String columns keep the cell text as is, empty included, and need no
                            // spaceList entry because an empty string saves as an empty cell.
                            if (tbl_line2.Length > j)
                            {
                                item.m_strConsume = strItem;
                            }
                            break;
                        case "UpEnergy":

                            if (strItem.Length > 0)
                            {
                                if (!int.TryParse(strItem, out item.m_nUpEnergy))
                                {
                                    if (!string.IsNullOrEmpty(strItem))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nUpEnergy");
                                }
                            }
                            else
                            {
                                // 填补空白
                                item.m_nUpEnergy = 0;
                                List<int> array;
                                if (spaceList.TryGetValue(item, out array))
                                {
                                    array.Add(j);
                                }
                                else
                                {
                                    array = new List<int>();
                                    array.Add(j);
                                    spaceList.Add(item, array);
                                }
                            }
                            break;
                        case "UpProbability":

                            if (tbl_line2.Length > j)
                            {
                                item.m_strUpProbability = strItem;
                            }
                            break;
                        case "NODEFINE":
                            // The full split row is kept, and SaveToFile picks the cell at each
                            // unknown column's index, so one array serves every unknown column of
                            // the row.
                            cellList[item] = atmp_line;
                            break;
                    }
                    
                }

                // On a failed add the cache is dropped so a retry reads the file again; rows added
                // before the failure remain in m_hTblWingStar.
                if (_AddItem(item.m_nQuality, item) == false) {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.LogCommon, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The cache is used for one load only.
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// 存储文件
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // oVecLines is filled by LoadFromFile, which supplies the verbatim comment and header
            // lines.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Emits groups in dictionary enumeration order and each group's rows in the order they
            // were loaded; i == 0 marks the row that opened the group.
            foreach (KeyValuePair<int, List<StrucCTblWingStar>> item in m_hTblWingStar)
            {
                for (int i = 0; i < item.Value.Count; ++i)
                {
                    StrucCTblWingStar info = item.Value[i];
                    List<int> intList;
                    bool haveValueList = spaceList.TryGetValue(info, out intList);
                    for (int j = 0, size = anIndex.Count; j < size; ++j)
                    {
                        // Columns blank on load are written blank again, except a group's first
                        // cell. Example: the row "\t1\t\tc\t\tp" under Quality 3 has blanks
                        // recorded at 0, 2 and 4, so it saves unchanged instead of as
                        // "\t1\t0\tc\t0\tp".
                        if ((i != 0 || j != 0) && haveValueList && intList.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "Quality":
                                    // The Quality number appears only on a group's first row; the
                                    // empty cell on the rows after it is what makes _AddItem
                                    // regroup them on the next load.
                                    if (i == 0)
                                        sb.Append(info.m_nQuality.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "ShowStar":
                                    sb.Append(info.m_nShowStar.ToString());
                                    break;
                                case "Star":
                                    sb.Append(info.m_nStar.ToString());
                                    break;
                                case "Consume":
                                    sb.Append(info.m_strConsume.ToString());
                                    break;
                                case "UpEnergy":
                                    sb.Append(info.m_nUpEnergy.ToString());
                                    break;
                                case "UpProbability":
                                    sb.Append(info.m_strUpProbability.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Restores the original text of an unknown column, or leaves
                                    // the cell empty when the row stored no cells or too few.
                                    if (cellList.TryGetValue(info, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }
                        // Cells are tab-separated and every data row ends in CRLF, while the
                        // header lines use AppendLine's platform newline.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Removes a read-only flag first; skipped if the file is missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the file contents, encoded as UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 返回Map中索引为nQuality的Vector<StrucCTblWingStar>的指针
        /// </summary>
        /// <param name="nQuality"></param>
        public List<StrucCTblWingStar> Get(int nQuality)
        {
            // Null for an absent Quality, so the result must be checked before use.
            return m_hTblWingStar.ContainsKey(nQuality) ? m_hTblWingStar[nQuality] : null;
        }

        /// <summary>
        /// 添加新项目
        /// </summary>
        public bool _AddItem(int nQuality, StrucCTblWingStar poItem)
        {
            // Quality 0 means a continuation row: it is rewritten to m_nLastKey and appended to
            // that group. Example: Quality cells 2, blank, 4 give group 2 with two rows and group
            // 4 with one; a blank first data row fails since m_nLastKey is 0.
            if (nQuality == 0)
            {
                // 当第一行为0时，使用上一行的key作为key
                nQuality = m_nLastKey;
                if (nQuality == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                // 更新item
                poItem.m_nQuality = nQuality;

                // 添加item
                Get(nQuality).Add(poItem);
            }
            else if (Get(nQuality) != null)
            {
                // Each non-zero Quality may open one group only; a second occurrence anywhere
                // aborts the whole load.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
                return false;
            }
            else
            {
                List<StrucCTblWingStar> temp_vec = new List<StrucCTblWingStar>();
                temp_vec.Add(poItem);
                m_hTblWingStar.Add(nQuality, temp_vec);

                // Only opening a new group moves m_nLastKey, so continuation rows always land in
                // the most recently opened group.
                m_nLastKey = nQuality;
            }
            return true;
        }

        /// <summary>
        /// key为nQuality的map
        /// 相同nQuality的StrucCTblWingStar聚合到一个数组中
        /// </summary>
        public Dictionary<int, List<StrucCTblWingStar>> m_hTblWingStar = new Dictionary<int, List<StrucCTblWingStar>>();

        /// <summary>
        /// 存储原始index索引和自定义key之间的关系
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// 如果有不填的空白key，存储下来方便还原
        /// </summary>
        Dictionary<StrucCTblWingStar, List<int>> spaceList = new Dictionary<StrucCTblWingStar, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblWingStar, string[]> cellList = new Dictionary<StrucCTblWingStar, string[]>();

        /// <summary>
        /// 需要保存到文件的key的列表
        /// </summary>
        public List<string> keyList = new List<string>() {
            "Quality",
            "ShowStar",
            "Star",
            "Consume",
            "UpEnergy",
            "UpProbability"
        };

        /// <summary>
        /// 上一行的key
        /// </summary>
        public static int m_nLastKey = 0;
    }
}
