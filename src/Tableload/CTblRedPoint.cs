/*
 * Defines the record for one red-point row, plus the table that loads such rows from tab-separated
 * text, keys them by TemplateID and can save them back to a .txt file. StrucCTblRedPoint moves its
 * five fields to and from a binary stream, reading and writing them in the same order.
 * CTblRedPoint parses the header line into a column map and fills one record per data line. It
 * also remembers blank numeric cells and the cells of unknown columns so that SaveToFile can
 * reproduce them. SaveToFile therefore needs a prior LoadFromFile on the same instance, and that
 * load must have set a file path.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
    /// <summary>
    /// One parsed row; numeric fields default to 0 and strings to empty.
    /// </summary>
    [System.Serializable]
    public class StrucCTblRedPoint
    {
        public int m_nTemplateID;
        public string m_strModelName;
        public int m_nRedPointType;
        public string m_strKey;
        public string m_strDesc;
        /// <summary>
        /// Reads the fields in the same order Serialize writes them: TemplateID, ModelName,
        /// RedPointType, Key, Desc; changing one method's order without the other breaks round
        /// trips.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strModelName = DataUtil.ReadString(br);
            m_nRedPointType = br.ReadInt32();
            m_strKey = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw,m_strModelName);
            bw.Write(m_nRedPointType);
            DataUtil.Write(bw,m_strKey);
            DataUtil.Write(bw,m_strDesc);
        }
        /// <summary>
        /// Strings start empty, not null, so a row whose trailing cells are missing still saves
        /// through ToString.
        /// </summary>
        public StrucCTblRedPoint()
        {
            m_nTemplateID=0;
            m_strModelName="";
            m_nRedPointType=0;
            m_strKey="";
            m_strDesc="";
        }
    }
    public class CTblRedPoint
    {
        public static string m_strFile = "gamedata/tbdata/table/redpoint";  // 文件全路径
        
        /// <summary>
        /// Records keyed by TemplateID; duplicates are rejected during load.
        /// </summary>
        public Dictionary<int, StrucCTblRedPoint> m_hTblRedPoint = new Dictionary<int, StrucCTblRedPoint>();
        /// <summary>
        /// Column index to header name, with unknown names stored as "NODEFINE".
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Row object to the column indexes whose numeric cell was empty; keyed by reference, as
        /// StrucCTblRedPoint does not override equality.
        /// </summary>
        Dictionary<StrucCTblRedPoint, List<int>> spaceList = new Dictionary<StrucCTblRedPoint, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblRedPoint, string[]> cellList = new Dictionary<StrucCTblRedPoint, string[]>();
        /// <summary>
        /// The five columns parsed into fields; any other header name is kept only as text.
        /// </summary>
        public List<string> keyList = new List<string>{"TemplateID","ModelName","RedPointType","Key","Desc"};
        /// <summary>
        /// Assigned only when LoadFromFile reads the text itself; a load fed by preloaded bytes
        /// leaves it as it was.
        /// </summary>
        string filePath = null;
        List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Preloaded bytes consumed by the next LoadFromFile.
        /// </summary>
        byte[] textBytes = null;

        /// <summary>
        /// Asynchronously fetches the bundle bytes for later parsing; a LoadFromFile run before the
        /// callback fires reads the file directly instead.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land" ,System.Action<string> callback = null)
        {
            string src_file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(src_file, delegate (byte[] bytes) {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no text can be obtained or a TemplateID repeats; every per-load map
        /// is cleared first, so a failed load leaves only the rows parsed before the failure.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblRedPoint.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string src_file = m_strFile.Replace("$area$", area);
            // Example: with path "out/", "gamedata/tbdata/table/redpoint" minus its first nine
            // characters gives "out/tbdata/table/redpoint.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, src_file);
                filePath = path + src_file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream steam = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(steam);
            // Index 0 holds the first line and index 1 the header, which the parsing below relies
            // on.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (line != null) oVecLines.Add(line);
            }
            sr.Close();

            string[] sections = oVecLines[1].Split('\t');
            // A mismatch in column count is only logged; parsing continues with whatever columns
            // match by name.
            if (sections.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Load,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < sections.Length; i++)
            {
                var strName = sections[i];
                // An unknown header name maps to "NODEFINE", so that column's cells are kept on load
                // and written back on save.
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

            // Worked row, with header TemplateID, ModelName, RedPointType, Key, Desc, Extra: the
            // tab-separated cells 7, empty, empty, k, d, x yield TemplateID 7, ModelName "",
            // RedPointType 0 with index 2 in spaceList, Key "k", Desc "d", and the whole row in
            // cellList for column 5.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sections1 = oVecLines[(int)i].Split('\t');
                StrucCTblRedPoint poItem = new StrucCTblRedPoint();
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
                        case "TemplateID":
                            if (str.Length > 0)
                            {
                                // A value such as "12a" fails to parse, is logged with its 1-based
                                // row, and leaves the field 0.
                                if (!int.TryParse(str, out poItem.m_nTemplateID)) if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTemplateID");
                            }
                            else
                            {
                                // An empty TemplateID still becomes key 0, so a second row with a
                                // blank TemplateID is rejected as a repeat.
                                poItem.m_nTemplateID = 0;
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
                        case "ModelName":
                            if (sections.Length > j)
                            {
                                poItem.m_strModelName = str;
                            }
                            break;
                        case "RedPointType":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nRedPointType)) if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRedPointType");
                            }
                            else
                            {
                                // Recording the column keeps a blank RedPointType blank on save
                                // instead of turning it into 0.
                                poItem.m_nRedPointType = 0;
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
                        case "Key":
                            if (sections.Length > j)
                            {
                                poItem.m_strKey = str;
                            }
                            break;
                        case "Desc":
                            if (sections.Length > j)
                            {
                                poItem.m_strDesc = str;
                            }
                            break;
                        case "NODEFINE":
                            // Every unknown column of the row points at the same array; the save
                            // indexes it by column.
                            cellList[poItem] = sections1;
                            break;
                    }
                }
                // A repeated TemplateID aborts with false, and textBytes is cleared so a retry
                // reads afresh.
                if (_AddItem(poItem.m_nTemplateID, poItem) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Load,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Lookup by TemplateID, null when absent.
        /// </summary>
        public StrucCTblRedPoint Get(int nTemplateID) 
        {
            
            if(m_hTblRedPoint.ContainsKey(nTemplateID))
                return m_hTblRedPoint[nTemplateID];
            return null;
        }
        public bool _AddItem(int nTemplateID, StrucCTblRedPoint poItem)
        {
            if (Get(nTemplateID) != null)
            { 
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID {1} repeat", m_strFile, (uint)nTemplateID));
                return false;
            }
            m_hTblRedPoint.Add(nTemplateID, poItem);
            return true;
        }
        /// <summary>
        /// Writes the two kept lines, then one line per record with anIndex.Count cells, so a
        /// header with unknown columns is reproduced column for column.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblRedPoint> kvp in m_hTblRedPoint)
            {
                StrucCTblRedPoint poItem = kvp.Value;
                List<int> noList;
                bool notDefineKey = spaceList.TryGetValue(poItem, out noList);
                for (int j = 0, l = anIndex.Count; j < l; j++)
                {
                    // Empty cells recorded at load stay empty.
                    if (notDefineKey && noList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "TemplateID":
                                sb.Append(poItem.m_nTemplateID.ToString());
                                break;
                            case "ModelName":
                                sb.Append(poItem.m_strModelName.ToString());
                                break;
                            case "RedPointType":
                                sb.Append(poItem.m_nRedPointType.ToString());
                                break;
                            case "Key":
                                sb.Append(poItem.m_strKey.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // If the kept row is shorter than the header, the cell is left
                                // empty.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    if (j < anIndex.Count - 1) sb.Append("\t"); else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // The read-only flag is cleared before overwriting; output is UTF-16 via
            // Encoding.Unicode.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter file = new StreamWriter(filePath, false, Encoding.Unicode);
            file.Write(sb);
            file.Close();
            file.Dispose();
        }
    }
}
