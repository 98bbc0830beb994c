/*
 * Parses a tab-separated table whose second line names the columns into row objects keyed by
 * TemplateID, and can rebuild the same text and overwrite the file it came from. LoadFromFile
 * records each title's position in anIndex, reads every later non-blank line through that map, and
 * notes empty numeric cells in spaceList and full row splits in cellList when unknown columns
 * exist. SaveToFile depends on those maps, the kept first two lines and filePath, all of which
 * only LoadFromFile sets. PreLoadFileBundle may deliver the bytes beforehand, and LoadFromFile
 * then parses them without fetching.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// One row of the table. The load's switch copies each column into the field it names, and
    /// fields the row leaves out keep the constructor defaults.
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyFreeFight2v2
    {
        public int m_nSortID;
        public int m_nTemplateID;
        public string m_strName;
        public int m_nSuperHero;
        public int m_nCamp;
        public int m_nFree;
        public string m_strAttrs;

        /// <summary>
        /// Numbers start at 0 and strings at empty, which is also what the save writes for cells
        /// the row did not supply.
        /// </summary>
        public StrucCTblBuddyFreeFight2v2()
        {
            m_nSortID = 0;
            m_nTemplateID = 0;
            m_strName = "";
            m_nSuperHero = 0;
            m_nCamp = 0;
            m_nFree = 0;
            m_strAttrs = "";
        }
        /// <summary>
        /// Field order must match Serialize exactly: two ints, Name through GameData.DataUtil,
        /// three ints, Attrs. Reordering one method without the other shifts every later read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nSortID = br.ReadInt32();
            m_nTemplateID = br.ReadInt32();
            m_strName = GameData.DataUtil.ReadString(br);
            m_nSuperHero = br.ReadInt32();
            m_nCamp = br.ReadInt32();
            m_nFree = br.ReadInt32();
            m_strAttrs = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Binary counterpart of Deserialize; the text load and save do not use it.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nSortID);
            bw.Write(m_nTemplateID);
            GameData.DataUtil.Write(bw, m_strName);
            bw.Write(m_nSuperHero);
            bw.Write(m_nCamp);
            bw.Write(m_nFree);
            GameData.DataUtil.Write(bw, m_strAttrs);
        }
    }
    /// <summary>
    /// Keeps the loaded rows and the column layout of their source text, so that a save writes
    /// unknown columns and empty cells back where they were.
    /// </summary>
    public class CTblBuddyFreeFight2v2
    {
        /// <summary>
        /// Maps a column position to its title or to "NODEFINE". It is cleared at the start of
        /// each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row instance, the positions of numeric cells that were empty in the text.
        /// Lookups use the instance itself, since the row class has no equality of its own, and
        /// SaveToFile writes these positions empty instead of the stored 0.
        /// </summary>
        Dictionary<StrucCTblBuddyFreeFight2v2, List<int>> spaceList = new Dictionary<StrucCTblBuddyFreeFight2v2, List<int>> ();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyFreeFight2v2, string[]> cellList = new Dictionary<StrucCTblBuddyFreeFight2v2, string[]> ();
        /// <summary>
        /// Resource path of the table. The area argument would replace any "$area$" in it, and
        /// there is none here. Dropping the first nine characters, "gamedata/", gives the relative
        /// part of filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddy_freefight2v2";
        /// <summary>
        /// Known column titles; any other title is mapped to NODEFINE, and a count that differs
        /// from the file is only logged.
        /// </summary>
        public List<string> keyList = new List<string>() { "SortID","TemplateID","Name","SuperHero","Camp","Free","Attrs" };
        /// <summary>
        /// Rows by TemplateID. A row with an empty or unparsable TemplateID is keyed under 0, so a
        /// second such row fails the load as a repeat.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyFreeFight2v2> m_hTblBuddyFreeFight2v2 = new Dictionary<int,StrucCTblBuddyFreeFight2v2>();
        /// <summary>
        /// Destination for SaveToFile. Only a LoadFromFile that fetched through LoadTableTxt sets
        /// it; preloaded bytes leave it as it was, and while it is null or empty the save returns
        /// at once.
        /// </summary>
        private string filePath = null;
        /// <summary>
        /// Lines of the last load, blank ones included. Index 0 and 1 are written back verbatim,
        /// and rows begin at index 2.
        /// </summary>
        private List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Bytes waiting to be parsed. LoadFromFile clears them after parsing, both on success and
        /// on a repeated key, so a later load fetches again unless PreLoadFileBundle ran in
        /// between.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Fetches the bytes asynchronously, stores them in textBytes and then passes m_strFile to
        /// the callback if one is given. Call LoadFromFile only after that callback, or it still
        /// finds textBytes null and fetches on its own.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land",System.Action<string> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false on missing bytes or a repeated TemplateID. A failed load leaves the rows
        /// already added and clears textBytes.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Earlier rows and maps are cleared first so that two loads never mix.
            m_hTblBuddyFreeFight2v2.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (null == textBytes)
            {
                // Used only when nothing was preloaded; filePath becomes path followed by
                // "tbdata/table/buddy_freefight2v2.txt".
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
			if (null == textBytes)
			{
				return false;
			}
            // The reader honours a byte order mark, so the UTF-16 output of SaveToFile loads
            // again; without a mark it reads UTF-8. Closing the reader closes the memory stream
            // too.
            Stream sr = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sr);
            string szLine = reader.ReadLine();
            oVecLines.Add(szLine);
            // Whitespace-only lines are logged and kept in oVecLines, but skipped as rows.
            while (null != szLine)
            {
                szLine = reader.ReadLine();
                if (null != szLine && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
                if(null != szLine) oVecLines.Add(szLine);
            }
            reader.Close();

            // Titles come from the second line; the first is kept only so the save can write it
            // back.
            string[] titles = oVecLines[1].Split('\t');
            if (titles.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < titles.Length; ++i)
            {
                string index = titles[i];
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, titles[i]));
                    // Columns with unknown titles keep their cells on load and write them back on save.
                    index = "NODEFINE";
                }

                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = index;
                }
                else
                {
                    anIndex.Add((int)i, index);
                }                
            }

            // Row lines start at index 2, and the logged row i+1 is the file's 1-based line. Blank
            // lines are skipped but still counted, so row numbers stay correct.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on tabs only and never trimmed, so text cells keep their spaces.
                string[] buttons = oVecLines[(int)i].Split('\t');

                StrucCTblBuddyFreeFight2v2 poItem = new StrucCTblBuddyFreeFight2v2();
                int idex = 0;
                int bCount = buttons.Length;
                // Extra cells past the last title are ignored. Missing trailing cells leave their
                // fields at the defaults without a spaceList entry, so the save fills them with 0
                // or an empty string.
                for (; idex < bCount; ++idex)
                {
                    string button = buttons[idex];
                    if (idex > anIndex.Count - 1)
                        continue;
                    switch (anIndex[idex])
                    {
                        case "SortID":
                            // A non-empty cell goes to int.TryParse, which allows surrounding
                            // whitespace and yields 0 on failure; the failure is logged with the
                            // 1-based row.
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nSortID))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSortID");
                                }
                            }
                            else
                            {
                                // An empty cell becomes 0, and its position is added to this row's
                                // spaceList list, created on the row's first empty cell. Example:
                                // cells "7", "" and "Bar" give m_nTemplateID 0 and spaceList[row]
                                // = [1], so the save leaves that cell empty.
                                poItem.m_nSortID = 0;
                                List<int> nColumns = null;
                                if (spaceList.TryGetValue(poItem, out nColumns))
                                {
                                    nColumns.Add(idex);
                                }
                                else
                                {
                                    nColumns = new List<int>();
                                    nColumns.Add(idex);
                                    spaceList.Add(poItem, nColumns);
                                }
                            }
                            break;

                        case "TemplateID":
                            // This value becomes the row's key, so an empty or unparsable cell
                            // keys the row under 0.
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nTemplateID))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                                }
                            }
                            else
                            {
                                poItem.m_nTemplateID = 0;
                                List<int> nColumns = null;
                                if (spaceList.TryGetValue(poItem, out nColumns))
                                {
                                    nColumns.Add(idex);
                                }
                                else
                                {
                                    nColumns = new List<int>();
                                    nColumns.Add(idex);
                                    spaceList.Add(poItem, nColumns);
                                }
                            }
                            break;

                        case "Name":
                            if (titles.Length > idex)
                            {
                                // The cell is kept as it stands; an empty one needs no spaceList
                                // entry because the empty string is written back unchanged.
                                poItem.m_strName = button;
                            }
                            break;

                        case "SuperHero":
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nSuperHero))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSuperHero");
                                }
                            }
                            else
                            {
                                poItem.m_nSuperHero = 0;
                                List<int> nColumns = null;
                                if (spaceList.TryGetValue(poItem, out nColumns))
                                {
                                    nColumns.Add(idex);
                                }
                                else
                                {
                                    nColumns = new List<int>();
                                    nColumns.Add(idex);
                                    spaceList.Add(poItem, nColumns);
                                }
                            }
                            break;

                        case "Camp":
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nCamp))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nCamp");
                                }
                            }
                            else
                            {
                                poItem.m_nCamp = 0;
                                List<int> nColumns = null;
                                if (spaceList.TryGetValue(poItem, out nColumns))
                                {
                                    nColumns.Add(idex);
                                }
                                else
                                {
                                    nColumns = new List<int>();
                                    nColumns.Add(idex);
                                    spaceList.Add(poItem, nColumns);
                                }
                            }
                            break;

                        case "Free":
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nFree))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFree");
                                }
                            }
                            else
                            {
                                poItem.m_nFree = 0;
                                List<int> nColumns = null;
                                if (spaceList.TryGetValue(poItem, out nColumns))
                                {
                                    nColumns.Add(idex);
                                }
                                else
                                {
                                    nColumns = new List<int>();
                                    nColumns.Add(idex);
                                    spaceList.Add(poItem, nColumns);
                                }
                            }
                            break;

                        case "Attrs":
                            if (titles.Length > idex)
                            {
                                poItem.m_strAttrs = button;
                            }
                            break;
                        case "NODEFINE":
                            // The full split row is kept so the save can pick any unknown column
                            // by its position; a row with several unknown columns stores the same
                            // array again.
                            cellList[poItem] = buttons;
                            break;
                    }
                }

                // Each row is added as soon as it is parsed, so on a repeated key the earlier rows
                // remain and the rest of the text is not read.
                if (!_AddItem(poItem.m_nTemplateID, poItem))
                {
					textBytes = null;
					return false;
                }
                
            }

            // The column count in this message is keyList.Count, not the file's title count.
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the kept first two lines, then one line per stored row, over filePath. Field
        /// edits on stored rows are saved, but any column that spaceList recorded as empty for a
        /// row is written empty regardless of its field. Row order is the dictionary's enumeration
        /// order.
        /// </summary>
        public void SaveToFile()
        {
		if( string.IsNullOrEmpty(filePath) )
				return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            // The two kept lines end with Environment.NewLine; rows end with "\r\n".
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblBuddyFreeFight2v2> poItem in m_hTblBuddyFreeFight2v2)
            {
                StrucCTblBuddyFreeFight2v2 poItem2 = poItem.Value;
                List<int> nColumns;
                // True only for rows that had at least one empty numeric cell.
                bool bcolums = spaceList.TryGetValue(poItem2, out nColumns);
                // Columns are walked in title order from anIndex, so an unknown title keeps its
                // position and its cell from cellList.
                for(int i = 0, ct = anIndex.Count; i < ct; i++)
                {
                    if (bcolums && nColumns.Contains(i))
                    {
                        // Appends nothing, leaving an empty cell between its tabs.
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                        case "SortID":
                            sb.Append(poItem2.m_nSortID.ToString());
                            break;
                        case "TemplateID":
                            sb.Append(poItem2.m_nTemplateID.ToString());
                            break;
                        case "Name":
                            sb.Append(poItem2.m_strName.ToString());
                            break;
                        case "SuperHero":
                            sb.Append(poItem2.m_nSuperHero.ToString());
                            break;
                        case "Camp":
                            sb.Append(poItem2.m_nCamp.ToString());
                            break;
                        case "Free":
                            sb.Append(poItem2.m_nFree.ToString());
                            break;
                        case "Attrs":
                            sb.Append(poItem2.m_strAttrs.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Writes the cell at this position from the row's stored split; with
                            // no split, or a split too short, the cell is empty.
                            if (cellList.TryGetValue(poItem2, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        }
                    }

                    // A tab follows every cell but the last, which is followed by "\r\n"; three
                    // titles give cell, tab, cell, tab, cell, CR LF.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Removes a read-only flag so the overwrite succeeds. This is skipped if the file is
            // missing.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites rather than appends, and Encoding.Unicode writes UTF-16 little-endian
            // with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the row for nTemplateID, or null when that key is absent.
        /// </summary>
        public StrucCTblBuddyFreeFight2v2 Get(int nTemplateID)
        {
            if (m_hTblBuddyFreeFight2v2.ContainsKey(nTemplateID))
                return m_hTblBuddyFreeFight2v2[nTemplateID];
            else
                return null;
        }

		/// <summary>
		/// LoadFromFile passes the row's TemplateID as the key. A key already present is logged and
		/// refused, and the stored row stays as it was.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblBuddyFreeFight2v2 poItem)
        {
            if (Get(nTemplateID) != null)
            {
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, nTemplateID)); 
                return false;
            }

            m_hTblBuddyFreeFight2v2.Add(nTemplateID, poItem);
            return true;
        }
    }
}
