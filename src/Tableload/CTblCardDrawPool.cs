//=====================================================
// - FileName:      CTblCardDrawPool.cs
// - Description:   数据表类
//=====================================================

using System;
using System.Collections.Generic;

namespace Tableload
{  
    /// <summary>
    /// Loads the card draw pool table from tab-separated text into m_hTblCardDrawPool, one entry
    /// per PoolID, and writes it back with SaveToFile. The save rebuilds each row from the parsed
    /// fields, so it depends on the state LoadFromFile leaves behind: the raw lines, the column
    /// map, the empty-cell positions and the cells of unknown columns.
    /// </summary>
    public class CTblCardDrawPool
    {
        //配置表关键字
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each row object, the column positions whose numeric cell was empty in the text. The
        /// field then holds 0, and SaveToFile writes an empty cell at those positions instead of
        /// "0", so blank cells survive a load and a save. A list is created only for a row that has
        /// such a cell. Example: a row starting "\t12" gets m_nPoolID 0 and the list [0].
        /// </summary>
        private Dictionary<StrucCTblCardDrawPool, List<int>> spaceList = new Dictionary<StrucCTblCardDrawPool, List<int>>();

        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCardDrawPool, string[]> cellList = new Dictionary<StrucCTblCardDrawPool, string[]>();

        //数据表保存的容器
        public Dictionary<int, StrucCTblCardDrawPool> m_hTblCardDrawPool  = new Dictionary<int, StrucCTblCardDrawPool>();

        
        // table文件路径以及名称
        public static string m_strFile = "gamedata/tbdata/table/card_draw_pool";

        

        // 关键字
        public List<string> keyList = new List<string>() { "PoolID", "SDropID", "ProbType", "OtherDropID", "SMax", "APercent", "AMax", "ADropID", "DropShow", "Desc" };

      
		/// <summary>
		/// Full path of the text file that SaveToFile overwrites. LoadFromFile sets it only when it
		/// reads the bytes itself.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Every line read by the last LoadFromFile, in file order, blank ones included. Index 0 is
        /// the first header line, index 1 holds the column names, and data rows start at index 2.
        /// SaveToFile copies indexes 0 and 1 unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile; each save replaces it.
        /// </summary>
        public System.Text.StringBuilder sb;

        /// <summary>
        /// Filled by PreLoadFileBundle or LoadFromFile, and cleared after each load, so the
        /// next LoadFromFile reads the table again.
        /// </summary>
        private byte[] textBytes;
		/// <summary>
		/// Fetches the table bytes asynchronously through tableHelper and keeps them in textBytes,
		/// so the next LoadFromFile parses them instead of reading synchronously. The callback gets
		/// m_strFile, not the area-replaced name. If the bytes arrive after a LoadFromFile has
		/// already run, they wait for the following one.
		/// </summary>
		public void PreLoadFileBundle( string path = "", string area = "land",  Action<string> callback = null)
        {
            // The current m_strFile contains no "$area$" token, so the name comes back unchanged
            // whatever area is.
            var assetBundleFileName = m_strFile.Replace("$area$", area);
 
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetBundleFileName, (byte [] bytes) => {

                textBytes = bytes;

                if(callback != null) callback(m_strFile);

            });

        }

