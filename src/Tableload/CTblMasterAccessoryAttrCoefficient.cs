/*
 * Loads a tab-separated text table into rows grouped by an integer grade key, and can write the
 * loaded table back to its text file. PreLoadFileBundle may fill a byte buffer ahead of time.
 * LoadFromFile uses that buffer or fetches the text itself, maps header names to column positions,
 * parses each data row into a StrucCTblMasterAccessoryAttrCoefficient and hands it to _AddItem,
 * which groups rows under their grade. Empty cells and cells under unknown headers are recorded
 * per row object, so SaveToFile, which must run after a load, can reproduce them. The static
 * m_nLastKey carries the current group's key between _AddItem calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Tableload
{
    /// <summary>
    /// One parsed row. The class has no equality of its own, so spaceList and cellList compare rows
    /// by reference, and each row object keeps its own record of blank and unknown cells.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMasterAccessoryAttrCoefficient
    {
        public Int32	m_nGrade;
        public Int32	m_nLevel;
        public Int32	m_nIntensifyCoefficientForRefine;
        public StrucCTblMasterAccessoryAttrCoefficient( )
        {
            m_nGrade = 0;
            m_nLevel = 0;
            m_nIntensifyCoefficientForRefine = 0;
        }
        /// <summary>
        /// Reads the three fields in the same order Serialize writes them; changing the order in
        /// only one of the two methods would shift every value read back.
        /// </summary>
        public void Deserialize( BinaryReader br )
        {
            m_nGrade = br.ReadInt32( );
            m_nLevel = br.ReadInt32( );
            m_nIntensifyCoefficientForRefine = br.ReadInt32( );
        }
        public void Serialize( BinaryWriter bw )
        {
            bw.Write( m_nGrade );
            bw.Write( m_nLevel );
            bw.Write( m_nIntensifyCoefficientForRefine );
        }
    };
    public class CTblMasterAccessoryAttrCoefficient
    {
        #region 表格内容
        /// <summary>
        /// Maps each grade to its rows. A row with an empty or zero grade joins the list of the
        /// grade before it, so one key can hold several rows, and the first row in each list is the
        /// one whose grade cell was filled in.
        /// </summary>
        public Dictionary<Int32, List< StrucCTblMasterAccessoryAttrCoefficient >> m_hTblMasterAccessoryAttrCoefficient = new Dictionary<Int32, List<StrucCTblMasterAccessoryAttrCoefficient >>( );
        /// <summary>
        /// Maps each column position in the header row to the column's name, or to NODEFINE for a
        /// header not in keyList; SaveToFile walks it to lay out each line.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Per row object, the column positions whose numeric cells were empty in the file, so the
        /// save writes those cells empty instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblMasterAccessoryAttrCoefficient, List<int>> spaceList = new Dictionary<StrucCTblMasterAccessoryAttrCoefficient, List<int>>();//空注
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterAccessoryAttrCoefficient, string[]> cellList = new Dictionary<StrucCTblMasterAccessoryAttrCoefficient, string[]>();
        #endregion
        #region 通用字段
        /// <summary>
        /// Path the save writes to. It is set only when LoadFromFile fetched the text itself, so
        /// after a bundle preload it keeps whatever an earlier load left, and SaveToFile does
        /// nothing while it is empty.
        /// </summary>
        string filePath;

        #region 常用字段
        public List<string> keyList = new List<string>() { "Grade", "Level", "IntensifyCoefficientForRefine" };
        public static string m_strFile = "gamedata/tbdata/table/masteraccessoryattrcoefficient";
        /// <summary>
        /// Every line read from the file, blank ones included; index 0 is written back unchanged by
        /// the save, index 1 is the header row, and data starts at index 2.
        /// </summary>
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Key of the last group created by _AddItem; it is static, so every instance of this class
        /// shares it, and LoadFromFile in this class does not reset it.
        /// </summary>
        static public int m_nLastKey = 0;
        /// <summary>
        /// Raw file bytes, from PreLoadFileBundle or fetched by LoadFromFile; set back to null when
        /// a load ends, so the next load fetches again.
        /// </summary>
        byte[] textBytes = null;
        #endregion

        #endregion
        #region 构造析构
        public CTblMasterAccessoryAttrCoefficient()
        {
        }
        /// <summary>
        /// Fetches the file asynchronously and stores it in textBytes, so the next LoadFromFile
        /// skips its own fetch; the callback receives m_strFile, not the bytes, and the path
        /// argument is not used.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile holds no $area$ token, so the area argument leaves the path unchanged.
            var filepath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filepath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when no bytes can be had or _AddItem rejects a row; otherwise true, even
        /// if some cells failed to parse, since those only log.
        /// </summary>
        public Boolean LoadFromFile( string path = "" ,string area="land")
        {
            // Clearing all the maps first keeps a reload from mixing in rows or blank-cell records
            // from the previous file.
            m_hTblMasterAccessoryAttrCoefficient.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var filepath = m_strFile.Replace("$area$",area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Substring(9) drops the leading "gamedata/", so with path "root/" the save target
                // is "root/tbdata/table/masteraccessoryattrcoefficient.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }

            if ( textBytes == null )
                return false;

            Stream ms = new MemoryStream( textBytes as byte[] );
             StreamReader oSr = new StreamReader( ms );

            // The first line is stored before the loop. Later blank lines are logged with their
            // 1-based row number but still stored, and the parse loop below skips them.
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
            // Row 1 is the header. A column count that differs from keyList only logs, and loading
            // goes on.
            string[] sIndex = oVecLines[ 1 ].Split( '\t' );

            if ( sIndex.Length != keyList.Count ) 
            {
                LSLog.Log(LSLogTag.Tableload,string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile ));
            }

            // Columns are matched by header name, not by position, so a reordered file still
            // loads. An unknown header becomes NODEFINE, and its cells are kept and later written
            // back.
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

            // Data rows start at index 2; the row number logged below is nVecIndex + 1, the
            // 1-based line in the file.
            for( uint nVecIndex=2 ; nVecIndex < oVecLines.Count; ++nVecIndex )
            {
                if (string.IsNullOrEmpty(oVecLines[ (int)nVecIndex ].Trim()))
                    continue;
                string[] sValue   = oVecLines[ (int)nVecIndex ].Split( '\t' );
                var pt = new StrucCTblMasterAccessoryAttrCoefficient();

                // Cells past the last header are ignored; when a row has fewer cells than headers,
                // the missing fields keep their constructor value 0.
                for (int nDataIndex = 0; nDataIndex < sValue.Length; ++nDataIndex)
                {
                    var value = sValue[nDataIndex];
                    if(nDataIndex > anIndex.Count-1)
                    {
                        continue;
                    }
                    // Unparseable number text is logged and leaves the field at 0, because
                    // TryParse outputs 0 on failure; for Grade this turns the row into a
                    // continuation of the previous group.
                    switch( anIndex[nDataIndex] )
                    {
                        case "Grade":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nGrade ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nGrade" );
                                }
                            }
                            else
                            {
                                // An empty Grade cell makes this row a continuation, which
                                // _AddItem files under the previous grade. Example: lines
                                // "5\t1\t10" then "\t2\t20" give grade 5 the rows {5,1,10} and
                                // {5,2,20}, and spaceList records column 0 for the second row.
                                pt.m_nGrade = 0;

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
                        case "Level":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nLevel ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nLevel" );
                                }
                            }
                            else
                            {
                                pt.m_nLevel = 0;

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
                        case "IntensifyCoefficientForRefine":
                            if( value.Length > 0 ) 
                            {
                                if ( !int.TryParse( value , out pt.m_nIntensifyCoefficientForRefine ) )
                                {
                                    if(!string.IsNullOrEmpty(value))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nVecIndex + 1, "nIntensifyCoefficientForRefine" );
                                }
                            }
                            else
                            {
                                pt.m_nIntensifyCoefficientForRefine = 0;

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
                        case "NODEFINE":
                            // Keeps the whole split row, so the save can pick this column's cell
                            // by the same position; continue moves straight on to the next cell.
                            cellList[pt] = sValue;
                            continue;
                    }
                }

                // Rows are keyed by the parsed grade. A failure here ends the load with false, and
                // the rows added before it stay in the table.
                if (!_AddItem(pt.m_nGrade,pt))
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
        /// Must follow LoadFromFile, which fills oVecLines and anIndex. Each row in a group becomes
        /// one line, with columns in header order, separated by tabs and ended with CRLF.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            //构建新内容
            sb = new System.Text.StringBuilder();

            // The first two lines are copied verbatim; blank lines from the original file are not
            // written back.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var data in m_hTblMasterAccessoryAttrCoefficient)
            {
                for (int i = 0; i < data.Value.Count; i++)
                {
                    var item = data.Value[i];

                    List<int> col;
                    bool needSpace = spaceList.TryGetValue(item, out col);

                    for (int j = 0, count = anIndex.Count; j < count; j++)
                    {
                        // A cell recorded as empty is written empty, except column 0 of a group's
                        // first row. Example: grade 5 with rows {5,1,10} and {5,2,20} writes
                        // "5\t1\t10" then "\t2\t20", the same layout the load read.
                        if((i!=0||j!=0)&&needSpace && col.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "Grade":
                                    // Only the first row of a group shows the grade, since the
                                    // load gives later rows the grade of the row above.
                                    if(i==0)
                                        sb.Append( item.m_nGrade.ToString() );
                                    else
                                        sb.Append( "" );
                                    break;
                                case "Level":
                                    sb.Append( item.m_nLevel.ToString() );
                                    break;
                                case "IntensifyCoefficientForRefine":
                                    sb.Append( item.m_nIntensifyCoefficientForRefine.ToString() );
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the stored original cell at this position; a row with
                                    // no stored cells gets an empty cell.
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
            // The file's attributes were reset to Normal just before, so a read-only file can
            // still be overwritten; the whole file is replaced with UTF-16 text
            // (Encoding.Unicode).
            System.IO.StreamWriter sw = new System.IO.StreamWriter( filePath, false, System.Text.Encoding.Unicode );

            sw.Write((sb).ToString());
            sw.Close();
            sw.Dispose();
        }
        #endregion
        #region 查询

        /// <summary>
        /// Returns the grade's stored list itself, or null when the grade is absent; adding to the
        /// returned list changes the table.
        /// </summary>
        public List<StrucCTblMasterAccessoryAttrCoefficient> Get(Int32 nGrade)
        {
            if( m_hTblMasterAccessoryAttrCoefficient.ContainsKey( nGrade ) )
                return m_hTblMasterAccessoryAttrCoefficient[ nGrade ];
            return null;
        }
        #endregion
        #region 添加

        /// <summary>
        /// A nonzero key must be new, and a repeat fails. A zero key joins the group of m_nLastKey
        /// and fails when that key is 0 or not in this table, for example when the first data row
        /// has an empty grade. Only new groups update m_nLastKey.
        /// </summary>
        public bool _AddItem(Int32 nGrade,StrucCTblMasterAccessoryAttrCoefficient poItem)
        {
            if(nGrade == 0)
            {
                nGrade = m_nLastKey;
                if( nGrade == 0 || Get( nGrade ) == null )
                {
                    LSLog.LogErrorFormat( string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nGrade = nGrade;
                Get( nGrade ).Add( poItem);
                return true;
            }

            if( Get( nGrade ) != null )
            {
                LSLog.LogErrorFormat( string.Format("Load File {0} failed, nGrade:{1} is repeated!",
                    m_strFile, nGrade ));
                return false;
            }

            List<StrucCTblMasterAccessoryAttrCoefficient> hList = new List<StrucCTblMasterAccessoryAttrCoefficient>();
            hList.Add( poItem );
            m_hTblMasterAccessoryAttrCoefficient.Add( nGrade, hList );
            m_nLastKey = nGrade;
            return true;
        }
        #endregion

    };
};
