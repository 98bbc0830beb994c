/*
 * Defines a two-integer row type and a loader that reads a tab-separated table into a map keyed by
 * the Times column, plus a save that writes the table back to its text file. The row type also has
 * a binary form, written and read as two Int32 values in a fixed order. The loader optionally
 * preloads bytes asynchronously, then parses them with the second line as header. Its save replays
 * the first two lines and restores blank and unknown cells. Unlike the grouped tables, every row
 * stands alone and Times must be unique.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
    /// <summary>
    /// One row of the table. Nothing overrides Equals or GetHashCode, so the loader's spaceList and
    /// cellList match a row by object identity, one entry per row object.
    /// </summary>
    [Serializable]
    public class StrucCTblGuildQuitTimes
    {
        public  int                             m_nTimes;                                       
        public  int                             m_nHours;                                       

        //构造函数
        public StrucCTblGuildQuitTimes()
        {
            m_nTimes                                    = 0;
            m_nHours                                    = 0;
        }
        //反序列化
        public void Deserialize(BinaryReader br)
        {
            // Must read in the order Serialize writes. Both methods use 4-byte little-endian Int32
            // values, so a record is 8 bytes, and changing the order in one method without the
            // other swaps the two fields.
            m_nTimes                                    = br.ReadInt32();
            m_nHours                                    = br.ReadInt32();
        }
      
        //序列化
        public void Serialize(BinaryWriter bw)
        {
            // Times first, then Hours. N rows take 8 × N bytes, with no count or separator written
            // here.
            bw.Write(this.m_nTimes);
            bw.Write(this.m_nHours);
        }
    };
}

namespace Tableload
{
    public class CTblGuildQuitTimes
    {
        /// <summary>
        /// Save target, set only when LoadFromFile reads the text itself rather than using
        /// preloaded bytes.
        /// </summary>
        private string                          filePath;
        private List<string>                    oVecLines;
        public  StringBuilder                   sb;

        public  static  string                  m_strFile           = "gamedata/tbdata/table/guildquittimes";

        // 表格内容
        public  Dictionary<int, StrucCTblGuildQuitTimes> m_hTblGuildQuitTimes = new Dictionary<int, StrucCTblGuildQuitTimes>();
        

        /// <summary>
        /// Header position to column name, or "NODEFINE" for an unknown header. It is rebuilt on
        /// each load.
        /// </summary>
        private Dictionary<int, string>         anIndex             = new Dictionary<int, string>();    
        /// <summary>
        /// For each row object, the positions of number cells that were empty on load. Those cells
        /// are saved empty instead of 0.
        /// </summary>
        private Dictionary<StrucCTblGuildQuitTimes, List<int>> spaceList = new Dictionary<StrucCTblGuildQuitTimes, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGuildQuitTimes, string[]> cellList = new Dictionary<StrucCTblGuildQuitTimes, string[]>();
        /// <summary>
        /// Headers outside this list are loaded as "NODEFINE"; their cells are kept and written
        /// back on save.
        /// </summary>
        public  List<string>                    keyList             = new List<string>() {"Times", "Hours"};
        /// <summary>
        /// Bytes from PreLoadFileBundle waiting to be parsed. They are set back to null when a
        /// parse finishes or a row is rejected.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Fetches the bytes asynchronously and stores them for the next LoadFromFile. The callback
        /// receives m_strFile, and no parsing happens here.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        // 从文件读取表格数据
        public bool LoadFromFile(string path = "", string area = "land") 
        {
            // Clears every map first, so a reload replaces the table. There is no last-key state,
            // because rows never continue one another.
            m_hTblGuildQuitTimes.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines                                   = new List<string>();
            string fileName                             = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Dropping the first nine characters removes "gamedata/", so path "out/" gives
                // "out/tbdata/table/guildquittimes.txt".
                this.filePath = path + fileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream               = new MemoryStream(textBytes);
            var streamReader            = new StreamReader(stream);
            string strLine              = streamReader.ReadLine();  // 读取第一行
            oVecLines.Add(strLine);
            while(strLine != null)
            {
                strLine                  = streamReader.ReadLine();
                // Empty rows are logged and kept in oVecLines, but skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            streamReader.Close();
            
            // The header is the second line. A text with only one line makes this index throw.
            string[] strColumn                           = oVecLines[(int)(1)].Split('\t');
            if (strColumn.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.SystemBase, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header position maps to its name or to "NODEFINE", so cells are dispatched by
            // position below.
            for (uint x = 0; x < strColumn.Length; ++x)
            {
                string strKey                            = strColumn[x];
                if (!keyList.Contains(strKey))
                {
                    LSLog.Log(LSLogTag.SystemBase, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strColumn[x]));
                    strKey                               = "NODEFINE"; 
                }

                if (anIndex.ContainsKey((int)(x)))
                {
                    anIndex[(int)(x)] = strKey;
                }
                else
                {
                    anIndex.Add((int)(x), strKey);
                }
            }

            // Get变量赋值，不包括前两行
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)(i)].Trim()))
                    continue;
                string[] strLineArray                    = oVecLines[(int)(i)].Split('\t');
                StrucCTblGuildQuitTimes pTmpDataLine = new StrucCTblGuildQuitTimes();
                for (int j = 0, jEnd = strLineArray.Length; j < jEnd; ++j)
                {
                    string strCell                          = strLineArray[j];
                    // Cells beyond the header width are ignored and are lost on save.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "Times":
				            // An empty Times cell leaves 0 and is recorded as blank. A non-numeric
				            // one is logged and also becomes 0, since TryParse writes 0 on
				            // failure, but it is not recorded, so it saves as 0.
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nTimes))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nTimes");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nTimes                    = 0;
				                List<int> rlist;
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        case "Hours":
				            if (strCell.Length > 0)
				            {
				                if (!int.TryParse(strCell, out pTmpDataLine.m_nHours))
				                {
				                	if(!string.IsNullOrEmpty(strCell))
				                    	LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nHours");
				                }
				            }
				            else
				            {
				                pTmpDataLine.m_nHours                    = 0;
				                List<int> rlist;
				                if(spaceList.TryGetValue(pTmpDataLine, out rlist)){
				                    rlist.Add(j);
				                }else{
				                    rlist = new List<int>();
				                    rlist.Add(j);
				                    spaceList.Add(pTmpDataLine, rlist);
				                }
				            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole split row so SaveToFile can copy each unknown cell
                            // back by position.
                            cellList[pTmpDataLine] = strLineArray;
                            break;
                    }
                }

                // Rows are keyed by Times. Two rows with the same Times abort the load, including
                // two rows whose empty Times both became 0. Rows added before the failing one stay
                // in the map.
                if (!this._AddItem(pTmpDataLine.m_nTimes, pTmpDataLine))
                {
                    textBytes = null;
                    return false;
                }
            }
            
            LSLog.Log(LSLogTag.SystemBase, string.Format("Load File{0} ok, {1} lines, {2} cols", 
                m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;
            return true;
        }
        // 保存数据到文件
        public void SaveToFile()
        {
            // Returns without writing when no synchronous load has set filePath. Otherwise the
            // first two stored lines are replayed at the top of the file.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb                                          = new StringBuilder();
            sb.Append(this.oVecLines[0]);
            sb.AppendLine();
            sb.Append(this.oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, one line per row.
            foreach(KeyValuePair<int, StrucCTblGuildQuitTimes> pair in this.m_hTblGuildQuitTimes)
            {
                StrucCTblGuildQuitTimes item = pair.Value;
                List<int> slist;
                bool isSpace = spaceList.TryGetValue(item, out slist);
                
                for (int indexIndex = 0, indexCount = this.anIndex.Count; indexIndex < indexCount; ++indexIndex)
                {
                    // There is no position exemption here: every cell recorded as blank is written
                    // empty, Times included.
                    if (isSpace && slist.Contains(indexIndex))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (this.anIndex[indexIndex])
                        {
                                case "Times":
                                    sb.Append(item.m_nTimes.ToString());
                                    break;
                                case "Hours":
                                    sb.Append(item.m_nHours.ToString());
                                    break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown columns take the original cell at the same position from
                                // the stored row. A missing or short row leaves the cell empty.
                                if (cellList.TryGetValue(item, out cells) && indexIndex < cells.Length) sb.Append(cells[indexIndex]);
                                break;
                        }
                    }
                    // Tab between cells and \r\n after the last, while the header lines use
                    // AppendLine's newline.
                    if (indexIndex < this.anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n"); 
                    }
                }
            }
            
            // Removes read-only and similar attributes so the overwrite can succeed. This is
            // skipped if the file is missing.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 little-endian with a byte order mark.
            StreamWriter wri = new StreamWriter(this.filePath, false, Encoding.Unicode);
            wri.Write(this.sb);
            wri.Close();
            wri.Dispose();
        }
        
        /// <summary>
        /// Returns the row for a Times value, or null when it is absent.
        /// </summary>
        public StrucCTblGuildQuitTimes Get(int nTimes)
        {
            if (m_hTblGuildQuitTimes.ContainsKey(nTimes))
                return m_hTblGuildQuitTimes[nTimes];
            return null;
        }
        
        public bool _AddItem(int nTimes, StrucCTblGuildQuitTimes poItem)
        {

            // Any repeated key fails, 0 included, because this table has no continuation rows.
            if (this.Get(nTimes) != null)
            {
                // The cast to uint prints a negative Times in unsigned form; for example, -1
                // appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTimes {1} repeat", m_strFile, (uint)nTimes));
                return false;
            }
            m_hTblGuildQuitTimes.Add(nTimes, poItem);
            return true;
        }
    }
}
