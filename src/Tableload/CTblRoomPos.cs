/*
 * Loads a tab-separated room-position table into lists grouped by integer match type, and can
 * write the loaded rows back as text. The bytes come from PreLoadFileBundle's asynchronous
 * callback if it has delivered them; otherwise LoadFromFile reads them from disk, and only that
 * disk read sets the save path. LoadFromFile keeps the first two lines as they are and maps header
 * names to column positions. It then builds one record per data line and passes it to _AddItem,
 * which either starts a group or appends to the last one. Blank integer cells and unknown columns
 * are remembered per record so SaveToFile can reproduce them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;


namespace Tableload
{
    /// <summary>
    /// SaveToFile writes from the instance state left by the latest LoadFromFile: the stored lines,
    /// the header map, the per-record blank and extra cells, and the file path. A save therefore
    /// reflects that load, even a failed one that stopped partway.
    /// </summary>
    public class CTblRoomPos
    {
        /// <summary>
        /// 配置表数据
        /// Key: 匹配类型 
        /// Value: 配置表的一行数据， 阵营1：联盟方//阵营2：NPC//阵营3：四象阵，不会跨阵营记序
        /// </summary>
        public Dictionary<int , List<Tableload.StrucCTblRoomPos>> m_hTblRoomPos = new Dictionary<int , List<Tableload.StrucCTblRoomPos>>();
        
        
        /// <summary>
        /// LoadFromFile replaces "$area$" with the area argument, but this path holds no such
        /// token, so the area leaves it unchanged. For the save path, Substring(9) drops the first
        /// nine characters, "gamedata/".
        /// </summary>
        public static string m_strFile	= "gamedata/tbdata/table/roomposconfig";
        /// <summary>
        /// Set only when LoadFromFile reads from disk. It stays null if every load so far used
        /// preloaded bytes, and SaveToFile then returns without writing.
        /// </summary>
        string filePath;
        
        /// <summary>
        /// Every line of the last load, blank ones included. Index 0 is the line before the header,
        /// index 1 is the header, and data starts at index 2.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Holds the full text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// 匹配规则
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Bytes delivered by PreLoadFileBundle. LoadFromFile uses them instead of reading from
        /// disk, then sets them to null once a load succeeds or a row fails.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// The callback stores the bytes and reports m_strFile, not the area-substituted name.
        /// LoadFromFile uses the bytes only if it runs after the callback; bytes that arrive later
        /// stay in textBytes and feed the next load instead.
        /// </summary>
        public void PreLoadFileBundle(string path = "",string area = "land", Action<string> callback = null)
        {
            var strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (byte[] bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Per record, the column indexes of integer cells that were empty. Such fields load as 0,
        /// and SaveToFile writes the recorded cells empty again instead of "0".
        /// </summary>
        Dictionary<StrucCTblRoomPos, List<int>> spaceList = new Dictionary<StrucCTblRoomPos, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so SaveToFile writes those cells back.
        /// </summary>
        Dictionary<StrucCTblRoomPos, string[]> cellList = new Dictionary<StrucCTblRoomPos, string[]>();

        /// <summary>
        /// Expected header names in column order. A header not listed here is mapped to "NODEFINE"
        /// and its cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string>() { "MatchType","Camp","PosIndex","RoomPos","Pflag_NG","Pflag_UG","Desc" };
        /// <summary>
        /// Rebuilds the table from scratch. Returns false when no bytes are found or when _AddItem
        /// rejects a row; in that case the groups added before the failing row stay in
        /// m_hTblRoomPos. Example with path "C:/res/": the save path becomes
        /// "C:/res/tbdata/table/roomposconfig.txt".
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset first, so records from an earlier load cannot reach the
            // new map or the save-side lookups.
            m_hTblRoomPos.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string strFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes take priority. A bundle-fed load leaves filePath as the previous
            // disk load set it.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9)+".txt";
            }

            if (textBytes == null)
                return false;

            Stream tableStream = new MemoryStream(textBytes);
            StreamReader textStream = new StreamReader(tableStream);

            // 按行读 
            string row = textStream.ReadLine();
            // The first line is stored before the loop, and each later line is added until
            // ReadLine returns null, so oVecLines[n] is line n+1 of the file.
            oVecLines.Add(row); 
            while (row != null)
            {
                // The reported row, oVecLines.Count + 1, is the blank line's 1-based line number:
                // with four lines stored, the fifth line is reported as row 5.
                row = textStream.ReadLine();

                // Blank lines are logged and still kept, but skipped as rows.
                if (row != null && string.IsNullOrEmpty(row.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (row != null)
                {

                    oVecLines.Add(row);
                }
            }
            textStream.Close();

            //解析表头
            string[] aHeads 		= oVecLines[1].Split( '\t' ); 
            // A header count that differs from keyList is only logged, and loading continues with
            // whatever columns the header names.
            if(aHeads.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Config, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }

            // Position decides the field, not keyList order. Example: headers MatchType, Camp,
            // Extra, PosIndex give 0→MatchType, 1→Camp, 2→NODEFINE and 3→PosIndex, and both the
            // row switch and SaveToFile read cells through this map.
            for(uint u = 0; u < aHeads.Length; u++)
            {
                string s = aHeads[u];
                if(!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.Config, $"Load File{m_strFile} has changed, , {aHeads[u]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    s = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)u))
                {
                    anIndex[(int)u] = s;
                }
                else
                {
                    anIndex.Add((int)u, s);
                }
            }
            

            // Data rows start after the free line and the header, and blank lines are skipped
            // without becoming records.
            for(uint u = 2; u < oVecLines.Count; u ++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)u].Trim()))
                    continue;
                // Cells are split on tabs. A short row leaves its remaining fields untouched by
                // this loop, and cells past the last header are skipped by the j check below.
                string[]  oLines	= oVecLines[(int)u].Split( '\t' );
                
                //2. load
                StrucCTblRoomPos pNewData = new StrucCTblRoomPos();
                int j = 0;
                int count = oLines.Length;
                while(j < count)
                {
                    var str = oLines[j];
                    if(j  > anIndex.Count - 1)
                    {
                        ++j;
                        continue;
                    }
                    switch(anIndex[j])
                    {
                        case "MatchType":
                        {
                            if(str.Length > 0)
                            {
                                // On failure TryParse writes 0, so an unparsable cell becomes 0
                                // and is logged but is not added to spaceList. SaveToFile then
                                // writes "0", not the original text.
                                bool test = int.TryParse( str, out pNewData.m_nMatchType);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nMatchType");
                                }


                            }
                            else
                            {
                                // An empty MatchType leaves the record at 0, which _AddItem takes
                                // as "continue the previous group". The column index is recorded
                                // so the cell can be saved empty.
                                pNewData.m_nMatchType = 0;
                                List<int> olist;
                                if (spaceList.TryGetValue(pNewData, out olist))
                                {
                                    olist.Add(j);
                                }
                                else
                                {
                                    olist = new List<int>();
                                    olist.Add(j); 
                                    spaceList.Add(pNewData, olist);
                                }
                                
                            }
                        }
                        break;
                        case "Camp":
                        {
                            if(str.Length > 0)
                            {
                                
                                bool test = int.TryParse( str, out pNewData.m_nCamp);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nCamp");
                                }


                            }
                            else
                            {
                                // Same blank handling as MatchType: the value becomes 0 and the
                                // column index is recorded for the save.
                                pNewData.m_nCamp = 0;
                                List<int> olist;
                                if (spaceList.TryGetValue(pNewData, out olist))
                                {
                                    olist.Add(j);
                                }
                                else
                                {
                                    olist = new List<int>();
                                    olist.Add(j);
                                    spaceList.Add(pNewData, olist);
                                }
                                
                            }
                        }
                        break;
                        case "PosIndex":
                        {
                            if(str.Length > 0)
                            {
                                bool test = int.TryParse( str, out pNewData.m_nPosIndex);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nPosIndex");
                                }


                            }
                            else
                            {
                                pNewData.m_nPosIndex = 0;
                                List<int> olist;
                                if (spaceList.TryGetValue(pNewData, out olist))
                                {
                                    olist.Add(j);
                                }
                                else
                                {
                                    olist = new List<int>();
                                    olist.Add(j);
                                    spaceList.Add(pNewData, olist);
                                }
                                
                            }
                        }
                        break;
                        case "RoomPos":
                        {
                            if(str.Length > 0)
                            {
                                bool test =int.TryParse( str, out pNewData.m_nRoomPos);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nRoomPos");
                                }
                                
                                
                            }
                            else
                            {
                                pNewData.m_nRoomPos = 0;
                                List<int> olist;
                                if (spaceList.TryGetValue(pNewData, out olist))
                                {
                                    olist.Add(j);
                                }
                                else
                                {
                                    olist = new List<int>();
                                    olist.Add(j);
                                    spaceList.Add(pNewData, olist);
                                }
                                
                            }
                        }
                        break;
                        case "Pflag_NG":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strPflag_NG = str;
                            }

                        }
                        break;
                        case "Pflag_UG":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strPflag_UG = str;
                            }

                        }
                        break;
                        case "Desc":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strDesc = str;
                            }

                        }
                        break;
                        case "NODEFINE":
                        {
                            // Stores the whole split row, not just this cell. SaveToFile indexes
                            // the array by column, so every NODEFINE column of the record reads
                            // from it.
                            cellList[pNewData] = oLines;
                        }
                        break;
                    }
                    ++j;
                }
                // A match type of 0, whether from a blank, unparsable or literal "0" cell, means
                // "append to the last group". A false result ends the whole load at this row.
                if(_AddItem(pNewData.m_nMatchType, pNewData) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Config, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            // Cleared here and on a failed row above, so the next load reads from disk unless
            // PreLoadFileBundle runs again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two stored leading lines as they are, then each group's records in the map's
        /// enumeration order, one tab-separated line per record. Source blank lines are not
        /// written, and neither are rows a failed load never added.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The two leading lines end with AppendLine, which uses Environment.NewLine, while
            // data rows end with an explicit "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var kv in m_hTblRoomPos)
            {
                for (int i = 0; i < kv.Value.Count; ++i)
                {
                    var str = kv.Value[i];
                    List<int> olist;
                    // iss tells whether the record had blank integer cells; olist then holds their
                    // column indexes.
                    bool iss= spaceList.TryGetValue(str, out olist);
                    
                for(int u = 0, uu = anIndex.Count; u < uu; u ++)
                {
                    // A recorded blank cell is written empty, except column 0 of a group's first
                    // record (i == 0). That cell always goes through the switch, so the group key
                    // is written.
                    if ((i != 0 || u != 0) && iss && olist.Contains(u))
                    {
                        sb.Append("");
                    }
                    else
                    {
                    switch(anIndex[u])
                        {
                            case "MatchType":
                            {
                                // Only the first record of a group writes its MatchType, and later
                                // records leave the cell empty, which makes _AddItem regroup them
                                // on the next load. Example: group 5 with three records saves its
                                // MatchType cells as 5, "", "".
                                if (i == 0)
                                {
                                    sb.Append(str.m_nMatchType.ToString());

                                }
                                else sb.Append("");
                            }
                            break;
                            case "Camp":
                            {
                                sb.Append(str.m_nCamp.ToString());
                            }
                            break;
                            case "PosIndex":
                            {
                                sb.Append(str.m_nPosIndex.ToString());
                            }
                            break;
                            case "RoomPos":
                            {
                                sb.Append(str.m_nRoomPos.ToString());
                            }
                            break;
                            case "Pflag_NG":
                            {
                                sb.Append(str.m_strPflag_NG.ToString());
                            }
                            break;
                            case "Pflag_UG":
                            {
                                sb.Append(str.m_strPflag_UG.ToString());
                            }
                            break;
                            case "Desc":
                            {
                                sb.Append(str.m_strDesc.ToString());
                            }
                            break;
                            case "NODEFINE":
                            {
                                string[] cells;
                                // Writes the cell kept from load. A record with no kept cells, or
                                // with fewer cells than u, gets an empty cell.
                                if (cellList.TryGetValue(str, out cells) && u < cells.Length)
                                    sb.Append(cells[u]);
                            }
                            break;
                        }
                    }
                    // Cells are separated by tabs and the last one gets the line end, so every
                    // line has anIndex.Count cells.
                    if (u < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
                }
            }
            
            // Resets attributes such as read-only so the writer below can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // With append set to false, the file is replaced. Encoding.Unicode writes UTF-16
            // little-endian with a byte-order mark, whatever encoding the source text used.
            StreamWriter sf = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
            sf.Write(sb);
            sf.Close();
            sf.Dispose();

        }
        
      
        /// <summary>
        /// 获取 nMatchType 类型 信息 
        /// </summary>
        public List<Tableload.StrucCTblRoomPos> Get(int nMatchType)
        {
            // Returns the list held in the map itself, so adding to it changes the table; an
            // unknown match type gives null.
            if(m_hTblRoomPos.ContainsKey(nMatchType))
                return m_hTblRoomPos[nMatchType];
            return null;
        }
        
        /// <summary>
        /// Static, so it is shared by all instances and carries over between loads. A key whose
        /// group is missing from the current map is treated as unset.
        /// </summary>
        public static int m_nLastKey = 0; //记录上一个key  用于解析配置表

        /// <summary>
        /// A nonzero key must be new: it starts a list and becomes m_nLastKey. Key 0 appends to
        /// m_nLastKey's list and overwrites the record's MatchType. Example: rows keyed 3, 0, 0, 8,
        /// 0 give group 3 with three records and group 8 with two. A later nonzero 3 fails as
        /// repeated, so a group's rows must be consecutive.
        /// </summary>
        public bool _AddItem(int nMatchType, Tableload.StrucCTblRoomPos poItem)
        {
            if(nMatchType == 0)
            {
                nMatchType = m_nLastKey;
                if(nMatchType == 0 || Get(nMatchType) == null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                
                poItem.m_nMatchType	= nMatchType;
                // m_nLastKey can refer to a group missing from the current map after Clear. That
                // case is rejected above, so Get returns a list here.
                Get(nMatchType).Add(poItem);
                return true;
            }
            
            if(Get(nMatchType) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMatchType:{1} is repeated!", m_strFile, nMatchType));
                return false;
            }
            
            // This record opens the group, and its key is remembered so that the blank-key rows
            // after it join this list.
            var oList = new List<StrucCTblRoomPos>();
            oList.Add(poItem);
            m_hTblRoomPos.Add(nMatchType, oList);
            
            m_nLastKey			= nMatchType;
            return true;
        }

    }
    
}
