/*
 * Declares the row type for a table whose rows are grouped by QualityLevel, and a loader for it. A
 * row with a QualityLevel starts a group, and the rows after it whose QualityLevel is blank or 0
 * join that group. LoadFromFile parses tab-separated text into StrucCTblAttrTemplate items and
 * passes each one to _AddItem, which uses the static m_nLastKey to find the group a continuation
 * row belongs to. SaveToFile writes each group back with the key only on its first row, so the
 * grouped layout survives a load and save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    ///  属性模板
    /// </summary>
    [Serializable]
    public class StrucCTblAttrTemplate
    {
        
        public int m_nQualityLevel;                         // 品质等级
        public int m_nStar;                                 // 星级
        public int m_nAddAttr;                              // 增加属性

    	public StrucCTblAttrTemplate()
    	{
            m_nQualityLevel = 0;
            m_nStar = 0;
            m_nAddAttr = 0;
        }

        /// <summary>
        /// Reads 12 bytes as three Int32 values, in the order Serialize writes them.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nQualityLevel = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_nAddAttr = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nQualityLevel);
            bw.Write(m_nStar);
            bw.Write(m_nAddAttr);
        }
    }

    /// <summary>
    ///  属性模板
    /// </summary>
    public class CTblAttrTemplate
    {
        /// <summary>
        /// filePath becomes path plus "tbdata/table/attrtemplate.txt" once the first 9 characters
        /// are dropped.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/attrtemplate";
        
        /// <summary>
        /// Column position to header name for the current load. A name outside keyList becomes
        /// NODEFINE.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the positions of integer cells that were empty on load. It is keyed by
        /// object reference, since the row type keeps default equality. A continuation row with a
        /// blank QualityLevel gets an entry for that column.
        /// </summary>
        private Dictionary<StrucCTblAttrTemplate, List<int>> spaceList = new Dictionary<StrucCTblAttrTemplate, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblAttrTemplate, string[]> cellList = new Dictionary<StrucCTblAttrTemplate, string[]>();
        /// <summary>
        /// Each QualityLevel maps to its rows in file order. The first element is the row that
        /// carried the key.
        /// </summary>
        public Dictionary<int, List<StrucCTblAttrTemplate>> m_hTblAttrTemplate = new Dictionary<int, List<StrucCTblAttrTemplate>>();

        /// <summary>
        /// Set only when the text is read through LoadTableTxt. SaveToFile does nothing while it is
        /// empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private const int nLineCount = 2;

        public List<string> keyList = new List<string> { "QualityLevel", "Star", "AddAttr" };

        /// <summary>
        /// Key of the most recent group started by _AddItem. It is static, so every
        /// CTblAttrTemplate instance shares it, and LoadFromFile does not reset it.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Preloaded bytes for the next load. They are set to null once a load has parsed them.
        /// </summary>
        private byte[] textBytes;
        
        /// <summary>
        /// Keeps the bundle bytes for the next LoadFromFile. The callback gets m_strFile, not the
        /// area-substituted name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {

            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        
        /// <summary>
        /// Loads grouped rows. It returns false when bytes are missing, a key repeats, or the first
        /// data row has no key.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAttrTemplate.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            oVecLines = new List<string>();

          
            string strFile = m_strFile.Replace("$area$", area);
            
            // Preloaded bytes take priority. filePath changes only when the text is read here.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) + ".txt";
            }

         

            if (textBytes == null)
            {
                return false;
            }
        
            Stream stream = new MemoryStream(textBytes);
        
            StreamReader poRead = new StreamReader(stream);
            string oneLine = poRead.ReadLine();
            oVecLines.Add(oneLine);
        
            // Blank lines are logged and kept, so row numbers in later messages match the file.
            while (oneLine != null)
            {
                oneLine = poRead.ReadLine();
                if (oneLine != null && string.IsNullOrEmpty(oneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (oneLine != null)
                    oVecLines.Add(oneLine);
            }
        
            poRead.Close();
        
            // The text needs at least two lines, because the header is at index 1.
            string[] fistRow = oVecLines[nLineCount - 1].Split('\t');
            if (fistRow.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.GameData, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //Key index to colname
            for (uint i = 0; i < fistRow.Length; i++)
            {
                string keyName = fistRow[i];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, fistRow[i]));
                    keyName = "NODEFINE";
                }

                if (!anIndex.ContainsKey((int)i))
                {
                    anIndex.Add((int)i, keyName);
                }
                else
                {
                    anIndex[(int)i] = keyName;
                }
            }

            //Values
            for (uint i = nLineCount; i < oVecLines.Count; ++i)
            {                          
                // Blank lines are skipped without touching m_nLastKey, so a continuation row after
                // a blank line still joins the previous group.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] word = oVecLines[(int)i].Split('\t');
                
                StrucCTblAttrTemplate Item = new StrucCTblAttrTemplate();
                
                for (int j = 0, jMax = word.Length; j < jMax; j++ )
                {
                    string strPerColInfo = word[j];
        
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }                    

                    switch (anIndex[j])
                    {
                        case "QualityLevel":                                    
                            // A blank QualityLevel leaves 0, which _AddItem treats as a
                            // continuation row. An explicit "0" or an unparsable value does the
                            // same, but only the blank cell gets a spaceList entry.
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nQualityLevel))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQualityLevel");
                                }
	                        }
                            else
                            {
	                            Item.m_nQualityLevel = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "Star":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nStar))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
                                }
	                        }
                            else
                            {
	                            Item.m_nStar = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        case "AddAttr":                                    
                            if(strPerColInfo.Length > 0)
	                        {
	                            if(!int.TryParse(strPerColInfo, out Item.m_nAddAttr))
                                {
                                    if(!string.IsNullOrEmpty(strPerColInfo))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAddAttr");
                                }
	                        }
                            else
                            {
	                            Item.m_nAddAttr = 0;
	                            List<int> tempList;
	                            if (spaceList.TryGetValue(Item, out tempList))
	                            {
	                                tempList.Add(j);
	                            }
	                            else
                                {
	                                tempList = new List<int>();
                                    tempList.Add(j);
	                                spaceList.Add(Item, tempList);
	                            }
                            }
                            break;
                        // Keeps the row's cells so they can be written back at NODEFINE positions.
                        case "NODEFINE":
                            cellList[Item] = word;
                            break;
                        default:
                            break;
                    }
                }
                // A zero key joins the last group, a new key starts a group, and a repeated key
                // fails. Example: the keys 3, blank, 4, 3 fail on the fourth row, so each group's
                // rows must be contiguous.
                if (!_AddItem(Item.m_nQualityLevel, Item))
                {
                    textBytes = null;
                    return false;
                }
            }
        
            LSLog.Log(LSLogTag.GameData, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count,keyList.Count));
        
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// Writes both header lines, then every item of every group, group by group in dictionary
        /// order and within a group in load order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
        
            sb.Append(oVecLines[0]); //第一行
            sb.AppendLine();
            sb.Append(oVecLines[1]); //第二行
            sb.AppendLine();
        
            //每一行
            foreach (var v in m_hTblAttrTemplate)
            {
                //每一份配置
                for (int z = 0; z < v.Value.Count; z++)
                {
                    StrucCTblAttrTemplate data = v.Value[z];
            
        
                    List<int> tempSpace;
                    // A continuation row usually has an entry here for its blank QualityLevel
                    // cell.
                    bool result = spaceList.TryGetValue(data, out tempSpace);
            
                    for (int i = 0, iMax = anIndex.Count; i < iMax; i++)
                    {
               
                        // Cell 0 of a group's first row always goes through the switch. Every
                        // other cell that was blank on load is written empty.
                        if ((z != 0 || i != 0) && result && tempSpace.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                                // Only a group's first row writes the key. Later rows leave it
                                // blank so a reload joins them to the same group. Example: with
                                // the header QualityLevel, Star, AddAttr, group 3 with two rows
                                // saves as "3\t1\t10" and "\t2\t20".
                                case "QualityLevel":
                                    if(z == 0)
                                    {
                                        sb.Append(data.m_nQualityLevel.ToString());
                                    }
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;
                                case "Star":                                   
                                    sb.Append(data.m_nStar.ToString());
                                    break;
                                case "AddAttr":                                   
                                    sb.Append(data.m_nAddAttr.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Copies the original cell at position i, or nothing if the
                                    // row was shorter.
                                    if (cellList.TryGetValue(data, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
        
                            }
                        }
        
                        // Tabs separate the cells and CRLF ends the line.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n");
                    }
                }
            }
        
            // Clears the read-only flag. This is skipped if the file is absent.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark.
            var fs = new StreamWriter(filePath, false, Encoding.Unicode);
            fs.Write(sb);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Returns the group list stored in the table, or null for an unknown key. _AddItem relies
        /// on getting that same list to append continuation rows.
        /// </summary>
        public List<StrucCTblAttrTemplate> Get(int nQualityLevel)
        {
        
            if (m_hTblAttrTemplate.ContainsKey(nQualityLevel)) return m_hTblAttrTemplate[nQualityLevel];
            else return null;
        }
        
        /// <summary>
        /// Key 0 marks a continuation row, which joins the group named by m_nLastKey. A nonzero key
        /// must be new; it starts a one-item group and becomes m_nLastKey.
        /// </summary>
        public bool _AddItem(int nQualityLevel, StrucCTblAttrTemplate poItem)
        {
            if(nQualityLevel == 0)
	        {
	            nQualityLevel = m_nLastKey;
	        
	            // A continuation row needs a previous key. The first data row with a blank key
	            // fails unless m_nLastKey names a group already in this table.
	            if (nQualityLevel == 0 || Get(nQualityLevel) == null)
                {
                    LSLog.LogErrorFormat(String.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
	        
	            // The item takes the group's key, so after load its QualityLevel no longer reads
	            // 0.
	            poItem.m_nQualityLevel = nQualityLevel;
	            Get(nQualityLevel).Add(poItem);
	            return true;
	        }
        
            if (Get(nQualityLevel) != null)
            {
                // A nonzero key that already names a group fails the load.
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nQualityLevel:{1} is repeated!", m_strFile, nQualityLevel));
                return false;
            }
        
            List<StrucCTblAttrTemplate> tempList = new List<StrucCTblAttrTemplate>();
            tempList.Add(poItem);
            m_hTblAttrTemplate.Add(nQualityLevel, tempList);
        
            // Only a new group updates m_nLastKey; continuation rows leave it unchanged.
            m_nLastKey = nQualityLevel;
            return true;
        }
    }
}
