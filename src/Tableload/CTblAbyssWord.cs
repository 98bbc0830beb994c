/*
 * Holds the abyss word table as records keyed by their Word value, loaded from tab-separated text
 * and written back in the same layout. StrucCTblAbyssWord is one row and also has a fixed binary
 * form via Serialize and Deserialize. CTblAbyssWord gets its bytes in one of two ways: ahead of
 * time through PreLoadFileBundle, or inside LoadFromFile itself. LoadFromFile keeps every raw
 * line, maps header columns to fields, parses each data row and adds it through _AddItem.
 * SaveToFile depends on state LoadFromFile leaves behind: the two header lines, the column map,
 * the blank-cell offsets and the unknown-column cells, so it only makes sense after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;


namespace Tableload
{
    [Serializable]
    public class StrucCTblAbyssWord
    {
        public int m_nWord;
        public string m_strName;
        public string m_strDesc;
        public string m_strLevelDesc;
        public string m_strAtlas;
        public string m_strIcon;
        public int m_nBuffID;
        public int m_nAffixType;

	public StrucCTblAbyssWord()
        {
            m_nWord = 0;
            m_strName = "";
            m_strDesc = "";
            m_strLevelDesc = "";
            m_strAtlas = "";
            m_strIcon = "";
            m_nBuffID = 0;
            m_nAffixType = 0;
	}

        /// <summary>
        /// Reads fields in the exact order Serialize writes them: an int, five strings through
        /// DataUtil.ReadString, then two ints. Reordering either method alone makes every later
        /// field read from the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nWord = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_strLevelDesc = DataUtil.ReadString(br);
            m_strAtlas = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_nBuffID = br.ReadInt32();
            m_nAffixType = br.ReadInt32();
        }
        /// <summary>
        /// Mirror of Deserialize; a field added here must be added at the same position there.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nWord);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            DataUtil.Write(bw, m_strLevelDesc);
            DataUtil.Write(bw, m_strAtlas);
            DataUtil.Write(bw, m_strIcon);
            bw.Write(m_nBuffID);
            bw.Write(m_nAffixType);
        }
    };


    public class CTblAbyssWord
    {
	public CTblAbyssWord ()
        {
	}

        /// <summary>
        /// Target of SaveToFile; set only when LoadFromFile fetches the text itself, so after a
        /// load from preloaded bytes it keeps the value from an earlier such load, or null, and
        /// SaveToFile then does nothing.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every raw line of the last load, blank ones included; index 0 and 1 are the two header
        /// lines SaveToFile copies back verbatim, and data rows start at index 2.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile call; each call replaces it.
        /// </summary>
        public StringBuilder sb;

        //<文件名>
        public static string m_strFile = "gamedata/tbdata/table/abyss_word";

        /// <summary>
        /// Bytes handed over by PreLoadFileBundle; LoadFromFile uses them instead of fetching, and
        /// sets this back to null when parsing ends, on success or on a duplicate key, so a later
        /// load fetches fresh data.
        /// </summary>
        private byte[] textBytes=null;

        //<索引方式	char>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        //<索引,记录>
        public Dictionary<int, StrucCTblAbyssWord> m_hTblAbyssWord = new Dictionary<int, StrucCTblAbyssWord>();

        /// <summary>
        /// Per record, the column indexes whose integer cell was empty in the file. Records are
        /// keys by reference, because StrucCTblAbyssWord does not override Equals, and SaveToFile
        /// uses this to write those cells empty again instead of 0.
        /// </summary>
        private Dictionary<StrucCTblAbyssWord, List<int>> spaceList = new Dictionary<StrucCTblAbyssWord, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAbyssWord, string[]> cellList = new Dictionary<StrucCTblAbyssWord, string[]>();

        /// <summary>
        /// Column names this class understands, in field order; any header cell not listed here
        /// becomes NODEFINE. Its count is compared with the header width only for a log message.
        /// </summary>
        public List<string> keyList = new List<string>{
"Word","Name","Desc","LevelDesc","Atlas","Icon","BuffID","AffixType"};

        /// <summary>
        /// Starts fetching the table bytes and stores them for the next LoadFromFile; the callback
        /// receives m_strFile, not the substituted path. If the bytes arrive only after a
        /// LoadFromFile call, that call fetches on its own and the stored bytes are used by the
        /// following load.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land",Action<string> callback = null)
        {
            // Substitutes the area when m_strFile contains the $area$ placeholder; the default
            // shown has none, so it is used unchanged.
            string newPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(newPath, (bytes =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            }));


        }
        
        /// <summary>
        /// Rebuilds the whole table: clears all maps, takes preloaded bytes or fetches them, splits
        /// them into lines, maps the header and parses rows from the third line on. Returns false
        /// when no bytes are available or on the first duplicate Word; rows added before that
        /// duplicate stay in m_hTblAbyssWord.
        /// </summary>
        public bool LoadFromFile(string path = "",string area = "land")
        {
            m_hTblAbyssWord.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string newPath = m_strFile.Replace("$area$",area);
            
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,newPath);
                // Substring(9) drops the first nine characters of the table path; with the default
                // m_strFile and path "out/" this gives "out/tbdata/table/abyss_word.txt".
                filePath = path + newPath.Substring(9) + ".txt";
            }
            
            if (textBytes == null) return false;
            
            var byteStream = new MemoryStream(textBytes);
            var streamReader = new StreamReader(byteStream);

            // The first line is stored before the loop so it lands at index 0; the loop then adds
            // each further line, blank ones included, until the stream ends.
            string oneLine = streamReader.ReadLine();
            oVecLines.Add(oneLine);
            while(oneLine != null)
            {
                oneLine = streamReader.ReadLine();
                // Count + 1 is the 1-based row number the blank line will occupy; blank rows are
                // kept but not parsed.
                if (oneLine != null && string.IsNullOrEmpty(oneLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (oneLine != null) oVecLines.Add(oneLine);
            }
            streamReader.Close();

            // The second line names the columns, one per tab-separated cell; a width mismatch with
            // keyList is only logged, not treated as an error.
            string[] indexLines = oVecLines[1].Split('\t');
            if (indexLines.Length != keyList.Count)
            {
                //完美处理实际load的和接口对不上的问题(通常情况是列字段增加而没有更新生成代码, 但实际上越界列不会有任何预期数据, 此时不适合抛出异常中断)
                LSLog.Log(LSLogTag.Table, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            //根据索引名字和所在下表做一个map缓存
            for (uint i = 0; i < indexLines.Length; i++)
            {
                string content = indexLines[i];
                // Unknown column names become NODEFINE. Their cells are kept on load and written
                // back on save, so the column, its header and its cells survive a round trip.
                if (!keyList.Contains(content))
                {
                    LSLog.Log(LSLogTag.Table, $"Load File{m_strFile} has changed, , {indexLines[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    //完美处理配置表中有一些字段还在用，但是数据确已经移除的问题(避免手动编辑入库异常后整行数据都不可恢复)
                    content = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so no indexes from an earlier, wider
                // file remain.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = content;
                }
                else
                {
                    anIndex.Add((int)i,content);
                }
            }

            // Data starts at oVecLines index 2, so i + 1 in the error logs is the 1-based line in
            // the file: index 2 logs as row 3.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
            		string line = oVecLines[(int)i];
            		// Blank rows are skipped here, so they never reach the table and SaveToFile
            		// does not write them back.
            		if (string.IsNullOrEmpty(line.Trim())) continue;
                    string[] tokens = line.Split('\t');
                    // Each row starts from constructor defaults, so a column absent from the
                    // header, or a row shorter than the header, leaves that field at 0 or empty.
                    var item = new StrucCTblAbyssWord();
                    for (int j = 0; j < tokens.Length; j++)
                    {
                        string token = tokens[j];

                        //完美处理实际load的和接口对不上的问题(通常情况是列字段增加而没有更新生成代码, 但实际上越界列不会有任何预期数据, 此时不适合抛出异常中断)
                        if (j > anIndex.Count - 1) continue;

                        switch (anIndex[j])
                        {
                            case "Word":
				  // A non-empty cell that fails to parse logs an error and leaves m_nWord at 0,
				  // since TryParse writes 0 on failure. An empty cell sets 0 and records the
				  // column in spaceList. With no Word column every row keys as 0, so the second
				  // row fails as a duplicate.
				  if (token.Length>0) {
                            		if (!int.TryParse(token, out item.m_nWord)) { if (!string.IsNullOrEmpty(token)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile , i + 1, "nWord");}
                            	}
                            	else
                            	{
                            	item.m_nWord = 0;
                            	    //empty
                            	    List<int> offarr;
                            	    if (spaceList.TryGetValue(item,out offarr))
                            	    {
                            	        offarr.Add(j);  
                            	    }
                            	    else
                            	    {
                            	        offarr = new List<int>();
                            	        offarr.Add(j);
                            	        spaceList.Add(item,offarr);
                            	    }
                            	        
                            	}
                                 break;
                            case "Name":
                            	// Strings are stored exactly as in the cell, untrimmed and
                            	// possibly empty; empty strings need no spaceList entry because
                            	// they save back as empty anyway.
                            	if (indexLines.Length > j) {item.m_strName = token;}
                            	break;
                            case "Desc":
                            	if (indexLines.Length > j) {item.m_strDesc = token;}
                            	break;
                            case "LevelDesc":
                            	if (indexLines.Length > j) {item.m_strLevelDesc = token;}
                            	break;
                            case "Atlas":
                            	if (indexLines.Length > j) {item.m_strAtlas = token;}
                            	break;
                            case "Icon":
                            	if (indexLines.Length > j) {item.m_strIcon = token;}
                            	break;
                            case "BuffID":
				  // Same handling as Word: an empty cell becomes 0 and is marked to save empty,
				  // and unparsable text becomes 0 with an error logged.
				  if (token.Length>0) {
                            		if (!int.TryParse(token, out item.m_nBuffID)) { if (!string.IsNullOrEmpty(token)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile , i + 1, "nBuffID");}
                            	}
                            	else
                            	{
                            	item.m_nBuffID = 0;
                            	    //empty
                            	    List<int> offarr;
                            	    if (spaceList.TryGetValue(item,out offarr))
                            	    {
                            	        offarr.Add(j);  
                            	    }
                            	    else
                            	    {
                            	        offarr = new List<int>();
                            	        offarr.Add(j);
                            	        spaceList.Add(item,offarr);
                            	    }
                            	        
                            	}
                                 break;
                            case "AffixType":
				  // Same handling as Word and BuffID, logged under the nAffixType column name.
				  if (token.Length>0) {
                            		if (!int.TryParse(token, out item.m_nAffixType)) { if (!string.IsNullOrEmpty(token)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile , i + 1, "nAffixType");}
                            	}
                            	else
                            	{
                            	item.m_nAffixType = 0;
                            	    //empty
                            	    List<int> offarr;
                            	    if (spaceList.TryGetValue(item,out offarr))
                            	    {
                            	        offarr.Add(j);  
                            	    }
                            	    else
                            	    {
                            	        offarr = new List<int>();
                            	        offarr.Add(j);
                            	        spaceList.Add(item,offarr);
                            	    }
                            	        
                            	}
                                 break;
                            //完美处理配置表中有一些字段还在用，但是数据确已经移除的问题(避免手动编辑入库异常后整行数据都不可恢复)
                            case "NODEFINE":
                                // Stores the row's whole token array, once per row even with
                                // several NODEFINE columns; SaveToFile later picks from it the
                                // cells at NODEFINE indexes.
                                cellList[item] = tokens;
                                break;
                            default:
                                break;
                        }
                    }
                    // Word is the key; a duplicate stops the load at this row and clears
                    // textBytes, so the next call fetches the file again rather than reusing these
                    // bytes.
                    if (!_AddItem(item.m_nWord, item))
                    {
                        textBytes = null;
                        return false;
                    }
            }
            // The line count includes both header lines and any blank rows, and the column count
            // is keyList's, not the file's.
            LSLog.Log(LSLogTag.Table, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// Writes the table to filePath as UTF-16 text: both header lines verbatim, then one line
        /// per record in the dictionary's enumeration order, each cell placed at its column index
        /// from anIndex. Returns without writing when no load has set filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))return;

            sb = new StringBuilder();
            // Header lines end with AppendLine, which is Environment.NewLine, while data rows
            // below end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var kvp in m_hTblAbyssWord)
            {
                var item = kvp.Value;

                List<int> offList;
                bool isSpace = spaceList.TryGetValue(item, out offList);

                // Walks the header's columns rather than keyList, so unknown columns and the
                // file's column order are kept.
                for (int i = 0, length = anIndex.Count; i < length; i++)
                {
                    // Integer cells that were empty in the file are written empty, so a save does
                    // not turn them into 0.
                    if (isSpace && offList.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Word":
                                sb.Append(item.m_nWord.ToString());
                                break;
                            case "Name":
                                sb.Append(item.m_strName.ToString());
                                break;
                            case "Desc":
                                sb.Append(item.m_strDesc.ToString());
                                break;
                            case "LevelDesc":
                                sb.Append(item.m_strLevelDesc.ToString());
                                break;
                            case "Atlas":
                                sb.Append(item.m_strAtlas.ToString());
                                break;
                            case "Icon":
                                sb.Append(item.m_strIcon.ToString());
                                break;
                            case "BuffID":
                                sb.Append(item.m_nBuffID.ToString());
                                break;
                            case "AffixType":
                                sb.Append(item.m_nAffixType.ToString());
                                break;
                            //完美处理配置表中有一些字段还在用，但是数据确已经移除的问题(避免手动编辑入库异常后整行数据都不可恢复)
                            case "NODEFINE":
                                string[] cells;
                                // Rows with no stored token array, or with fewer tokens than this
                                // column's index, get an empty cell.
                                if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
    
                    // Tabs go between cells and "\r\n" after the last, so every row has exactly
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t"); 
                    else
                    {
                        sb.Append("\r\n");
    
                    }
                }
            }


            // Resets attributes such as read-only so the writer below can overwrite the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites rather than appends; Encoding.Unicode writes UTF-16 little-endian
            // with a byte order mark.
            StreamWriter FileWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            FileWriter.Write(sb);
            FileWriter.Close();
            FileWriter.Dispose();
        }
        //<函数>
        public StrucCTblAbyssWord Get(int nWord)
        {
            // Returns null for an unknown key rather than throwing; _AddItem uses that null to
            // detect duplicates.
            if (m_hTblAbyssWord.ContainsKey(nWord)) return m_hTblAbyssWord[nWord];
            else return null;
        }

        //<增加数据>
        public bool _AddItem(int nWord, StrucCTblAbyssWord poItem)
        {
            // Rejects a repeated key and logs it cast to uint, so a negative key such as -1
            // appears as 4294967295.
            if (Get(nWord) != null)
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nWord {1} repeat",m_strFile,(uint)nWord));
                return false;
            }
            m_hTblAbyssWord.Add(nWord, poItem);
            return true;
        }
    }
}
