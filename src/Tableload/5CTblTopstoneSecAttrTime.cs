/*
 * Loads a tab-separated table into groups of three-integer records keyed by quality, and can write
 * those groups back as text. The bytes come either from PreLoadFileBundle's asynchronous fetch or,
 * inside LoadFromFile, from a local read that also sets the save path. LoadFromFile keeps the
 * first line verbatim and maps the second line's column names to fields. It then parses each later
 * line into a record and passes it to _AddItem, which starts a new group on a nonzero key and
 * otherwise appends to the last group. SaveToFile rebuilds the text from the kept lines, anIndex,
 * spaceList and cellList, so it depends on a prior LoadFromFile on the same instance.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    /// <summary>
    /// Holds one row as three integers; Serialize and Deserialize share a fixed field order, so
    /// each record takes twelve bytes as three 32-bit values.
    /// </summary>
    [System.Serializable]
    public class StrucCTblTopstoneSecAttrTime
    {
        public Int32 m_nQuality;
        public Int32 m_nTimes;
        public Int32 m_nRatio;
        

		/// <summary>
		/// Zero is also the value a blank cell gets during the table load, which is why blank cells
		/// are tracked separately in spaceList.
		/// </summary>
		public StrucCTblTopstoneSecAttrTime()
		{
            m_nQuality=0;
            m_nTimes=0;
            m_nRatio=0;
        }

        /// <summary>
        /// Reads Quality, Times and Ratio in that order, which must match Serialize; BinaryReader
        /// throws EndOfStreamException if fewer than twelve bytes remain.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nQuality = br.ReadInt32();
            m_nTimes = br.ReadInt32();
            m_nRatio = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nQuality);
            bw.Write(m_nTimes);
            bw.Write(m_nRatio);
        }
    }

    public class CTblTopstoneSecAttrTime
    {
        /// <summary>
        /// Maps each nonzero quality to its records in file order: first the keyed row, then the
        /// blank-keyed rows that followed it.
        /// </summary>
        public Dictionary<int, List<StrucCTblTopstoneSecAttrTime>> m_hTblTopstoneSecAttrTime = new Dictionary<int, List<StrucCTblTopstoneSecAttrTime>>(); 
        /// <summary>
        /// Maps each column position of the last loaded header to a field name, with unknown names
        /// stored as NODEFINE; its count sets how many cells each row parses and how many each
        /// saved row writes.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Lists, for each record, the column positions whose cells were blank. Keys compare by
        /// reference, since StrucCTblTopstoneSecAttrTime does not override Equals or GetHashCode,
        /// so every row gets its own entry.
        /// </summary>
        private Dictionary<StrucCTblTopstoneSecAttrTime, List<int>> spaceList = new Dictionary<StrucCTblTopstoneSecAttrTime, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTopstoneSecAttrTime, string[]> cellList = new Dictionary<StrucCTblTopstoneSecAttrTime, string[]>();
        /// <summary>
        /// A header whose column count differs from this list only logs a message; any header name
        /// missing from it becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(new string[] { "Quality", "Times", "Ratio" });
        
        /// <summary>
        /// Shared by all instances, like m_nLastKey, which LoadFromFile resets to 0 and _AddItem
        /// sets to each new key.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/topstonesecattrtime"; 
        public static int m_nLastKey = 0; 
        
        /// <summary>
        /// Set only when LoadFromFile reads the table locally, and never cleared, so SaveToFile
        /// writes only after at least one such load.
        /// </summary>
        private string  filePath;
        /// <summary>
        /// Every raw line of the last load, blank ones included; entries 0 and 1 are written back
        /// verbatim by SaveToFile.
        /// </summary>
        private List<string> oVecLines; 
        public StringBuilder sb;
        
        private byte[] textBytes;                 //待解析的Csv文本,先从Bundle异步加载
         
        /// <summary>
        /// Stores the fetched bytes for the next LoadFromFile and then passes m_strFile to the
        /// callback; the path argument is unused. If LoadFromFile runs before the bytes arrive,
        /// textBytes is still null and it reads locally instead.
        /// </summary>
        public void PreLoadFileBundle(string path="",string area="land", System.Action<string> callback=null)
        {
            string sFileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sFileName, (byte[] bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
         
        public bool LoadFromFile(string path="", string area="land")
        {
            // Every load starts from empty maps and a zero last key, so a reload replaces the
            // previous table rather than merging with it.
            m_hTblTopstoneSecAttrTime.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
           
            string sFileName = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle take priority; only without them is the table read
            // locally, and that path is the only one that sets filePath.
            if (textBytes == null) //没有从Bundle中加载成功，尝试从本地加载
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                filePath = path +sFileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;           //加载失败

            Stream fs = new MemoryStream(textBytes);
            StreamReader oStreamReader = new StreamReader(fs);
            // The first line is stored before the loop and each later one until ReadLine returns
            // null; blank lines are logged with their one-based line number but still kept, so
            // list positions match file lines.
            string oLine = oStreamReader.ReadLine();
            oVecLines.Add(oLine);
            while (oLine != null)
            {
                oLine = oStreamReader.ReadLine();
                if (oLine != null && string.IsNullOrEmpty(oLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(oLine!=null)
                    oVecLines.Add(oLine);
            }
            oStreamReader.Close();

            // Expects at least two lines, the second being the tab-separated column names; data
            // rows start at index 2.
            string[] splitKeys = oVecLines[1].Split(new char[] { '\t' });
            if (splitKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // For example, the header "Quality\tTimes\tExtra\tRatio" maps 0 to Quality, 1 to
            // Times, 2 to NODEFINE and 3 to Ratio.
            for (uint i = 0; i < splitKeys.Length; ++ i)
            {
                string name = splitKeys[i];
                if (!keyList.Contains(name))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, splitKeys[i]));
                    name = "NODEFINE";
                }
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
                // Whitespace-only rows produce no record, so SaveToFile does not write them back.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] _splits = oVecLines[(int)i].Split(new char[] { '\t' });
                // A fresh object per row matters because spaceList and cellList are keyed on this
                // exact instance.
                StrucCTblTopstoneSecAttrTime _o = new StrucCTblTopstoneSecAttrTime();
                int index = 0;
                foreach (string split in _splits)
                {
                    // Cells past the header's column count are ignored; a row shorter than the
                    // header leaves the missing fields at 0 without marking them blank.
                    if (index > anIndex.Count-1)
                    {
                        index++;
                        continue;           
                    }
                    switch (anIndex[index])
                    {
                        case "Quality":
                            // A nonempty cell that fails to parse is logged and leaves the field
                            // 0, since TryParse zeroes its out value on failure; _AddItem then
                            // treats that row like a blank-keyed one.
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
                                // The blank cell's column index is recorded under this record, so
                                // the save writes an empty cell rather than "0".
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

                        case "Times":
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nTimes) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
                                }
                            }
                            else
                            {
                                _o.m_nTimes = 0;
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

                        case "Ratio":
                            if (split.Length > 0)
                            {
                                if (int.TryParse(split, out _o.m_nRatio) == false)
                                {
                                    if (!string.IsNullOrEmpty(split))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRatio");
                                }
                            }
                            else
                            {
                                _o.m_nRatio = 0;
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
                        // Stores the whole split row; the save reads back only the cells at
                        // NODEFINE positions.
                        case "NODEFINE":
                            cellList[_o] = _splits;
                            break;

                    }
                    index++;
                }
                // A failed add aborts the load and returns false, leaving the maps with only the
                // rows added so far.
                if (_AddItem(_o.m_nQuality, _o) == false)
                {
                    textBytes = null;
                    return false;
                }

            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count ) );
            // Cleared on success, as on the failure path above.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two kept lines, then one tab-joined line per record in the dictionary's
        /// enumeration order, each ended by "\r\n", and saves the result as UTF-16 through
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
            
            foreach (KeyValuePair<int, List<StrucCTblTopstoneSecAttrTime>> ls in m_hTblTopstoneSecAttrTime)
            {
                for (int j = 0; j < ls.Value.Count; j++)
                {
                    StrucCTblTopstoneSecAttrTime _o = ls.Value[j];
                    List<int> splitIndexs;
                    bool bSpaceFind = spaceList.TryGetValue(_o, out splitIndexs);
                    // Loops over header positions rather than fields, so the file's column order
                    // is kept on save.
                    for (int i = 0, ilen = anIndex.Count; i < ilen; i++)
                    {
                        // Column 0 of a group's first record skips this check, so the group key is
                        // always written; every other recorded blank is written empty, ending with
                        // "\r\n" at the last column as the normal path does.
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
                            case "Quality":
                                // Only a group's first record writes the key, and later records
                                // get an empty key cell. For example, rows "5\t1\t10" and
                                // "\t2\t20" load as group 5 with two records and save back as
                                // those same two lines.
                                if (j == 0)
                                    sb.Append(_o.m_nQuality.ToString());
                                else
                                    sb.Append("");
                                break;
                            case "Times":
                                sb.Append(_o.m_nTimes.ToString());
                                break;
                            case "Ratio":
                                sb.Append(_o.m_nRatio.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Uses the row's own stored cells, so an unknown column comes back
                                // unchanged; a record without stored cells, or with a shorter row,
                                // gets an empty cell.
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
            
            // Skipped if filePath does not exist. Clearing attributes removes read-only.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Opened with append set to false, so an existing file is overwritten.
            StreamWriter newWrite = new StreamWriter(filePath, false, Encoding.Unicode);
            newWrite.Write(sb);
            newWrite.Close();
            newWrite.Dispose();
        }

        /// <summary>
        /// Returns the live list, or null for an absent key; changing the returned list changes the
        /// loaded table.
        /// </summary>
        public List<StrucCTblTopstoneSecAttrTime> Get(int nQuality)
        {
            if(m_hTblTopstoneSecAttrTime.ContainsKey(nQuality))
                return m_hTblTopstoneSecAttrTime[nQuality];
            else
                return null;
        }

        /// <summary>
        /// With rows keyed 3, blank, 4: the first creates group 3 and sets m_nLastKey to 3, the
        /// second has key 0 and joins group 3 as key 3, and the third starts group 4. A blank key
        /// before any keyed row fails, and so does a nonzero key seen before.
        /// </summary>
        public bool _AddItem(int nQuality, StrucCTblTopstoneSecAttrTime poItem)
        {
            if (nQuality == 0)
            {
                 //第一行需要添加Key
                
                nQuality = m_nLastKey;
                
                if (nQuality == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    // The record's own key is overwritten so that it matches the group it joins.
                    poItem.m_nQuality = nQuality;
                    Get(nQuality).Add(poItem);
                    return true;
                }
            }
            else
            {
               if (Get(nQuality) != null)
               {
                   LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!",
                    m_strFile, nQuality));
                   return false;
               }

                var tableList = new List<StrucCTblTopstoneSecAttrTime>();
                tableList.Add(poItem);
                m_hTblTopstoneSecAttrTime.Add(nQuality, tableList);
                m_nLastKey = nQuality;
                return true;
            }
        }
    }
}
