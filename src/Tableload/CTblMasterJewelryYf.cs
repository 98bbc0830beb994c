/*
 * Defines one row type for a table keyed by ItemID and a loader that reads the table from
 * tab-separated text, holds one row per ID, and can write it back. Bytes come from
 * PreLoadFileBundle's async callback or from LoadTableTxt inside LoadFromFile. LoadFromFile maps
 * header names to column positions, fills a row object per data line and stores it through
 * _AddItem, which rejects repeated IDs. SaveToFile rebuilds the text from those rows with the
 * lines, column map and blank-cell records kept by the last load, so a load must come first. The
 * row type also has a binary form through Serialize and Deserialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One table row; as a class with no equality of its own, each instance is a separate key in
    /// spaceList and cellList, so blank cells and unknown-column cells are tracked per row.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMasterJewelryYf
    {
        public int m_nItemID;
        public string m_strName;
        public string m_strJewelryYF1;
        public string m_strJewelryYF2;
        public string m_strJewelryYF3;
        public string m_strJewelryYF4;
        public string m_strJewelryYF5;

        /// <summary>
        /// Strings start empty, not null, so a short row whose string cells were never read still
        /// saves without failing on ToString.
        /// </summary>
        public StrucCTblMasterJewelryYf()
        {
			m_nItemID = 0;
			m_strName         = "";
			m_strJewelryYF1   = "";
			m_strJewelryYF2   = "";
			m_strJewelryYF3   = "";
			m_strJewelryYF4   = "";
			m_strJewelryYF5   = "";
        }

		/// <summary>
		/// Reads fields in exactly the order Serialize writes them: the ID as a four-byte
		/// little-endian integer, and each string through DataUtil; the two methods must change
		/// together.
		/// </summary>
		public void Deserialize( BinaryReader br )
		{
            m_nItemID                                                 = br.ReadInt32();
            m_strName                                                 = DataUtil.ReadString( br );
            m_strJewelryYF1                                           = DataUtil.ReadString( br );
            m_strJewelryYF2                                           = DataUtil.ReadString( br );
            m_strJewelryYF3                                           = DataUtil.ReadString( br );
            m_strJewelryYF4                                           = DataUtil.ReadString( br );
            m_strJewelryYF5                                           = DataUtil.ReadString( br );
		}

		/// <summary>
		/// Any field added, removed or moved here must be mirrored in Deserialize, or data written
		/// earlier will no longer read back.
		/// </summary>
		public void Serialize( BinaryWriter bw )
		{
            bw.Write( m_nItemID                                       );
            DataUtil.Write( bw, m_strName                             );
            DataUtil.Write( bw, m_strJewelryYF1                       );
            DataUtil.Write( bw, m_strJewelryYF2                       );
            DataUtil.Write( bw, m_strJewelryYF3                       );
            DataUtil.Write( bw, m_strJewelryYF4                       );
            DataUtil.Write( bw, m_strJewelryYF5                       );
		}
    }

    public class CTblMasterJewelryYf
    {
        /// <summary>
        /// Set only when LoadFromFile reads through LoadTableTxt; while it is null or empty
        /// SaveToFile does nothing.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;

        public static string m_strFile  = "gamedata/tbdata/table/masterjewelryyf";

        /// <summary>
        /// One row per ItemID; unlike the grouped tables there is no inheriting of keys.
        /// </summary>
        public Dictionary<int, StrucCTblMasterJewelryYf> m_hTblMasterJewelryYf        = new Dictionary<int, StrucCTblMasterJewelryYf>();
        private Dictionary<int, string> anIndex               = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the positions of integer cells that were empty in the file, so SaveToFile
        /// writes them empty instead of 0.
        /// </summary>
        private Dictionary<StrucCTblMasterJewelryYf, List<int>> spaceList = new Dictionary<StrucCTblMasterJewelryYf, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterJewelryYf, string[]> cellList = new Dictionary<StrucCTblMasterJewelryYf, string[]>();

        public List<string> keyList = new List<string> {
            "ItemID",
            "Name",
            "JewelryYF1",
            "JewelryYF2",
            "JewelryYF3",
            "JewelryYF4",
            "JewelryYF5",
        };

        public StringBuilder sb;
        private byte[] textBytes;
        /// <summary>
        /// Stores the bundle bytes when the async load finishes; LoadFromFile should run after the
        /// callback, or it falls back to LoadTableTxt.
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
        /// Rebuilds the table from scratch; returns false when no bytes are available or an ID
        /// repeats, leaving the rows added before that point in place.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterJewelryYf.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();

            string sFileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, sFileName);
                // With path "out/", for example, filePath becomes
                // "out/tbdata/table/masterjewelryyf.txt".
                filePath = path + sFileName.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;


            Stream stream = new MemoryStream(textBytes);
            StreamReader read = new StreamReader(stream);
            string line = read.ReadLine();
            oVecLines.Add(line);
            while(line !=  null){
                line = read.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null) oVecLines.Add(line);
            }
            read.Close();

            string[] sListKey = oVecLines[1].Split('\t');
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


            // Blank lines are skipped but still counted, so i + 1 in the messages is the file's
            // line number.
            for ( uint i = 2; i < oVecLines.Count; i++ )
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] sListKeyValue = oVecLines[(int)i].Split('\t');

                StrucCTblMasterJewelryYf sItem = new StrucCTblMasterJewelryYf();
                int dy = 0; var dz = sListKeyValue.Length;
                while (dy < dz)
                {
                    string str = sListKeyValue[dy];
                    // Cells beyond the header's columns are dropped.
                    if (dy > anIndex.Count - 1) { dy++; continue; }
                    switch (anIndex[dy])
                    {
                    case "ItemID":
                        if ( str.Length > 0 )
                        {
                            // A failed parse leaves ItemID at 0 and is logged; the row is still
                            // stored, under key 0.
                            if ( int.TryParse( str, out sItem.m_nItemID ) == false) {
								if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat( "File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID" );
							}
                        }
                        else
                        {
                            // A blank ItemID becomes 0 and the column is recorded, so the row is
                            // stored under key 0; a second row with a blank or zero ID is then
                            // rejected as a repeat and ends the load.
                            sItem.m_nItemID = 0;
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

                    case "Name":
                        // String columns are stored verbatim, empty text included.
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strName                          = str;
                        }
                        break;

                    case "JewelryYF1":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strJewelryYF1                    = str;
                        }
                        break;

                    case "JewelryYF2":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strJewelryYF2                    = str;
                        }
                        break;

                    case "JewelryYF3":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strJewelryYF3                    = str;
                        }
                        break;

                    case "JewelryYF4":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strJewelryYF4                    = str;
                        }
                        break;

                    case "JewelryYF5":
                        if ( sListKey.Length > dy )
                        {
                            sItem.m_strJewelryYF5                    = str;
                        }
                        break;

                    case "NODEFINE":
                            // The whole row is kept so SaveToFile can write the cell for each
                            // NODEFINE position.
                            cellList[sItem] = sListKeyValue;
                            break;
                    }
                    dy++;
                }

                // The first repeated ItemID ends the whole load.
                if (_AddItem( sItem.m_nItemID, sItem ) == false )
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Cleared so a later load does not reparse the same bytes.
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;

            sb = new StringBuilder();

            sb.Append( oVecLines[0] );
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (KeyValuePair<int, StrucCTblMasterJewelryYf> item in m_hTblMasterJewelryYf)
            {
                StrucCTblMasterJewelryYf ele = item.Value;

                List<int> spaceList1;
                bool bSpace = spaceList.TryGetValue(ele, out spaceList1);

                for (int ai = 0, an = anIndex.Count; ai < an; ai++)
                {
                    // Any column recorded as blank is written empty, ItemID included, so a row
                    // stored under key 0 from a blank cell saves with an empty first cell again.
                    if (bSpace && spaceList1.Contains(ai))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[ai])
                        {
                        case "ItemID":
                                sb.Append(ele.m_nItemID.ToString());
                                break;

                        case "Name":
                                sb.Append(ele.m_strName.ToString());
                                break;

                        case "JewelryYF1":
                                sb.Append(ele.m_strJewelryYF1.ToString());
                                break;

                        case "JewelryYF2":
                                sb.Append(ele.m_strJewelryYF2.ToString());
                                break;

                        case "JewelryYF3":
                                sb.Append(ele.m_strJewelryYF3.ToString());
                                break;

                        case "JewelryYF4":
                                sb.Append(ele.m_strJewelryYF4.ToString());
                                break;

                        case "JewelryYF5":
                                sb.Append(ele.m_strJewelryYF5.ToString());
                                break;

                        case "NODEFINE":
                                string[] cells;
                                // Uses the cell at the same position from the row kept on load; if
                                // no row was kept the cell is left empty.
                                if (cellList.TryGetValue(ele, out cells) && ai < cells.Length) sb.Append(cells[ai]);
                                break;
                        }
                    }

                    if (ai < (anIndex.Count - 1))
                        sb.Append("\t");
                    else
                    {
                        // Columns are joined by tabs and every row ends with CRLF.
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only attribute is cleared before the file is overwritten, if filePath
            // exists.
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file as UTF-16 (Encoding.Unicode).
            StreamWriter ew = new StreamWriter(filePath, false, Encoding.Unicode);
            ew.Write(sb);
            ew.Close();
            ew.Dispose();
        }
        /// <summary>
        /// Returns the stored object itself, so changes to it change the table; null when the ID is
        /// absent.
        /// </summary>
        public StrucCTblMasterJewelryYf Get( int nItemID )
        {
            if ( m_hTblMasterJewelryYf.ContainsKey( nItemID ) ) return m_hTblMasterJewelryYf[nItemID];
            return  null;
        }
        /// <summary>
        /// Zero is an ordinary key here; any ID already present fails. The message casts to uint,
        /// so an ID of -1 is logged as 4294967295.
        /// </summary>
        public bool _AddItem( int nItemID, StrucCTblMasterJewelryYf poItem )
        {
            if( Get( nItemID ) != null )
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID {1} repeat", m_strFile, (uint)nItemID));
                return false;
            }
            m_hTblMasterJewelryYf.Add( nItemID, poItem );
            return true;
        }
    }

}
