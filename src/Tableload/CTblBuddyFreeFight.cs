using System;

using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// One table row. Each field is filled from the column whose title the load's switch matches to
    /// it; fields the row does not supply keep the constructor defaults.
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyFreeFight
    {
        public int m_nSortID;
        public int m_nTemplateID;
        public string m_strName;
        public int m_nSuperHero;
        public int m_nCamp;
        public int m_nFree;
        public string m_strAttrs;

        /// <summary>
        /// Zero and empty defaults stand for a cell the row did not supply; the save writes them as
        /// "0" and "" unless spaceList marks the column as empty.
        /// </summary>
        public StrucCTblBuddyFreeFight()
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
        /// Reads the fields in the exact order Serialize writes them: SortID and TemplateID as
        /// four-byte ints, Name through GameData.DataUtil, three more ints, then Attrs. A change to
        /// the order in one method must be made in the other, or every later field reads the wrong
        /// bytes.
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
        /// Writes the binary form that Deserialize reads back; it is separate from the text format
        /// that LoadFromFile and SaveToFile use.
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
    /// Holds the loaded rows of one table together with the column layout of the text they came
    /// from, so that a save keeps unknown columns and empty cells in place.
    /// </summary>
    public class CTblBuddyFreeFight
    {
        /// <summary>
        /// Maps a column position to its title, or to "NODEFINE" for titles this class does not
        /// know. This map is cleared at the start of each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row object, the column positions whose numeric cell was empty in the text. The key
        /// is the row instance; the row class defines no equality of its own, so lookups match by
        /// reference. SaveToFile writes an empty cell at these positions instead of the stored 0.
        /// </summary>
        Dictionary<StrucCTblBuddyFreeFight, List<int>> spaceList = new Dictionary<StrucCTblBuddyFreeFight, List<int>> ();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyFreeFight, string[]> cellList = new Dictionary<StrucCTblBuddyFreeFight, string[]> ();
        /// <summary>
        /// Resource path of the table. Any "$area$" in it would be replaced by the area argument;
        /// this path has none, so it is used as written. Its first nine characters, "gamedata/",
        /// are dropped to build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddy_freefight";
        /// <summary>
        /// Titles this class can parse. A title outside this list becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "SortID","TemplateID","Name","SuperHero","Camp","Free","Attrs" };
        /// <summary>
        /// Loaded rows keyed by TemplateID. An empty or unparsable TemplateID cell puts the row
        /// under key 0, so only one such row can load before the repeat check fails.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyFreeFight> m_hTblBuddyFreeFight = new Dictionary<int,StrucCTblBuddyFreeFight>();
        /// <summary>
        /// Text file that SaveToFile overwrites. It is set only when LoadFromFile fetches bytes
        /// through LoadTableTxt, not when they came from PreLoadFileBundle; while it is null or
        /// empty, SaveToFile does nothing.
        /// </summary>
        private string filePath = null;
        /// <summary>
        /// Every line of the last loaded text, blank ones included. SaveToFile copies indexes 0 and
        /// 1 verbatim, and rows start at index 2.
        /// </summary>
        private List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Raw table text waiting for LoadFromFile. LoadFromFile sets it back to null after
        /// parsing, whether the load succeeds or stops on a repeated key, so the next load fetches
        /// again unless new bytes were preloaded.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Starts an asynchronous fetch and stores the bytes in textBytes when they arrive; the
        /// callback, if given, then receives m_strFile. LoadFromFile should run after that
        /// callback, because until then textBytes is still null and the load fetches the bytes
        /// itself.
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
        /// Returns false when no bytes are found or a key repeats. On a repeated key the rows read
        /// so far stay in the table and textBytes is cleared.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All state from an earlier load is dropped first, so rows and column maps never mix
            // two loads.
            m_hTblBuddyFreeFight.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (null == textBytes)
            {
                // Bytes are fetched here only when nothing was preloaded. filePath becomes path
                // followed by "tbdata/table/buddy_freefight.txt".
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
			if (null == textBytes)
			{
				return false;
			}
            // The reader checks for a byte order mark, so the UTF-16 text written by SaveToFile
            // reads back; text without a mark is decoded as UTF-8. Closing the reader also closes
            // the memory stream.
            Stream sr = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sr);
            // The first line is added before the loop. The text needs at least two lines, because
            // the titles are read from index 1.
            string szLine = reader.ReadLine();
            oVecLines.Add(szLine);
            // Blank lines are logged and kept in oVecLines, but skipped as rows.
            while (null != szLine)
            {
                szLine = reader.ReadLine();
                if (null != szLine && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
                if(null != szLine) oVecLines.Add(szLine);
            }
            reader.Close();

            string[] titles = oVecLines[1].Split('\t');
            // A count that differs from keyList is only logged; the load goes on and maps the
            // titles by name.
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
                    // Unknown titles map to "NODEFINE". Their cells are kept on load and
                    // written back on save.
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

            // Rows start at index 2, and the logged row i+1 is the 1-based file line. Skipped
            // blank lines still advance i, so later row numbers stay true.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on tabs with no trimming, so text cells keep any surrounding
                // spaces.
                string[] buttons = oVecLines[(int)i].Split('\t');

                StrucCTblBuddyFreeFight poItem = new StrucCTblBuddyFreeFight();
                int idex = 0;
                int bCount = buttons.Length;
                // Cells past the last title are skipped. A row with fewer cells than titles leaves
                // the missing fields at their defaults and records nothing in spaceList, so a save
                // writes 0 or an empty string for them.
                for (; idex < bCount; ++idex)
                {
                    string button = buttons[idex];
                    if (idex > anIndex.Count - 1)
                        continue;
                    switch (anIndex[idex])
                    {
                        case "SortID":
                            // A non-empty cell is parsed; int.TryParse accepts surrounding
                            // whitespace, and on failure it leaves the field at 0 and the error is
                            // logged with the 1-based row.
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
                                // An empty cell becomes 0 and its position joins this row's
                                // spaceList entry, which is created on the row's first empty cell.
                                // Example: cells "5", "" and "Foo" give m_nTemplateID 0 and
                                // spaceList[row] = [1], so the save writes that cell empty rather
                                // than "0".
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

                        // TemplateID is the dictionary key, so an empty or unparsable cell leaves
                        // the row keyed under 0.
                        case "TemplateID":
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
                                // Text is stored as it stands; an empty cell needs no spaceList
                                // entry because the save writes the empty string back.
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
                            // The whole split row is stored, not just this cell, so SaveToFile can
                            // pick any unknown column by position; several unknown columns in one
                            // row store the same array again.
                            cellList[poItem] = buttons;
                            break;
                    }
                }

                // Rows are added as they are parsed, so on a repeated TemplateID the earlier rows
                // stay and the later rows are never read.
                if (!_AddItem(poItem.m_nTemplateID, poItem))
                {
					textBytes = null;
					return false;
                }
                
            }

            // The logged column count is keyList.Count, not the number of titles in the file.
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the two kept lines and the current row objects and overwrites
        /// filePath. Changes made to rows in m_hTblBuddyFreeFight are saved, except that a column
        /// recorded in spaceList for that row is written empty whatever its field now holds. Rows
        /// come out in the dictionary's enumeration order.
        /// </summary>
        public void SaveToFile()
        {
		if( string.IsNullOrEmpty(filePath) )
				return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            // The two kept lines end with Environment.NewLine, while each row ends with "\r\n".
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblBuddyFreeFight> poItem in m_hTblBuddyFreeFight)
            {
                StrucCTblBuddyFreeFight poItem2 = poItem.Value;
                List<int> nColumns;
                // Found only for rows that had at least one empty numeric cell.
                bool bcolums = spaceList.TryGetValue(poItem2, out nColumns);
                // Columns follow anIndex, so unknown titles keep their place and their cells.
                for(int i = 0, ct = anIndex.Count; i < ct; i++)
                {
                    if (bcolums && nColumns.Contains(i))
                    {
                        // Nothing is written, so the cell stays empty between its tabs.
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
                            // Takes the cell at the same position from the row's stored split; a
                            // row with no stored split, or one too short, gets an empty cell.
                            if (cellList.TryGetValue(poItem2, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        }
                    }

                    // Cells are joined by tabs and the last one is followed by "\r\n". Example:
                    // three titles give cell, tab, cell, tab, cell, CR LF.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears a read-only flag before overwriting. This is skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Existing content is replaced, since append is false, and Encoding.Unicode writes
            // UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the row stored under nTemplateID, or null when there is none.
        /// </summary>
        public StrucCTblBuddyFreeFight Get(int nTemplateID)
        {
            if (m_hTblBuddyFreeFight.ContainsKey(nTemplateID))
                return m_hTblBuddyFreeFight[nTemplateID];
            else
                return null;
        }

		/// <summary>
		/// Adds a row under the given key, which LoadFromFile takes from the row's TemplateID. A
		/// key already present is logged and refused, and the stored row is left unchanged.
		/// </summary>
		public bool _AddItem(int nTemplateID, StrucCTblBuddyFreeFight poItem)
        {
            if (Get(nTemplateID) != null)
            {
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, nTemplateID)); 
                return false;
            }

            m_hTblBuddyFreeFight.Add(nTemplateID, poItem);
            return true;
        }
    }
}
