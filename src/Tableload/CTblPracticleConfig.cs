/*
 * Loads a tab-separated table into a dictionary keyed by the integer ID column, and can write the
 * table back to a .txt file. The raw text comes from one of two places: bytes that
 * PreLoadFileBundle's asynchronous callback hands over, or, when no bytes are waiting,
 * LoadTableTxt called inside LoadFromFile. The first line is kept as is, the second line names the
 * columns, and the lines after that are rows. Loading fills a column map, the list of blank
 * numeric cells and the cells of unknown columns, and SaveToFile reads all three back, so a save
 * depends on an earlier load of the same instance.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace Tableload
{
    public class CTblPracticleConfig
    {
        public static string m_strFile = "gamedata/tbdata/table/practicleConfig";  // 文件全路径
        
        /// <summary>
        /// Rows by their ID value; a second row with an ID already present ends the load.
        /// </summary>
        public Dictionary<int, StrucCTblPracticleConfig> m_hTblPracticleConfig = new Dictionary<int, StrucCTblPracticleConfig>();
        /// <summary>
        /// Maps each column position to its column name from the header line; names absent from
        /// keyList are stored as "NODEFINE".
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose numeric cell was blank, so the save
        /// writes them blank rather than as 0.
        /// </summary>
        Dictionary<StrucCTblPracticleConfig, List<int>> spaceList = new Dictionary<StrucCTblPracticleConfig, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblPracticleConfig, string[]> cellList = new Dictionary<StrucCTblPracticleConfig, string[]>();
        /// <summary>
        /// Column names this class can parse; a header with a different column count only logs a
        /// message.
        /// </summary>
        public List<string> keyList = new List<string>{"ID","BossList"};
        /// <summary>
        /// Set only by loads that read the text through LoadTableTxt; SaveToFile does nothing while
        /// it is null or empty.
        /// </summary>
        string filePath = null;
        /// <summary>
        /// Every line of the last loaded file, blanks included; SaveToFile copies the first two
        /// back unchanged.
        /// </summary>
        List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Bytes waiting to be parsed; LoadFromFile consumes them and resets this to null, so each
        /// preload feeds one load.
        /// </summary>
        byte[] textBytes = null;

        /// <summary>
        /// Starts an asynchronous bundle read; the callback stores the bytes for the next
        /// LoadFromFile and reports m_strFile, not the substituted name.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land" ,System.Action<string> callback = null)
        {
            string src_file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(src_file, delegate (byte[] bytes) {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblPracticleConfig.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string src_file = m_strFile.Replace("$area$", area);
            // Without preloaded bytes, the table is read directly and the save path is built:
            // Substring(9) drops the nine characters of "gamedata/", so path "out/" gives
            // "out/tbdata/table/practicleConfig.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, src_file);
                filePath = path + src_file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream steam = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(steam);
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                // An empty row is logged but still added, so later row numbers keep matching the
                // file; it is skipped when rows are parsed.
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (line != null) oVecLines.Add(line);
            }
            sr.Close();

            // The second line is the header; its tab-separated names fix each column's position.
            string[] sections = oVecLines[1].Split('\t');
            if (sections.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Load,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // anIndex is cleared at the start of each load.
            for (uint i = 0; i < sections.Length; i++)
            {
                var strName = sections[i];
                if (!keyList.Contains(strName))
                {
                    LSLog.Log(LSLogTag.Load, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sections[i]));
                    strName = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = strName;
                }
                else
                {
                    anIndex.Add((int)i, strName);
                }
            }

            // Data rows start at index 2; blank lines are skipped here, so they are not written on
            // save.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sections1 = oVecLines[(int)i].Split('\t');
                StrucCTblPracticleConfig poItem = new StrucCTblPracticleConfig();
                // Cells past the header's column count are ignored, while a short row leaves the
                // missing fields at the object's defaults.
                for (int j = 0, l = sections1.Length; j < l; j++)
                {
                    // 越界
                    if (j > anIndex.Count - 1)
                    { 
                        continue;
                    }
                    var str = sections1[j];
                    switch (anIndex[j])
                    {
                        case "ID":
                            if (str.Length > 0)
                            {
                                // A non-numeric ID is logged with its 1-based file row (i + 1)
                                // and, since TryParse fails, left as 0.
                                if (!int.TryParse(str, out poItem.m_nID)) if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                            }
                            else
                            {
                                // A blank ID becomes 0 and its column is remembered in spaceList,
                                // so SaveToFile writes the cell empty again.
                                poItem.m_nID = 0;
                                List<int> noList;
                                if (spaceList.TryGetValue(poItem, out noList))
                                {
                                    noList.Add(j);
                                }
                                else
                                {
                                    noList = new List<int>();
                                    noList.Add(j);
                                    spaceList.Add(poItem, noList);
                                }
                            }
                            break;
                        case "BossList":
                            if (sections.Length > j)
                            {
                                poItem.m_strBossList = str;
                            }
                            break;
                        case "NODEFINE":
                            // The whole row is kept, so SaveToFile can pick out each unknown
                            // column's cell by its position.
                            cellList[poItem] = sections1;
                            break;
                    }
                }
                // A repeated ID stops the load and returns false; rows added before it stay in the
                // table.
                if (_AddItem(poItem.m_nID, poItem) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Load,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next load read the file again unless another preload
            // runs first.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Returns null for an ID not in the table; _AddItem relies on this to detect repeats.
        /// </summary>
        public StrucCTblPracticleConfig Get(int nID) 
        {
            
            if(m_hTblPracticleConfig.ContainsKey(nID))
                return m_hTblPracticleConfig[nID];
            return null;
        }
        public bool _AddItem(int nID, StrucCTblPracticleConfig poItem)
        {
            if (Get(nID) != null)
            { 
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblPracticleConfig.Add(nID, poItem);
            return true;
        }
        /// <summary>
        /// Rebuilds the file from the dictionary, writing rows in the dictionary's enumeration
        /// order with one cell per mapped column: known columns come from the row's fields, blank
        /// numeric cells are written empty, and unknown columns come from the kept row text.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblPracticleConfig> kvp in m_hTblPracticleConfig)
            {
                StrucCTblPracticleConfig poItem = kvp.Value;
                List<int> noList;
                bool notDefineKey = spaceList.TryGetValue(poItem, out noList);
                for (int j = 0, l = anIndex.Count; j < l; j++)
                {
                    // Positions recorded in spaceList are written as empty cells.
                    if (notDefineKey && noList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "ID":
                                sb.Append(poItem.m_nID.ToString());
                                break;
                            case "BossList":
                                sb.Append(poItem.m_strBossList.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Cells are joined by tabs and each row ends with \r\n, while the two header
                    // lines end with AppendLine's newline.
                    if (j < anIndex.Count - 1) sb.Append("\t"); else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clearing a read-only attribute lets the overwrite go through; the file is then
            // written as UTF-16 (Encoding.Unicode), replacing its earlier content.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter file = new StreamWriter(filePath, false, Encoding.Unicode);
            file.Write(sb);
            file.Close();
            file.Dispose();
        }
    }
}