		/// <summary>
		/// Rebuilds the table from text. It clears all parsed state, takes the bytes from
		/// PreLoadFileBundle or from a synchronous read, and splits them into lines. It then maps
		/// the second line's column names to positions, parses each data row and adds it by PoolID.
		/// Returns false when there are no bytes or when a PoolID repeats; in the second case the
		/// rows added before it stay in m_hTblCardDrawPool. textBytes is cleared on every return,
		/// so a later call reads the table again.
		/// </summary>
		public bool LoadFromFile( string path = "", string area = "land" )
        {
            // 清空之前的缓存数据，是因为本项目中加载文件对象是缓存的，目的是为了提高加载速度
            m_hTblCardDrawPool.Clear();
            // The column map and both per-row side tables are cleared along with the rows, because
            // SaveToFile looks rows up in them by object.
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            
            string assetBundleFileName = m_strFile.Replace("$area$", area);

            // Only this synchronous branch sets filePath. When the bytes came from
            // PreLoadFileBundle, filePath keeps its earlier value, which is null on a fresh
            // instance, and SaveToFile then does nothing.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path,assetBundleFileName);

                // Substring(9) drops the leading "gamedata/". With path "data/" the result is
                // "data/tbdata/table/card_draw_pool.txt".
                filePath = path + assetBundleFileName.Substring(9) + ".txt";
            } 

