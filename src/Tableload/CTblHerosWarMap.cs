/*
 * Defines one row of the hero war map table and a loader that groups rows by StateID. A data row
 * whose StateID cell is empty or not numeric joins the group of the last row that had one, so Get
 * returns all rows of a state as a list. The loader follows the same path as the other
 * tab-separated tables. PreLoadFileBundle may fill textBytes, LoadFromFile parses into
 * m_hTblHerosWarMap while recording blank integer cells and unknown columns, and SaveToFile writes
 * the groups back with the key only on each group's first row.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Tableload;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the table. The constructor sets every field to 0 or an empty string, so fields a
    /// row does not fill keep those values and the string fields start non-null.
    /// </summary>
    [Serializable]
    public class StrucCTblHerosWarMap
    {
        public Int32 m_nStateID;
        public string m_strStateName;
        public Int32 m_nStateOpenLevel;
        public Int32 m_nCityID;
        public string m_strCityName;
        public Int32 m_nCityType;
        public Int32 m_nRankSize;
        public Int32 m_nSkillAttr;
        public Int32 m_nCoef;
        public string m_strstateIcon;
        public string m_strstatePostion;
        public string m_strcityIcon;

        public StrucCTblHerosWarMap()
        {
            m_nStateID = 0;
            m_strStateName = "";
            m_nStateOpenLevel = 0;
            m_nCityID = 0;
            m_strCityName = "";
            m_nCityType = 0;
            m_nRankSize = 0;
            m_nSkillAttr = 0;
            m_nCoef = 0;
            m_strstateIcon = "";
            m_strstatePostion = "";
            m_strcityIcon = "";

        }
      
        /// <summary>
        /// Reads the fields in declaration order, integers as four bytes each and strings through
        /// DataUtil. The order must match Serialize exactly, or every later field is read from the
        /// wrong position.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nStateID = br.ReadInt32();
            m_strStateName = DataUtil.ReadString(br);
            m_nStateOpenLevel = br.ReadInt32();
            m_nCityID = br.ReadInt32();
            m_strCityName = DataUtil.ReadString(br);
            m_nCityType = br.ReadInt32();
            m_nRankSize = br.ReadInt32();
            m_nSkillAttr = br.ReadInt32();
            m_nCoef = br.ReadInt32();
            m_strstateIcon = DataUtil.ReadString(br);
            m_strstatePostion = DataUtil.ReadString(br);
            m_strcityIcon = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in the order Deserialize reads them, so adding or moving a field means
        /// changing both methods together.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nStateID);
            DataUtil.Write(bw, m_strStateName);
            bw.Write(m_nStateOpenLevel);
            bw.Write(m_nCityID);
            DataUtil.Write(bw, m_strCityName);
            bw.Write(m_nCityType);
            bw.Write(m_nRankSize);
            bw.Write(m_nSkillAttr);
            bw.Write(m_nCoef);
            DataUtil.Write(bw, m_strstateIcon);
            DataUtil.Write(bw, m_strstatePostion);
            DataUtil.Write(bw, m_strcityIcon);
        }
    }

    public class CTblHerosWarMap
    {
        /// <summary>
        /// The same asynchronous preload as the other tables: the bytes land in textBytes for the
        /// next LoadFromFile, and the callback gets m_strFile before $area$ is replaced.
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
        /// Returns true when every non-blank row was added. It returns false when no bytes were
        /// available or when _AddItem rejected a row, either for a repeated StateID or for a first
        /// data row without one. Rows added before a rejection stay in the table.
        /// </summary>
        public bool LoadFromFile( string path = "", string area = "land" )
        {
            // Clearing here also resets m_nLastKey, which is static.
            m_hTblHerosWarMap.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFileName = m_strFile.Replace("$area$", area);
            // Preloaded bytes take precedence, and filePath is set only on this synchronous path.
            // For example, path "root/" gives "root/tbdata/table/heroswarmap.txt", because
            // Substring(9) drops the first nine characters.
            if(textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileName);
                filePath = path + strFileName.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            // StreamReader checks for a byte-order mark and otherwise decodes as UTF-8, so the
            // UTF-16 text SaveToFile writes is read back correctly.
            Stream stream = new MemoryStream(textBytes);
            var tb = new StreamReader(stream);
            string readline = tb.ReadLine();
            oVecLines.Add(readline);
            while (readline != null)
            {
                readline = tb.ReadLine();
                // Blank lines are logged with a 1-based row number and still stored, so list
                // indices match file rows; the parse loop skips them.
                if (readline != null && string.IsNullOrEmpty(readline.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count + 1));
                if (readline != null) 
                    oVecLines.Add(readline);
            }
            tb.Close();

            // init col index
            var names = oVecLines[1].Split('\t');
            // A column count that differs from keyList is only logged, and loading goes on.
            if (names.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TableLog, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            
        for (uint i = 0; i < names.Length; ++i)
        {
            var key = names[i];
            // A header name outside keyList maps to NODEFINE, whose cells are kept verbatim in
            // cellList.
            if (!keyList.Contains(key))
            {
                LSLog.Log(LSLogTag.TableLog, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,  names[i]));
                key = "NODEFINE";

            }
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
                // Blank lines are skipped without touching m_nLastKey, so a blank line inside a
                // group does not end the group.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var tds = oVecLines[(int)i].Split('\t');
                // A new item per row. This class keeps the default reference equality, so
                // spaceList and cellList entries keyed by it belong to this row alone.
                StrucCTblHerosWarMap poItem = new StrucCTblHerosWarMap();
                for (int n = 0, nEnd = tds.Length; n < nEnd; ++n)
                {
                    var td = tds[n];
                    // Cells beyond the header's column count are dropped.
                    if (n > anIndex.Count - 1)
                        break;
                    switch (anIndex[n])
                    {
                      case "StateID":
                        // An empty StateID cell leaves 0 and is recorded as blank, and _AddItem
                        // reads 0 as a continuation of the previous group. A non-numeric StateID
                        // also ends up 0 after the failed parse and logs an error. It is handled
                        // the same way but is not recorded as blank.
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nStateID ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nStateID" );
                                }
                                }else{poItem.m_nStateID = 0;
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
                      case "StateName":
                        // String cells are stored as they are, an empty cell included.
                        if(names.Length > n){
                        poItem.m_strStateName = td;}
                        break;
                      case "StateOpenLevel":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nStateOpenLevel ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nStateOpenLevel" );
                                }
                                }else{poItem.m_nStateOpenLevel = 0;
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
                      case "CityID":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nCityID ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nCityID" );
                                }
                                }else{poItem.m_nCityID = 0;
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
                      case "CityName":
                        if(names.Length > n){
                        poItem.m_strCityName = td;}
                        break;
                      case "CityType":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nCityType ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nCityType" );
                                }
                                }else{poItem.m_nCityType = 0;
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
                      case "RankSize":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nRankSize ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nRankSize" );
                                }
                                }else{poItem.m_nRankSize = 0;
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
                      case "SkillAttr":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nSkillAttr ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nSkillAttr" );
                                }
                                }else{poItem.m_nSkillAttr = 0;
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
                      case "Coef":
                        if( td.Length>0 ){
                        if( !Int32.TryParse( td, out poItem.m_nCoef ) ){
                        if ( !string.IsNullOrEmpty( td ) )
                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i+1), "nCoef" );
                                }
                                }else{poItem.m_nCoef = 0;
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
                      case "stateIcon":
                        if(names.Length > n){
                        poItem.m_strstateIcon = td;}
                        break;
                      case "statePostion":
                        if(names.Length > n){
                        poItem.m_strstatePostion = td;}
                        break;
                      case "cityIcon":
                        if(names.Length > n){
                        poItem.m_strcityIcon = td;}
                        break;
                    case "NODEFINE":
                        // The whole row's cells are stored so SaveToFile can write the cells at
                        // NODEFINE positions back.
                        cellList[poItem] = tds;
                        break;
                    }
                }

                // _AddItem may change poItem.m_nStateID from 0 to the group's key. Example:
                // StateID cells 3, empty, empty, 5 give Get(3) a list of three items, all with
                // m_nStateID 3, and Get(5) a list of one.
                if(!_AddItem(poItem.m_nStateID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log( LSLogTag.TableLog, string.Format( "Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count) );
            // Clearing the buffer makes each preloaded byte array serve a single parse.
            textBytes = null;
            return true;
        }
        /// <summary>
        /// Writes the table back to filePath. It does nothing when filePath is empty, which is the
        /// case unless a synchronous LoadFromFile set it, and it relies on oVecLines and anIndex
        /// from that load.
        /// </summary>
        public void SaveToFile()
        {
                      //非ab包读取，用于编辑器
            if( string.IsNullOrEmpty(filePath)){return;}

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            
             // Each group is written as consecutive lines in list order, so follow-on rows stay
             // directly under the row that carries their key.
             foreach( var item in m_hTblHerosWarMap )
             {
                for( int indx = 0, indxEnd = item.Value.Count; indx < indxEnd; ++indx )
                {
                var poItem = item.Value[indx];

                List<int> anDatas;
                bool aDatas = spaceList.TryGetValue( poItem, out anDatas);
                for (int col = 0, colEnd = anIndex.Count; col < colEnd; ++col)
                {
                    // For the first row of a group, column 0 skips the blank-cell check and always
                    // goes through the switch. Every other cell recorded as blank is written
                    // empty.
                    if( (indx != 0 || col != 0 ) && aDatas  && anDatas.Contains( col ) ){
                    sb.Append("");
                    }
                    else
                    {
                    switch (anIndex[col])
                    {
                      case "StateID":
                        // Only the first row of a group writes its StateID, and follow-on rows get
                        // an empty cell, so reloading the saved file rebuilds the same groups. For
                        // group 3 with three rows, the saved StateID cells read 3, empty, empty.
                        if (indx == 0)
                            sb.Append(poItem.m_nStateID.ToString() );
                        else
                            sb.Append("");
                        break;
                      case "StateName":
                        sb.Append(poItem.m_strStateName.ToString() );
                        break;
                      case "StateOpenLevel":
                        sb.Append(poItem.m_nStateOpenLevel.ToString() );
                        break;
                      case "CityID":
                        sb.Append(poItem.m_nCityID.ToString() );
                        break;
                      case "CityName":
                        sb.Append(poItem.m_strCityName.ToString() );
                        break;
                      case "CityType":
                        sb.Append(poItem.m_nCityType.ToString() );
                        break;
                      case "RankSize":
                        sb.Append(poItem.m_nRankSize.ToString() );
                        break;
                      case "SkillAttr":
                        sb.Append(poItem.m_nSkillAttr.ToString() );
                        break;
                      case "Coef":
                        sb.Append(poItem.m_nCoef.ToString() );
                        break;
                      case "stateIcon":
                        sb.Append(poItem.m_strstateIcon.ToString() );
                        break;
                      case "statePostion":
                        sb.Append(poItem.m_strstatePostion.ToString() );
                        break;
                      case "cityIcon":
                        sb.Append(poItem.m_strcityIcon.ToString() );
                        break;
                    case "NODEFINE":
                        string[] cells;
                        // NODEFINE cells come from the stored source row; a missing or too short
                        // row gives an empty cell.
                        if (cellList.TryGetValue(poItem, out cells) && col < cells.Length) sb.Append(cells[col]);
                        break;
                    }
                    }
                    // Every line gets exactly anIndex.Count cells separated by tabs and ends with
                    // "\r\n".
                    if(col < anIndex.Count -1)
                        sb.Append( "\t" );
                    else
                        sb.Append( "\r\n" );
                }
                }
             }
            
            FileAttributes att = FileAttributes.Normal;
            // Clears a read-only flag before overwriting; skipped if the file does not exist.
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
       /// Returns the whole group for a StateID, with the row that carried the key first, or null
       /// when no row has that key.
       /// </summary>
       public List<StrucCTblHerosWarMap> Get(Int32 nStateID)
        {
            if (m_hTblHerosWarMap.ContainsKey(nStateID))
                return m_hTblHerosWarMap[nStateID];
            return null; 
        }

        /// <summary>
        /// Adds a row either as the start of a new group, for a non-zero key, or to the last group
        /// started, for key 0. A non-zero key already present fails the load, so all rows of a
        /// state must be contiguous: cells 3, 5, 3 fail on the second 3.
        /// </summary>
        public bool _AddItem(Int32 nStateID, StrucCTblHerosWarMap poItem)
        {
            if (nStateID == 0)
            {
                // m_nLastKey is static and reset by LoadFromFile, so a zero first row fails the
                // load.
                nStateID = m_nLastKey;
                if (nStateID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The item is stamped with the group key, so its m_nStateID no longer shows that
                // the source cell was empty; only the spaceList entry still records it.
                poItem.m_nStateID = nStateID;
                // Within a single load, Get cannot return null here, because m_nLastKey is set
                // only right after its group is added.
                var item = Get(nStateID);
                item.Add(poItem);

            }
            else
            {
                if (Get(nStateID) != null)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStateID:{1} is repeated!", m_strFile, nStateID));
                    return false;
                }
                List<StrucCTblHerosWarMap> item = new List<StrucCTblHerosWarMap>();
                item.Add(poItem);
                m_hTblHerosWarMap.Add(nStateID, item);
                // Only rows that start a group update m_nLastKey; continuation rows leave it
                // unchanged.
                m_nLastKey = nStateID;
            }
            return true;
        }
        /// <summary>
        /// Maps each StateID to its rows in file order, with the key-carrying row first.
        /// </summary>
        public Dictionary<int, List<StrucCTblHerosWarMap>> m_hTblHerosWarMap = new Dictionary<int, List<StrucCTblHerosWarMap>>();
        /// <summary>
        /// Maps each column position to its key from the header line, with NODEFINE for unknown
        /// names. It sets the cell order for SaveToFile.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each item, the positions of its integer columns that were blank in the source.
        /// </summary>
        private Dictionary<StrucCTblHerosWarMap, List<int>> spaceList = new Dictionary<StrucCTblHerosWarMap, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblHerosWarMap, string[]> cellList = new Dictionary<StrucCTblHerosWarMap, string[]>();
        /// <summary>
        /// The columns parsed into fields; header names not listed become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> { "StateID","StateName","StateOpenLevel","CityID","CityName","CityType","RankSize","SkillAttr","Coef","stateIcon","statePostion","cityIcon"};
        private string filePath;
        /// <summary>
        /// The table path template, static and so shared by all instances.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/heroswarmap";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it.
        /// </summary>
        public static int m_nLastKey = 0;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Raw bytes waiting to be parsed, set by the preload or the synchronous read and cleared
        /// after parsing.
        /// </summary>
        private byte[] textBytes = null;
    }
};
