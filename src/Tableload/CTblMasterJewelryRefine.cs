/*
 * Loads a tab-separated table whose rows are grouped by Quality, keeps it in memory keyed by that
 * value, and can write it back to a text file. The bytes come either from PreLoadFileBundle's
 * async callback or from LoadTableTxt inside LoadFromFile. LoadFromFile maps the header to column
 * positions, turns each data row into an item, and hands it to _AddItem, which files rows with a
 * zero Quality under the last non-zero Quality seen. SaveToFile depends on the lines, column map
 * and blank-cell records left by the last LoadFromFile, so it must run after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    public class CTblMasterJewelryRefine
    {
        /// <summary>
        /// Set only when LoadFromFile reads through LoadTableTxt; bytes from PreLoadFileBundle
        /// leave it as it was, and while it is null or empty SaveToFile writes nothing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load, blank lines included; index 0 and the header at index 1 are
        /// written back unchanged by SaveToFile.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Contains no "$area$" token, so the Replace calls leave it unchanged; LoadFromFile drops
        /// its first nine characters, "gamedata/", to build filePath.
        /// </summary>
        public static string m_strFile  = "gamedata/tbdata/table/masterjewelryrefine";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it. It holds the Quality
        /// of the last keyed row, which blank-Quality rows inherit in _AddItem.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Maps each Quality to the rows of its group in read order: the keyed row first, then the
        /// zero-Quality rows that followed it.
        /// </summary>
        public Dictionary<int, List<StrucCTblMasterJewelryRefine>> m_hTblMasterJewelryRefine        = new Dictionary<int, List<StrucCTblMasterJewelryRefine>>();
        /// <summary>
        /// Column position to header name, or NODEFINE for headers not in keyList; it picks the
        /// field each cell feeds on load and the column order on save.
        /// </summary>
        private Dictionary<int, string> anIndex               = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the positions of integer cells that were empty in the file, so SaveToFile
        /// writes them empty again instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblMasterJewelryRefine, List<int>> spaceList = new Dictionary<StrucCTblMasterJewelryRefine, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterJewelryRefine, string[]> cellList = new Dictionary<StrucCTblMasterJewelryRefine, string[]>();

        /// <summary>
        /// These are the columns the code knows. Any header not in this list is mapped to NODEFINE,
        /// and its cells are kept on load and written back on save.
        /// </summary>
        public List<string> keyList = new List<string> {
            "Quality",
            "RefineLevel",
            "ConsumeCCY",
            "ConsumeJLStone",
            "ConsumeJewelry",
            "ConsumeItem",
        };

        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed; LoadFromFile uses them if PreLoadFileBundle set them, and
        /// nulls them when it ends, so the next load fetches again.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts an async bundle load and keeps the bytes when it completes; LoadFromFile should
        /// run only after the callback, or it falls back to LoadTableTxt.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string sFileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(sFileName, (bytes) => {
                textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds the table from scratch; returns false when no bytes are available or _AddItem
        /// rejects a row, and rows added before that row stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterJewelryRefine.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string sFileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                // With path "out/", for example, filePath becomes
                // "out/tbdata/table/masterjewelryrefine.txt".
                filePath = path + sFileName.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;


            Stream stream = new MemoryStream(textBytes);
            StreamReader read = new StreamReader(stream);
            string line = read.ReadLine();
            oVecLines.Add(line);
            // Blank lines are logged but still kept, so row numbers in later messages match the
            // file's line numbers. The data-row loop skips them.
            while(line !=  null){
                line = read.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null) oVecLines.Add(line);
            }
            read.Close();

            string[] sListKey = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on with the columns the header names.
            if (sListKey.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < sListKey.Length; i++)
            {
                string sKey = sListKey[i];
                if (keyList.Contains(sKey) == false)
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sListKey[i]));
                    sKey = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = sKey;
                }
                else
                {
                    anIndex.Add((int)i, sKey);
                }
            }


            for ( uint i = 2; i < oVecLines.Count; i++ )
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sListKeyValue = oVecLines[(int)i].Split('\t');

                StrucCTblMasterJewelryRefine sItem = new StrucCTblMasterJewelryRefine();
                int dy = 0; var dz = sListKeyValue.Length;
                while (dy < dz)
                {
                    string str = sListKeyValue[dy];
                    // Cells past the last header column have no anIndex entry and are dropped; a
                    // short row leaves its remaining fields untouched and unrecorded in spaceList.
                    if (dy > anIndex.Count - 1) { dy++; continue; }
                    switch (anIndex[dy])
                    {
                    case "Quality":
                        if ( str.Length > 0 )
                        {
                            // On a parse failure TryParse sets the field to 0; the error is logged
                            // and the row is kept, so a bad Quality is treated like a blank one
                            // and joins the previous group.
                            if ( int.TryParse( str, out sItem.m_nQuality ) == false) {
								if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat( "File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality" );
							}
                        }
                        else
                        {
                            // An empty cell becomes 0 and its column is noted for this item in
                            // spaceList; a Quality of 0 then makes _AddItem attach the row to the
                            // last keyed group.
                            sItem.m_nQuality = 0;
                            List<int> curList;
                            if (spaceList.TryGetValue(sItem, out curList))
                            {
                                curList.Add(dy);
                            }
                            else
                            {
                                curList = new List<int>();
                                curList.Add(dy);
                                spaceList.Add(sItem, curList);
                            }
                        }
                        break;

                    case "RefineLevel":
                        if ( str.Length > 0 )
                        {
                            if ( int.TryParse( str, out sItem.m_nRefineLevel ) == false) {
								if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat( "File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRefineLevel" );
							}
                        }
                        else
                        {
                            sItem.m_nRefineLevel = 0;
                            List<int> curList;
                            if (spaceList.TryGetValue(sItem, out curList))
                            {
                                curList.Add(dy);
                            }
                            else
                            {
                                curList = new List<int>();
                                curList.Add(dy);
                                spaceList.Add(sItem, curList);
                            }
                        }
                        break;

                    case "ConsumeCCY":
                        // String columns are stored verbatim, empty text included, so they need no
                        // blank tracking.
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strConsumeCCY              = str;
                        }
                        break;

                    case "ConsumeJLStone":
                        if ( str.Length > 0 )
                        {
                            if ( int.TryParse( str, out sItem.m_nConsumeJLStone ) == false) {
								if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat( "File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nConsumeJLStone" );
							}
                        }
                        else
                        {
                            sItem.m_nConsumeJLStone = 0;
                            List<int> curList;
                            if (spaceList.TryGetValue(sItem, out curList))
                            {
                                curList.Add(dy);
                            }
                            else
                            {
                                curList = new List<int>();
                                curList.Add(dy);
                                spaceList.Add(sItem, curList);
                            }
                        }
                        break;

                    case "ConsumeJewelry":
                        if ( str.Length > 0 )
                        {
                            if ( int.TryParse( str, out sItem.m_nConsumeJewelry ) == false) {
								if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat( "File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nConsumeJewelry" );
							}
                        }
                        else
                        {
                            sItem.m_nConsumeJewelry = 0;
                            List<int> curList;
                            if (spaceList.TryGetValue(sItem, out curList))
                            {
                                curList.Add(dy);
                            }
                            else
                            {
                                curList = new List<int>();
                                curList.Add(dy);
                                spaceList.Add(sItem, curList);
                            }
                        }
                        break;

                    case "ConsumeItem":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strConsumeItem             = str;
                        }
                        break;

                    case "NODEFINE":
                            // The whole row is stored, once per unknown column, so SaveToFile can
                            // take the cell for each NODEFINE position from it.
                            cellList[sItem] = sListKeyValue;
                            break;
                    }
                    dy++;
                }

                // The first row that _AddItem rejects ends the whole load.
                if (_AddItem( sItem.m_nQuality, sItem ) == false )
                {
                    textBytes = null;
                    return false;
                }
            }

            // The counts logged are the stored lines, blank ones included, and the known columns,
            // not the header's columns.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two kept lines, then each group in the dictionary's enumeration order with
        /// its rows in stored order, rebuilding every cell from the item fields. It does nothing
        /// when filePath is empty.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();

            sb.Append( oVecLines[0] );
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (KeyValuePair<int, List<StrucCTblMasterJewelryRefine>> item in m_hTblMasterJewelryRefine)
            {
                for (int vi = 0; vi < item.Value.Count; vi++)
                {
                    StrucCTblMasterJewelryRefine ele = item.Value[vi];

                    List<int> spaceList1;
                    bool bSpace = spaceList.TryGetValue(ele, out spaceList1);

                    for (int ai = 0, an = anIndex.Count; ai < an; ai++)
                    {
                        // A column recorded as blank is written empty, except the first column of
                        // a group's first row, which always gets its value. For example, a second
                        // row in group 3 whose ConsumeJLStone was blank writes an empty cell, not
                        // 0.
                        if ((vi > 0 || ai > 0) && bSpace && spaceList1.Contains(ai))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[ai])
                            {
                            case "Quality":
                                    // Only a group's first row carries the Quality; later rows get
                                    // an empty cell, which makes them rejoin the same group when
                                    // the file is loaded again.
                                    if (vi == 0)
                                        sb.Append(ele.m_nQuality.ToString());
                                    else
                                        sb.Append("");
                                    break;

                            case "RefineLevel":
                                    sb.Append(ele.m_nRefineLevel.ToString());
                                    break;

                            case "ConsumeCCY":
                                    sb.Append(ele.m_strConsumeCCY.ToString());
                                    break;

                            case "ConsumeJLStone":
                                    sb.Append(ele.m_nConsumeJLStone.ToString());
                                    break;

                            case "ConsumeJewelry":
                                    sb.Append(ele.m_nConsumeJewelry.ToString());
                                    break;

                            case "ConsumeItem":
                                    sb.Append(ele.m_strConsumeItem.ToString());
                                    break;

                            case "NODEFINE":
                                    string[] cells;
                                    // Takes the cell at the same position from the row kept on
                                    // load; if no row was kept the cell stays empty.
                                    if (cellList.TryGetValue(ele, out cells) && ai < cells.Length) sb.Append(cells[ai]);
                                    break;
                            }
                        }

                        // Tab between columns and CRLF after the last one, whatever line ending
                        // the source used.
                        if (ai < (anIndex.Count - 1))
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears the read-only flag so the file can be overwritten. This is skipped when the
            // file does not exist.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 (Encoding.Unicode).
            StreamWriter ew = new StreamWriter(filePath, false, Encoding.Unicode);
            ew.Write(sb);
            ew.Close();
            ew.Dispose();
        }
        /// <summary>
        /// Returns the stored list itself, so changes to it change the table; null when the Quality
        /// is absent.
        /// </summary>
        public List<StrucCTblMasterJewelryRefine> Get( int nQuality )
        {
            if ( m_hTblMasterJewelryRefine.ContainsKey( nQuality ) ) return m_hTblMasterJewelryRefine[nQuality];
            return  null;
        }
        /// <summary>
        /// Zero means inherit: the row joins m_nLastKey's group and takes that key as its Quality,
        /// or the load fails if no keyed row came first. Example: Quality cells 3, blank, blank, 5
        /// give key 3 with three rows and key 5 with one.
        /// </summary>
        public bool _AddItem( int nQuality, StrucCTblMasterJewelryRefine poItem )
        {
            if ( nQuality == 0 )
            {
                nQuality = m_nLastKey;
                if ( nQuality == 0 )
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nQuality = nQuality;
                // This assumes m_nLastKey is a key in this table, which holds because LoadFromFile
                // resets it along with the table.
                Get( nQuality ).Add( poItem );
                return true;
            }
            // A non-zero Quality may start only one group; seeing it again, even after other
            // groups, fails the load.
            if( Get( nQuality ) != null )
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality:{1} is repeated!", m_strFile, nQuality));
                return false;
            }

            List<StrucCTblMasterJewelryRefine> oList = new List<StrucCTblMasterJewelryRefine>();
            oList.Add( poItem );
            m_hTblMasterJewelryRefine.Add( nQuality, oList );
            // Rows with a zero Quality that come after this one join this group.
            m_nLastKey = nQuality;
            return true;
        }
    }

}
