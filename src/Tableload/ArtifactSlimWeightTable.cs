/*
 * Loads a tab-separated text table into groups of weight rows keyed by an integer Index, and can
 * write the loaded groups back as text. A row with a blank Index cell joins the group of the last
 * keyed row before it, so one key can own several rows. LoadFromFile fills the key map, the
 * column-position map and two per-row side maps. SaveToFile reads all of these, plus the lines
 * kept by the load, so it only makes sense after a successful load. The row type can also read and
 * write itself to a binary stream in a fixed field order.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using GameData;


namespace Tableload
{
    #region record
    /// <summary>
    /// One table row. Deserialize and Serialize handle the same five fields in the same order, and
    /// that order is the whole binary layout, so a new field has to go at the same position in
    /// both.
    /// </summary>
    [System.Serializable]
    public class StrucCTblArtifactSlimWeight
    {
        //内存索引
        public int m_nIndex;
        //库存消耗
        public string m_strConsume;
        //锁定消耗
        public string m_strLockConsume;
        //次数 7日次数 0代表无限次数 其他代表次数
        public int m_nTimes;
        //属性加成
        public string m_strProp;

        /// <summary>
        /// These defaults matter for text loading: a column missing from a short row keeps 0 or an
        /// empty string, and the string fields start non-null, so the save can call ToString on
        /// them.
        /// </summary>
        public StrucCTblArtifactSlimWeight()
        {
				m_nIndex = 0;
				m_strConsume = "";
				m_strLockConsume = "";
				m_nTimes = 0;
				m_strProp = "";
        }
        //传入值的class
        public void Deserialize(BinaryReader br)
        {
            // Reads strictly in the order Serialize writes; the stream carries no field names, so
            // one mismatch shifts every later field.
            m_nIndex = br.ReadInt32();
            m_strConsume = DataUtil.ReadString(br);
            m_strLockConsume = DataUtil.ReadString(br);
            m_nTimes = br.ReadInt32();
            m_strProp = DataUtil.ReadString(br);
        }
        //序列化全部内容 该函数只用于生成data文件
        public void Serialize(BinaryWriter bw)
        {
            // Integers go out through BinaryWriter and strings through DataUtil.Write, matching
            // the ReadInt32 and DataUtil.ReadString calls in Deserialize.
            bw.Write(m_nIndex);
            DataUtil.Write(bw,m_strConsume);
            DataUtil.Write(bw,m_strLockConsume);
            bw.Write(m_nTimes);
            DataUtil.Write(bw,m_strProp);
        }
    }
    #endregion

    /// <summary>
    /// Each key maps to a list: the first element is the keyed row, and any later elements are its
    /// continuation rows in file order.
    /// </summary>
    public class CTblArtifactSlimWeight
    {
        /// <summary>
        /// The name has no $area$ marker, so the Replace calls leave it unchanged; Substring(9)
        /// cuts off "gamedata/" when the save path is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/artifact_slim_weight";
        /// <summary>
        /// This is static, so every instance shares it and it survives between loads. It holds the
        /// key of the last keyed row added, which is what a blank-Index row attaches to.
        /// </summary>
        public static int m_nLastKey = 0;

        public Dictionary<int, List<StrucCTblArtifactSlimWeight>> m_hTblArtifactSlimWeight = new Dictionary<int, List<StrucCTblArtifactSlimWeight>>();
        private Dictionary<int, string> anIndex = new Dictionary<int,string>();
        /// <summary>
        /// Maps a row object to the column positions whose integer cell (Index or Times) was blank,
        /// so the save writes those cells blank instead of 0. Rows are matched by reference, since
        /// the record does not override equality.
        /// </summary>
        private Dictionary<StrucCTblArtifactSlimWeight, List<int>> spaceList = new Dictionary<StrucCTblArtifactSlimWeight, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblArtifactSlimWeight, string[]> cellList = new Dictionary<StrucCTblArtifactSlimWeight, string[]>();
        

        public List<string> keyList = new List<string>() { "Index",
			"Consume",
			"LockConsume",
			"Times",
			"Prop"};

        #region textAsset还是从外部读取
        /// <summary>
        /// Set only when LoadFromFile fetches the text itself; SaveToFile returns at once while it
        /// is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Holds every line of the last load, blank ones included; the save copies its first two
        /// lines back verbatim.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Raw file bytes. PreLoadFileBundle fills them ahead of time; LoadFromFile consumes them
        /// and clears them on success and on a key failure.
        /// </summary>
        private byte[] textBytes;


        /// <summary>
        /// The bytes are only stored here, and the next LoadFromFile parses them instead of loading
        /// again. The callback receives the file name, not the bytes.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string tmpStrFileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tmpStrFileName, (byte[] bytes) =>
            {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // The four maps are emptied so a reload starts fresh; m_nLastKey is not reset.
            m_hTblArtifactSlimWeight.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();

            oVecLines = new List<string>();
            string tmpStrFileName = m_strFile.Replace("$area$", area);
            // When bytes were preloaded, this branch is skipped and filePath keeps whatever value
            // it had before.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tmpStrFileName);
                // For example, path "root/" gives "root/tbdata/table/artifact_slim_weight.txt".
                filePath = path + tmpStrFileName.Substring(9) + ".txt";
            }
            
            if (textBytes == null)
            {
                return false;
            }
            Stream st = new MemoryStream(textBytes);
            StreamReader oStream = new StreamReader(st);
            string tmpStrLine1 = oStream.ReadLine();
            oVecLines.Add(tmpStrLine1);
            while (tmpStrLine1 != null)
            {
                tmpStrLine1 = oStream.ReadLine();
                // Blank lines are reported with their 1-based line number and still kept in
                // oVecLines, so later row numbers stay in step; the row loop skips them.
                if (( tmpStrLine1 != null ) && String.IsNullOrEmpty(tmpStrLine1.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (tmpStrLine1 != null) oVecLines.Add(tmpStrLine1);
            }
            oStream.Close();
            string[] oVecKeyName = oVecLines[1].Split('\t');

            // A changed column count is only logged, and loading continues with the headers the
            // file has.
            if (oVecKeyName.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TABLE, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < oVecKeyName.Length; ++i)
            {
                string key = oVecKeyName[i];
                // An unknown header becomes NODEFINE, so its cells stay with the row and are
                // written back by position on save.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TABLE, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oVecKeyName[i]));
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
            // Data rows start at index 2, and i + 1 in the messages is the 1-based line number.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oVecColStr = oVecLines[(int)i].Split('\t');

                StrucCTblArtifactSlimWeight stItem = new StrucCTblArtifactSlimWeight();

                // A row shorter than the header leaves its remaining fields at their defaults, and
                // cells past the header count are ignored.
                for (int j = 0; j < oVecColStr.Length; ++j)
                {
                    string value = oVecColStr[j];
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        
                        case "Index":
                        {
                            // A non-numeric Index is logged, and TryParse leaves m_nIndex at 0, so
                            // _AddItem then treats the row like a blank-Index continuation row.
                            if(value.Length > 0)
                            {
                                if (!Int32.TryParse(value, out stItem.m_nIndex))
                                {
                                    if(!String.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIndex");
                                }
                            }
                            else
                            {
                                // A blank Index marks a continuation row; its position is recorded
                                // so the save writes the cell blank again.
                                stItem.m_nIndex = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(stItem, out list))
                                {
                                   list.Add(j);
                                }
                                else
                                {
                                   list = new List<int>();
				list.Add(j);
				spaceList.Add(stItem, list);
                                }
                                
                            }
                            
                        }
                        break;
                        
                        case "Consume":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strConsume = value;
                            }
                        }
                        break;
                        
                        case "LockConsume":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strLockConsume = value;
                            }
                        }
                        break;
                        
                        case "Times":
                        {
                            if(value.Length > 0)
                            {
                                if (!Int32.TryParse(value, out stItem.m_nTimes))
                                {
                                    if(!String.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
                                }
                            }
                            else
                            {
                                // A blank Times is stored as 0 but remembered, so the save
                                // restores an empty cell. A Times cell that is missing from a
                                // short row is not recorded, so it saves as 0.
                                stItem.m_nTimes = 0;
                                List<int> list;
                                if (spaceList.TryGetValue(stItem, out list))
                                {
                                   list.Add(j);
                                }
                                else
                                {
                                   list = new List<int>();
				list.Add(j);
				spaceList.Add(stItem, list);
                                }
                                
                            }
                            
                        }
                        break;
                        
                        case "Prop":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strProp = value;
                            }
                        }
                        break;
                        

                        case "NODEFINE":
                        {
                            // The whole cell array is stored once per row, even when several
                            // columns are NODEFINE.
                            cellList[stItem] = oVecColStr;
                        } break;
                        default:
                        {
                        } break;
                    }
                }

                // A failure stops the load, but rows added before it stay in the map.
                if (!_AddItem(stItem.m_nIndex, stItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.TABLE, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the key map and overwrites filePath with it in UTF-16. It reads
        /// oVecLines, anIndex, spaceList and cellList, so it needs a prior load.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) { return; }
            
            sb = new StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups come out in dictionary enumeration order and rows in list order, so each
            // continuation row follows its key row; blank source lines are not written.
            foreach (var item in m_hTblArtifactSlimWeight)
            {
                for (int j = 0; j < item.Value.Count; ++j)
                {
                    StrucCTblArtifactSlimWeight self = item.Value[j];
                    List<int> rangeClumsList;
                    bool inSpaceList = spaceList.TryGetValue(self, out rangeClumsList);
                    for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                    {
                        // Cells recorded as blank are written empty, except column 0 of a group's
                        // first row.
                        if((j!= 0 || i!=0) && inSpaceList && rangeClumsList.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                        switch (anIndex[i])
                        {
                            
                            case "Index":
                            {
                                // Only the first row of a group writes its Index. Continuation
                                // rows leave the cell empty, even though _AddItem set their
                                // m_nIndex to the group key.
                                if(j == 0) sb.Append(self.m_nIndex.ToString());
                            } break;
                            
                            case "Consume":
                            {
                                sb.Append(self.m_strConsume.ToString());
                            } break;
                            
                            case "LockConsume":
                            {
                                sb.Append(self.m_strLockConsume.ToString());
                            } break;
                            
                            case "Times":
                            {
                                sb.Append(self.m_nTimes.ToString());
                            } break;
                            
                            case "Prop":
                            {
                                sb.Append(self.m_strProp.ToString());
                            } break;
                            

                            case "NODEFINE":
                            {
                                string[] cells;
                                // Writes the row's saved cell at this position; a row without
                                // saved cells gets an empty cell.
                                if (cellList.TryGetValue(self, out cells) && i < cells.Length) sb.Append(cells[i]);
                            } break;
                            default:
                            {
                                sb.Append("");
                            } break;
                        }
                        }

                        // A tab goes between columns and CRLF after the last, so every line has
                        // anIndex.Count cells.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // false overwrites the file rather than appending to it.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        #endregion

        /// <summary>
        /// Returns the live group list, so changes to it change the table; returns null for an
        /// unknown key.
        /// </summary>
        public List<StrucCTblArtifactSlimWeight> Get(int nIndex)
        {
            if (m_hTblArtifactSlimWeight.ContainsKey(nIndex))
                return m_hTblArtifactSlimWeight[nIndex];
            return null;
        }

        /// <summary>
        /// Worked example: rows with Index 5, blank, blank, 7 give key 5 with three rows, each with
        /// m_nIndex 5, and key 7 with one row, and m_nLastKey ends at 7.
        /// </summary>
        public bool _AddItem(int nIndex, StrucCTblArtifactSlimWeight poItem)
        {
            // 如果是重复的Key 表示这一行是本key的附加行 方便修改
            if (nIndex == 0)
            {
                nIndex = m_nLastKey;
                // 附加行第一行需要写第一行的key
                if (nIndex == 0 || Get(nIndex) == null)
                {
                    // Fails when no key has been added yet, or when the static last key is not in
                    // this load's map.
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nIndex = nIndex;
                Get(nIndex).Add(poItem);
                return true;
            }
            
            // A repeated non-zero key is an error; extra rows for a key must leave Index blank
            // instead.
            if (Get(nIndex) != null)
            {
                LSLog.LogErrorFormat(
                    string.Format("Load File {0} failed, nIndex:{1} is repeated!", m_strFile, nIndex));
                return false;
            }
            
            List<StrucCTblArtifactSlimWeight> list = new List<StrucCTblArtifactSlimWeight>();
            list.Add(poItem);
            m_hTblArtifactSlimWeight.Add(nIndex, list);
            // Only keyed rows move this anchor; continuation rows leave it unchanged.
            m_nLastKey = nIndex;
            return true;
        }
    }
}
