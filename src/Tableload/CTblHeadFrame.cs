/*
 * Loads a tab-separated table into a dictionary of StrucCTblHeadFrame rows keyed by HeadFrameId,
 * and can write the table back out. PreLoadFileBundle fetches the raw bytes asynchronously into
 * textBytes. LoadFromFile then parses them, or reads the file synchronously when no preloaded
 * bytes are waiting, and clears the buffer afterwards. While parsing it records which integer
 * cells of each row were blank (spaceList) and keeps the full cells of rows that have columns
 * outside keyList (cellList), so SaveToFile can reproduce those cells. SaveToFile depends on the
 * header lines, column map and file path left by the last LoadFromFile.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Tableload;

namespace Tableload
{    
    public class CTblHeadFrame
    {
        /// <summary>
        /// Starts an asynchronous bundle read of the table file. When it completes, the bytes are
        /// stored in textBytes for the next LoadFromFile to parse. The callback, if given, receives
        /// m_strFile as it stands, before the $area$ substitution.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
                // ab包读取:利用$area$替换areaName
                string strFileName = m_strFile.Replace("$area$",area);

                tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFileName, (bytes) =>
                {
                    textBytes = bytes;
                    if (null != callback)
                        callback(m_strFile);
                });
        }
        /// <summary>
        /// Returns true when every non-blank data row was added. It returns false when no bytes
        /// could be obtained or when a HeadFrameId repeats. In the repeat case, rows added before
        /// the duplicate stay in m_hTblHeadFrame.
        /// </summary>
        public bool LoadFromFile( string path = "", string area = "land" )
        {
            // All per-load state is reset first, so a reload never mixes rows, column maps or
            // blank-cell records from an earlier load.
            m_hTblHeadFrame.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFileName = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle take precedence, and the file is read here only when
            // none are waiting. Only this path sets filePath, so a table loaded solely from a
            // bundle keeps filePath null and SaveToFile writes nothing.
            if(textBytes == null){
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileName);
                // Substring(9) drops the first nine characters of the resolved name. With the
                // default m_strFile and path "root/", filePath becomes
                // "root/tbdata/table/headframe.txt".
                filePath = path + strFileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            // StreamReader checks for a byte-order mark and otherwise decodes as UTF-8, so bytes
            // carrying the UTF-16 mark that SaveToFile writes are decoded as UTF-16.
            Stream stream = new MemoryStream(textBytes);
            var tb = new StreamReader(stream);
            string readline = tb.ReadLine();
            oVecLines.Add(readline);
            while (readline != null)
            {
                readline = tb.ReadLine();
                // The logged row number is 1-based: with three lines already stored, a blank
                // fourth line is reported as row 4. Blank lines are still stored so list indices
                // keep matching file rows; the row loop skips them later.
                if (readline != null && string.IsNullOrEmpty(readline.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (readline != null) 
                    oVecLines.Add(readline);
            }
            tb.Close();



            // init col index
            var names = oVecLines[1].Split('\t');
            // A column count that differs from keyList is only logged; loading continues with the
            // columns as named in the file.
            if (names.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLog, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < names.Length; ++i)
            {
                var key = names[i];
                // A header name outside keyList maps to NODEFINE, whose cells are kept verbatim
                // through cellList instead of being parsed into a field.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.TableLog, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,  names[i]));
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

            // read cols
            for (uint i = 2; i < oVecLines.Count; ++i)
            {

                
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var tds = oVecLines[(int)i].Split('\t');
                // A new item per row, so the spaceList and cellList entries made for it belong to
                // this row alone.
                StrucCTblHeadFrame poItem = new StrucCTblHeadFrame();
            
                for (int n = 0, nEnd = tds.Length; n < nEnd; ++n)
                {


                    var td = tds[n];
                    // Cells beyond the header's column count are dropped. A row shorter than the
                    // header leaves the remaining fields as the new item has them.
                    if (n > anIndex.Count - 1)
                        break;
                    switch (anIndex[n])
                    {
                      case "HeadFrameId":
                        // For integer cells, a non-empty cell is parsed; a failed parse logs an
                        // error and leaves the field 0, TryParse's out value. An empty cell sets 0
                        // and records the column in spaceList for this item, so SaveToFile writes
                        // the cell back empty instead of "0". Each integer column below repeats
                        // this pattern.
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nHeadFrameId ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nHeadFrameId" );
                                }
                                }else{poItem.m_nHeadFrameId = 0;
                                    List<int> anData ;
                                    if( spaceList.TryGetValue( poItem, out anData ) )
                                        anData.Add( n );
                                    else
                                    {
                                        anData = new List<int>();
                                        anData.Add( n );
                                        spaceList.Add( poItem, anData );
                                    }}
                        break;
                      case "HeadFrameTime":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nHeadFrameTime ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nHeadFrameTime" );
                                }
                                }else{poItem.m_nHeadFrameTime = 0;
                                    List<int> anData ;
                                    if( spaceList.TryGetValue( poItem, out anData ) )
                                        anData.Add( n );
                                    else
                                    {
                                        anData = new List<int>();
                                        anData.Add( n );
                                        spaceList.Add( poItem, anData );
                                    }}
                        break;
                      case "Attr":
                        // String cells are stored as they are, an empty cell included, and nothing
                        // is recorded in spaceList for them.
                        if(names.Length > n){
                        poItem.m_strAttr = td;}
                        break;
                      case "UnlockItem":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nUnlockItem ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nUnlockItem" );
                                }
                                }else{poItem.m_nUnlockItem = 0;
                                    List<int> anData ;
                                    if( spaceList.TryGetValue( poItem, out anData ) )
                                        anData.Add( n );
                                    else
                                    {
                                        anData = new List<int>();
                                        anData.Add( n );
                                        spaceList.Add( poItem, anData );
                                    }}
                        break;
                      case "ConditionType":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nConditionType ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nConditionType" );
                                }
                                }else{poItem.m_nConditionType = 0;
                                    List<int> anData ;
                                    if( spaceList.TryGetValue( poItem, out anData ) )
                                        anData.Add( n );
                                    else
                                    {
                                        anData = new List<int>();
                                        anData.Add( n );
                                        spaceList.Add( poItem, anData );
                                    }}
                        break;
                      case "ConditionValue":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nConditionValue ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nConditionValue" );
                                }
                                }else{poItem.m_nConditionValue = 0;
                                    List<int> anData ;
                                    if( spaceList.TryGetValue( poItem, out anData ) )
                                        anData.Add( n );
                                    else
                                    {
                                        anData = new List<int>();
                                        anData.Add( n );
                                        spaceList.Add( poItem, anData );
                                    }}
                        break;
                    case "NODEFINE":
                        // The whole row's cell array is stored for the item, and later NODEFINE
                        // columns store the same array again. SaveToFile picks the cell at each
                        // NODEFINE position from it.
                        cellList[poItem] = tds;
                        break;
                    }

                }

                // A repeated HeadFrameId stops the load, and textBytes is cleared so the next
                // LoadFromFile fetches bytes again. An empty HeadFrameId cell yields key 0, so at
                // most one such row can load.
                if(!_AddItem(poItem.m_nHeadFrameId, poItem))
                {
                    textBytes = null;
                    return false;
                }
            

                
            }

            // The column count in this message is keyList's, not the file's.
            LSLog.Log( LSLogTag.TableLog, string.Format( "Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count) );
            // Clearing the buffer makes each preloaded byte array serve a single parse.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rewrites the source text file from the loaded rows. It returns without writing when
        /// filePath is empty, and it needs oVecLines and anIndex from a successful LoadFromFile.
        /// </summary>
        public void SaveToFile()
        {
            //非ab包读取，用于编辑器
            if( string.IsNullOrEmpty( filePath ) )
                return;

            sb = new StringBuilder();
            // The two header lines are written back unchanged. AppendLine ends them with
            // Environment.NewLine, while data rows below end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, and blank lines from the
            // source are not reproduced.
            foreach (var item in m_hTblHeadFrame)
            {
                var poItem = item.Value;
                List<int> anDatas;
                bool aDatas = spaceList.TryGetValue( poItem, out anDatas);
                // Every row gets exactly anIndex.Count cells, the header's column count, joined by
                // tabs, whatever width the row had in the source.
                for (int n = 0, nEnd = anIndex.Count; n < nEnd; ++n)
                {
                    // Columns recorded as blank at load time are written empty, even if the field
                    // was set since.
                    if( aDatas  && anDatas.Contains( n ) ){
                    sb.Append("");
                    }
                    else
                    {
                    switch (anIndex[n])
                    {
                      case "HeadFrameId":
                        sb.Append(poItem.m_nHeadFrameId.ToString() );
                        break;
                      case "HeadFrameTime":
                        sb.Append(poItem.m_nHeadFrameTime.ToString() );
                        break;
                      case "Attr":
                        sb.Append(poItem.m_strAttr.ToString() );
                        break;
                      case "UnlockItem":
                        sb.Append(poItem.m_nUnlockItem.ToString() );
                        break;
                      case "ConditionType":
                        sb.Append(poItem.m_nConditionType.ToString() );
                        break;
                      case "ConditionValue":
                        sb.Append(poItem.m_nConditionValue.ToString() );
                        break;
                    case "NODEFINE":
                        string[] cells;
                        // NODEFINE cells come from the stored source row; a row with none stored,
                        // or one shorter than this position, gets an empty cell.
                        if (cellList.TryGetValue(poItem, out cells) && n < cells.Length) sb.Append(cells[n]);
                        break;
                    }
                    }
                    if(n < anIndex.Count -1)
                        sb.Append( "\t" );
                    else
                        sb.Append( "\r\n" );
                }
            }
            FileAttributes att = FileAttributes.Normal;
            // Clears a read-only flag so the overwrite below does not fail; skipped if the file
            // does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, att);//去除文件的只读属性
            //打开该文件，Encoding.Unicode是生成文件的编码方式
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);//false表示不追加，true表示追加

            // The text is written as UTF-16 little-endian, the encoding Encoding.Unicode selects,
            // and Close flushes it to disk.
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
       /// <summary>
       /// Returns the row for the id, or null when no row has it.
       /// </summary>
       public StrucCTblHeadFrame Get(Int32 nHeadFrameId)
        {
            if (m_hTblHeadFrame.ContainsKey(nHeadFrameId))
                return m_hTblHeadFrame[nHeadFrameId];
            return null; 
        }

       /// <summary>
       /// Adds a row under its id. A repeated id logs an error and returns false, leaving the
       /// stored row in place.
       /// </summary>
       public bool _AddItem(Int32 nHeadFrameId, StrucCTblHeadFrame poItem)
       {
           if (Get(nHeadFrameId) != null)
           {
               LSLog.LogErrorFormat(string.Format("Load File {0} failed, nHeadFrameId {1} repeat", m_strFile, (uint)nHeadFrameId));
               return false;
           }
           m_hTblHeadFrame.Add(nHeadFrameId, poItem);
           return true;
       }
        /// <summary>
        /// Rows keyed by HeadFrameId. The field is public, so callers read it directly after a
        /// load.
        /// </summary>
        public Dictionary<Int32, StrucCTblHeadFrame> m_hTblHeadFrame = new Dictionary<Int32, StrucCTblHeadFrame>();
        /// <summary>
        /// Maps each column position to its key from the header line, with NODEFINE for names
        /// outside keyList. It fixes the order of the cells SaveToFile writes.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the positions of its integer columns that were blank in the source.
        /// </summary>
        private Dictionary<StrucCTblHeadFrame, List<int>> spaceList = new Dictionary<StrucCTblHeadFrame, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblHeadFrame, string[]> cellList = new Dictionary<StrucCTblHeadFrame, string[]>();
        /// <summary>
        /// The columns this class parses into fields; header names not listed here become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> { "HeadFrameId","HeadFrameTime","Attr","UnlockItem","ConditionType","ConditionValue"};
        private string filePath;
        /// <summary>
        /// The table path template, static and so shared by all instances; LoadFromFile and
        /// PreLoadFileBundle substitute $area$ in it.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/headframe";
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Raw bytes waiting to be parsed. They are set by the bundle callback or by the
        /// synchronous read, and cleared once parsing ends.
        /// </summary>
        private byte[] textBytes = null;
    }
};
