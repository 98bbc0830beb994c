/*
 * Loads a tab-separated level table into row objects keyed by Level and can write the rows back
 * over the source text file. The second line of the text gives the column titles, which
 * LoadFromFile maps by position in anIndex before parsing every later non-blank line. Empty
 * numeric cells are remembered in spaceList and rows with unknown columns in cellList, so
 * SaveToFile can restore them. SaveToFile needs a prior LoadFromFile that fetched through
 * LoadTableTxt, since only that sets filePath.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// One level row; fields not supplied by the row keep the constructor defaults.
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyLevel
    {
        public int m_nLevel;
        public string m_strAttrRatio;
        public int m_nNeedExp;

        public StrucCTblBuddyLevel()
        {
            m_nLevel = 0;
            m_strAttrRatio = "";
            m_nNeedExp = 0;
        }
        /// <summary>
        /// Reads an int, a string through GameData.DataUtil, then an int, in the order Serialize
        /// writes them; the two must change together.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_strAttrRatio = GameData.DataUtil.ReadString(br);
            m_nNeedExp = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            GameData.DataUtil.Write(bw, m_strAttrRatio);
            bw.Write(m_nNeedExp);
        }
    }
    /// <summary>
    /// Holds the level rows and the column layout of the text they came from.
    /// </summary>
    public class CTblBuddyLevel
    {
        /// <summary>
        /// Column position to title, or "NODEFINE". It is cleared at the start of each load.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per row instance, the positions of numeric cells that were empty in the text; SaveToFile
        /// writes those positions empty instead of 0. Rows are matched by reference.
        /// </summary>
        Dictionary<StrucCTblBuddyLevel, List<int>> spaceList = new Dictionary<StrucCTblBuddyLevel, List<int>> ();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyLevel, string[]> cellList = new Dictionary<StrucCTblBuddyLevel, string[]> ();
        /// <summary>
        /// Dropping the first nine characters, "gamedata/", gives the relative part of filePath;
        /// the path holds no "$area$" for the area argument to replace.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/buddylevel";
        public List<string> keyList = new List<string>() { "Level","AttrRatio","NeedExp" };
        /// <summary>
        /// Rows keyed by Level. An empty or unparsable Level cell keys the row under 0.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyLevel> m_hTblBuddyLevel = new Dictionary<int,StrucCTblBuddyLevel>();
        /// <summary>
        /// Set only when LoadFromFile fetches through LoadTableTxt; while it is null or empty,
        /// SaveToFile returns without writing.
        /// </summary>
        private string filePath = null;
        private List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Bytes waiting for LoadFromFile, which clears them after each parse so that the next load
        /// fetches again unless they were preloaded.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Stores the asynchronously fetched bytes in textBytes, then passes m_strFile to the
        /// callback if given; LoadFromFile should follow that callback.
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
        /// Returns false on missing bytes or a repeated Level. After a failure the partly filled
        /// table remains and textBytes is cleared.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBuddyLevel.Clear();
            anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (null == textBytes)
            {
                // filePath becomes path followed by "tbdata/table/buddylevel.txt".
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
			if (null == textBytes)
			{
				return false;
			}
            // A byte order mark is detected, so the UTF-16 text SaveToFile writes reads back;
            // unmarked text is read as UTF-8.
            Stream sr = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sr);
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

            // The text needs at least two lines; index 1 holds the titles.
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

            // Rows start at index 2, and i+1 in the logs is the file line. Blank lines still
            // count, so later numbers stay true.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] buttons = oVecLines[(int)i].Split('\t');

                StrucCTblBuddyLevel poItem = new StrucCTblBuddyLevel();
                int idex = 0;
                int bCount = buttons.Length;
                // Cells past the last title are skipped; missing cells keep defaults and are saved
                // as 0 or an empty string.
                for (; idex < bCount; ++idex)
                {
                    string button = buttons[idex];
                    if (idex > anIndex.Count - 1)
                        continue;
                    switch (anIndex[idex])
                    {
                        case "Level":
                            if (button.Length > 0)
                            {
                                // int.TryParse allows surrounding whitespace and leaves 0 on
                                // failure, which is logged.
                                if (!int.TryParse(button, out poItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // An empty cell becomes 0 and is recorded in spaceList. Example:
                                // cells "", "abc" and "500" give m_nLevel 0 and spaceList[row] =
                                // [0], so the row is stored under key 0 and saved with its first
                                // cell empty.
                                poItem.m_nLevel = 0;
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

                        case "AttrRatio":
                            if (titles.Length > idex)
                            {
                                // Stored untrimmed; an empty cell round-trips as an empty string.
                                poItem.m_strAttrRatio = button;
                            }
                            break;

                        case "NeedExp":
                            if (button.Length > 0)
                            {
                                if (!int.TryParse(button, out poItem.m_nNeedExp))
                                {
                                    if (!string.IsNullOrEmpty(button))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNeedExp");
                                }
                            }
                            else
                            {
                                poItem.m_nNeedExp = 0;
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
                        case "NODEFINE":
                            // The full split is kept, so the save can take any unknown column by
                            // position.
                            cellList[poItem] = buttons;
                            break;
                    }
                }

                // A repeated Level stops the load here; rows added before it remain.
                if (!_AddItem(poItem.m_nLevel, poItem))
                {
					textBytes = null;
					return false;
                }
                
            }

            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the two kept lines and the current rows and overwrites filePath
        /// in UTF-16. Columns recorded in spaceList are written empty whatever their field holds,
        /// and rows follow the dictionary's enumeration order.
        /// </summary>
        public void SaveToFile()
        {
		if( string.IsNullOrEmpty(filePath) )
				return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblBuddyLevel> poItem in m_hTblBuddyLevel)
            {
                StrucCTblBuddyLevel poItem2 = poItem.Value;
                List<int> nColumns;
                bool bcolums = spaceList.TryGetValue(poItem2, out nColumns);
                // Walks columns in title order, so unknown titles keep their position.
                for(int i = 0, ct = anIndex.Count; i < ct; i++)
                {
                    if (bcolums && nColumns.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                        case "Level":
                            sb.Append(poItem2.m_nLevel.ToString());
                            break;
                        case "AttrRatio":
                            sb.Append(poItem2.m_strAttrRatio.ToString());
                            break;
                        case "NeedExp":
                            sb.Append(poItem2.m_nNeedExp.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // A row without a stored split, or with one too short, gets an empty
                            // cell.
                            if (cellList.TryGetValue(poItem2, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        }
                    }

                    // Tabs separate cells, and the last cell is followed by "\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only before overwriting; skipped if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the row for nLevel, or null when it is absent.
        /// </summary>
        public StrucCTblBuddyLevel Get(int nLevel)
        {
            if (m_hTblBuddyLevel.ContainsKey(nLevel))
                return m_hTblBuddyLevel[nLevel];
            else
                return null;
        }

		/// <summary>
		/// A key already present is logged and refused; the stored row is unchanged.
		/// </summary>
		public bool _AddItem(int nLevel, StrucCTblBuddyLevel poItem)
        {
            if (Get(nLevel) != null)
            {
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, nLevel)); 
                return false;
            }

            m_hTblBuddyLevel.Add(nLevel, poItem);
            return true;
        }
    }
}
