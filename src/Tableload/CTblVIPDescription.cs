/*
 * Reads a tab-separated VIP description table into a dictionary that maps each VIP level to the
 * list of rows under it, and can write that table back as text. PreLoadFileBundle may fetch the
 * bytes ahead of time. LoadFromFile clears all per-load state, parses either those bytes or a
 * freshly loaded table, and hands each row to _AddItem. A row with a blank level is appended to
 * the group of the most recent level, so one level can own several descriptions. SaveToFile
 * rebuilds the text from the dictionary and from the blank-cell and unknown-column records
 * gathered during the load, so it relies on a prior successful LoadFromFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// One table row. Deserialize and Serialize use the same field order: the level as a 32-bit
    /// integer, then the description through GameData.DataUtil. A change to one must be made to the
    /// other.
    /// </summary>
    [System.Serializable]
    public class StrucCTblVIPDescription
    {
        public int m_nVIPLevel;
        // VIP等级 
        public string m_strDescription;
        public StrucCTblVIPDescription()
        {
            this.m_nVIPLevel = 0;
            this.m_strDescription = "";
        }
        /// <summary>
        /// Reads the fields in the order Serialize writes them, so the reader must be positioned at
        /// the start of a record.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nVIPLevel = (int)br.ReadInt32();
            this.m_strDescription = GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write((int)this.m_nVIPLevel);
            GameData.DataUtil.Write(bw, this.m_strDescription);
        }
    }

    public class CTblVIPDescription
    {
        public static string m_strFile = "gamedata/tbdata/table/VIPDescription";
        /// <summary>
        /// Static, so it is shared by every instance. LoadFromFile resets it, so a leading
        /// blank-level row fails the load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Each level maps to its rows in file order. The first element is the row that carried the
        /// level, and later ones are continuation rows whose level cell was blank.
        /// </summary>
        public Dictionary<int, List<StrucCTblVIPDescription>> m_hTblVIPDescription = new Dictionary<int, List<StrucCTblVIPDescription>>();
        /// <summary>
        /// Maps each column position to its column name, built from the second header line. Unknown
        /// names are stored as NODEFINE.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        string filePath;
        List<string> oVecLines;
        /// <summary>
        /// For each row instance, the column positions whose numeric cell was blank. The save
        /// writes these cells empty instead of the 0 they were parsed as. Rows are matched by
        /// object reference, since the row class defines no equality.
        /// </summary>
        Dictionary<StrucCTblVIPDescription, List<int>> spaceList = new Dictionary<StrucCTblVIPDescription, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblVIPDescription, string[]> cellList = new Dictionary<StrucCTblVIPDescription, string[]>();
        /// <summary>
        /// Holds the text built by the latest SaveToFile.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// The column names this code knows how to parse. A header with a different count or an
        /// unknown name is only logged.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "VIPLevel",//VIP等级
            "Description",//描述
        };

        /// <summary>
        /// Bytes waiting to be parsed. The preload callback fills them, and LoadFromFile consumes
        /// and clears them.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for the next LoadFromFile. The
        /// callback receives m_strFile itself, not the substituted file name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // This table's file name has no $area$ marker, so the area argument leaves it
            // unchanged.
            string file_name = m_strFile.Replace("$area$", area);
            var tableHelper = tablemgr.Instance.tableHelper;
            tableHelper.LoadBundleFileAsync(file_name, (bytes) => {
                this.textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });

        }

        /// <summary>
        /// Returns false when no bytes can be obtained or when _AddItem rejects a row. Rows added
        /// before a rejection stay in m_hTblVIPDescription.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblVIPDescription.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string file_name = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority. Only this branch sets filePath, so after a load from
            // preloaded bytes SaveToFile keeps the previous path, or returns at once if none was
            // ever set.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file_name);
                // Substring(9) drops the leading "gamedata/". For example, with an empty path the
                // save target becomes "tbdata/table/VIPDescription.txt".
                filePath = path + file_name.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            else
            {
                Stream stream = new MemoryStream(textBytes);
                StreamReader sr = new StreamReader(stream);
                // The first line is stored even when it is null, and the loop reads until ReadLine
                // returns null. Entries 0 and 1 of oVecLines are header lines that SaveToFile
                // copies back verbatim.
                string oStrLine = sr.ReadLine();
                oVecLines.Add(oStrLine);

                while (oStrLine != null)
                {
                    // Logged row numbers are 1-based: with three lines already stored, the next
                    // line is reported as row 4.
                    oStrLine = sr.ReadLine();
                    // A whitespace-only row is logged and still kept, but not parsed as a record.
                    if (oStrLine != null && string.IsNullOrEmpty(oStrLine.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                    if (oStrLine != null)
                        oVecLines.Add(oStrLine);
                }

                sr.Close();

                // The second line supplies the column names, and data rows begin at index 2.
                string[] strKeys = oVecLines[1].Split('\t');
                if (strKeys.Length != keyList.Count)
                {
                    LSLog.Log(LSLogTag.Other, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }

                // Every header position gets an entry, so anIndex.Count equals the number of
                // header columns.
                for (uint i = 0; i < strKeys.Length; i++)
                {
                    string key = strKeys[i];
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Other,
                            String.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
                        // Unknown columns are mapped to "NODEFINE", so their cells are kept on
                        // load and written back on save.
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

                // Data rows start after both header lines. Whitespace-only lines are skipped here,
                // so they produce no record and are not written back by SaveToFile.
                for (uint i = 2; i < oVecLines.Count; i++)
                {
                    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                        continue;
                    string[] strItemList = oVecLines[(int)i].Split('\t');

                    StrucCTblVIPDescription poItem = new StrucCTblVIPDescription();
                    // Cells beyond the header's column count are skipped by the check below. A row
                    // with fewer cells leaves the remaining fields at their constructor defaults.
                    for (int j = 0, jMax = strItemList.Length; j < jMax; ++j)
                    {
                        string strTag = strItemList[j];
                        if (j > anIndex.Count - 1) continue;
                        switch (anIndex[j])
                        {
                            case "VIPLevel":
                                // An empty cell becomes level 0 and its column is recorded in
                                // spaceList. Text that fails to parse also ends as 0, since
                                // int.TryParse sets the result to 0, but it is logged rather than
                                // recorded. In both cases _AddItem treats the row as a
                                // continuation of the previous level.
                                if (strTag.Length > 0)
                                {
                                    if (!int.TryParse(strTag, out poItem.m_nVIPLevel))
                                    {
                                        if (!string.IsNullOrEmpty(strTag))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nVIPLevel");
                                    }
                                }
                                else
                                {
                                    poItem.m_nVIPLevel = 0;
                                    List<int> TempList;
                                    if (spaceList.TryGetValue(poItem, out TempList))
                                    {
                                        TempList.Add(j);
                                    }
                                    else
                                    {
                                        TempList = new List<int>();
                                        TempList.Add(j);
                                        spaceList.Add(poItem, TempList);
                                    }
                                }
                                break;

                            case "Description":
                                if (strKeys.Length > j)
                                {
                                    poItem.m_strDescription = strTag;
                                }
                                break;

                            case "NODEFINE":
                                // Stores the whole split row, not just this cell, so SaveToFile
                                // can pick any column by its position.
                                cellList[poItem] = strItemList;
                                break;

                        }
                    }
                    // For example, levels 3, blank and 5 in three rows give {3: [row1, row2], 5:
                    // [row3]}, and row2's level is set to 3.
                    if (!_AddItem(poItem.m_nVIPLevel, poItem))
                    {
                        // The bytes are also dropped on failure, so the next load reads the table
                        // again instead of reusing them.
                        textBytes = null;
                        return false;
                    }
                }
                LSLog.Log(LSLogTag.Other, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

                textBytes = null;
                return true;
            }
        }

        /// <summary>
        /// Writes the two header lines and then each level group in the dictionary's enumeration
        /// order, one line per row. Nothing is written when LoadFromFile recorded no path.
        /// </summary>
        public void SaveToFile()
        {

            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            // Header lines end with Environment.NewLine through AppendLine, while data lines end
            // with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var pair in m_hTblVIPDescription)
            {
                // i is the row's position inside its level group. Only position 0 writes the
                // level; continuation rows write an empty level cell.
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    StrucCTblVIPDescription item = pair.Value[i];
                    List<int> TempList;
                    bool bExist = spaceList.TryGetValue(item, out TempList);
                    for (int j = 0, jMax = anIndex.Count; j < jMax; ++j)
                    {
                        // Cells recorded as blank are written empty, except column 0 of a group's
                        // first row. The goto still reaches the separator step, so the columns
                        // stay aligned.
                        if ((i != 0 || j != 0) && bExist && TempList.Contains(j))
                        {
                            sb.Append("");
                            goto end;
                        }
                        switch (anIndex[j])
                        {
                            case "VIPLevel":
                                if (i == 0)
                                {
                                    sb.Append(item.m_nVIPLevel.ToString());
                                }
                                else
                                {
                                    sb.Append("");
                                }
                                break;

                            case "Description":
                                sb.Append(item.m_strDescription.ToString());
                                break;

                            case "NODEFINE":
                                string[] cells;
                                // The cell stays empty when there is no stored row or no cell at
                                // this position.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;

                        }

                    // The last column closes the line, and every other column is followed by a
                    // tab.
                    end:
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }

                }
            }

            // Resetting the attributes to Normal lifts a read-only mark that would otherwise make
            // the overwrite below fail.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            StreamWriter writer;                //写入流
            // The whole file is replaced and written as UTF-16 little-endian (Encoding.Unicode).
            writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();                     //关闭写入流
            writer.Dispose();
        }

        /// <summary>
        /// Returns the stored list for a level, or null when the level is absent. _AddItem appends
        /// continuation rows through this same list.
        /// </summary>
        public List<StrucCTblVIPDescription> Get(int nVIPLevel)
        {
            if (m_hTblVIPDescription.ContainsKey(nVIPLevel))
                return m_hTblVIPDescription[nVIPLevel];

            return null;
        }
        /// <summary>
        /// A nonzero level must be new, and it opens a group. Level 0 joins the group of m_nLastKey
        /// and fails when no group is open yet. Either failure returns false, which ends
        /// LoadFromFile.
        /// </summary>
        public bool _AddItem(int nVIPLevel, StrucCTblVIPDescription poItem)
        {
            if (nVIPLevel == 0)
            {
                nVIPLevel = m_nLastKey;
                if (nVIPLevel == 0)
                {
                    LSLog.LogErrorFormat(String.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The inherited key is written into the row itself, so every row in a group
                // carries the group's level.
                poItem.m_nVIPLevel = nVIPLevel;
                Get(nVIPLevel).Add(poItem);
                return true;
            }
            else
            {
                if (Get(nVIPLevel) != null)
                {
                    LSLog.LogErrorFormat(String.Format("Load File {0} failed, nVIPLevel:{1} is repeated!", m_strFile, nVIPLevel));
                    return false;
                }
                List<StrucCTblVIPDescription> pVec = new List<StrucCTblVIPDescription>();
                pVec.Add(poItem);
                m_hTblVIPDescription.Add(nVIPLevel, pVec);
                // Only a new group changes the key that later blank-level rows inherit.
                m_nLastKey = nVIPLevel;
                return true;
            }



        }

    }
}
