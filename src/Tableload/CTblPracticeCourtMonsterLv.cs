/*
 * Defines one row of the practice court monster level table and the loader that reads the table
 * text into groups keyed by TemplateID and writes it back. StrucCTblPracticeCourtMonsterLv holds
 * two integers and two strings and can copy itself to and from a binary stream.
 * CTblPracticeCourtMonsterLv maps columns by the header's names and parses each data line into a
 * row. Rows whose TemplateID cell is blank join the group of the last TemplateID seen. On save it
 * rebuilds the text and restores blank numeric cells and the cells of columns it does not parse.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using GameData;
namespace Tableload
{
    /// <summary>
    /// One table row. It overrides neither Equals nor GetHashCode, so spaceList and cellList key
    /// each row by its own object, and two rows with equal values stay separate entries.
    /// </summary>
    [System.Serializable]
    public class StrucCTblPracticeCourtMonsterLv
    {
        public int m_nTemplateID;
        public int m_nLevel;
        public string m_strRemark;
        public string m_strAttribute;
        /// <summary>
        /// Empty strings rather than null keep the string fields writable: SaveToFile calls
        /// ToString on them, and a row too short to reach those columns keeps these values.
        /// </summary>
        public StrucCTblPracticeCourtMonsterLv()
        {
            m_nTemplateID = 0;
            
            m_nLevel = 0;
            
            m_strRemark = "";
            
            m_strAttribute = "";
            
        }
        /// <summary>
        /// Reads the fields in the order Serialize writes them: two 32-bit integers, then two
        /// strings through DataUtil. A stream written in any other order misreads every later
        /// field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            
            m_nLevel = br.ReadInt32();
            
            m_strRemark = DataUtil.ReadString(br);
            
            m_strAttribute = DataUtil.ReadString(br);
            
        }
        /// <summary>
        /// Writes the fields in the same order Deserialize reads them, so a field added to one
        /// method must go at the same position in the other.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nTemplateID);

            bw.Write(this.m_nLevel);

            DataUtil.Write(bw, this.m_strRemark);

            DataUtil.Write(bw, this.m_strAttribute);

        }
    }
    public class CTblPracticeCourtMonsterLv
    {
        /// <summary>
        /// The path has no $area$ token, so the Replace calls leave it unchanged. Its first nine
        /// characters, 'gamedata/', are cut off to build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/practiceCourtMonsterLv";
        /// <summary>
        /// This is static and shared across instances. LoadFromFile resets it, so a keyless first
        /// row fails the load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Each TemplateID maps to its group: the row carrying the TemplateID, then the following
        /// rows whose TemplateID cell was blank or 0. Rows 5/1, blank/2, blank/3 (TemplateID/Level)
        /// give entry 5 with three rows of Levels 1, 2 and 3.
        /// </summary>
        public Dictionary<int, List<StrucCTblPracticeCourtMonsterLv>> m_hTblPracticeCourtMonsterLv = new Dictionary<int, List<StrucCTblPracticeCourtMonsterLv>>();

        private Dictionary<int, string> anIndex = new Dictionary<int, string>{ };//获取索引列
        /// <summary>
        /// For each row, the positions of numeric cells that were empty and stored as 0, so
        /// SaveToFile writes them blank again.
        /// </summary>
        private Dictionary<StrucCTblPracticeCourtMonsterLv, List<int>> spaceList = new Dictionary<StrucCTblPracticeCourtMonsterLv, List<int>>(); //有空格的可以继承前面的一行
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblPracticeCourtMonsterLv, string[]> cellList = new Dictionary<StrucCTblPracticeCourtMonsterLv, string[]>();

        /// <summary>
        /// Set only when LoadFromFile reads synchronously; with path '' it becomes
        /// 'tbdata/table/practiceCourtMonsterLv.txt'.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public List<string> keyList = new List<string>() {
            "TemplateID", "Level", "Remark", "Attribute", 
        };
        // 保存数据
        public StringBuilder sb;
        /// <summary>
        /// Every return from LoadFromFile leaves this null, so bytes from PreLoadFileBundle serve
        /// one load only.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Fills textBytes when the asynchronous read finishes, then calls back with m_strFile.
        /// LoadFromFile uses the bytes only if it runs after this callback.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Clears all state, gets the bytes, splits them into lines, maps header columns through
        /// anIndex, then parses rows from line index 2 and hands each to _AddItem. It returns false
        /// if no bytes arrive or a row is rejected.
        /// </summary>
        public bool  LoadFromFile(string path = "", string area = "land")
        {
            m_hTblPracticeCourtMonsterLv.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";// 替换gamedata/
            }
            if (textBytes == null)
                return false;

            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);

            string line = sr.ReadLine();
            oVecLines.Add(line); // skip type
            while (line != null)
            {
                line = sr.ReadLine();
                if(line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                    oVecLines.Add(line);
            }
            sr.Close();
            // Column meaning comes from this header line, so the file may order its columns
            // freely.
            string[] strFieldKeys = oVecLines[1].Split('\t'); //读取key列
            if (strFieldKeys.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.Configuration,  string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < strFieldKeys.Length; i++)
            {
                string key = strFieldKeys[i];
                if(!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Configuration,  string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strFieldKeys[i]));
                    // Unknown columns are not parsed; their cells are kept and written back on save.
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }
            for (uint i = 2; i < oVecLines.Count; i++)//跳过表头
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells past the header's width are skipped, so they are not written on save.
                // Missing cells leave the constructor's 0 or empty string.
                string[] strFieldValues = oVecLines[(int)i].Split('\t');
                StrucCTblPracticeCourtMonsterLv poItem = new StrucCTblPracticeCourtMonsterLv();
                int nFieldCount = strFieldValues.Length;
                for (int j = 0; j < nFieldCount; j++)
                {
                    string fieldValues = strFieldValues[j];
                    if(j > anIndex.Count - 1) continue;
                    switch(anIndex[j])
                    {
                            case "TemplateID":
                                // A non-empty cell that does not parse logs its 1-based row and
                                // leaves 0, which later saves as '0'. An empty cell gives 0 and is
                                // recorded in spaceList. A TemplateID of 0 either way makes the
                                // row join the previous group.
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nTemplateID)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTemplateID"); }
                                else
                                {
                                    poItem.m_nTemplateID = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            case "Level":
                                if (fieldValues.Length > 0)
                                { if(!int.TryParse(fieldValues, out poItem.m_nLevel)) if (!string.IsNullOrEmpty(fieldValues)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nLevel"); }
                                else
                                {
                                    poItem.m_nLevel = 0;
                                    if (spaceList.TryGetValue(poItem, out var spaceIndex))
                                        spaceIndex.Add(j);
                                    else
                                    {
                                        spaceIndex = new List<int>();
                                        spaceIndex.Add(j);
                                        spaceList.Add(poItem, spaceIndex);
                                    }
                                }
                                break;
                            // The cell text is taken as it is, empty included, so string columns
                            // need no spaceList entry.
                            case "Remark":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strRemark = fieldValues; }
                                break;
                            case "Attribute":
                                if (strFieldKeys.Length > j)
                                { poItem.m_strAttribute = fieldValues; }
                                break;
                            // Keeps the whole row's cells so SaveToFile can write back the cell at
                            // each unknown column's position.
                            case "NODEFINE":
                                cellList[poItem] = strFieldValues;
                                break;
                    }
                }
                // 添加Item
                if (!_AddItem(poItem.m_nTemplateID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Configuration,  string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
            textBytes = null;
            return true;
        }

        //保存部分
        public void SaveToFile()
        {
            // filePath stays null when the bytes came from PreLoadFileBundle, and this check
            // skips the save then.
            if(string.IsNullOrEmpty(this.filePath)) return;

            // Copies the type and header lines exactly as loaded, then writes each group's rows
            // one after another, with the row carrying the TemplateID first.
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, List<StrucCTblPracticeCourtMonsterLv>> kv in this.m_hTblPracticeCourtMonsterLv)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    var practiceCourtMonsterLv = kv.Value[i];
                    var spaceIndexs = spaceList.TryGetValue(practiceCourtMonsterLv, out var indexs);
                    for (int j = 0, len = this.anIndex.Count; j < len; j++)
                    {
                        // Cells that were blank in the source are written blank, except the first
                        // cell of a group's first row, which always goes through the switch.
                        if((i != 0 || j != 0) && spaceIndexs && indexs.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                        switch(this.anIndex[j])
                        {
                            // Continuation rows write an empty TemplateID, which loads back as 0
                            // and rejoins the group.
                            case "TemplateID":
                                if (i == 0)
                                    sb.Append(practiceCourtMonsterLv.m_nTemplateID.ToString());
                                else
                                    sb.Append("");
                                break;
                            case "Level":
                                            {
                                                sb.Append(practiceCourtMonsterLv.m_nLevel.ToString());
                                                
                                            }
                                break;
                            case "Remark":
                                {
                                    sb.Append(practiceCourtMonsterLv.m_strRemark.ToString());
                                    
                                }
                                break;
                            case "Attribute":
                                {
                                    sb.Append(practiceCourtMonsterLv.m_strAttribute.ToString());
                                    
                                }
                                break;
                            case "NODEFINE":
                                    {
                                        string[] cells;
                                        // Writes the original cell at this position, or nothing if
                                        // the row has no stored cells or has fewer than j + 1 of
                                        // them.
                                        if (cellList.TryGetValue(practiceCourtMonsterLv, out cells) && j < cells.Length) sb.Append(cells[j]);
                                }
                                break;
                        }
                        }
                        // A tab goes between cells and \r\n goes after the last one.
                        if(j < this.anIndex.Count - 1)
                        {
                            sb.Append("\t");
                        }
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Attributes are cleared before the overwrite. The text is then written as UTF-16 with
            // a byte order mark, which the StreamReader in LoadFromFile detects.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns the stored list itself, or null for an unknown TemplateID.
        /// </summary>
        public List<StrucCTblPracticeCourtMonsterLv> Get(int nTemplateID)
        {
            if(this.m_hTblPracticeCourtMonsterLv.ContainsKey(nTemplateID))
                return this.m_hTblPracticeCourtMonsterLv[nTemplateID];
            return null;
        }

        /// <summary>
        /// A non-zero TemplateID opens a group and becomes m_nLastKey, and a repeated one is
        /// rejected. A TemplateID of 0 takes m_nLastKey and joins that group. TemplateIDs 5, 0, 0,
        /// 6 give 5 with three rows and 6 with one row.
        /// </summary>
        public bool _AddItem(int nTemplateID, StrucCTblPracticeCourtMonsterLv poItem)
        {
            if(nTemplateID == 0)
            {
                nTemplateID = m_nLastKey;
                if(nTemplateID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nTemplateID = nTemplateID;
                // m_nLastKey is reset on load, so it names a group from this load and Get is not
                // null.
                Get(nTemplateID).Add(poItem);
            }
            else
            {
                if (Get(nTemplateID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTemplateID:{1} is repeated!", m_strFile, nTemplateID));
                    return false;
                }
                else
                {
                    var listItem = new List<StrucCTblPracticeCourtMonsterLv>();
                    listItem.Add(poItem);
                    this.m_hTblPracticeCourtMonsterLv.Add(nTemplateID, listItem);
                    m_nLastKey = nTemplateID;
                }
            }
            return true;
        }
    }
}
