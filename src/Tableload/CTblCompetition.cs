/*
 * Loads a tab-separated competition table into a dictionary keyed by Id, and can write the table
 * back to a text file. The bytes come either from PreLoadFileBundle, which stores them in
 * textBytes, or from disk when nothing is waiting. LoadFromFile parses them. It maps each header
 * column to a field through anIndex, records empty number cells in spaceList and keeps the rows of
 * unknown columns in cellList. SaveToFile replays the two stored header lines and rebuilds every
 * row in anIndex order. It therefore needs an earlier LoadFromFile that read from disk, because
 * only that path sets filePath.
 */
namespace Tableload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    
    public class CTblCompetition
    {
        /// <summary>
        /// Fetches the table asynchronously and only stores the bytes; nothing is parsed until
        /// LoadFromFile runs, which then uses them instead of reading the disk. The callback
        /// receives m_strFile, not the replaced name, and the path argument is not used here.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback = null)
        {
            // m_strFile contains no "$area$" marker, so the name passes through unchanged whatever
            // area is given.
            string fileName = m_strFile.Replace("$area$",area);
            // Until this callback runs, textBytes stays as it was, so a LoadFromFile called before
            // it finds no preloaded bytes and reads the table from disk.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName,(bytes)=>{
                textBytes = bytes;
                if(callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds the table from scratch. Returns false when no bytes are available or when two
        /// rows share an Id; after a duplicate, the rows read before it stay in m_hTblCompetition.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            // All per-load state is reset first, so entries and blank-cell marks from an earlier
            // load cannot mix with this one.
            m_hTblCompetition.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string fileName = m_strFile.Replace("$area$",area);
            // Preloaded bytes take priority. filePath is assigned only on this disk branch, so
            // after a bundle load it keeps what an earlier disk load set, or stays null and
            // SaveToFile returns without writing.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,fileName);
                // Substring(9) drops the first nine characters: "gamedata/tbdata/table/competiton"
                // becomes "tbdata/table/competiton", so with path "out/" the save target is
                // "out/tbdata/table/competiton.txt".
                filePath = path+fileName.Substring(9)+".txt";
            }

            if(textBytes == null)
                return false;

            Stream oStream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(oStream);

            // The first line is stored even if it is null, so oVecLines[0] always exists. Row 0 is
            // a header that is never parsed, but it is written back verbatim on save.
            string talkLine = sr.ReadLine();
            oVecLines.Add(talkLine);

            while(talkLine != null)
            {
                talkLine = sr.ReadLine();
                // Blank rows are logged and kept, but skipped as records.
                if (talkLine != null && string.IsNullOrEmpty(talkLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (talkLine != null)
                    oVecLines.Add(talkLine);
            }
            sr.Close();

            // Row 1 holds the column keys, so the text needs at least two lines. Field order comes
            // from this row, not from keyList, so columns may be reordered in the file.
            string[] strCheckSplit = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading continues with whatever columns match by
            // name.
            if (strCheckSplit.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLoad, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", (m_strFile)));
            }
            // Builds anIndex from column position to field key; for example, header
            // "Id\tName\tExtra" gives 0→Id, 1→Name, 2→NODEFINE.
            for (uint j = 0; j < strCheckSplit.Length; j++)
            {
                string key = strCheckSplit[j];
                if(!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strCheckSplit[j]));
                    // Unknown columns are mapped to "NODEFINE". Their cells are kept on load and
                    // written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so each position is added once.
                if (anIndex.ContainsKey((int)j))
                {
                    anIndex[(int)j] = key;
                }
                else
                {
                    anIndex.Add((int)j, key);
                }
            }
            // Data starts at index 2, after the two header lines; log messages use i + 1, which is
            // the 1-based line number in the file.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim())) continue;
                StrucCTblCompetition stStruc = new StrucCTblCompetition();
                string[] strSplit = oVecLines[(int)i].Split('\t');
                for (int j = 0,jcnt = strSplit.Length; j < jcnt; j++)
                {
                    string subStr = strSplit[j];
                    // Cells past the last header column have no key and are dropped, so SaveToFile
                    // does not write them.
                    if (j > anIndex.Count - 1)
                        continue;
                    switch (anIndex[j])
                    {
                        case "Id":
                            if (subStr.Length > 0)
                            {
                                // A non-numeric Id is logged, but TryParse leaves m_nId at 0 and
                                // the row is still added under key 0.
                                if (!Int32.TryParse(subStr, out stStruc.m_nId))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nId");
                                }
                            }
                            else
                            {
                                // An empty number cell becomes 0, and its column index is recorded
                                // under this row object in spaceList so SaveToFile writes the cell
                                // empty instead of "0". An empty Id also keys the row as 0, so a
                                // second row with an empty Id fails the load as a duplicate.
                                stStruc.m_nId = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "Name":
                            if (strCheckSplit.Length > j)
                            {
                                // String columns take the cell text as is, including empty text.
                                stStruc.m_strName = subStr;
                            }
                            break;
                        case "Descript":
                            if (strCheckSplit.Length > j)
                            {
                                stStruc.m_strDescript = subStr;
                            }
                            break;
                        case "ShowIndex":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nShowIndex))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nShowIndex");
                                }
                            }
                            else
                            {
                                stStruc.m_nShowIndex = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "OpenTime":
                            if (strCheckSplit.Length > j)
                            {
                                stStruc.m_strOpenTime = subStr;
                            }
                            break;
                        case "OpenWeek":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nOpenWeek))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nOpenWeek");
                                }
                            }
                            else
                            {
                                stStruc.m_nOpenWeek = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "ShowPrize":
                            if (strCheckSplit.Length > j)
                            {
                                stStruc.m_strShowPrize = subStr;
                            }
                            break;
                        case "ActEnterKuang":
                            if (strCheckSplit.Length > j)
                            {
                                stStruc.m_strActEnterKuang = subStr;
                            }
                            break;
                        case "ActEnterBg":
                            if (strCheckSplit.Length > j)
                            {
                                stStruc.m_strActEnterBg = subStr;
                            }
                            break;
                        case "SystemID":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nSystemID))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nSystemID");
                                }
                            }
                            else
                            {
                                stStruc.m_nSystemID = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "IsShow":
                            if (subStr.Length > 0)
                            {
                                if (!Int32.TryParse(subStr, out stStruc.m_nIsShow))
                                {
                                    if(!string.IsNullOrEmpty(subStr))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nIsShow");
                                }
                            }
                            else
                            {
                                stStruc.m_nIsShow = 0;
                                List<int> cellList;
                                if (spaceList.TryGetValue(stStruc, out cellList))
                                {
                                    cellList.Add(j);
                                }
                                else
                                {
									cellList = new List<int>();
									cellList.Add(j);
                                    spaceList.Add(stStruc, cellList);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is stored for this row object; on save, each
                            // NODEFINE position j takes cells[j] from it, so the text of unknown
                            // columns is written back unchanged. With several unknown columns, the
                            // same array is simply assigned again.
                            this.cellList[stStruc] = strSplit;
                            break;
                    }
                }

                // A duplicate key aborts the load and drops the bytes, so a retry reads its source
                // again.
                if (!_AddItem(stStruc.m_nId, stStruc))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.TableLoad, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The preloaded bytes are dropped on success and on failure, so the next call reads from
            // disk.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Rewrites the file from the loaded state: the two header lines as read, then one line per
        /// entry with cells in anIndex order. Fields changed in m_hTblCompetition after loading are
        /// written with their new values, except cells marked in spaceList.
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            // Header lines end with AppendLine, which uses Environment.NewLine, while data lines
            // below end with an explicit "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int,StrucCTblCompetition> kvp in m_hTblCompetition)
            {
                StrucCTblCompetition _value = kvp.Value;
                List<int> cellList;
                // spaceList is looked up with the stored row object itself, the same instance that
                // served as its key during the load.
                bool hasList = spaceList.TryGetValue(_value, out cellList);
                for(int j = 0,jcnt = anIndex.Count;j < jcnt; j++)
                {
                    // A number cell that was empty on load is written empty even if the field has
                    // been given a value since.
                    if((hasList) && cellList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch(anIndex[j])
                        {
                            case "Id":
                                sb.Append(_value.m_nId.ToString());
                                break;
                            case "Name":
                                sb.Append(_value.m_strName.ToString());
                                break;
                            case "Descript":
                                sb.Append(_value.m_strDescript.ToString());
                                break;
                            case "ShowIndex":
                                sb.Append(_value.m_nShowIndex.ToString());
                                break;
                            case "OpenTime":
                                sb.Append(_value.m_strOpenTime.ToString());
                                break;
                            case "OpenWeek":
                                sb.Append(_value.m_nOpenWeek.ToString());
                                break;
                            case "ShowPrize":
                                sb.Append(_value.m_strShowPrize.ToString());
                                break;
                            case "ActEnterKuang":
                                sb.Append(_value.m_strActEnterKuang.ToString());
                                break;
                            case "ActEnterBg":
                                sb.Append(_value.m_strActEnterBg.ToString());
                                break;
                            case "SystemID":
                                sb.Append(_value.m_nSystemID.ToString());
                                break;
                            case "IsShow":
                                sb.Append(_value.m_nIsShow.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns are copied from the original row; a row with no
                                // stored cells gets an empty cell there.
                                if (this.cellList.TryGetValue(_value, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    
                    // Tabs go between cells and the line break after the last one, so each data
                    // line has anIndex.Count cells.
                    if(j < anIndex.Count-1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears attributes such as read-only so the overwrite can proceed. This is skipped if
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal); 
            // Overwrites the file (append is false) in UTF-16 little-endian, which StreamWriter
            // prefixes with a byte-order mark.
            StreamWriter sw = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            //关闭此文件
            sw.Close();
            sw.Dispose();
        }    
        /// <summary>
        /// Returns null rather than throwing when the Id is missing, so callers must check the
        /// result.
        /// </summary>
        public StrucCTblCompetition Get(int nId) 
        { 
            if (m_hTblCompetition.ContainsKey(nId)) return m_hTblCompetition[nId];
            return null;
        }

        /// <summary>
        /// Adds the row under nId and refuses a repeat. The log casts the Id to UInt32, so a
        /// negative Id shows as a large number; for example, -1 logs as 4294967295.
        /// </summary>
        public bool _AddItem(int nId, StrucCTblCompetition poItem)
        {
            StrucCTblCompetition pItem = Get(nId);
            if (pItem != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (UInt32)nId));
                return false;
            }
            else
            {
                m_hTblCompetition.Add(nId, poItem);
                return true;
            }
        }

        /// <summary>
        /// Table name relative to the table root; its first nine characters are cut off to build
        /// the save path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/competiton";
        public Dictionary<int, StrucCTblCompetition> m_hTblCompetition = new Dictionary<int, StrucCTblCompetition>();

        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Maps column position to field key, or to "NODEFINE" for keys outside keyList; its count
        /// sets the number of cells per saved line.
        /// </summary>
        private Dictionary<int,string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column indexes of number cells that were empty in the file.
        /// </summary>
        private Dictionary<StrucCTblCompetition,List<int>> spaceList = new Dictionary<StrucCTblCompetition, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCompetition, string[]> cellList = new Dictionary<StrucCTblCompetition, string[]>();
        /// <summary>
        /// Known column keys; any header key outside this list is handled as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(){"Id","Name","Descript","ShowIndex","OpenTime","OpenWeek","ShowPrize","ActEnterKuang","ActEnterBg","SystemID","IsShow"};
        /// <summary>
        /// Bytes waiting for the next LoadFromFile; cleared after each parse attempt, successful or
        /// not.
        /// </summary>
        private byte[] textBytes;
    }
}
