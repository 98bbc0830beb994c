/*
 * Reads a tab-separated table of attribute groups, each row holding three integers and two
 * strings, into lists keyed by group id, and can rewrite the file from what was loaded.
 * LoadFromFile uses bytes left by PreLoadFileBundle or fetches them, resolves each header to a
 * column position, and passes every parsed row to _AddItem. _AddItem either opens a new group or
 * appends the row to the last one. Empty numeric cells and cells under headers the class does not
 * know are remembered per row object, so SaveToFile can rebuild the same layout after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// One group member. Serialize writes three Int32 values and then two strings through
    /// GameData.DataUtil, and Deserialize reads them back in that same order.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMasterAccessoryBaseAttr
    {
        public Int32	m_nAttrGroupID;
        public Int32	m_nQuality;
        public Int32	m_nWeight;
        public String	m_strAttrDatas;
        public String	m_strDesc;
        public StrucCTblMasterAccessoryBaseAttr( )
        {
            m_nAttrGroupID = 0;
            m_nQuality = 0;
            m_nWeight = 0;
            m_strAttrDatas = "";
            m_strDesc = "";
        }
        public void Deserialize( BinaryReader br )
        {
            m_nAttrGroupID = br.ReadInt32( );
            m_nQuality = br.ReadInt32( );
            m_nWeight = br.ReadInt32( );
            m_strAttrDatas = GameData.DataUtil.ReadString( br );
            m_strDesc = GameData.DataUtil.ReadString( br );
        }
        public void Serialize( BinaryWriter bw )
        {
            bw.Write( m_nAttrGroupID );
            bw.Write( m_nQuality );
            bw.Write( m_nWeight );
            GameData.DataUtil.Write( bw, m_strAttrDatas );
            GameData.DataUtil.Write( bw, m_strDesc );
        }
    };
    public class CTblMasterAccessoryBaseAttr
    {
        #region 表格内容
        /// <summary>
        /// Maps each group id to its rows. A row whose id cell is empty or 0 is stored under the
        /// preceding row's id, so a list can hold several rows, with the id-bearing row first.
        /// </summary>
        public Dictionary<Int32, List< StrucCTblMasterAccessoryBaseAttr >> m_hTblMasterAccessoryBaseAttr = new Dictionary<Int32, List<StrucCTblMasterAccessoryBaseAttr >>( );
        /// <summary>
        /// Maps each header position to its column name, or to NODEFINE for a header absent from
        /// keyList; the save iterates it, so each output line has as many columns as the loaded
        /// header.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Per row object, the positions of its empty numeric cells. String columns are never
        /// recorded, because an empty string is written back as empty anyway.
        /// </summary>
        private Dictionary<StrucCTblMasterAccessoryBaseAttr, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryBaseAttr, List<int>>();//空注
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterAccessoryBaseAttr, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryBaseAttr, string[]>();
        #endregion
        #region 通用字段
        /// <summary>
        /// Save target, assigned only when LoadFromFile fetched the bytes itself; while it is
        /// empty, SaveToFile returns without writing.
        /// </summary>
        string filePath;

        #region 常用字段
        public List<string> keyList = new List<string>() { "AttrGroupID", "Quality", "Weight", "AttrDatas", "Desc" };
        public static string m_strFile = "gamedata/tbdata/table/masteraccessorybaseattr";
        /// <summary>
        /// All file lines. Entries [0] and [1] are copied back by the save, [1] is parsed as the
        /// header, and rows from [2] on are data.
        /// </summary>
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Static group key that _AddItem uses for continuation rows; all instances share it, and
        /// it is reset to 0 at the start of each load.
        /// </summary>
        static public int m_nLastKey = 0;
        byte[] textBytes = null;
        #endregion

        #endregion
        #region 构造析构
        public CTblMasterAccessoryBaseAttr()
        {
        }
        /// <summary>
        /// Starts an asynchronous fetch. When it completes, the bytes wait in textBytes so the next
        /// LoadFromFile parses them without fetching, and the callback gets the table name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var filepath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Fails when no bytes are available or a row is rejected. Malformed numbers only log, so
        /// true does not mean every cell parsed.
        /// </summary>
        public Boolean LoadFromFile( string path = "" ,string area="land")
        {
            m_hTblMasterAccessoryBaseAttr.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            // Resetting the static key means a continuation row can only follow a row from this
            // same load.
            m_nLastKey = 0;
            oVecLines = new List<string>();
            var filepath = m_strFile.Replace("$area$",area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Dropping the first 9 characters removes "gamedata/": path "root/" yields
                // "root/tbdata/table/masteraccessorybaseattr.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }

            if ( textBytes == null )
                return false;

            Stream ms = new MemoryStream( textBytes as byte[] );
             StreamReader oSr = new StreamReader( ms );

            // Every line is kept, blank ones too, so line positions match the file; blank lines
            // are logged here and skipped when parsing.
            string sLine = oSr.ReadLine();
            oVecLines.Add( sLine );
            while( sLine != null )
            {
                sLine = oSr.ReadLine();
                if( sLine != null )
                {
                    //trim null
                    if( string.IsNullOrEmpty( sLine.Trim() ) )
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                }
                if( sLine != null )
                    oVecLines.Add( sLine );
            }
            oSr.Close();
            // A header whose column count differs from keyList is only logged; the name mapping
            // below handles added, missing or moved columns.
            string[] sIndex = oVecLines[ 1 ].Split( '\t' );

            if ( sIndex.Length != keyList.Count ) 
            {
                LSLog.Log(LSLogTag.Tableload,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile ));
            }

            // Columns are matched by header text, so their order in the file can change. An
            // unrecognized header maps to NODEFINE, and its cells are kept on load and written
            // back on save.
            for( uint nVecIndex=0 ; nVecIndex < sIndex.Length; ++nVecIndex )
            {
                var key = sIndex[nVecIndex];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Tableload,string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sIndex[ nVecIndex ]));
                    key = "NODEFINE";
                }
                
                if (anIndex.ContainsKey((int)nVecIndex))
                {
                    anIndex[(int)nVecIndex] = key;
                }
                else
                {
                    anIndex.Add((int)nVecIndex, key);
                }
            }

            // Blank lines are skipped without creating a row; logged row numbers are nVecIndex +
            // 1.
            for( uint nVecIndex=2 ; nVecIndex < oVecLines.Count; ++nVecIndex )
            {
                if (string.IsNullOrEmpty(oVecLines[ (int)nVecIndex ].Trim()))
                    continue;
                string[] sValue   = oVecLines[ (int)nVecIndex ].Split( '\t' );
                var pt = new StrucCTblMasterAccessoryBaseAttr();

                for (int nDataIndex = 0; nDataIndex < sValue.Length; ++nDataIndex)
                {
                    var value = sValue[nDataIndex];
                    // Cells beyond the header width are dropped; a short row leaves its remaining
                    // fields at 0 or at an empty string.
                    if(nDataIndex > anIndex.Count-1)
                    {
                        continue;
                    }
                    switch( anIndex[nDataIndex] )
                    {
                        case "AttrGroupID":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nAttrGroupID ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nAttrGroupID" );
                                }
                            }
                            else
                            {
                                // An empty id makes the row continue the previous group. With
                                // lines "7\t1\t50\tA\tx" and "\t2\t30\tB\ty", group 7 gets both
                                // rows, and _AddItem gives the second row AttrGroupID 7.
                                pt.m_nAttrGroupID = 0;

                                List<int> l;
                                if (spaceList.TryGetValue(pt, out l))
                                {
                                    l.Add(nDataIndex);
                                }
                                else
                                {
                                    l = new List<int>();
                                    l.Add(nDataIndex);
                                    spaceList.Add(pt, l);
                                }
                            }
                            break;
                        // Bad numeric text is logged and leaves the field at 0, since TryParse
                        // outputs 0 when it fails.
                        case "Quality":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nQuality ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nQuality" );
                                }
                            }
                            else
                            {
                                pt.m_nQuality = 0;

                                List<int> l;
                                if (spaceList.TryGetValue(pt, out l))
                                {
                                    l.Add(nDataIndex);
                                }
                                else
                                {
                                    l = new List<int>();
                                    l.Add(nDataIndex);
                                    spaceList.Add(pt, l);
                                }
                            }
                            break;
                        case "Weight":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nWeight ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nWeight" );
                                }
                            }
                            else
                            {
                                pt.m_nWeight = 0;

                                List<int> l;
                                if (spaceList.TryGetValue(pt, out l))
                                {
                                    l.Add(nDataIndex);
                                }
                                else
                                {
                                    l = new List<int>();
                                    l.Add(nDataIndex);
                                    spaceList.Add(pt, l);
                                }
                            }
                            break;
                        case "AttrDatas":
                            // Strings are taken as they are, empty text included, and nothing is
                            // recorded in spaceList for them.
                            if(sIndex.Length > nDataIndex )
                                pt.m_strAttrDatas = value;
                            break;
                        case "Desc":
                            if(sIndex.Length > nDataIndex )
                                pt.m_strDesc = value;
                            break;
                        case "NODEFINE":
                            // The entire split row is stored, so every unknown column of this row
                            // can be written back from its own position.
                            cellList[pt] = sValue;
                            continue;
                    }
                }

                // A rejected row stops the load with false; rows accepted before it stay in the
                // table.
                if (!_AddItem(pt.m_nAttrGroupID,pt))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Tableload,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Needs a prior LoadFromFile for oVecLines and anIndex. Each stored row becomes one
        /// tab-separated, CRLF-ended line in header order, and groups follow one another in the
        /// dictionary's enumeration order.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            //构建新内容
            sb = new System.Text.StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var data in m_hTblMasterAccessoryBaseAttr)
            {
                for (int i = 0; i < data.Value.Count; i++)
                {
                    var item = data.Value[i];

                    List<int> col;
                    bool needSpace = spaceList.TryGetValue(item, out col);

                    for (int j = 0, count = anIndex.Count; j < count; j++)
                    {
                        // Recorded empty cells stay empty, apart from column 0 of a group's first
                        // row, so the example group 7 writes "7\t1\t50\tA\tx" and then
                        // "\t2\t30\tB\ty".
                        if((i!=0||j!=0)&&needSpace && col.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "AttrGroupID":
                                    // Later rows of a group leave the id empty, since the load
                                    // gives them the id of the row above.
                                    if(i==0)
                                        sb.Append( item.m_nAttrGroupID.ToString() );
                                    else
                                        sb.Append( "" );
                                    break;
                                case "Quality":
                                    sb.Append( item.m_nQuality.ToString() );
                                    break;
                                case "Weight":
                                    sb.Append( item.m_nWeight.ToString() );
                                    break;
                                case "AttrDatas":
                                    sb.Append( item.m_strAttrDatas.ToString() );
                                    break;
                                case "Desc":
                                    sb.Append( item.m_strDesc.ToString() );
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // An unknown column gets the original cell at the same
                                    // position; a row without stored cells gets nothing between
                                    // the tabs.
                                    if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }

                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            //写入文件
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file in UTF-16, after the existing file's attributes have been
            // reset to Normal.
            System.IO.StreamWriter sw = new System.IO.StreamWriter( filePath, false, System.Text.Encoding.Unicode );

            sw.Write((sb).ToString());
            sw.Close();
            sw.Dispose();
        }
        #endregion
        #region 查询

        /// <summary>
        /// Hands back the stored list, or null for an unknown id; adding to the result adds to the
        /// table.
        /// </summary>
        public List<StrucCTblMasterAccessoryBaseAttr> Get(Int32 nAttrGroupID)
        {
            if( m_hTblMasterAccessoryBaseAttr.ContainsKey( nAttrGroupID ) )
                return m_hTblMasterAccessoryBaseAttr[ nAttrGroupID ];
            return null;
        }
        #endregion
        #region 添加

        /// <summary>
        /// Id 0 appends the row to the m_nLastKey group and fails while that key is still 0. A
        /// nonzero id opens a new group, fails if the id is already present, and becomes
        /// m_nLastKey.
        /// </summary>
        public bool _AddItem(Int32 nAttrGroupID,StrucCTblMasterAccessoryBaseAttr poItem)
        {
            if(nAttrGroupID == 0)
            {
                nAttrGroupID = m_nLastKey;
                if( nAttrGroupID == 0 )
                {
                    LSLog.LogErrorFormat( string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nAttrGroupID = nAttrGroupID;
                Get( nAttrGroupID ).Add( poItem);
                return true;
            }

            if( Get( nAttrGroupID ) != null )
            {
                LSLog.LogErrorFormat( string.Format("Load File {0} failed, nAttrGroupID:{1} is repeated!",
                    m_strFile, nAttrGroupID ));
                return false;
            }

            List<StrucCTblMasterAccessoryBaseAttr> hList = new List<StrucCTblMasterAccessoryBaseAttr>();
            hList.Add( poItem );
            m_hTblMasterAccessoryBaseAttr.Add( nAttrGroupID, hList );
            m_nLastKey = nAttrGroupID;
            return true;
        }
        #endregion

    };
};