            if (textBytes != null)
            {
                // The reader defaults to UTF-8 and switches encoding when it finds a byte order
                // mark, which lets it read back the UTF-16 text that SaveToFile writes.
                System.IO.Stream fileStream = new System.IO.MemoryStream(textBytes);
                System.IO.StreamReader sr = new System.IO.StreamReader(fileStream);
      
                //读取第一行表头，并且加载进来
                string sLine = sr.ReadLine( );
                // If the bytes hold no line at all, null is stored here and the loop below is
                // skipped. A table needs at least two lines; with fewer, oVecLines[1] below
                // throws.
                oVecLines.Add(sLine);
      
                // ReadLine returns null at the end, and that null is not stored. A blank line is
                // logged before it is stored, so oVecLines.Count + 1 is its 1-based line in the
                // file: after two stored lines, a blank third line logs row 3.
                while(sLine != null) 
                {
                    sLine = sr.ReadLine();
                    // Whitespace-only lines are logged and kept in oVecLines, but skipped as rows.
                    if(sLine != null && String.IsNullOrEmpty(sLine.Trim()))
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                    if(sLine != null)
                        oVecLines.Add(sLine);
                }
                sr.Close();
      
                //读取第二行关键字，当关键字改变需要处理
                string[] index = oVecLines[1].Split('\t');
                // A column count that differs from keyList is only logged. Loading goes on, and
                // the column map below decides what each cell means.
                if(index.Length != keyList.Count) {
                    LSLog.Log(LSLogTag.UnDefine, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }
                // anIndex maps each column position to its name. Unknown names become "NODEFINE",
                // so their cells are kept on load and written back on save.
                for (uint i=0; i<index.Length; i++) {
                    string oKeyValid = index[i];
                    // If a known name appears twice, both positions map to the same field. The
                    // later cell wins on load, and the save writes that value into both columns.
                    if(!keyList.Contains(oKeyValid))
                    {
                        LSLog.Log(LSLogTag.UnDefine,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, index[i]));
                        oKeyValid = "NODEFINE";
                    }
                    //Dictionary以Key-Value(健-值)的形式存储数据
                    if(anIndex.ContainsKey((int)i))
		            {
			            // anIndex is cleared at the start of each load, so it is never longer than
			            // the current header.
			            anIndex[(int)i] = oKeyValid;
		            }
		            else
		            {
			            anIndex.Add((int)i, oKeyValid);
		            }
                }
      
                //加载每一行数据
                for (uint i=2; i<oVecLines.Count; i++) 
                {
                    if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                        continue;
                    // Split keeps empty cells, so "5\t\t3" gives three cells with an empty middle
                    // one. A row with fewer cells than columns leaves the remaining fields at what
                    // the StrucCTblCardDrawPool constructor sets. Those fields are not marked
                    // empty, so the save writes them back as values.
                    string[] items = oVecLines[(int)i].Split('\t');
                    StrucCTblCardDrawPool oTemp = new StrucCTblCardDrawPool();
                    for (int j=0; j<items.Length; j++) 
                    {
                        string valueItem = items[j];
                        
                        // 防止模板里面没有定义Key的时候越界
                        if (j > anIndex.Count - 1)
                        {
                            // Cells beyond the header's column count are dropped on load, so the
                            // save does not write them either.
                            break;
                        }

                        // anIndex has one entry for each header column, so every j that gets past
                        // the check above has a name here.
                        switch(anIndex[j])
                        {

                            // A non-empty cell that does not parse leaves 0 in the field, because
                            // TryParse sets its out argument to 0 on failure. The error is logged
                            // but the row is still added. Only an empty cell is recorded in
                            // spaceList, so a cell "x" is saved back as "0".
                            case "PoolID":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nPoolID) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nPoolID");
					                }
                                }
                                else
                                {
						                oTemp.m_nPoolID = 0;

                                    List<int> oVecBreakVarLine;
                                    // spaceList is keyed by this row's own object, so each row
                                    // collects its own list of empty numeric columns.
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "SDropID":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nSDropID) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nSDropID");
					                }
                                }
                                else
                                {
						                oTemp.m_nSDropID = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "ProbType":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nProbType) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nProbType");
					                }
                                }
                                else
                                {
						                oTemp.m_nProbType = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "OtherDropID":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nOtherDropID) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nOtherDropID");
					                }
                                }
                                else
                                {
						                oTemp.m_nOtherDropID = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "SMax":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nSMax) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nSMax");
					                }
                                }
                                else
                                {
						                oTemp.m_nSMax = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "APercent":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nAPercent) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nAPercent");
					                }
                                }
                                else
                                {
						                oTemp.m_nAPercent = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "AMax":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nAMax) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nAMax");
					                }
                                }
                                else
                                {
						                oTemp.m_nAMax = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;
                                

                            case "ADropID":
 
                                //以下将键对应的值赋给结构体中相应的成员
						                    //结构体中的数据类型为uint(或者int,float,double,string,struct),
							
                                if (valueItem.Length > 0)
                                {
                                    if(int.TryParse(valueItem, out oTemp.m_nADropID) == false)
                                    {
						                    if(String.IsNullOrEmpty(valueItem) == false)
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nADropID");
					                }
                                }
                                else
                                {
						                oTemp.m_nADropID = 0;

                                    List<int> oVecBreakVarLine;
                                    if (spaceList.TryGetValue(oTemp, out oVecBreakVarLine))
                                    {
                                        oVecBreakVarLine.Add(j);
                                    }
                                    else
                                    {
                                        oVecBreakVarLine = new List<int>();
                                        oVecBreakVarLine.Add(j);
                                        spaceList.Add(oTemp, oVecBreakVarLine);
                                    }
                                }
                                break;

                            // String columns take the cell as it is, empty or not, so they need no
                            // spaceList entry; an empty string is saved as an empty cell.
                            case "DropShow":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strDropShow = valueItem;
                                }
                                break;
                                

                            case "Desc":
                                if(index.Length > j)
                                {                                                        
                                    oTemp.m_strDesc = valueItem;
                                }
                                break;
                                
                            // An unknown column stores the row's whole cell array, one array per
                            // row even when there are several unknown columns. SaveToFile picks
                            // the cell by its column position.
                            case "NODEFINE":
                                cellList[oTemp] = items;
                                break;
                            default:
                                break;
                        }
                    }
                    //组合主键
                    if(!_AddItem( oTemp.m_nPoolID, oTemp ))
                    {
                        // On a repeated PoolID the load stops here. Rows already added, and their
                        // spaceList and cellList entries, stay in place.
                        textBytes = null;
                        return false;
                    }
                }
                // The line count includes the two header lines and any blank lines, and the column
                // figure is keyList.Count, not the header's width. A file with 2 header lines and
                // 5 rows logs 7 lines and 10 cols.
                LSLog.Log(LSLogTag.UnDefine, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
                textBytes = null;
                return true;
            }
            textBytes = null;
            return false;
        }

        /// <summary>
        /// Writes the table back as text: first the two header lines as read, then one line per
        /// entry rebuilt from its fields in the column order of anIndex. It needs a prior
        /// LoadFromFile that read the file itself, since filePath and oVecLines come from that
        /// call. The file is overwritten, not appended to.
        /// </summary>
        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath)) return;

            sb = new System.Text.StringBuilder();

            // The header lines end with Environment.NewLine through AppendLine, while the data
            // rows below end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Entries are written one line per PoolID, in the order the dictionary enumerates
            // them. Blank lines from the source are not reproduced.
            foreach(KeyValuePair<int, StrucCTblCardDrawPool> item in m_hTblCardDrawPool)
            {
                StrucCTblCardDrawPool oTemp = item.Value;

                List<int> oVecBreakVarLine;
                bool bBreak = spaceList.TryGetValue(oTemp, out oVecBreakVarLine);
                // 按关键字排序，循环所有关键字插入key value
                for (int i = 0, imax = anIndex.Count; i < imax; ++i)
                {
                    // A column recorded as empty on load is written as an empty cell. It is
                    // followed by a tab, or by the line end on the last column, the same as a
                    // filled cell.
                    if (bBreak && oVecBreakVarLine.Contains(i)) {
                        sb.Append(i < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[i])
                    {

                        case "PoolID":
                            sb.Append(oTemp.m_nPoolID.ToString());

                            break;

                        case "SDropID":
                            sb.Append(oTemp.m_nSDropID.ToString());

                            break;

                        case "ProbType":
                            sb.Append(oTemp.m_nProbType.ToString());

                            break;

                        case "OtherDropID":
                            sb.Append(oTemp.m_nOtherDropID.ToString());

                            break;

                        case "SMax":
                            sb.Append(oTemp.m_nSMax.ToString());

                            break;

                        case "APercent":
                            sb.Append(oTemp.m_nAPercent.ToString());

                            break;

                        case "AMax":
                            sb.Append(oTemp.m_nAMax.ToString());

                            break;

                        case "ADropID":
                            sb.Append(oTemp.m_nADropID.ToString());

                            break;
                                        
                        case "DropShow":
                            // DropShow and Desc are written verbatim. A value that holds a tab or
                            // a line break would shift the columns on the next load.
                            sb.Append(oTemp.m_strDropShow.ToString());
                                        
                            break;
                        
                        case "Desc":
                            sb.Append(oTemp.m_strDesc.ToString());
                                        
                            break;
                        
                        case "NODEFINE":
                            string[] cells;
                            // A row that was too short to reach an unknown column has no entry
                            // here, so an empty cell is written; the separator still follows.
                            if (cellList.TryGetValue(oTemp, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        default:                            
                            break;
                    }

                    // For 10 columns, positions 0 to 8 are followed by a tab and position 9 by
                    // "\r\n".
                    if(i < anIndex.Count-1) sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears read-only and other attributes first, so the overwrite does not fail on a
            // file marked read-only. This is skipped if the file does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);

            // false overwrites the file instead of appending. Encoding.Unicode writes UTF-16
            // little-endian.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);

            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        // 获取成员
        public StrucCTblCardDrawPool Get(int nPoolID)
        {
            // Returns null for an unknown PoolID. Callers get the stored object itself, so changes
            // to it show up in the table and in the next save.
            if(m_hTblCardDrawPool.ContainsKey(nPoolID))
                return m_hTblCardDrawPool[nPoolID];
            return null;
        }

        // 添加成员
        public bool _AddItem(int nPoolID, StrucCTblCardDrawPool poItem)
        {
            // Rejects a repeated PoolID. This includes a second row whose PoolID was empty or did
            // not parse, since both end up as 0.
            if(Get(nPoolID) != null)
            {
                // The key is cast to uint for the message, so -1 is printed as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPoolID {1} repeat", m_strFile, (uint)nPoolID));
                return false;
            }

            m_hTblCardDrawPool.Add(nPoolID, poItem);

            return true;

        }
    }
}
