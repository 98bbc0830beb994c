/*
 * Loads the pool table from tab-separated text into groups of records keyed by pool id, with five
 * integer and two text columns, and can write the groups back as text. The bytes come from
 * PreLoadFileBundle's asynchronous fetch or from a local read inside LoadFromFile, and only the
 * local read sets the save path. LoadFromFile maps the header names to fields and parses each row.
 * It hands every row to _AddItem, which starts a group on a nonzero id and otherwise attaches the
 * row to the last group. SaveToFile needs the state of an earlier load on the same instance: the
 * kept lines, the column map, the blank positions and the unknown-column cells.
 */
namespace Tableload
{
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    public class  CTblTopstonePool
    {
        /// <summary>
        /// Each nonzero pool id maps to its records in file order, and later entries are rows whose
        /// id cell was blank or 0.
        /// </summary>
        public Dictionary<int, List<StrucCTblTopstonePool>> m_hTblTopstonePool = new Dictionary<int, List<StrucCTblTopstonePool>>(); 
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Records blank-cell positions for the five integer columns only; a blank name or
        /// description is never recorded and is simply saved back as the empty string it was loaded
        /// as.
        /// </summary>
        private Dictionary<StrucCTblTopstonePool, List<int>> spaceList = new Dictionary<StrucCTblTopstonePool, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTopstonePool, string[]> cellList = new Dictionary<StrucCTblTopstonePool, string[]>();
        /// <summary>
        /// Column names this class knows. Header columns not in this list are mapped to NODEFINE
        /// and their cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>(new string []{ "PoolId", "PoolDes", "Attr", "Name", "Weight", "Quality", "Value" });
        
        /// <summary>
        /// m_nLastKey is static, so it is shared by every instance; LoadFromFile resets it. Only
        /// the most recent keyed row decides which group a blank-keyed row joins.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/topstonepool"; public static int m_nLastKey = 0; 
        /// <summary>
        /// Assigned only on the local-read path of LoadFromFile and never cleared; SaveToFile does
        /// nothing while it is empty.
        /// </summary>
        private string  filePath;
        /// <summary>
        /// Every line of the last load; entries 0 and 1 are written back unchanged by SaveToFile,
        /// and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines; 
        public StringBuilder sb;
        
        private byte[] textBytes;                 //待解析的Csv文本,先从Bundle异步加载
         
        /// <summary>
        /// Stores the fetched bytes for the next LoadFromFile and then calls the callback with no
        /// arguments; the path argument is unused.
        /// </summary>
        public void PreLoadFileBundle(string path="",string area="land", System.Action callback=null)
        {
            string sFileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sFileName, (byte[] bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback();
            });
        }
         
