/*
 * Holds region rows, each with an integer Id and two strings, and loads them from tab-separated
 * text into a dictionary keyed by Id. StrucCTblRegion converts one record to and from a binary
 * stream in the field order Id, Name, LanguageKey. CTblRegion takes its text either from bytes set
 * by the asynchronous PreLoadFileBundle callback or from LoadTableTxt. It maps header names to
 * column positions and builds one record per non-blank line. It also keeps enough of the original
 * text (the first two lines, blank Id cells and unknown columns) for SaveToFile to rewrite the
 * file in the same layout.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
    [System.Serializable]
    public class StrucCTblRegion
    {
        public int m_nId;
        public string m_strName;
        public string m_strLanguageKey;
        /// <summary>
        /// The three reads mirror Serialize exactly; a new field must be added at the same position
        /// in both.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nId = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strLanguageKey = DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            DataUtil.Write(bw,m_strName);
            DataUtil.Write(bw,m_strLanguageKey);
        }
        /// <summary>
        /// Empty-string defaults let a row that lacks the Name or LanguageKey cell still save as an
        /// empty cell.
        /// </summary>
        public StrucCTblRegion()
        {
            m_nId=0;
            m_strName="";
            m_strLanguageKey="";
        }
    }
    public class CTblRegion
    {
        public static string m_strFile = "gamedata/tbdata/table/region";  // 文件全路径
        
        /// <summary>
        /// Loaded regions by Id; cleared at the start of every load.
        /// </summary>
        public Dictionary<int, StrucCTblRegion> m_hTblRegion = new Dictionary<int, StrucCTblRegion>();
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Empty-Id cells per row object, needed because a blank Id loads as 0.
        /// </summary>
        Dictionary<StrucCTblRegion, List<int>> spaceList = new Dictionary<StrucCTblRegion, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblRegion, string[]> cellList = new Dictionary<StrucCTblRegion, string[]>();
        /// <summary>
        /// Header names understood here; matching is exact and case-sensitive, so "id" would become
        /// NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>{"Id","Name","LanguageKey"};
        /// <summary>
        /// Only assigned when the text is read through LoadTableTxt.
        /// </summary>
        string filePath = null;
        List<string> oVecLines = null;
        public StringBuilder sb = null;
        /// <summary>
        /// Shared between PreLoadFileBundle's callback and LoadFromFile; null means nothing is
        /// waiting.
        /// </summary>
        byte[] textBytes = null;

        /// <summary>
        /// The result arrives later through the callback; LoadFromFile must follow it to use the
        /// stored bytes.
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
        /// Rebuilds the table from scratch: previous rows and maps are cleared even if this load
        /// then fails.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblRegion.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string src_file = m_strFile.Replace("$area$", area);
            // With no preloaded bytes, the file is read now and the save path becomes path plus
            // "tbdata/table/region.txt".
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
                // Row numbers in this message are 1-based: the new line will sit at index Count,
                // which is file row Count + 1.
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (line != null) oVecLines.Add(line);
            }
            sr.Close();

            string[] sections = oVecLines[1].Split('\t');
            if (sections.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Load,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header cell gets its position in anIndex, so later rows are read by position,
            // not by name.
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

            // Index 0 is the first line and index 1 the header, so data begins at index 2.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sections1 = oVecLines[(int)i].Split('\t');
                StrucCTblRegion poItem = new StrucCTblRegion();
                // Only cells with a header position are read; extra cells are dropped and absent
                // ones keep their defaults.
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
                        case "Id":
                            if (str.Length > 0)
                            {
                                // A failed parse is logged with row i + 1 and column nId, and
                                // m_nId is left 0.
                                if (!int.TryParse(str, out poItem.m_nId)) if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nId");
                            }
                            else
                            {
                                // A blank Id is keyed as 0 and its column is written empty again
                                // via spaceList; if two rows have blank Ids, the second is
                                // rejected as a duplicate.
                                poItem.m_nId = 0;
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
                        case "Name":
                            if (sections.Length > j)
                            {
                                poItem.m_strName = str;
                            }
                            break;
                        case "LanguageKey":
                            if (sections.Length > j)
                            {
                                poItem.m_strLanguageKey = str;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the full cell array for unknown columns.
                            cellList[poItem] = sections1;
                            break;
                    }
                }
                // Duplicate Id: the load stops with false and the rows before it stay loaded.
                if (_AddItem(poItem.m_nId, poItem) == false)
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
        /// Null marks an absent Id.
        /// </summary>
        public StrucCTblRegion Get(int nId) 
        {
            
            if(m_hTblRegion.ContainsKey(nId))
                return m_hTblRegion[nId];
            return null;
        }
        public bool _AddItem(int nId, StrucCTblRegion poItem)
        {
            if (Get(nId) != null)
            { 
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
                return false;
            }
            m_hTblRegion.Add(nId, poItem);
            return true;
        }
        /// <summary>
        /// Does nothing unless a load set filePath; otherwise overwrites the file with the kept
        /// first two lines and one tab-separated line per record.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblRegion> kvp in m_hTblRegion)
            {
                StrucCTblRegion poItem = kvp.Value;
                List<int> noList;
                // notDefineKey is true only for records whose Id cell was blank at load.
                bool notDefineKey = spaceList.TryGetValue(poItem, out noList);
                for (int j = 0, l = anIndex.Count; j < l; j++)
                {
                    if (notDefineKey && noList.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "Id":
                                sb.Append(poItem.m_nId.ToString());
                                break;
                            case "Name":
                                sb.Append(poItem.m_strName.ToString());
                                break;
                            case "LanguageKey":
                                sb.Append(poItem.m_strLanguageKey.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns come from the row's original text, or stay empty
                                // if that row had fewer cells.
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
            // Read-only files are made writable first; the new content replaces the old as UTF-16.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter file = new StreamWriter(filePath, false, Encoding.Unicode);
            file.Write(sb);
            file.Close();
            file.Dispose();
        }
    }
}
