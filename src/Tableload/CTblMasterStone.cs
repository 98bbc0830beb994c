/*
 * Loads the master stone table from tab-separated text into m_hTblMasterStone, keyed by each row's
 * ItemID, and can write the loaded rows back to a text file. Bytes come either from
 * PreLoadFileBundle, which parks them in textBytes for the next LoadFromFile call, or from a
 * synchronous read inside LoadFromFile when nothing is parked. A load keeps every raw line and
 * rebuilds three maps that SaveToFile reads later: anIndex maps column positions to field names,
 * spaceList records which numeric cells were blank, and cellList holds the cells of rows with
 * unknown columns. SaveToFile depends on all of that state, so it has to follow a LoadFromFile
 * call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload {
    public class CTblMasterStone
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself, so a load
        /// that uses preloaded bytes keeps whatever path an earlier load set.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded text, blank ones included. Index 0 is written back as it
        /// is, index 1 is the tab-separated header, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines = null;
        /// <summary>
        /// Holds the text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb = null;
        /// <summary>
        /// Bytes waiting for the next LoadFromFile. The preload callback sets them, and a load
        /// clears them when it finishes or stops on a repeated ID, so each set of bytes is used by
        /// one load.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 异步预加载
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // With the current m_strFile, which has no $area$ placeholder, the replace leaves the
            // name unchanged.
            string sFile = m_strFile.Replace("$area$", area);
            // The bytes arrive later through the callback. The callback is handed m_strFile, the
            // name before the area replacement, not sFile.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sFile, new Action<byte[]>(bytes =>
           {
               textBytes = bytes;
               if (callback != null) callback(m_strFile);
           }));
        }
        /// <summary>
        /// 从table/tablename.bytes文件中读取
        /// </summary>
        public bool LoadFromFile(string path = "", string area="land")
        {
            // Everything is cleared first, so a reload replaces the earlier rows instead of adding
            // to them. Because of this, an ID that already appeared in a previous load is not a
            // repeat.
            m_hTblMasterStone.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string sFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFile);
                // The save path drops the first nine characters of the name, which are the leading
                // "gamedata/". With path "out/" the result is "out/tbdata/table/masterstone.txt".
                filePath = path + sFile.Substring(9) + ".txt";
            }
            // Reached when neither a preload nor the synchronous read supplied bytes; the maps are
            // then left empty.
            if (textBytes == null)
            {
                return false;
            }

            System.IO.Stream stream = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(stream);
            // The first line is stored before the loop. The loop stops at the first null from
            // ReadLine, so no null is added after it.
            string sbLine = reader.ReadLine();
            oVecLines.Add(sbLine);
            while (sbLine != null)
            {
                sbLine = reader.ReadLine();
                // A blank row is logged and kept in oVecLines, but skipped as an item.
                if (sbLine != null && string.IsNullOrEmpty(sbLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (sbLine != null)
                    oVecLines.Add(sbLine);
            }
            reader.Close();
            // Row index 1 holds the column names. Each tab-separated name fixes the meaning of the
            // cell at the same position in every data row.
            string[] akeys = oVecLines[1].Split('\t');
            // A mismatch is only logged; loading goes on. Columns unknown to keyList are not parsed
            // (their cells are kept for the save), and keyList names missing from the header
            // simply never get filled.
            if (akeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tools, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // ============ build list =========
            for (uint i = 0; i < akeys.Length; i++)
            {
                string skey = akeys[i];
                // Mapping is by position, not by keyList order, so columns may come in any order.
                // Two header cells with the same known name map to the same field, and the later
                // cell wins.
                if (!keyList.Contains(skey))
                {
                    LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, akeys[i]));
                    // Columns this code does not know map to "NODEFINE". Their cells are kept on load
                    // and written back on save, so their contents survive a round trip.
                    skey = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i)) {
                    anIndex[(int)i] = skey;
                }
                else {
                    anIndex.Add((int)i, skey);
                }
            }
            // Data starts at index 2. The i + 1 in the error messages gives the 1-based row as it
            // stands in the file.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] aValues = oVecLines[(int)i].Split('\t');
                StrucCTblMasterStone poItem = new StrucCTblMasterStone();
                int value_max = aValues.Length;
                for (int j = 0; j < value_max; ++j)
                {
                    string svalue = aValues[j];
                    // Cells past the header's width are ignored. Cells missing from a short row
                    // leave their field untouched and are not recorded in spaceList, so the save
                    // writes the field's value there, not a blank.
                    if(j > anIndex.Count - 1){
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "ItemID":
                            if (svalue.Length > 0)
                            {
                                // TryParse sets the field to 0 when it fails, so a bad cell such
                                // as "12a" is logged and loads as 0. The save then writes "0" in
                                // its place.
                                if (!int.TryParse(svalue, out poItem.m_nItemID))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID"); }
                            }
                            else
                            {
                                // A blank numeric cell loads as 0, and its column index is
                                // recorded against this item in spaceList so the save writes the
                                // cell back blank instead of "0". Example: header
                                // "ItemID\tName\tType" and row "5\tJade\t" give m_nType 0 and a
                                // spaceList entry of [2]. The row is saved as "5\tJade\t" followed
                                // by "\r\n".
                                poItem.m_nItemID = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Name":
                            if (akeys.Length > j)
                            {
                                // Text columns need no blank tracking: an empty cell is stored as
                                // "" and written back as "".
                                poItem.m_strName = svalue;
                            }
                            break;
                        case "Type":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nType))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType"); }
                            }
                            else
                            {
                                poItem.m_nType = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "TypeName":
                            if (akeys.Length > j)
                            {
                                poItem.m_strTypeName = svalue;
                            }
                            break;
                        case "Level":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nLevel))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel"); }
                            }
                            else
                            {
                                poItem.m_nLevel = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "Attr":
                            if (akeys.Length > j)
                            {
                                poItem.m_strAttr = svalue;
                            }
                            break;
                        case "Consume":
                            if (akeys.Length > j)
                            {
                                poItem.m_strConsume = svalue;
                            }
                            break;
                        case "NextID":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nNextID))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNextID"); }
                            }
                            else
                            {
                                poItem.m_nNextID = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "PreID":
                            if (svalue.Length > 0)
                            {
                                if (!int.TryParse(svalue, out poItem.m_nPreID))
                                { if (!string.IsNullOrEmpty(svalue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPreID"); }
                            }
                            else
                            {
                                poItem.m_nPreID = default(int);
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(j);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(j);
                                    spaceList.Add(poItem, space);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored, not just this cell. With several
                            // unknown columns the same array is stored again, and the save picks
                            // each column's cell by its index.
                            cellList[poItem] = aValues;
                            break;
                    }
                }


                // The key is read after every cell is processed, so it is 0 when the ItemID cell
                // is blank, bad or missing. A second such row then counts as a repeat and ends the
                // load with false, leaving the rows already added in place.
                if (!_AddItem(poItem.m_nItemID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The column count logged is the size of keyList, not the header's width.
            LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes means the next load reads the file again, unless a new preload
            // arrives first.
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            // Without a path there is nowhere to write, so the call does nothing.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The first two lines are copied unchanged, so the saved file keeps the header the
            // columns were mapped from.
            sb.Append(oVecLines[0]);
            // AppendLine ends these two lines with Environment.NewLine, while the data rows below
            // end with an explicit "\r\n".
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order. Rows skipped as blank on
            // load are not written.
            foreach (var item in m_hTblMasterStone)
            {
                StrucCTblMasterStone s = item.Value;
                List<int> space;
                // Looked up once per item. A false spaceResult means no numeric cell of this row
                // was blank.
                var spaceResult = spaceList.TryGetValue(s, out space);
                // Every row gets as many cells as the header had columns, whatever length the row
                // had on load.
                for (int i = 0, imax = anIndex.Count; i < imax; i++)
                {
                    if(spaceResult && space.Contains(i))
                    {
                        sb.Append("");
                    }
                    else {
                        switch (anIndex[i])
                        {
                            case "ItemID":
                                sb.Append(s.m_nItemID.ToString());
                                break;
                            case "Name":
                                sb.Append(s.m_strName.ToString());
                                break;

                            case "Type":
                                sb.Append(s.m_nType.ToString());
                                break;

                            case "TypeName":
                                sb.Append(s.m_strTypeName.ToString());
                                break;

                            case "Level":
                                sb.Append(s.m_nLevel.ToString());
                                break;

                            case "Attr":
                                sb.Append(s.m_strAttr.ToString());
                                break;

                            case "Consume":
                                sb.Append(s.m_strConsume.ToString());
                                break;

                            case "NextID":
                                sb.Append(s.m_nNextID.ToString());
                                break;

                            case "PreID":
                                sb.Append(s.m_nPreID.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // The cell comes from the row's stored array at the same index. If
                                // the row was shorter than the header, the cell is left empty.
                                if (cellList.TryGetValue(s, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // A tab separates cells, and the last cell ends the row with "\r\n", so every
                    // row, the last one included, ends with a line break.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only flag is cleared before writing, so an existing read-only file can be
            // overwritten. This is skipped when the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false overwrites any existing file. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            StreamWriter mFile = new StreamWriter(filePath, false, Encoding.Unicode);
            mFile.Write(sb);
            mFile.Close();
            mFile.Dispose();
        }

        /// <summary>
        /// Maps each column position to its field name for the current header, with unknown names
        /// stored as "NODEFINE". Both the load and the save walk the columns through this map.
        /// </summary>
        Dictionary<int,string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the column indices whose numeric cell was blank on load.
        /// </summary>
        Dictionary<StrucCTblMasterStone, List<int>> spaceList = new Dictionary<StrucCTblMasterStone, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblMasterStone, string[]> cellList = new Dictionary<StrucCTblMasterStone, string[]>();
        /// <summary>
        /// The header names this code parses; any other name becomes NODEFINE. Only membership and
        /// the count are used, so the order here need not match the file.
        /// </summary>
        public List<string> keyList = new List<string>{  
            "ItemID",
            "Name",
            "Type",
            "TypeName",
            "Level",
            "Attr",
            "Consume",
            "NextID",
            "PreID",
        };


        /// <summary>
        /// Loaded rows by ItemID. LoadFromFile fills it through _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblMasterStone> m_hTblMasterStone = new Dictionary<int, StrucCTblMasterStone>();

        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public StrucCTblMasterStone Get(int nItemID)
        {
            if (m_hTblMasterStone.ContainsKey(nItemID))
                return m_hTblMasterStone[nItemID];
            return null;
        }

        /// <summary>
        /// Adds the row unless its ID is already present. On a repeat the row is dropped, an error
        /// is logged and false is returned. The ID is printed cast to uint, so -1 shows as
        /// 4294967295.
        /// </summary>
        public bool _AddItem(int nItemID, StrucCTblMasterStone poItem)
        {
            StrucCTblMasterStone poOldItem = Get(nItemID);
            if (poOldItem != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
                return false;
            }

            m_hTblMasterStone.Add(nItemID, poItem);
            return true;
        }

        /// <summary>
        /// The $area$ replace in both loaders acts on this name, and its leading "gamedata/" is
        /// what Substring(9) removes for the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/masterstone";
    }
} // namespace Tableload
