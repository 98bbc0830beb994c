/*
 * Loads a tab-separated table into one StrucCTblBuddyEnergy per TemplateId, and can write it back
 * with SaveToFile. The bytes come either from PreLoadFileBundle or from a synchronous read inside
 * LoadFromFile. Row 0 is kept verbatim, row 1 is the header that anIndex turns into column names,
 * and rows from 2 on become items. Blank integer cells and the cells of columns not in keyList are
 * recorded per item, so the save writes them back blank or unchanged. Each key holds one row, and
 * a repeated key, 0 included, fails the load.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
    public class CTblBuddyEnergy
    {
        /// <summary>
        /// LoadFromFile drops the first nine characters of this path when building filePath; as
        /// initialized it has no $area$ token for Replace to change.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddy_energy";
        /// <summary>
        /// Holds one item per TemplateId; a row with a blank TemplateId is stored under key 0.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyEnergy> m_hTblBuddyEnergy = new Dictionary<int, StrucCTblBuddyEnergy>();
        /// <summary>
        /// Maps column position to header name from row 1, with unknown headers stored as NODEFINE;
        /// its count sets how many cells each saved row has.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the indexes of integer columns that were blank in the file, so the save
        /// writes them blank rather than 0.
        /// </summary>
        private Dictionary<StrucCTblBuddyEnergy, List<int>> spaceList = new Dictionary<StrucCTblBuddyEnergy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuddyEnergy, string[]> cellList = new Dictionary<StrucCTblBuddyEnergy, string[]>();
        /// <summary>
        /// Header names the load parses; a header not listed here becomes a NODEFINE column and is
        /// passed through on save.
        /// </summary>
        public List<string> keyList = new List<string>(){"TemplateId","StageMax","CollectEnergyPerSecond","UpEnergyRemainNum","NotFullEnergyDropPerSecond"};
        /// <summary>
        /// Set only when LoadFromFile reads the file itself; for example, path "root/" gives
        /// "root/tbdata/table/buddy_energy.txt". After a bundle preload it may stay null, and
        /// SaveToFile then returns early.
        /// </summary>
        string filePath;
        List<string> oVecLines;
        /// <summary>
        /// Fills textBytes asynchronously for the next LoadFromFile; path is unused, and the
        /// callback gets m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string strResFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strResFile, (bytes) => { textBytes = bytes; if (callback != null) callback(m_strFile); });
        }

        byte[] textBytes = null;

        /// <summary>
        /// Clears all state, then parses the bytes. Returns false when no bytes are available or
        /// when a TemplateId repeats; items added before the failing row stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBuddyEnergy.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;
            Stream s = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(s);
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // Blank lines are logged with their 1-based row number, stored, and later skipped,
                // so they produce no item and disappear from a save.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            sr.Close();

            // A header width that differs from keyList is only logged; loading continues.
            string[] part0 = oVecLines[1].Split('\t');
            if (part0.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < part0.Length; i++)
            {
                string val = part0[i];
                if (!keyList.Contains(val))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, part0[i]));
                    val = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so no stale columns from a wider
                // earlier header stay in it.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = val;
                }
                else
                {
                    anIndex.Add((int)i, val);
                }
            }

            // Index 2 is the first data row; the i + 1 in messages is its 1-based row in the file.
            for (uint i = 2; (int)i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTblBuddyEnergy poItem = new StrucCTblBuddyEnergy();
                string[] part = oVecLines[(int)i].Split('\t');
                for (int cc = 0; cc < part.Length; cc++)
                {
                    string col0 = part[cc];
                    // Cells past the header width are dropped; columns missing from a short row
                    // keep the constructor's 0.
                    if (cc > anIndex.Count - 1) continue;
                    switch (anIndex[cc])
                    {
                        case "TemplateId":
                            {
                                // Example: a blank cell gives 0 and is saved blank, while "x" is
                                // logged, is left at 0 by TryParse, and is saved as "0".
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nTemplateId))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nTemplateId");
                                    }
                                }
                                else
                                {
                                    // For TemplateId, a blank cell still yields key 0, which
                                    // _AddItem accepts once.
                                    poItem.m_nTemplateId = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "StageMax":
                            {
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nStageMax))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nStageMax");
                                    }
                                }
                                else
                                {
                                    poItem.m_nStageMax = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "CollectEnergyPerSecond":
                            {
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nCollectEnergyPerSecond))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nCollectEnergyPerSecond");
                                    }
                                }
                                else
                                {
                                    poItem.m_nCollectEnergyPerSecond = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "UpEnergyRemainNum":
                            {
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nUpEnergyRemainNum))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nUpEnergyRemainNum");
                                    }
                                }
                                else
                                {
                                    poItem.m_nUpEnergyRemainNum = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "NotFullEnergyDropPerSecond":
                            {
                                if (col0.Length > 0)
                                {
                                    if (!int.TryParse(col0, out poItem.m_nNotFullEnergyDropPerSecond))
                                    {
                                        if (!string.IsNullOrEmpty(col0))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, (i + 1), "nNotFullEnergyDropPerSecond");
                                    }
                                }
                                else
                                {
                                    poItem.m_nNotFullEnergyDropPerSecond = 0;
                                    List<int> space = null;
                                    if (spaceList.TryGetValue(poItem, out space))
                                    {
                                        space.Add(cc);
                                    }
                                    else
                                    {
                                        space = new List<int>();
                                        space.Add(cc);
                                        spaceList.Add(poItem, space);
                                    }
                                }
                                break;
                            }
                        case "NODEFINE":
                            {
                                // Stores the whole split row, so each NODEFINE column reads its
                                // own index from it at save time.
                                cellList[poItem] = part;
                                break;
                            }
                    }
                }
                // The key is the parsed TemplateId, so two rows that both leave it blank or 0
                // collide.
                if (!_AddItem(poItem.m_nTemplateId, poItem))
                {
                    // Dropping the bytes makes a retry read the table again instead of reparsing
                    // the same bytes.
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the first two stored lines, then one line per item rebuilt from its fields, so
        /// edits to items are saved and blank data lines are not.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows come out in the dictionary's enumeration order.
            foreach (KeyValuePair<int, StrucCTblBuddyEnergy> info in m_hTblBuddyEnergy)
            {
                StrucCTblBuddyEnergy bat = info.Value;
                List<int> space;
                bool needSpace = spaceList.TryGetValue(bat, out space);
                for (int cc = 0, ccs = anIndex.Count; cc < ccs; cc++)
                {
                    // A recorded blank overrides the field, so a cell that was empty in the file
                    // stays empty instead of becoming 0.
                    if (needSpace && space.Contains(cc))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[cc])
                        {
                            case "TemplateId":
                                {
                                    sb.Append(bat.m_nTemplateId.ToString());
                                    break;
                                }
                            case "StageMax":
                                {
                                    sb.Append(bat.m_nStageMax.ToString());
                                    break;
                                }
                            case "CollectEnergyPerSecond":
                                {
                                    sb.Append(bat.m_nCollectEnergyPerSecond.ToString());
                                    break;
                                }
                            case "UpEnergyRemainNum":
                                {
                                    sb.Append(bat.m_nUpEnergyRemainNum.ToString());
                                    break;
                                }
                            case "NotFullEnergyDropPerSecond":
                                {
                                    sb.Append(bat.m_nNotFullEnergyDropPerSecond.ToString());
                                    break;
                                }
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    // A row with no stored cells, or with fewer cells than this
                                    // index, gets an empty cell.
                                    if (cellList.TryGetValue(bat, out cells) && cc < cells.Length) sb.Append(cells[cc]);
                                    break;
                                }
                        }
                    }
                    // Tabs separate the anIndex.Count cells, and the last cell is followed by
                    // CRLF.
                    if (cc < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears a read-only attribute so the file can be overwritten.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Replaces the file's contents, encoded as UTF-16 little-endian.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        public System.Text.StringBuilder sb;
        #region BySelf
        /// <summary>
        /// Returns null when the id is absent.
        /// </summary>
        public StrucCTblBuddyEnergy Get(int nTemplateId)
        {
            if (m_hTblBuddyEnergy.ContainsKey(nTemplateId))
                return m_hTblBuddyEnergy[nTemplateId];
            return null;
        }

        /// <summary>
        /// Rejects a key already present, 0 included; the logged id is cast to uint, so -1 appears
        /// as 4294967295.
        /// </summary>
        public bool _AddItem(int nTemplateId, StrucCTblBuddyEnergy poItem)
        {
            if (Get(nTemplateId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateId {1} repeat", m_strFile, (uint)nTemplateId));
                return false;
            }
            m_hTblBuddyEnergy.Add(nTemplateId, poItem);
            return true;
        }
        #endregion

    }
}
