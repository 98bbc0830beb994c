/*
 * Defines one row of the ground-movement table and a loader that reads the tab-separated text into
 * a map keyed by integer Id; the loader can also write the map back as text. The row type reads
 * and writes its three fields in a fixed binary order. The loader takes bytes from an earlier
 * asynchronous bundle request, or otherwise from disk. It maps header names to columns, parses
 * each data line into a row and stops when an Id repeats. Blank Id cells and unknown columns are
 * remembered per row so SaveToFile can write them back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;


namespace Tableload
{
    /// <summary>
    /// This type defines no Equals or GetHashCode, so the loader's spaceList and cellList find a
    /// row by object identity, not by field values.
    /// </summary>
    [Serializable]
    public class StrucCTblSceneGroundMove
    {
        public StrucCTblSceneGroundMove()
        {
            m_nId = 0;
            m_strMoveSpeed = ("");
            m_strStr = ("");
            
        }
    		
            public int	m_nId;	//ID
            public string m_strMoveSpeed;	//地块的移动速度
            public string m_strStr;
    		
    		
        /// <summary>
        /// Must read in exactly Serialize's order: Id as a 4-byte int, then the two strings through
        /// DataUtil. Changing one side alone misreads every field after the change.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
        	m_nId	= br.ReadInt32();
            m_strMoveSpeed	= GameData.DataUtil.ReadString(br);
            m_strStr	= GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(	m_nId	);
            GameData.DataUtil.Write(bw,	m_strMoveSpeed	);
            GameData.DataUtil.Write(bw,	m_strStr	);
        }
        
    }

    /// <summary>
    /// After LoadFromFile, the per-load state (oVecLines, anIndex, spaceList, cellList, filePath)
    /// stays for SaveToFile to use.
    /// </summary>
    public class CTblSceneGroundMove
    {
        /// <summary>
        /// 配置表数据
        /// Key: Id 
        /// Value: 配置表的一行数据
        /// </summary>
        public Dictionary<int , Tableload.StrucCTblSceneGroundMove> m_hTblSceneGroundMove = new Dictionary<int , Tableload.StrucCTblSceneGroundMove>();
        
        
        /// <summary>
        /// LoadFromFile drops the nine-character "gamedata/" prefix, so a path argument "D:/data/"
        /// saves to "D:/data/tbdata/table/scenegroundmove.txt".
        /// </summary>
        public static string m_strFile	= "gamedata/tbdata/table/scenegroundmove";
        string filePath;
        
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// 匹配规则
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        byte[] textBytes;
        /// <summary>
        /// The callback reports m_strFile, the unsubstituted name. LoadFromFile uses the stored
        /// bytes only if the callback has already run.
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
        /// Only the Id column is parsed as an integer here, so these lists record the column
        /// indexes of empty Id cells.
        /// </summary>
        Dictionary<StrucCTblSceneGroundMove, List<int>> spaceList = new Dictionary<StrucCTblSceneGroundMove, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so SaveToFile writes those cells back.
        /// </summary>
        Dictionary<StrucCTblSceneGroundMove, string[]> cellList = new Dictionary<StrucCTblSceneGroundMove, string[]>();

        public List<string> keyList = new List<string>() { "Id", "MoveSpeed", "Str" };
        /// <summary>
        /// Returns false when no bytes are found or an Id repeats. Rows added before the failing
        /// row stay in the map.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblSceneGroundMove.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string strFile = m_strFile.Replace("$area$", area);
            // Preloaded bytes are used as they are and leave filePath unchanged.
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
            oVecLines.Add(row); 
            while (row != null)
            {
                row = textStream.ReadLine();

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
            if(aHeads.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Config, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }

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
            

            // Data begins at the third line, after the free line and the header.
            for(uint u = 2; u < oVecLines.Count; u ++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)u].Trim()))
                    continue;
                string[]  oLines	= oVecLines[(int)u].Split( '\t' );
                
                //2. load
                StrucCTblSceneGroundMove pNewData = new StrucCTblSceneGroundMove();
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
                        case "Id":
                        {
                            if(str.Length > 0)
                            {
                                // An unparsable Id is logged and becomes 0, TryParse's failure
                                // value. Unlike an empty cell it is not recorded, so SaveToFile
                                // writes "0" for it.
                                bool test = int.TryParse( str, out pNewData.m_nId);
                                if (!test)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, u + 1, "nId");
                                }


                            }
                            else
                            {
                                // An empty Id gives key 0, which _AddItem accepts like any other
                                // key. A second row with an empty or zero Id then fails as a
                                // repeat.
                                pNewData.m_nId = 0;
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
                        case "MoveSpeed":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strMoveSpeed = str;
                            }

                        }
                        break;
                        case "Str":
                        {
                            if (aHeads.Length > j)
                            {
                                pNewData.m_strStr = str;
                            }

                        }
                        break;
                        case "NODEFINE":
                        {
                            // Keeps the whole cell array of the row; SaveToFile picks each
                            // NODEFINE column from it by index.
                            cellList[pNewData] = oLines;
                        }
                        break;
                    }
                    ++j;
                }
                // The first rejected row stops the load; later lines are not parsed.
                if(_AddItem(pNewData.m_nId, pNewData) == false)
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Config, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            // Dropped here and on a failed row above, so later loads read from disk.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two kept leading lines, then one line per map entry with anIndex.Count
        /// tab-separated cells ending in "\r\n". The output goes to filePath in UTF-16 with a
        /// byte-order mark and replaces the file. Nothing is written unless a disk load has set
        /// filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var kv in m_hTblSceneGroundMove)
            {
                var str = kv.Value;
                List<int> olist;
                bool iss= spaceList.TryGetValue(str, out olist);
                
                for(int u = 0, uu = anIndex.Count; u < uu; u ++)
                {
                    // A recorded empty Id is written back empty, not as "0", so a load-and-save
                    // round trip keeps the blank cell.
                    if (iss && olist.Contains(u))
                    {
                        sb.Append("");
                    }
                    else
                    {
                    switch(anIndex[u])
                        {
                            case "Id":
                            {
                                sb.Append(str.m_nId.ToString());
                            }
                            break;
                            case "MoveSpeed":
                            {
                                sb.Append(str.m_strMoveSpeed.ToString());
                            }
                            break;
                            case "Str":
                            {
                                sb.Append(str.m_strStr.ToString());
                            }
                            break;
                            case "NODEFINE":
                            {
                                string[] cells;
                                // A row without kept cells, or with fewer cells than u, gets an
                                // empty cell in this column.
                                if (cellList.TryGetValue(str, out cells) && u < cells.Length)
                                    sb.Append(cells[u]);
                            }
                            break;
                        }
                    }
                    if (u < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            
            // Attributes are reset to Normal so a read-only file can still be overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            StreamWriter sf = new StreamWriter(filePath,false,System.Text.Encoding.Unicode);
            sf.Write(sb);
            sf.Close();
            sf.Dispose();

        }
        
        /// <summary>
        /// 获取 nId
        /// </summary>
        public StrucCTblSceneGroundMove Get(int nId)
        {
            // Returns the stored row object itself, so changing it changes the table; an unknown
            // Id gives null.
            if(m_hTblSceneGroundMove.ContainsKey(nId))
                return m_hTblSceneGroundMove[nId];
            return null;
        }
        
        /// <summary>
        /// Rejects a key that is already present and keeps the first row. The log casts the key to
        /// uint, so an Id of -1 prints as 4294967295.
        /// </summary>
        public bool _AddItem(int nId, Tableload.StrucCTblSceneGroundMove poItem)
        {
            if(Get(nId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
                return false;
            }
            
            m_hTblSceneGroundMove.Add(nId, poItem);
            return true;
        }
    }
    
}
