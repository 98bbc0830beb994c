/*
 * Holds the level gift table: a row type with binary read and write, and a loader that fills a
 * dictionary keyed by Id from tab-separated text and can write it back. The bytes arrive either
 * through PreLoadFileBundle, which stores them for the next LoadFromFile, or through a synchronous
 * read in LoadFromFile that also sets the save path. Loading maps title columns to known names or
 * NODEFINE, parses each data row into a new StrucCTblLevelGift, and records empty numeric cells
 * and unknown-column cells per row object. SaveToFile reads those same records, so it depends on
 * the state left by the last load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Tableload
{
    /// <summary>
    /// One row of the level gift table; the field order matches both keyList and the binary layout
    /// used by Serialize and Deserialize.
    /// </summary>
    [Serializable]
    public class StrucCTblLevelGift 
    {
        /// <summary>
        /// Key of the row in CTblLevelGift.m_hTblLevelGift; two rows with the same value stop the
        /// load.
        /// </summary>
        public int m_nId;
        public int m_nNeedLevel;
        public int m_nShowLevel;
        public string m_strFreeGift;
        public string m_strPayGift;
        public int m_nCostCate;
        public int m_nPayCost;
        public int m_nPayDiscount;
        public string m_strPayGift2;
        public int m_nCostCate2;
        public int m_nPayCost2;
        public int m_nPayDiscount2;


        /// <summary>
        /// Every field starts at 0 or an empty string, which is what a row keeps for any column the
        /// file lacks; string fields start non-null, so SaveToFile can call ToString on them.
        /// </summary>
        public StrucCTblLevelGift () 
        {
            m_nId = 0;
            m_nNeedLevel = 0;
            m_nShowLevel = 0;
            m_strFreeGift = "";
            m_strPayGift = "";
            m_nCostCate = 0;
            m_nPayCost = 0;
            m_nPayDiscount = 0;
            m_strPayGift2 = "";
            m_nCostCate2 = 0;
            m_nPayCost2 = 0;
            m_nPayDiscount2 = 0;
         }
        /// <summary>
        /// Reads fields in the fixed order that Serialize writes: each int as four little-endian
        /// bytes through BinaryReader, each string through GameData.DataUtil. Changing the order or
        /// a field type on one side only shifts every later field and misreads the rest of the
        /// stream.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nId = br.ReadInt32();
            m_nNeedLevel = br.ReadInt32();
            m_nShowLevel = br.ReadInt32();
            m_strFreeGift = GameData.DataUtil.ReadString(br);
            m_strPayGift = GameData.DataUtil.ReadString(br);
            m_nCostCate = br.ReadInt32();
            m_nPayCost = br.ReadInt32();
            m_nPayDiscount = br.ReadInt32();
            m_strPayGift2 = GameData.DataUtil.ReadString(br);
            m_nCostCate2 = br.ReadInt32();
            m_nPayCost2 = br.ReadInt32();
            m_nPayDiscount2 = br.ReadInt32();

        }

        /// <summary>
        /// Writes the same sequence Deserialize reads back, so a row written here round-trips
        /// through Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            bw.Write(m_nNeedLevel);
            bw.Write(m_nShowLevel);
            GameData.DataUtil.Write(bw, m_strFreeGift);
            GameData.DataUtil.Write(bw, m_strPayGift);
            bw.Write(m_nCostCate);
            bw.Write(m_nPayCost);
            bw.Write(m_nPayDiscount);
            GameData.DataUtil.Write(bw, m_strPayGift2);
            bw.Write(m_nCostCate2);
            bw.Write(m_nPayCost2);
            bw.Write(m_nPayDiscount2);

        }

    }

    /// <summary>
    /// Text-table loader and saver for StrucCTblLevelGift rows; its load, save and lookup methods
    /// share the dictionaries below, which each load clears and rebuilds.
    /// </summary>
    public class CTblLevelGift
    {
        /// <summary>
        /// Parsed rows keyed by m_nId, filled through _AddItem so duplicate ids are refused.
        /// </summary>
        public Dictionary<int, StrucCTblLevelGift> m_hTblLevelGift = new Dictionary<int, StrucCTblLevelGift>();
        /// <summary>
        /// Column index to column name from the title line; unknown names are stored as NODEFINE,
        /// and its count sets the cells per row on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by row object; StrucCTblLevelGift does not override equality, so each row has its
        /// own entry holding the indexes of its empty numeric cells.
        /// </summary>
        private Dictionary<StrucCTblLevelGift,List<int>> spaceList = new Dictionary<StrucCTblLevelGift,List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblLevelGift, string[]> cellList = new Dictionary<StrucCTblLevelGift, string[]>();

        /// <summary>
        /// Save target, set only by a synchronous read in LoadFromFile; while it is empty
        /// SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last loaded text, blank ones included; SaveToFile copies the first two
        /// back as headers.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Known column names in file order; a title with any other name is mapped to NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(){"Id","NeedLevel","ShowLevel","FreeGift","PayGift","CostCate","PayCost","PayDiscount","PayGift2","CostCate2","PayCost2","PayDiscount2"};
        public StringBuilder sb;
        public static string m_strFile = @"gamedata/tbdata/table/levelgift";

        /// <summary>
        /// Bytes pending a parse; LoadFromFile sets this to null once it has parsed them, so a
        /// later load fetches fresh bytes.
        /// </summary>
        private byte[] textBytes;
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string filepath = m_strFile.Replace("$area$", area);
            // Only stores the bytes and passes the table path to the callback; the caller has to
            // call LoadFromFile afterwards to parse them.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, bytes =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path="", string area = "land")
        {
             m_hTblLevelGift.Clear();
             anIndex.Clear();
             spaceList.Clear();
             cellList.Clear();
             oVecLines = new List<string>();
             string filepath = m_strFile.Replace("$area$", area);
             // Preloaded bytes take priority; reading here happens only when nothing is pending,
             // and only this branch sets filePath.
             if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Substring(9) removes "gamedata/", so path "out/" gives
                // "out/tbdata/table/levelgift.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }
             // Returns false with the dictionaries already cleared, so a failed read leaves the
             // table empty.
             if (textBytes == null) return false;
             Stream loFs = new MemoryStream(textBytes);
             StreamReader loStreamReader = new StreamReader(loFs);
             string strLineText = loStreamReader.ReadLine();
             oVecLines.Add(strLineText);
             while (strLineText != null)
             {
                 strLineText = loStreamReader.ReadLine();
                 // Empty lines are logged and kept, but not parsed into rows.
                 if (strLineText != null && string.IsNullOrEmpty(strLineText.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile, oVecLines.Count+1);
                 if(strLineText!=null) oVecLines.Add(strLineText);
             }
             loStreamReader.Close();
             // Index 1 is the title row, so the text needs at least two lines; data starts at
             // index 2.
             string[] oTitles = oVecLines[1].Split('\t');
             // A count mismatch is only reported; columns are still matched by name below, so a
             // reordered file still loads.
             if(oTitles.Length!= keyList.Count)
             {
                 LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
             }
             uint row;
             for (row = 0; row < oTitles.Length; row++)
             {
                 var title = oTitles[row];
                 if(!keyList.Contains(title))
                 {
                     LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, oTitles[row]));
                     // Marks a column this class cannot parse; its cells are carried through
                     // cellList so a save keeps them.
                     title = "NODEFINE";
                 }
                 if(anIndex.ContainsKey((int)row))
                 {
                     anIndex[(int)row] = title;
                 }else
                 {
                     anIndex.Add((int)row, title);
                 }
             }
                 
             // Blank lines were kept in oVecLines for line counting but produce no row here.
             for (row = 2; row < oVecLines.Count; row++)
             {
                 if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
                     continue;
                 string[] strTemp = oVecLines[(int)row].Split('\t');
                 var data = new StrucCTblLevelGift();
                 // A new row object per line, so per-row records in spaceList and cellList never
                 // mix rows.
                 for (int i = 0, max = strTemp.Length; i < max; i++)
                 {
                     var value = strTemp[i];
                     // A row with more cells than titles has the extra cells dropped; they are not
                     // written back on save.
                     if (i > anIndex.Count-1)
                     {
                         continue;
                     }
                     switch(anIndex[i])
                     {
                             case "Id":
                             // A non-empty cell that fails to parse logs its 1-based line, for
                             // example oVecLines[4] as row 5, and leaves 0 in the field because
                             // TryParse writes 0 on failure.
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nId)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nId");
                                 }
                             }
                             else
                             {
                                 // An empty Id becomes 0, and the column index is recorded so the
                                 // save writes the cell empty rather than "0"; every int column
                                 // below follows this same pattern.
                                 data.m_nId = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             // Same parse rule as Id; an empty NeedLevel is recorded for this row
                             // so it is saved empty.
                             case "NeedLevel":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nNeedLevel)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nNeedLevel");
                                 }
                             }
                             else
                             {
                                 data.m_nNeedLevel = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "ShowLevel":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nShowLevel)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nShowLevel");
                                 }
                             }
                             else
                             {
                                 data.m_nShowLevel = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             // String columns are copied as they stand, empty text included, so
                             // they need no spaceList entry.
                             case "FreeGift":
                         
                             if(oTitles.Length>i)
                             {
                                 data.m_strFreeGift = value;
                             }
                         break;
                             case "PayGift":
                         
                             if(oTitles.Length>i)
                             {
                                 data.m_strPayGift = value;
                             }
                         break;
                             // Int column with the shared rule: parse, log a bad value, and record
                             // an empty cell.
                             case "CostCate":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nCostCate)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nCostCate");
                                 }
                             }
                             else
                             {
                                 data.m_nCostCate = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "PayCost":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nPayCost)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nPayCost");
                                 }
                             }
                             else
                             {
                                 data.m_nPayCost = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "PayDiscount":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nPayDiscount)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nPayDiscount");
                                 }
                             }
                             else
                             {
                                 data.m_nPayDiscount = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             // Second set of pay fields; parsed by the same rules as PayGift and
                             // the int columns above it.
                             case "PayGift2":
                         
                             if(oTitles.Length>i)
                             {
                                 data.m_strPayGift2 = value;
                             }
                         break;
                             case "CostCate2":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nCostCate2)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nCostCate2");
                                 }
                             }
                             else
                             {
                                 data.m_nCostCate2 = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "PayCost2":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nPayCost2)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nPayCost2");
                                 }
                             }
                             else
                             {
                                 data.m_nPayCost2 = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             case "PayDiscount2":
                             if (value.Length > 0)
                             {
                                 if (!int.TryParse(value, out data.m_nPayDiscount2)) 
                                 {
                                     if(!string.IsNullOrEmpty(value)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, row+1, "nPayDiscount2");
                                 }
                             }
                             else
                             {
                                 data.m_nPayDiscount2 = 0;
                                 List<int> key;
                                 if(spaceList.TryGetValue(data, out key))
                                 {
                                     key.Add(i);
                                 }else
                                 {
                                     key = new List<int>();
                                     key.Add(i);
                                     spaceList.Add(data, key);
                                 }


                             }
                         break;
                             // The whole split row is stored; the save picks out cells[i] for each
                             // NODEFINE column i, so several unknown columns share one array.
                             case "NODEFINE": 
                             cellList[data] = strTemp;
                         break;
                         default:
                         break;
                     }
                 }

                 // A duplicate Id makes the load return false; rows added before it remain in the
                 // dictionary and textBytes is cleared.
                 if (!_AddItem(data.m_nId, data))
                 {
                     textBytes = null;
                     return false;
                 }
             }
             // The logged column count is keyList's, not the file's title count.
             LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
             textBytes = null;
             return true;
         }

         /// <summary>
         /// Rebuilds the file from the two original header lines and the current rows, one cell per
         /// header column, tab-separated with CRLF, in UTF-16. Unknown columns are written from the
         /// cells kept on load. Returns quietly when no save path was set.
         /// </summary>
         public void SaveToFile()
         {
             if(string.IsNullOrEmpty(filePath))return;
             sb = new StringBuilder();
             // Header lines end with AppendLine, the platform newline, while data rows below end
             // with CRLF.
             sb.Append(oVecLines[0]);
             sb.AppendLine();
             sb.Append(oVecLines[1]);
             sb.AppendLine();
             // Rows are written in the dictionary's enumeration order, which need not match the
             // order of the loaded file.
             foreach (var item in m_hTblLevelGift)
             {
                 var data = item.Value;
                 List<int> key;
                 bool hasKey = spaceList.TryGetValue(data, out key);
                 // Writes one cell per title column, so a row that had fewer cells in the file
                 // gains cells on save.
                 for (int i = 0,max = anIndex.Count; i < max; i++)
                 {
                     // Cells recorded as empty on load stay empty, whatever the field now holds.
                     if(hasKey && key.Contains(i))
                     {
                         sb.Append("");
                     }
                     else
                     {
                             // Known columns are written from the row fields, so edits made
                             // through m_hTblLevelGift are what get saved.
                             switch(anIndex[i])
                             {
                                     case "Id":
                             sb.Append(data.m_nId.ToString());
                             break;
                                     case "NeedLevel":
                             sb.Append(data.m_nNeedLevel.ToString());
                             break;
                                     case "ShowLevel":
                             sb.Append(data.m_nShowLevel.ToString());
                             break;
                                     case "FreeGift":
                             sb.Append(data.m_strFreeGift.ToString());
                             break;
                                     case "PayGift":
                             sb.Append(data.m_strPayGift.ToString());
                             break;
                                     case "CostCate":
                             sb.Append(data.m_nCostCate.ToString());
                             break;
                                     case "PayCost":
                             sb.Append(data.m_nPayCost.ToString());
                             break;
                                     case "PayDiscount":
                             sb.Append(data.m_nPayDiscount.ToString());
                             break;
                                     case "PayGift2":
                             sb.Append(data.m_strPayGift2.ToString());
                             break;
                                     case "CostCate2":
                             sb.Append(data.m_nCostCate2.ToString());
                             break;
                                     case "PayCost2":
                             sb.Append(data.m_nPayCost2.ToString());
                             break;
                                     case "PayDiscount2":
                             sb.Append(data.m_nPayDiscount2.ToString());
                             break;
                                     case "NODEFINE":
                             string[] cells;
                             // A NODEFINE cell outside the kept row's length is written empty.
                             if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
                             break;
                             }
                     }
                             // Tab between cells, CRLF after the last one; for twelve columns that
                             // is eleven tabs per row.
                             if (i < anIndex.Count - 1) sb.Append("\t");
                             else
                             {
                                 sb.Append("\r\n");
                             }
                 }
             }

             FileAttributes attributes = FileAttributes.Normal;
             // Resets attributes so a read-only file can be overwritten; skipped when the file
             // does not exist.
             if (File.Exists(filePath)) File.SetAttributes(filePath, attributes);
             // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, replacing any
             // previous content.
             StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
             sw.Write(sb);
             sw.Close();
             sw.Dispose();
         }

        public StrucCTblLevelGift Get(int nId)
         {
             // Returns null for a missing Id, which lets _AddItem use it as the duplicate test.
             return m_hTblLevelGift.ContainsKey(nId) ? m_hTblLevelGift[nId] : null;
         }

        public bool _AddItem(int nId,StrucCTblLevelGift poItem)
        {
            if (Get(nId) != null)
            {
                // The id is printed cast to uint, so a negative id such as -1 shows as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile,(uint)nId));
                return false;
            }
            m_hTblLevelGift.Add(nId,poItem);
            return true;
        }

    }
}
