/*
 * Loads a tab-separated text table of artifact rows keyed by an integer Id, one row per key, and
 * can write the loaded rows back to a text file. LoadFromFile takes bytes prepared by
 * PreLoadFileBundle or fetches them itself. It maps each header position to a known column name,
 * then fills the Id map plus side maps for blank integer cells and unknown columns. SaveToFile
 * uses everything the load leaves behind: the first two lines, the column map and both side maps.
 * Get and _AddItem are the lookup and insert for the Id map.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;


namespace Tableload
{
    /// <summary>
    /// Each Id holds exactly one row, and a repeated Id fails the load.
    /// </summary>
    public class CTblArtifactSlim
    {
        /// <summary>
        /// There is no $area$ marker, so the Replace calls return the name unchanged; Substring(9)
        /// strips "gamedata/" when the save path is built.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/artifact_slim";

        /// <summary>
        /// Filled by _AddItem during LoadFromFile, and read by Get and SaveToFile.
        /// </summary>
        public Dictionary<int, StrucCTblArtifactSlim> m_hTblArtifactSlim = new Dictionary<int, StrucCTblArtifactSlim>();
        /// <summary>
        /// Maps each column position to its column name. Positions whose header is not in keyList
        /// are stored as "NODEFINE", so their cells are kept on load and written back on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int,string>();
        /// <summary>
        /// Maps a row object created by the load to the positions of its integer cells that were
        /// blank, so the save writes those cells empty instead of 0.
        /// </summary>
        private Dictionary<StrucCTblArtifactSlim, List<int>> spaceList = new Dictionary<StrucCTblArtifactSlim, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblArtifactSlim, string[]> cellList = new Dictionary<StrucCTblArtifactSlim, string[]>();
        

        /// <summary>
        /// The header names this code reads and writes. Column positions come from the header order
        /// in the file, not from the order of this list.
        /// </summary>
        public List<string> keyList = new List<string>() { "Id",
			"Quality",
			"Gongji",
			"Fangyu",
			"Life",
			"Baoji",
			"Kangbao",
			"Mingzhong",
			"Huibi",
			"Jueshang",
			"Jianmian",
			"Baoshang",
			"Baomian"};

        #region textAsset还是从外部读取
        /// <summary>
        /// Assigned only when LoadFromFile loads the text itself. If the bytes came from
        /// PreLoadFileBundle, it keeps its earlier value, and the save does nothing while it is
        /// empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text of the last save; each SaveToFile replaces it.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Pending raw bytes, cleared after each parse so that a later load fetches again.
        /// </summary>
        private byte[] textBytes;


        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for the next LoadFromFile. The
        /// path argument is not used, and the callback receives the file name.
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

        /// <summary>
        /// Returns false when no bytes are available or an Id repeats; otherwise every non-blank
        /// line after the header becomes one row.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // A reload replaces all state left by the previous load.
            m_hTblArtifactSlim.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();

            oVecLines = new List<string>();
            string tmpStrFileName = m_strFile.Replace("$area$", area);
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tmpStrFileName);
                // For path "root/" this gives "root/tbdata/table/artifact_slim.txt".
                filePath = path + tmpStrFileName.Substring(9) + ".txt";
            }
            
            if (textBytes == null)
            {
                return false;
            }
            Stream st = new MemoryStream(textBytes);
            StreamReader oStream = new StreamReader(st);
            // The first line is added before the loop, and the loop adds lines until ReadLine
            // returns null.
            string tmpStrLine1 = oStream.ReadLine();
            oVecLines.Add(tmpStrLine1);
            while (tmpStrLine1 != null)
            {
                tmpStrLine1 = oStream.ReadLine();
                // A blank line is logged and kept in oVecLines, but skipped as a row.
                if (( tmpStrLine1 != null ) && String.IsNullOrEmpty(tmpStrLine1.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (tmpStrLine1 != null) oVecLines.Add(tmpStrLine1);
            }
            oStream.Close();
            string[] oVecKeyName = oVecLines[1].Split('\t');

            // A mismatch is only logged, and loading goes on with the file's own headers.
            if (oVecKeyName.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TABLE, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < oVecKeyName.Length; ++i)
            {
                string key = oVecKeyName[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TABLE, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oVecKeyName[i]));
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so no positions beyond a shorter
                // new header are left over from the earlier load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            // Data starts at index 2, and i + 1 in the error messages is the 1-based line number.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oVecColStr = oVecLines[(int)i].Split('\t');

                StrucCTblArtifactSlim stItem = new StrucCTblArtifactSlim();

                // A row with fewer cells than headers leaves its missing fields as constructed;
                // cells past the last header are skipped by the check below.
                for (int j = 0; j < oVecColStr.Length; ++j)
                {
                    string value = oVecColStr[j];
                    if (j > anIndex.Count - 1) continue;
                    switch (anIndex[j])
                    {
                        
                        case "Id":
                        {
                            // An unparsable Id is logged, and TryParse leaves m_nId at 0, which
                            // _AddItem then stores as key 0.
                            if(value.Length > 0)
                            {
                                if (!Int32.TryParse(value, out stItem.m_nId))
                                {
                                    if(!String.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nId");
                                }
                            }
                            else
                            {
                                // A blank Id is kept as 0, and its position is recorded so the
                                // save writes an empty cell. Only one row can hold key 0, because
                                // a second one counts as a repeat.
                                stItem.m_nId = 0;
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
                        
                        case "Quality":
                        {
                            // String columns take the cell text as is, an empty cell included.
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strQuality = value;
                            }
                        }
                        break;
                        
                        case "Gongji":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strGongji = value;
                            }
                        }
                        break;
                        
                        case "Fangyu":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strFangyu = value;
                            }
                        }
                        break;
                        
                        case "Life":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strLife = value;
                            }
                        }
                        break;
                        
                        case "Baoji":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strBaoji = value;
                            }
                        }
                        break;
                        
                        case "Kangbao":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strKangbao = value;
                            }
                        }
                        break;
                        
                        case "Mingzhong":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strMingzhong = value;
                            }
                        }
                        break;
                        
                        case "Huibi":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strHuibi = value;
                            }
                        }
                        break;
                        
                        case "Jueshang":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strJueshang = value;
                            }
                        }
                        break;
                        
                        case "Jianmian":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strJianmian = value;
                            }
                        }
                        break;
                        
                        case "Baoshang":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strBaoshang = value;
                            }
                        }
                        break;
                        
                        case "Baomian":
                        {
                            if (oVecKeyName.Length > j)
                            {
                                stItem.m_strBaomian = value;
                            }
                        }
                        break;
                        

                        case "NODEFINE":
                        {
                            // The full cell array is stored, and the save later picks the NODEFINE
                            // positions out of it.
                            cellList[stItem] = oVecColStr;
                        } break;
                        default:
                        {
                        } break;
                    }
                }

                // A repeated Id stops the whole load. Rows before it stay in the map, and
                // textBytes is cleared so the next load reads fresh data.
                if (!_AddItem(stItem.m_nId, stItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged column count is keyList.Count, not the header's length.
            LSLog.Log(LSLogTag.TABLE, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from m_hTblArtifactSlim and overwrites filePath as UTF-16. Edits made
        /// to the row objects are saved, while blank lines from the source are dropped.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) { return; }
            
            sb = new StringBuilder();

            // The two header lines are copied back as they were loaded and are never rebuilt from
            // keyList.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Writes one line per row, in the dictionary's enumeration order.
            foreach (var item in m_hTblArtifactSlim)
            {
                StrucCTblArtifactSlim self = item.Value;
                List<int> rangeClumsList;
                bool inSpaceList = spaceList.TryGetValue(self, out rangeClumsList);
                for (int i = 0, iMax = anIndex.Count; i < iMax; ++i)
                {
                    // Cells that were blank on load stay blank, including a blank Id.
                    if(inSpaceList && rangeClumsList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                    switch (anIndex[i])
                    {
                        
                        case "Id":
                        {
                            sb.Append(self.m_nId.ToString());
                        } break;
                        
                        case "Quality":
                        {
                            sb.Append(self.m_strQuality.ToString());
                        } break;
                        
                        case "Gongji":
                        {
                            sb.Append(self.m_strGongji.ToString());
                        } break;
                        
                        case "Fangyu":
                        {
                            sb.Append(self.m_strFangyu.ToString());
                        } break;
                        
                        case "Life":
                        {
                            sb.Append(self.m_strLife.ToString());
                        } break;
                        
                        case "Baoji":
                        {
                            sb.Append(self.m_strBaoji.ToString());
                        } break;
                        
                        case "Kangbao":
                        {
                            sb.Append(self.m_strKangbao.ToString());
                        } break;
                        
                        case "Mingzhong":
                        {
                            sb.Append(self.m_strMingzhong.ToString());
                        } break;
                        
                        case "Huibi":
                        {
                            sb.Append(self.m_strHuibi.ToString());
                        } break;
                        
                        case "Jueshang":
                        {
                            sb.Append(self.m_strJueshang.ToString());
                        } break;
                        
                        case "Jianmian":
                        {
                            sb.Append(self.m_strJianmian.ToString());
                        } break;
                        
                        case "Baoshang":
                        {
                            sb.Append(self.m_strBaoshang.ToString());
                        } break;
                        
                        case "Baomian":
                        {
                            sb.Append(self.m_strBaomian.ToString());
                        } break;
                        

                        case "NODEFINE":
                        {
                            string[] cells;
                            // Writes the original cell at this position if the row has saved
                            // cells; otherwise the cell stays empty.
                            if (cellList.TryGetValue(self, out cells) && i < cells.Length) sb.Append(cells[i]);
                        } break;
                        default:
                        {
                            sb.Append("");
                        } break;
                    }
                    }

                    // A tab follows each cell except the last, then CRLF, giving anIndex.Count
                    // cells per line.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears a read-only attribute so the overwrite can succeed. This is skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            // false replaces the file content instead of appending, and Encoding.Unicode writes
            // UTF-16 little-endian with a byte-order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        #endregion

        /// <summary>
        /// Returns the stored row object itself, or null for an unknown Id.
        /// </summary>
        public StrucCTblArtifactSlim Get(int nId)
        {
            if (m_hTblArtifactSlim.ContainsKey(nId))
                return m_hTblArtifactSlim[nId];
            return null;
        }

        /// <summary>
        /// Inserts one row per Id; LoadFromFile stops at the first false.
        /// </summary>
        public bool _AddItem(int nId, StrucCTblArtifactSlim poItem)
        {
            if (Get(nId) != null)
            {
                // The Id is printed cast to uint, so for example -1 shows as 4294967295.
                LSLog.LogErrorFormat(
                    string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
                return false;
            }
            // Dictionary.Add would throw on a duplicate key, but the Get check above returns false
            // first.
            m_hTblArtifactSlim.Add(nId, poItem);
            return true;
        }
    }
}
