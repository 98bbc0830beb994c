/*
 * Defines the seven-days-login reward row, which has a fixed binary field order. Also defines a
 * loader that reads the tab-separated table into a map keyed by integer ID and can write it back
 * as text. Bytes come from an earlier bundle request if it has delivered them, or otherwise from
 * disk, which also sets the save path. The header line decides which field each column fills. Each
 * data line is parsed into a new row and added under its ID, and a repeated ID ends the load.
 * Empty integer cells and unknown columns are remembered per row so the save reproduces them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;


namespace Tableload
{
    /// <summary>
    /// There is no Equals or GetHashCode override, so the loader's per-row dictionaries match rows
    /// by reference.
    /// </summary>
    [Serializable]
    public class StrucCTblSevenDaysLogin
    {
        /// <summary>
        /// Ints start at 0 and strings at "", so fields whose cells are missing from a short row
        /// keep these values and SaveToFile's ToString calls get non-null strings.
        /// </summary>
        public StrucCTblSevenDaysLogin()
        {
            m_nID = 0;
            m_strReward = ("");
            m_nRewardIsUseSprite = 0;
            m_strAtlas = ("");
            m_strSprite = ("");
            m_strItemDesc = ("");
            
        }
    		
            public int	m_nID;
            public string m_strReward;	//奖励
            public int	m_nRewardIsUseSprite;	//是否采用纯图显示
            public string m_strAtlas;	//图集名
            public string m_strSprite;	//sprite资源名
            public string m_strItemDesc;	//道具描述
    		
    		
        /// <summary>
        /// Reads in Serialize's order: int, string, int, then three strings. The two methods must
        /// change together, or every later field is read from the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
        	m_nID	= br.ReadInt32();
            m_strReward	= GameData.DataUtil.ReadString(br);
        	m_nRewardIsUseSprite	= br.ReadInt32();
            m_strAtlas	= GameData.DataUtil.ReadString(br);
            m_strSprite	= GameData.DataUtil.ReadString(br);
            m_strItemDesc	= GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(	m_nID	);
            GameData.DataUtil.Write(bw,	m_strReward	);
            bw.Write(	m_nRewardIsUseSprite	);
            GameData.DataUtil.Write(bw,	m_strAtlas	);
            GameData.DataUtil.Write(bw,	m_strSprite	);
            GameData.DataUtil.Write(bw,	m_strItemDesc	);
        }
        
    }

    /// <summary>
    /// SaveToFile relies on the state left by the latest LoadFromFile: stored lines, header map,
    /// blank and extra cells per row, and the file path.
    /// </summary>
    public class CTblSevenDaysLogin
    {
        /// <summary>
        /// 配置表数据
        /// Key: ID 
        /// Value: 配置表的一行数据
        /// </summary>
        public Dictionary<int , Tableload.StrucCTblSevenDaysLogin> m_hTblSevenDaysLogin = new Dictionary<int , Tableload.StrucCTblSevenDaysLogin>();
        
        
        /// <summary>
        /// LoadFromFile drops the nine-character "gamedata/" prefix, so with path "D:/data/" the
        /// save file is "D:/data/tbdata/table/sevendayslogin.txt".
        /// </summary>
        public static string m_strFile	= "gamedata/tbdata/table/sevendayslogin";
        string filePath;
        
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// 匹配规则
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        byte[] textBytes;
        /// <summary>
        /// The callback stores the bytes and reports m_strFile. A LoadFromFile call made before the
        /// callback runs reads from disk, and the late bytes then serve the next load.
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
        /// Per row, the columns of empty integer cells, here ID and RewardIsUseSprite. Example:
        /// with the default column order, a row blank in both records [0, 2]; both fields load as 0
        /// and both save as empty cells.
        /// </summary>
        Dictionary<StrucCTblSevenDaysLogin, List<int>> spaceList = new Dictionary<StrucCTblSevenDaysLogin, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so SaveToFile writes those cells back.
        /// </summary>
        Dictionary<StrucCTblSevenDaysLogin, string[]> cellList = new Dictionary<StrucCTblSevenDaysLogin, string[]>();

        public List<string> keyList = new List<string>() { "ID","Reward","RewardIsUseSprite","Atlas","Sprite","ItemDesc" };
        /// <summary>
        /// Returns false when no bytes are found or an ID repeats. Rows added before the failing
        /// row stay in the map, and the stored lines remain for SaveToFile.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblSevenDaysLogin.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string strFile = m_strFile.Replace("$area$", area);
            // Only a disk read sets filePath. A load from preloaded bytes keeps whatever path an
            // earlier disk load left.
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
            // The first line is stored before the loop, so oVecLines[n] is line n+1 of the file.
            oVecLines.Add(row); 
            while (row != null)
            {
                row = textStream.ReadLine();

                // The reported row, oVecLines.Count + 1, is the blank line's 1-based number: with
                // six lines stored, the seventh is reported as row 7.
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
            // A header that differs from keyList is only logged. Unknown columns become "NODEFINE";
            // their cells are kept for the save.
            if(aHeads.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Config, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }

            // Example: headers ID, Reward, Note give 0→ID, 1→Reward and 2→NODEFINE. Parsing and
            // saving both look up fields through this position map, not through keyList order.
            for(uint u = 0; u < aHeads.Length; u++)
            {
                string s = aHeads[u];
                if(!keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.Config, $"Load File{m_strFile} has changed, , {aHeads[u]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    s = "NODEFINE";
                }
                if(anIndex.ContainsKey((int)u))
                {
                    anIndex[(int)u] = s;
                }
                else
                {
                    anIndex.Add((int)u, s);
                }
            }
            

            // Data starts at the third line, and blank lines are skipped.
            for(uint u = 2; u < oVecLines.Count; u ++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)u].Trim()))
                    continue;
                string[]  oLines	= oVecLines[(int)u].Split( '\t' );
                
                //2. load
                StrucCTblSevenDaysLogin pNewData = new StrucCTblSevenDaysLogin();
                int j = 0;
                int count = oLines.Length;
                while(j < count)
                {
                    var str = oLines[j];
                    // Cells beyond the header's column count are neither parsed nor written back
                    // by SaveToFile.
                    if(j  > anIndex.Count - 1)
                    {
                        ++j;
                        continue;
                    }
                    switch(anIndex[j])
                    {
                        case "ID":
                        {
                            if(str.Length > 0)
                            {
                                // On failure TryParse sets the field to 0. The cell is logged but
                                // not recorded as blank, so the save writes "0".
                                bool test = int.TryParse( str, out pNewData.m_nID);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nID");
                                }


                            }
                            else
                            {
                                // An empty ID becomes key 0, which _AddItem accepts once; a second
                                // blank or zero ID then fails as a repeat.
                                pNewData.m_nID = 0;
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
                        case "Reward":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strReward = str;
                            }

                        }
                        break;
                        case "RewardIsUseSprite":
                        {
                            if(str.Length > 0)
                            {
                                // Same rules as ID: an empty cell becomes 0 and is recorded, while
                                // unparsable text becomes 0 and is logged.
                                bool test = int.TryParse( str, out pNewData.m_nRewardIsUseSprite);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nRewardIsUseSprite");
                                }


                            }
                            else
                            {
                                pNewData.m_nRewardIsUseSprite = 0;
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
                        case "Atlas":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strAtlas = str;
                            }

                        }
                        break;
                        case "Sprite":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strSprite = str;
                            }

                        }
                        break;
                        case "ItemDesc":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strItemDesc = str;
                            }

                        }
                        break;
                        case "NODEFINE":
                        {
                            // Keeps the whole split row; SaveToFile takes each NODEFINE column's
                            // cell from this array by index.
                            cellList[pNewData] = oLines;
                        }
                        break;
                    }
                    ++j;
                }
                // The first rejected row stops the load; later lines are left unparsed.
                if(_AddItem(pNewData.m_nID, pNewData) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Config, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            // Cleared here and on a failed row above, so a retry reads the file again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two kept leading lines, then one "\r\n"-ended line per map entry with
        /// anIndex.Count tab-separated cells. The output replaces filePath in UTF-16 with a
        /// byte-order mark. Nothing is written unless a disk load set filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var kv in m_hTblSevenDaysLogin)
            {
                var str = kv.Value;
                List<int> olist;
                bool iss= spaceList.TryGetValue(str, out olist);
                
                for(int u = 0, uu = anIndex.Count; u < uu; u ++)
                {
                    // Recorded empty integer cells are written empty rather than "0", so they
                    // survive a round trip.
                    if (iss && olist.Contains(u))
                    {
                        sb.Append("");
                    }
                    else
                    {
                    switch(anIndex[u])
                        {
                            case "ID":
                            {
                                sb.Append(str.m_nID.ToString());
                            }
                            break;
                            case "Reward":
                            {
                                sb.Append(str.m_strReward.ToString());
                            }
                            break;
                            case "RewardIsUseSprite":
                            {
                                sb.Append(str.m_nRewardIsUseSprite.ToString());
                            }
                            break;
                            case "Atlas":
                            {
                                sb.Append(str.m_strAtlas.ToString());
                            }
                            break;
                            case "Sprite":
                            {
                                sb.Append(str.m_strSprite.ToString());
                            }
                            break;
                            case "ItemDesc":
                            {
                                sb.Append(str.m_strItemDesc.ToString());
                            }
                            break;
                            case "NODEFINE":
                            {
                                string[] cells;
                                if (cellList.TryGetValue(str, out cells) && u < cells.Length)
                                    sb.Append(cells[u]);
                            }
                            break;
                        }
                    }
                    // Cells are separated by tabs and the last column gets the line end.
                    if (u < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            
            // Attributes are reset to Normal so a read-only file can be overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sf = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
            sf.Write(sb);
            sf.Close();
            sf.Dispose();

        }
        
        /// <summary>
        /// 获取 nID
        /// </summary>
        public StrucCTblSevenDaysLogin Get(int nID)
        {
            // Returns the stored row object itself, so changes to it change the table; an unknown
            // ID gives null.
            if(m_hTblSevenDaysLogin.ContainsKey(nID))
                return m_hTblSevenDaysLogin[nID];
            return null;
        }
        
        /// <summary>
        /// Rejects an ID that is already present and keeps the first row. The log casts the ID to
        /// uint, so -1 prints as 4294967295.
        /// </summary>
        public bool _AddItem(int nID, Tableload.StrucCTblSevenDaysLogin poItem)
        {
            if(Get(nID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            
            m_hTblSevenDaysLogin.Add(nID, poItem);
            return true;
        }
    }
    
}