        public bool LoadFromFile(string path="", string area="land")
        {
            // Resetting every map and the shared last key makes each load a full replacement of
            // the table.
            m_hTblTopstonePool.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
           
            string sFileName = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle are used as they are; only without them does the
            // local read run and set filePath.
            if (textBytes == null) //没有从Bundle中加载成功，尝试从本地加载
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                filePath = path +sFileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;           //加载失败

            Stream fs = new MemoryStream(textBytes);
            StreamReader oStreamReader = new StreamReader(fs);
            // The first line is stored before the loop so that the two header lines sit at indexes
            // 0 and 1.
            string oLine = oStreamReader.ReadLine();
            oVecLines.Add(oLine);
            while (oLine != null)
            {
                oLine = oStreamReader.ReadLine();
                // An empty or whitespace-only line is logged and still kept, but skipped as a row,
                // so it joins no group.
                if (oLine != null && string.IsNullOrEmpty(oLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(oLine!=null)
                    oVecLines.Add(oLine);
            }
            oStreamReader.Close();

            // Expects at least two lines, the second holding the column names.
            string[] splitKeys = oVecLines[1].Split(new char[] { '\t' });
            if (splitKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // For the header "PoolId\tPoolDes\tAttr\tName\tWeight\tQuality\tValue\tNote",
            // positions 0 to 6 get their names and position 7 becomes NODEFINE, after the count
            // mismatch has been logged.
            for (uint i = 0; i < splitKeys.Length; ++ i)
            {
                string name = splitKeys[i];
                if (!keyList.Contains(name))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, splitKeys[i]));
                    name = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = name;
                }
                else
                {
                    anIndex.Add((int)i, name);
                }
            }
            for (uint i = 2; i < oVecLines.Count; i++ )
            {
                // Whitespace-only rows yield no record, so they disappear on save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] _splits = oVecLines[(int)i].Split(new char[] { '\t' });
                // Each row needs its own object, because spaceList and cellList use the instance
                // itself as the key.
                StrucCTblTopstonePool _o = new StrucCTblTopstonePool();
                int index = 0;
                foreach (string split in _splits)
                {
                    // Cells beyond the header width are ignored; a short row leaves its missing
                    // fields at their initial values, unmarked.
                    if (index > anIndex.Count-1)
                    {
                        index++;
                        continue;           
                    }
                    switch (anIndex[index])
                    {
                        case "PoolId":
                            if (split.Length > 0)
                            {
                                // An unparsable id is logged and becomes 0, because TryParse
                                // zeroes its out value, so _AddItem treats the row like a blank-id
                                // row.
                                if (int.TryParse(split, out _o.m_nPoolId) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPoolId");
                                }
                            }
                            else
                            {
                                // A blank id becomes 0 and its column is recorded; _AddItem then
                                // gives the row the last group's id.
                                _o.m_nPoolId = 0;
                                List<int> listIndexs;
                                if (spaceList.TryGetValue(_o, out listIndexs))
                                {
                                    listIndexs.Add(index);
                                }
                                else
                                {
                                    listIndexs = new List<int>();
                                    listIndexs.Add(index);
                                    spaceList.Add(_o, listIndexs);
                                }
                            }
                            break;

                        case "PoolDes":
                            // Text cells are copied as they are, empty ones included, with no
                            // trimming or parsing.
                            if (splitKeys.Length > index)
                            {
                                _o.m_strPoolDes = split;
                            }
                            break;

                        case "Attr":
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nAttr) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttr");
                                }
                            }
                            else
                            {
                                _o.m_nAttr = 0;
                                List<int> listIndexs;
                                if (spaceList.TryGetValue(_o, out listIndexs))
                                {
                                    listIndexs.Add(index);
                                }
                                else
                                {
                                    listIndexs = new List<int>();
                                    listIndexs.Add(index);
                                    spaceList.Add(_o, listIndexs);
                                }
                            }
                            break;

                        case "Name":
                            if (splitKeys.Length > index)
                            {
                                _o.m_strName = split;
                            }
                            break;

                        case "Weight":
                            // For example, a blank Weight cell at column 4 loads as 0, column 4 is
                            // recorded for this record, and the save writes an empty cell there
                            // rather than "0".
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nWeight) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeight");
                                }
                            }
                            else
                            {
                                _o.m_nWeight = 0;
                                List<int> listIndexs;
                                if (spaceList.TryGetValue(_o, out listIndexs))
                                {
                                    listIndexs.Add(index);
                                }
                                else
                                {
                                    listIndexs = new List<int>();
                                    listIndexs.Add(index);
                                    spaceList.Add(_o, listIndexs);
                                }
                            }
                            break;

                        case "Quality":
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nQuality) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                _o.m_nQuality = 0;
                                List<int> listIndexs;
                                if (spaceList.TryGetValue(_o, out listIndexs))
                                {
                                    listIndexs.Add(index);
                                }
                                else
                                {
                                    listIndexs = new List<int>();
                                    listIndexs.Add(index);
                                    spaceList.Add(_o, listIndexs);
                                }
                            }
                            break;

                        case "Value":
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nValue) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nValue");
                                }
                            }
                            else
                            {
                                _o.m_nValue = 0;
                                List<int> listIndexs;
                                if (spaceList.TryGetValue(_o, out listIndexs))
                                {
                                    listIndexs.Add(index);
                                }
                                else
                                {
                                    listIndexs = new List<int>();
                                    listIndexs.Add(index);
                                    spaceList.Add(_o, listIndexs);
                                }
                            }
                            break;
                        // Stores the whole split row under this record, and the save takes only
                        // the NODEFINE positions from it.
                        case "NODEFINE":
                            cellList[_o] = _splits;
                            break;

                    }
                    index++;
                }
                // Groups by PoolId; any failed add ends the load with false, leaving the groups
                // built so far.
                if (_AddItem(_o.m_nPoolId, _o) == false)
                {
                    textBytes = null;
                    return false;
                }

            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count ) );
            // Cleared here and on a failed row above, so the next load fetches again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two kept lines, then one tab-joined line per record in the dictionary's
        /// enumeration order, each ended with "\r\n", and saves the result as UTF-16 through
        /// Encoding.Unicode.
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
            
            foreach (KeyValuePair<int, List<StrucCTblTopstonePool>> ls in m_hTblTopstonePool)
            {
                for (int j = 0; j < ls.Value.Count; j++)
                {
                    StrucCTblTopstonePool _o = ls.Value[j];
                    List<int> splitIndexs;
                    bool bSpaceFind = spaceList.TryGetValue(_o, out splitIndexs);
                    // Walks header positions rather than fields, so the file's column order and
                    // any unknown columns keep their places.
                    for (int i = 0, ilen = anIndex.Count; i < ilen; i++)
                    {
                        // Column 0 of a group's first record bypasses the blank check so the group
                        // id is always written; any other recorded blank is written as an empty
                        // cell followed by its separator.
                        if (j != 0 || i != 0)
                        {
                            if (bSpaceFind && splitIndexs.Contains(i))
                            {
                                sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }
                        switch (anIndex[i])
                        {
                            case "PoolId":
                                // Later records of a group get an empty id cell even when the
                                // source had an explicit 0, so reloading rebuilds the same groups.
                                // For example, rows with ids 7 and blank save back as 7 and blank.
                                if (j == 0)
                                    sb.Append(_o.m_nPoolId.ToString());
                                else
                                    sb.Append("");
                                break;
                            case "PoolDes":
                                // Both text fields are written exactly as stored, so an empty
                                // loaded cell stays empty.
                                sb.Append(_o.m_strPoolDes.ToString());
                                break;
                            case "Attr":
                                sb.Append(_o.m_nAttr.ToString());
                                break;
                            case "Name":
                                sb.Append(_o.m_strName.ToString());
                                break;
                            case "Weight":
                                sb.Append(_o.m_nWeight.ToString());
                                break;
                            case "Quality":
                                sb.Append(_o.m_nQuality.ToString());
                                break;
                            case "Value":
                                sb.Append(_o.m_nValue.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column's cell comes from the same row's stored split,
                                // so it round-trips unchanged; without stored cells, or with a
                                // shorter row, the cell is empty.
                                if (cellList.TryGetValue(_o, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }            
                }
            }
            
            // Clears a read-only flag so the overwrite can succeed. This is skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Opened with append set to false, so an existing file is replaced in UTF-16.
            StreamWriter newWrite = new StreamWriter(filePath, false, Encoding.Unicode);
            newWrite.Write(sb);
            newWrite.Close();
            newWrite.Dispose();
        }

        /// <summary>
        /// Returns the live list for the id, or null when the id is absent.
        /// </summary>
        public List<StrucCTblTopstonePool> Get(int nPoolId)
        {
            if(m_hTblTopstonePool.ContainsKey(nPoolId))
                return m_hTblTopstonePool[nPoolId];
            else
                return null;
        }

        /// <summary>
        /// With rows keyed 2, blank, blank, 9: the first starts group 2, the next two join it as id
        /// 2, and the last starts group 9. A blank id before any keyed row fails the load.
        /// </summary>
        public bool _AddItem(int nPoolId, StrucCTblTopstonePool poItem)
        {
            if (nPoolId == 0)
            {
                 //第一行需要添加Key
                
                nPoolId = m_nLastKey;
                
                if (nPoolId == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    poItem.m_nPoolId = nPoolId;
                    // The list is non-null here, because m_nLastKey is reset on load and only set
                    // after its list was added.
                    Get(nPoolId).Add(poItem);
                    return true;
                }
            }
            else
            {
               // The repeat check runs only for nonzero ids, so an id seen earlier fails the load
               // even when other groups lie between its rows.
               if (Get(nPoolId) != null)
               {
                   LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPoolId:{1} is repeated!",
                    m_strFile, nPoolId));
                   return false;
               }

                var tableList = new List<StrucCTblTopstonePool>();
                tableList.Add(poItem);
                m_hTblTopstonePool.Add(nPoolId, tableList);
                m_nLastKey = nPoolId;
                return true;
            }
        }
    }
}
