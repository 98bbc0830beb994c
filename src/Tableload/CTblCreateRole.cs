/*
 * Loads the create-role table from tab-separated text into a dictionary of rows keyed by
 * BuddyTemplateID, and can write that dictionary back out as text. Bytes come either from
 * PreLoadFileBundle's asynchronous bundle load or, when none are held, from a synchronous
 * LoadTableTxt call inside LoadFromFile. LoadFromFile maps each header column to a known name or
 * NODEFINE and parses the rows. It also records which numeric cells were blank and which rows
 * carry unknown columns, so SaveToFile can write both back unchanged. LoadFromFile must run before
 * SaveToFile, since the save reuses the two header lines and the column map it built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Holds the per-load state (raw lines, column map, blank-cell and unknown-cell records), which
    /// each LoadFromFile resets, so one instance holds one table at a time.
    /// </summary>
    public class CTblCreateRole
    {
        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile fetches the bytes itself, so
        /// after a bundle preload it keeps whatever an earlier load set, and stays null if none
        /// did.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Every line of the last loaded text: index 0 is the first line, index 1 the header of
        /// column names, and data rows follow from index 2.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Public so callers can read the text the last SaveToFile built; replaced on each save.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Raw bytes waiting to be parsed. They are filled by the bundle callback or the
        /// synchronous fallback, and cleared when a parse finishes or stops on a repeated ID, so a
        /// later load fetches them again.
        /// </summary>
        private byte[] textBytes;

        //----统一通过Table的helper加载
        //从bundle加载
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The $area$ token is replaced by the area argument; m_strFile as declared has no such
            // token, so the name passes through unchanged.
            var newFile = m_strFile.Replace("$area$", area);
            // The load completes later: the callback runs only once the bytes are stored, and it
            // receives m_strFile rather than the substituted name.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(newFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes are available or when a BuddyTemplateID repeats. On a repeat
        /// the dictionary keeps the rows added before it, and textBytes is cleared.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clearing every collection first means a reload does not mix rows, blank-cell records
            // or column maps from a previous file.
            m_hTblCreateRole.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            
            var newFile = m_strFile.Replace("$area$", area);
            // Loads synchronously only when no preloaded bytes are held; preloaded bytes are used
            // as they are.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, newFile);
                // Substring(9) drops the leading "gamedata/" from the name, so with path "root/"
                // the save target becomes "root/tbdata/table/createrole.txt".
                filePath = path + newFile.Substring(9) + ".txt";
            }
            //这种情况下可能资源还没有下载下来
            if (textBytes == null)
                return false;

            Stream sr = new System.IO.MemoryStream(textBytes);
            StreamReader srd = new StreamReader(sr);
            // The first line is stored before the loop, so oVecLines[0] is the first line even if
            // it is blank; later lines are stored only while ReadLine returns text.
            string strLine = srd.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = srd.ReadLine();
                // Blank lines are logged but still stored, which keeps oVecLines indexes aligned
                // with file rows. The logged row is 1-based: with two lines already stored, a
                // blank third line is reported as row 3.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (uint)oVecLines.Count + 1);
                if (strLine != null)
                {
                    oVecLines.Add(strLine);
                }
            }
            srd.Close();

            // Needs at least two stored lines, since the header is read from index 1 without a
            // check. A column count that differs from keyList only logs, and loading continues
            // with the file's own columns.
            string[] arrayData = oVecLines[1].Split('\t');
            if (arrayData.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.SolreniaTag, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Builds anIndex from header position to field name, so the column order in the file
            // is free: a file with Name before BuddyTemplateID still parses, because each cell is
            // routed by its header and not by keyList order.
            for (uint h = 0; h < arrayData.Length; h++)
            {
                string s = arrayData[h];
                if (!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.SolreniaTag, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", 
                        m_strFile, arrayData[h]));
                    // Unknown headers map to NODEFINE. Their cells are kept on load and written
                    // back on save, so their data survives a save.
                    s = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)h))
                    anIndex[(int)h] = s;
                else
                    anIndex.Add((int)h, s);
            }

            // Data rows begin at index 2; rows that are blank after trimming are skipped and so
            // are left out of a later save.
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                string[] arrayData1 = oVecLines[(int)nLine].Split('\t');
                StrucCTblCreateRole pstItem = new StrucCTblCreateRole();
                int nItemIndex = 0;
                // Cells past the last header column are ignored. A row with fewer cells than
                // headers leaves the remaining fields as the new object has them and records
                // nothing for them, so a save writes those values.
                foreach (var col in arrayData1)
                {
                    if (nItemIndex > anIndex.Count - 1)
                        break;
                    switch (anIndex[nItemIndex])
                    {
                        case "BuddyTemplateID":
                            if(col.Length > 0)
                            {
                                // For a non-empty cell that fails to parse, TryParse sets the
                                // field to 0 and an error naming the 1-based row is logged; the
                                // row is still added.
                                if (!int.TryParse(col, out pstItem.m_nBuddyTemplateID))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuddyTemplateID");
                                }
                            }
                            else
                            {
                                // An empty ID cell becomes 0 and its column is recorded in
                                // spaceList under this row object, so SaveToFile writes the cell
                                // empty again instead of "0". A second row with an empty ID also
                                // gets key 0 and stops the load as a repeat.
                                pstItem.m_nBuddyTemplateID = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "Name":
                            // String cells are stored as read, empty ones included, so they need
                            // no spaceList entry to save back empty.
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strName =  col; 
                            }
                            break;

                        case "Name_Note":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strName_Note =  col; 
                            }
                            break;

                        case "Desc":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strDesc =  col; 
                            }
                            break;

                        case "Sort":
                            // Sort follows the same rule as BuddyTemplateID: "" is stored as 0 and
                            // remembered as blank, while text such as "abc" is logged and stored
                            // as 0 but saved back as "0".
                            if(col.Length > 0)
                            {
                                if (!int.TryParse(col, out pstItem.m_nSort))
                                {
                                    if(!string.IsNullOrEmpty(col))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSort");
                                }
                            }
                            else
                            {
                                pstItem.m_nSort = 0;
                                List<int> spaceColList = null;
                                if (!spaceList.TryGetValue(pstItem, out spaceColList))
                                {
                                    spaceColList = new List<int>();
                                    spaceColList.Add(nItemIndex);
                                    spaceList.Add(pstItem, spaceColList);
                                }
                                else
                                    spaceColList.Add(nItemIndex);
                            }
                            break;

                        case "Icon":
                            if (arrayData.Length > nItemIndex)
                            {
                                pstItem.m_strIcon =  col; 
                            }
                            break;

                        case "NODEFINE":
                            // Stores the whole split row, not one cell, keyed by the row object. A
                            // row with several unknown columns assigns the same array each time,
                            // and the save picks cells out of it by column position.
                            cellList[pstItem] = arrayData1;
                            break;
                    }

                    ++nItemIndex;
                }
                // The key is taken only after every cell is read, so the ID column may sit
                // anywhere in the row.
                if (!_AddItem(pstItem.m_nBuddyTemplateID, pstItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the first two lines and any blank lines; the column
            // count is keyList's, not the file's.
            LSLog.Log(LSLogTag.SolreniaTag, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            // Returns without writing when no target is known, for example after a load fed only
            // by the bundle preload.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first two lines are copied from the last load as they were and ended with
            // AppendLine, while data rows end with "\r\n" below.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, one line per entry, so blank
            // lines read during the load are not written back.
            foreach (var item in m_hTblCreateRole)
            {
                StrucCTblCreateRole pstItem = item.Value;
                List<int> spaceColList = null;
                // isContai tells whether this row had any blank numeric cells; spaceColList then
                // lists their positions.
                bool isContai =spaceList.TryGetValue(pstItem, out spaceColList);
                // Walks the file's column positions, so columns come out in the loaded header
                // order. With header BuddyTemplateID Name Name_Note Desc Sort Icon, the row
                // "7\tA\t\tB\t\tI" loads Sort as 0 with position 4 in spaceList, and is written
                // back as "7\tA\t\tB\t\tI".
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    if(isContai && spaceColList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "BuddyTemplateID":
                                sb.Append(pstItem.m_nBuddyTemplateID.ToString());
                                break;

                            case "Name":
                                sb.Append(pstItem.m_strName.ToString());
                                break;

                            case "Name_Note":
                                sb.Append(pstItem.m_strName_Note.ToString());
                                break;

                            case "Desc":
                                sb.Append(pstItem.m_strDesc.ToString());
                                break;

                            case "Sort":
                                sb.Append(pstItem.m_nSort.ToString());
                                break;

                            case "Icon":
                                sb.Append(pstItem.m_strIcon.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns take their text from the stored row by position;
                                // a row shorter than the header gets an empty cell there.
                                if (cellList.TryGetValue(pstItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }

                    // Cells are separated by tabs, and the last column ends the line with "\r\n".
                    if(i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears attributes such as read-only before the file is overwritten. This call is
            // skipped if the file does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the file (append false) using Encoding.Unicode, which is UTF-16
            // little-endian with a byte-order mark, whatever encoding the source text had.
            System.IO.StreamWriter swrier = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            swrier.Write(sb);
            swrier.Close();
            swrier.Dispose();
        }

        public StrucCTblCreateRole Get(int nBuddyTemplateID)
        {
            // Returns null for an unknown ID; the as cast leaves the value unchanged, since the
            // dictionary already holds this type.
            if (m_hTblCreateRole.ContainsKey(nBuddyTemplateID))
                return m_hTblCreateRole[nBuddyTemplateID] as StrucCTblCreateRole;
            return null;
        }

        public bool _AddItem(int nBuddyTemplateID, StrucCTblCreateRole poItem)
        {
            // The duplicate check goes through Get, so a key is rejected whenever a row is already
            // stored under it.
            if (Get(nBuddyTemplateID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nBuddyTemplateID {1} repeat", m_strFile, (uint)nBuddyTemplateID));
                return false;
            }
            m_hTblCreateRole.Add(nBuddyTemplateID, poItem);
            return true;
        }

        /// <summary>
        /// Public table of loaded rows keyed by ID; each LoadFromFile rebuilds it.
        /// </summary>
        public Dictionary<int, StrucCTblCreateRole> m_hTblCreateRole = new Dictionary<int, StrucCTblCreateRole>();
        /// <summary>
        /// Maps column position to header name, or to NODEFINE for headers not in keyList;
        /// SaveToFile uses its count as the number of columns per line.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of numeric cells that were empty in the file, so the
        /// save can write them empty rather than as 0.
        /// </summary>
        private Dictionary<StrucCTblCreateRole, List<int>> spaceList = new Dictionary<StrucCTblCreateRole, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCreateRole, string[]> cellList = new Dictionary<StrucCTblCreateRole, string[]>();
        /// <summary>
        /// Header names this class can map to fields; any other header becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() {
			"BuddyTemplateID",
            "Name",
            "Name_Note",
            "Desc",
            "Sort",
            "Icon"
        };
        /// <summary>
        /// Static table name. It has no $area$ token, so the area argument does not change it.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/createrole";
    }
}
