/*
 * Loads two tab-separated text tables into dictionaries of records keyed by an integer id, and can
 * write the loaded rows back to a text file. Each table class gets its bytes in one of two ways:
 * from PreLoadFileBundle's asynchronous callback, or from LoadTableTxt inside LoadFromFile.
 * LoadFromFile keeps every line and reads the second line as the header. It maps each column index
 * to a known field name or to NODEFINE, parses each later line into a new record and passes it to
 * _AddItem. While parsing, each record's empty numeric cells are noted in spaceList, and the cells
 * of rows with unknown columns are kept in cellList, so SaveToFile, which must run after a load,
 * can rebuild the same layout. The pool table groups rows whose id cell is empty under the last id
 * seen, and two record classes carry matching binary Serialize and Deserialize pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

#region 声明文件

namespace Tableload
{
    //沈铜
    #region 声明类 CTblShenTong

    public class CTblShenTong
    {
        //int _AddItem
        public bool _AddItem(int nItemID, StrucCTblShenTong poItem )
        {
            // The duplicate test goes through Get, which yields null only for an id not yet
            // stored. A repeated id is logged and rejected, and LoadFromFile then stops the whole
            // load. A row whose ItemID cell was empty arrives here as 0, so a second such row
            // counts as a repeat. The cast to uint only changes how the id is logged: -1 is shown
            // as 4294967295.
            if (Get(nItemID) != null)
            {
                LSLog.LogErrorFormat( $"Load File {m_strFile} failed, nItemID {(uint)nItemID} repeat");
                return false;
            }
            // Add is reached only after the check above, so a duplicate key never gets this far.
            m_hTblShenTong.Add(nItemID, poItem);
            return true;
        }

		/// <summary>
		/// Holds the loaded records by ItemID. LoadFromFile clears it first, and SaveToFile writes
		/// one line per entry in the dictionary's enumeration order.
		/// </summary>
		public Dictionary<int, StrucCTblShenTong> m_hTblShenTong = new Dictionary<int, StrucCTblShenTong>();

        #region 内部实现

		/// <summary>
		/// Maps each column index of the header line to its field name, or to NODEFINE for an
		/// unknown header. It is rebuilt on every load, and its count sets both how many cells of a
		/// row are parsed and how many cells each saved row gets. spaceList holds, per record, the
		/// indexes of numeric cells that were empty, so the save leaves them empty instead of
		/// writing 0.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();

        //相同字段只占用1个位置
        Dictionary<StrucCTblShenTong, List<int>> spaceList = new Dictionary<StrucCTblShenTong, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblShenTong, string[]> cellList = new Dictionary<StrucCTblShenTong, string[]>();

        /// <summary>
        /// Relative path of the table. LoadFromFile drops its first nine characters, "gamedata/",
        /// to build filePath, and the same value names the file in every log message and in the
        /// PreLoadFileBundle callback.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/shentong";

		/// <summary>
		/// Headers are matched against this list by name, so column order in the file is free. A
		/// header count that differs from this list only triggers a log message.
		/// </summary>
		public List<string> keyList = new List<string>()
		{
			"ItemID", 
			"Name", 
			"Desc", 
			"Type", 
			"MaxLevel", 
			"BaseAttr", 
			"AddAttr", 
			"Best", 
			"BestIcon", 
			"FragID", 
			"ResetItem", 
			"MainAttrPool", 
			"SecAttrCnt", 
			"SecAttrPool", 
			"SuitId", 
		};

        /// <summary>
        /// Target of SaveToFile. It is set only when LoadFromFile reads the bytes itself through
        /// LoadTableTxt, so after a load from preloaded bytes it keeps whatever an earlier load
        /// set, or stays null and the save does nothing.
        /// </summary>
        string filePath;

        /// <summary>
        /// Every line of the last loaded text, blank ones included; SaveToFile copies its first two
        /// lines back as they were read.
        /// </summary>
        List<string> oVecLines;

        /// <summary>
        /// Text built by the last SaveToFile; it is replaced on each save.
        /// </summary>
        public StringBuilder sb;

        //Bundle 文本
        byte[] textBytes;

        //预加载
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            // m_strFile holds no $area$ token, so the replace leaves it as is and area has no
            // effect; the path argument is not used by this method. The bytes are stored for the
            // next LoadFromFile, which then skips LoadTableTxt.
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        //bool LoadFromFile
        public bool LoadFromFile(string path = "", string area = "land")
        {
			// All state is reset before reading, so after a failed load the table is either empty
			// or holds only the rows added before the failing one, never rows from an earlier
			// load.
			m_hTblShenTong.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$", area);

            // Bytes from PreLoadFileBundle take priority; only without them is the file read here
            // and filePath set. Example: path "Assets/" gives "Assets/tbdata/table/shentong.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
            // Both a missing preload and an empty result from LoadTableTxt end here with false and
            // an empty table.
            if (textBytes == null)
                return false;

            Stream fileStream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(fileStream);

            // The first line is stored even when it is null, which happens for empty text. Each
            // later line is stored only while ReadLine returns text, so oVecLines[k] is line k+1
            // of the file.
            string lineStr = sr.ReadLine();
            oVecLines.Add(lineStr);
            while (lineStr != null)
            {
                // Before a line is added, oVecLines.Count + 1 is the number it will have in the
                // file: with the two header lines stored, a blank third line is reported as row 3.
                lineStr = sr.ReadLine();
                // A blank line is reported and kept, but skipped as a row.
                if( lineStr != null && string.IsNullOrEmpty(lineStr.Trim()) )
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (lineStr != null)
                    oVecLines.Add(lineStr);
            }
            sr.Close();

            // The second line of the file is the tab-separated header, so the text must hold at
            // least two lines. The first line is kept only so SaveToFile can write it back.
            string[] headers = oVecLines[1].Split('\t');

            //表头重建, 表头不一致报错
            if (headers.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.ClientConfig, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //建立字段索引
            for (uint j = 0; j < headers.Length; j++)
            {
                string s = headers[j];
                // A header not in keyList is mapped to "NODEFINE". Its cells are kept on load
                // and written back on save.
                if ( !keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.ClientConfig, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, headers[j]));
                    s = "NODEFINE";
                }
                // A header name that appears twice maps both columns to the same field, and the
                // later column's cell wins for each row.
                if (anIndex.ContainsKey((int)j))
                {
                    anIndex[(int)j] = s;
                }
                else
                {
                    anIndex.Add((int)j, s);
                }
            }

            //内容开始
            for (uint i = 2; i < oVecLines.Count; ++i)
            {

                // Data starts at the third line, and rows that are blank after trimming are
                // skipped. In the messages below, i + 1 is the 1-based file line of the row.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on every tab, so empty cells in the middle keep their positions
                // and line up with anIndex.
                string[] parts = oVecLines[(int)i].Split('\t');
				// A fresh record is made for each row. Any column the row lacks keeps the record's
				// constructor values and is not noted in spaceList, so the save writes those
				// values out.
				StrucCTblShenTong poItem = new StrucCTblShenTong();

                //取得框架头
                for (int j = 0; j < parts.Length; ++j)
                {                   
                    var str = parts[j];
                    // Cells past the last header column have no name in anIndex and are ignored,
                    // and the save writes only anIndex.Count cells per row.
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "ItemID":
                            // An empty ItemID cell becomes 0 and its column index is noted in
                            // spaceList. Text that does not parse is logged and int.TryParse sets
                            // the field to 0; that column is not noted, so the save writes it as
                            // "0".
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nItemID))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                }
                            }
                            else
                            {
                                poItem.m_nItemID = 0;
                                List<int> spaceHeaders;
                                // The list is created by the record's first empty numeric cell and
                                // extended by later ones. Example: a row with empty ItemID and
                                // Type cells in columns 0 and 3 ends with the list [0, 3].
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "Name":
                            // String cells are stored as read, empty ones included, so they need
                            // no spaceList entry: an empty string is written back as an empty
                            // cell.
                            if (headers.Length > j)
                            {
                                poItem.m_strName = str;
                            }
                            break;
                        case "Desc":
                            if (headers.Length > j)
                            {
                                poItem.m_strDesc = str;
                            }
                            break;
                        // Type, MaxLevel, Best, FragID, SecAttrCnt and SuitId follow the ItemID
                        // rule. An empty cell gives 0 plus a spaceList mark; unparsable text gives
                        // a logged error and 0.
                        case "Type":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nType))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                }
                            }
                            else
                            {
                                poItem.m_nType = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "MaxLevel":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nMaxLevel))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nMaxLevel");
                                }
                            }
                            else
                            {
                                poItem.m_nMaxLevel = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "BaseAttr":
                            if (headers.Length > j)
                            {
                                poItem.m_strBaseAttr = str;
                            }
                            break;
                        case "AddAttr":
                            if (headers.Length > j)
                            {
                                poItem.m_strAddAttr = str;
                            }
                            break;
                        case "Best":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nBest))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBest");
                                }
                            }
                            else
                            {
                                poItem.m_nBest = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "BestIcon":
                            if (headers.Length > j)
                            {
                                poItem.m_strBestIcon = str;
                            }
                            break;
                        case "FragID":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nFragID))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFragID");
                                }
                            }
                            else
                            {
                                poItem.m_nFragID = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "ResetItem":
                            if (headers.Length > j)
                            {
                                poItem.m_strResetItem = str;
                            }
                            break;
                        case "MainAttrPool":
                            if (headers.Length > j)
                            {
                                poItem.m_strMainAttrPool = str;
                            }
                            break;
                        case "SecAttrCnt":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nSecAttrCnt))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSecAttrCnt");
                                }
                            }
                            else
                            {
                                poItem.m_nSecAttrCnt = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "SecAttrPool":
                            if (headers.Length > j)
                            {
                                poItem.m_strSecAttrPool = str;
                            }
                            break;
                        case "SuitId":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nSuitId))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSuitId");
                                }
                            }
                            else
                            {
                                poItem.m_nSuitId = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        // Unknown columns keep the whole split row. The save later picks cells[i]
                        // for each NODEFINE column i, so several unknown columns share one stored
                        // array and each gets back its own cell.
                        case "NODEFINE":
                            cellList[poItem] = parts;
                            break;
                        default:
                            break;
                    }
                }

                // Rows are added in file order. The first repeated ItemID aborts the load with
                // false, and the rows before it stay in m_hTblShenTong.
                if (!this._AddItem( poItem.m_nItemID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The counts logged are the lines read, including blank lines and the two header
            // lines, and the number of known fields rather than the header width.
            LSLog.Log(LSLogTag.ClientConfig, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
            // Bytes are released, as after a failure, so the next call reads the file again.
            textBytes = null;

            return true;
        }

        /// <summary>
        /// Rebuilds the text from the current records, so records changed in m_hTblShenTong after a
        /// load are saved with their new values. It relies on oVecLines, anIndex, spaceList and
        /// cellList from the last LoadFromFile.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            // The two header lines go back unchanged through AppendLine, which ends them with
            // Environment.NewLine, while each data row below ends with a carriage return and line
            // feed.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var it in m_hTblShenTong)
            {
                var record = it.Value;
                List<int> spaceHeaders;
                // A record with no spaceList entry had no empty numeric cell, so every column is
                // written from its fields.
                var validResult = spaceList.TryGetValue(record, out spaceHeaders);
                for(int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // A marked column is written empty, so an empty numeric cell survives a load
                    // and save instead of turning into 0.
                    if( validResult && spaceHeaders.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ItemID":
                                sb.Append(record.m_nItemID.ToString());
                                break;
                            case "Name":
                                // String fields must be non-null here, since calling ToString on a
                                // null field throws; the load itself always stores the split cell
                                // text.
                                sb.Append(record.m_strName.ToString());
                                break;
                            case "Desc":
                                sb.Append(record.m_strDesc.ToString());
                                break;
                            case "Type":
                                sb.Append(record.m_nType.ToString());
                                break;
                            case "MaxLevel":
                                sb.Append(record.m_nMaxLevel.ToString());
                                break;
                            case "BaseAttr":
                                sb.Append(record.m_strBaseAttr.ToString());
                                break;
                            case "AddAttr":
                                sb.Append(record.m_strAddAttr.ToString());
                                break;
                            case "Best":
                                sb.Append(record.m_nBest.ToString());
                                break;
                            case "BestIcon":
                                sb.Append(record.m_strBestIcon.ToString());
                                break;
                            case "FragID":
                                sb.Append(record.m_nFragID.ToString());
                                break;
                            case "ResetItem":
                                sb.Append(record.m_strResetItem.ToString());
                                break;
                            case "MainAttrPool":
                                sb.Append(record.m_strMainAttrPool.ToString());
                                break;
                            case "SecAttrCnt":
                                sb.Append(record.m_nSecAttrCnt.ToString());
                                break;
                            case "SecAttrPool":
                                sb.Append(record.m_strSecAttrPool.ToString());
                                break;
                            case "SuitId":
                                sb.Append(record.m_nSuitId.ToString());
                                break;
                            // For an unknown column, the stored row's cell at the same index is
                            // written. A record without stored cells, or whose row was shorter,
                            // gets an empty cell.
                            case "NODEFINE":
                                {
                                    string[] cells;
                                    if (cellList.TryGetValue(record, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                                }

                        }
                    }
                    // A tab goes between cells and a carriage return and line feed after the last,
                    // so each row has exactly anIndex.Count cells whatever the width of its source
                    // line.
                    if (i < anIndex.Count - 1)
                        sb.Append('\t');
                    else
                    {
                        sb.Append("\r\n");
                    }

                }

            }

            // The read-only attribute, if set, is cleared so the StreamWriter can overwrite the
            // file. The whole file is replaced with UTF-16 little-endian text that starts with a
            // byte order mark.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var swExcel = new StreamWriter(filePath, false, Encoding.Unicode);
            swExcel.Write(sb);
            swExcel.Close();
            swExcel.Dispose();

        }

        /// <summary>
        /// Returns the record for nItemID, or null when it is absent; _AddItem relies on that null
        /// to detect new ids.
        /// </summary>
        public StrucCTblShenTong Get(int nItemID)
        {
            if (m_hTblShenTong.ContainsKey(nItemID))
                return m_hTblShenTong[nItemID];
            return null;
        }


		#endregion



    }

    #endregion

    //沈铜池子
    #region 声明类 CTblShenTongPool

    public class CTblShenTongPool
    {
        //int _AddItem
        public bool _AddItem(int nPoolId, StrucCTblShenTongPool poItem )
        {
            // An id of 0 marks a continuation row; an empty, zero or unparsable PoolId cell all
            // give 0. The record joins the pool of the last non-zero id and takes that id.
            // Example: PoolId cells 5, empty, empty, 7 give pool 5 with three records and pool 7
            // with one. A continuation row before any keyed row fails the load.
            if (nPoolId == 0)
            {
                nPoolId = m_nLastKey;
                if (nPoolId == 0)
                {
                    LSLog.LogErrorFormat($"Load File {m_strFile} failed, key of first row is null");
                    return false;
                }
                poItem.m_nPoolId = nPoolId;
                // m_nLastKey is set only right after its list is added below, so within one load
                // Get finds that list.
                this.Get(nPoolId).Add(poItem);
                return true;
            }
            else
            {
                // A non-zero id seen before is rejected even if it appears far from its first row.
                // A pool's records must therefore sit in one run of rows that starts with the
                // keyed row.
                if (Get(nPoolId) != null)
                {
                    LSLog.LogErrorFormat($"Load File {m_strFile} failed, nPoolId:{nPoolId} is repeated!");
                    return false;
                }
                List<StrucCTblShenTongPool> v = new List<StrucCTblShenTongPool>();
                v.Add(poItem);
                m_hTblShenTongPool.Add(nPoolId, v);
                // Remembered so that the following rows with an empty id join this pool.
                m_nLastKey = nPoolId;
                return true;
            }
        }

		/// <summary>
		/// Each id maps to its records in file order. The first entry is the keyed row and the rest
		/// are continuation rows, an order SaveToFile depends on.
		/// </summary>
		public Dictionary<int, List<StrucCTblShenTongPool>> m_hTblShenTongPool = new Dictionary<int, List<StrucCTblShenTongPool>>();

        #region 内部实现

		/// <summary>
		/// Maps each column index to a field name, or to NODEFINE, for this table's header; it is
		/// rebuilt on each load.
		/// </summary>
		Dictionary<int, string> anIndex = new Dictionary<int, string>();

        //相同字段只占用1个位置
        Dictionary<StrucCTblShenTongPool, List<int>> spaceList = new Dictionary<StrucCTblShenTongPool, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblShenTongPool, string[]> cellList = new Dictionary<StrucCTblShenTongPool, string[]>();

        //上一个key
        public static int m_nLastKey = 0;

        /// <summary>
        /// Follows the same path rules as CTblShenTong: the first nine characters are dropped to
        /// build filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/shentongpool";

		/// <summary>
		/// The PoolId column groups rows into pools; the other names are matched to record fields
		/// by the parse switch.
		/// </summary>
		public List<string> keyList = new List<string>()
		{
			"PoolId", 
			"PoolDes", 
			"Attr", 
			"Name", 
			"Weight", 
			"Quality", 
			"Value", 
		};

        /// <summary>
        /// Set only when LoadFromFile reads the bytes through LoadTableTxt; SaveToFile does nothing
        /// while it is empty.
        /// </summary>
        string filePath;

        /// <summary>
        /// All lines of the last loaded text; the save copies the first two back.
        /// </summary>
        List<string> oVecLines;

        public StringBuilder sb;

        //Bundle 文本
        byte[] textBytes;

        //预加载
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            // As in CTblShenTong, the replace finds no $area$ token and path is unused; the bytes
            // wait for the next LoadFromFile.
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        //bool LoadFromFile
        public bool LoadFromFile(string path = "", string area = "land")
        {
			// The pools, anIndex and blank marks are cleared here, and m_nLastKey is reset.
			m_hTblShenTongPool.Clear();
			anIndex.Clear();
			// m_nLastKey is static, so all instances share it. Resetting it makes an empty PoolId
			// on the first data row fail, rather than join a pool left over from an earlier load.
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$", area);

            // Preloaded bytes are used when present; otherwise the file is read here and filePath
            // is built. For example, path "Assets/" gives "Assets/tbdata/table/shentongpool.txt".
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;

            Stream fileStream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(fileStream);

            // Lines are collected as in CTblShenTong: the first is stored even if null, and blank
            // later lines are logged with their 1-based number and kept.
            string lineStr = sr.ReadLine();
            oVecLines.Add(lineStr);
            while (lineStr != null)
            {
                lineStr = sr.ReadLine();
                if( lineStr != null && string.IsNullOrEmpty(lineStr.Trim()) )
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (lineStr != null)
                    oVecLines.Add(lineStr);
            }
            sr.Close();

            // The second line is the header, so the text needs at least two lines.
            string[] headers = oVecLines[1].Split('\t');

            //表头重建, 表头不一致报错
            if (headers.Length != this.keyList.Count)
            {
                LSLog.Log(LSLogTag.ClientConfig, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            //建立字段索引
            for (uint j = 0; j < headers.Length; j++)
            {
                string s = headers[j];
                // Unknown headers become NODEFINE so their cells are kept per row and written back
                // on save.
                if ( !keyList.Contains(s))
                {
                    LSLog.Log(LSLogTag.ClientConfig, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, headers[j]));
                    s = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)j))
                {
                    anIndex[(int)j] = s;
                }
                else
                {
                    anIndex.Add((int)j, s);
                }
            }

            //内容开始
            for (uint i = 2; i < oVecLines.Count; ++i)
            {

                // Rows start at the third line. Blank rows are skipped and do not count as
                // continuation rows.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] parts = oVecLines[(int)i].Split('\t');
				StrucCTblShenTongPool poItem = new StrucCTblShenTongPool();

                //取得框架头
                for (int j = 0; j < parts.Length; ++j)
                {                   
                    var str = parts[j];
                    if (j > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "PoolId":
                            // An empty PoolId cell becomes 0, which _AddItem reads as a
                            // continuation of the previous pool, and its index is noted in
                            // spaceList. Unparsable text is logged and also yields 0, so such a
                            // row joins the previous pool as well.
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nPoolId))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPoolId");
                                }
                            }
                            else
                            {
                                poItem.m_nPoolId = 0;
                                List<int> spaceHeaders;
                                // The record's spaceList list is made by its first empty numeric
                                // cell and extended by later ones. Example: empty PoolId and
                                // Weight cells in columns 0 and 4 give [0, 4].
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "PoolDes":
                            // String cells are kept as read, so an empty one is saved back empty
                            // without a spaceList mark.
                            if (headers.Length > j)
                            {
                                poItem.m_strPoolDes = str;
                            }
                            break;
                        // Attr, Weight, Quality and Value follow the PoolId rule for empty and
                        // unparsable cells but play no part in grouping.
                        case "Attr":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nAttr))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nAttr");
                                }
                            }
                            else
                            {
                                poItem.m_nAttr = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "Name":
                            if (headers.Length > j)
                            {
                                poItem.m_strName = str;
                            }
                            break;
                        case "Weight":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nWeight))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nWeight");
                                }
                            }
                            else
                            {
                                poItem.m_nWeight = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "Quality":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nQuality))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nQuality");
                                }
                            }
                            else
                            {
                                poItem.m_nQuality = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "Value":
                            if (str.Length > 0)
                            {
			                    if ( !int.TryParse(str, out poItem.m_nValue))
                                {
                                    if(!string.IsNullOrEmpty( str ))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nValue");
                                }
                            }
                            else
                            {
                                poItem.m_nValue = 0;
                                List<int> spaceHeaders;
                                var validResult = spaceList.TryGetValue( poItem, out spaceHeaders);
                                if( validResult )
                        {
                                    spaceHeaders.Add(j);
                                }
                                else
                                {
                                    spaceHeaders = new List<int>();
                                    spaceHeaders.Add(j);
                                    spaceList.Add(poItem, spaceHeaders);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The whole split row is kept; the save picks the cell at each
                            // NODEFINE column's index.
                            cellList[poItem] = parts;
                            break;
                        default:
                            break;
                    }
                }

                // _AddItem either opens a pool or appends to the last one. A repeated id, or a
                // continuation row before any keyed row, stops the load with false and keeps the
                // pools built so far.
                if (!this._AddItem( poItem.m_nPoolId, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The counts logged are the lines read, including header and blank lines, and the
            // number of known fields.
            LSLog.Log(LSLogTag.ClientConfig, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, this.keyList.Count));
            textBytes = null;

            return true;
        }

        /// <summary>
        /// Writes each pool's records in list order, one row per record, after the two header
        /// lines. It needs the state of the last LoadFromFile and a non-empty filePath.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach (var it in m_hTblShenTongPool)
            {
                // v is the record's position in its pool: 0 for the keyed row, higher for
                // continuation rows.
                for (int v = 0; v < it.Value.Count; v++)
                {
                    var record = it.Value[v];
                    List<int> spaceHeaders;
                    var validResult = spaceList.TryGetValue(record, out spaceHeaders);
                    for(int i = 0, max = anIndex.Count; i < max; i++)
                    {
                        // Column 0 of a pool's first record is never blanked by spaceList; every
                        // other marked column is written empty. Continuation records usually have
                        // their PoolId column marked, because their PoolId cell was empty.
                        if ((v != 0 || i != 0) && validResult && spaceHeaders.Contains(i))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "PoolId":
                                    // Only the first record writes the id; later records get an
                                    // empty PoolId cell even if their own cell held 0 or bad text.
                                    // Writing their id, which _AddItem set to the pool key, would
                                    // make a reload reject the row as a repeat; the empty cell
                                    // lets it rejoin the same pool.
                                    if (v == 0)
                                        sb.Append(record.m_nPoolId.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "PoolDes":
                                    sb.Append(record.m_strPoolDes.ToString());
                                    break;
                                case "Attr":
                                    sb.Append(record.m_nAttr.ToString());
                                    break;
                                case "Name":
                                    sb.Append(record.m_strName.ToString());
                                    break;
                                case "Weight":
                                    sb.Append(record.m_nWeight.ToString());
                                    break;
                                case "Quality":
                                    sb.Append(record.m_nQuality.ToString());
                                    break;
                                case "Value":
                                    sb.Append(record.m_nValue.ToString());
                                    break;
                                case "NODEFINE":
                                    {
                                        string[] cells;
                                        // For an unknown column, the stored row's cell at index i
                                        // is written, or an empty cell when there is none.
                                        if (cellList.TryGetValue(record, out cells) && i < cells.Length) sb.Append(cells[i]);
                                        break;
                                    }

                            }
                        }
                        // A tab separates cells and a carriage return and line feed end the row,
                        // giving anIndex.Count cells per record.
                        if (i < anIndex.Count - 1)
                            sb.Append('\t');
                        else
                        {
                            sb.Append("\r\n");
                        }

                    }

                }

            }

            // The read-only flag is cleared before overwriting, and the file is written anew as
            // UTF-16 little-endian text.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var swExcel = new StreamWriter(filePath, false, Encoding.Unicode);
            swExcel.Write(sb);
            swExcel.Close();
            swExcel.Dispose();

        }

        /// <summary>
        /// Returns the record list of a pool, or null when the id is unknown; _AddItem uses the
        /// null to tell new ids from repeats.
        /// </summary>
        public List<StrucCTblShenTongPool> Get(int nPoolId)
        {
            if (m_hTblShenTongPool.ContainsKey(nPoolId))
                return m_hTblShenTongPool[nPoolId];
            return null;
        }


		#endregion



    }

    #endregion

    //沈铜池子
    #region 声明结构 struct StrucShenTongPool

    [System.Serializable]
	public class StrucCTblShenTongPool
    {
		/// <summary>
		/// For a continuation row, _AddItem overwrites the parsed 0 here with the pool's key.
		/// </summary>
		public int m_nPoolId;
		public string m_strPoolDes;
		public int m_nAttr;
		public string m_strName;
		public int m_nWeight;
		public int m_nQuality;
		public int m_nValue;

        /// <summary>
        /// Strings start empty rather than null, so SaveToFile can call ToString on fields that a
        /// short row never set.
        /// </summary>
        public StrucCTblShenTongPool()
        {
			m_nPoolId = 0;
			m_strPoolDes = "";
			m_nAttr = 0;
			m_strName = "";
			m_nWeight = 0;
			m_nQuality = 0;
			m_nValue = 0;
        }


        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them: ints as four-byte values
        /// through BinaryReader and strings through GameData.DataUtil.ReadString. Changing the
        /// order in one method without the other breaks the stream.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nPoolId = br.ReadInt32();
			m_strPoolDes = GameData.DataUtil.ReadString(br);
			m_nAttr = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_nWeight = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nValue = br.ReadInt32();
        }


        /// <summary>
        /// Writes in the order Deserialize reads: int, string, int, string, int, int, int.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nPoolId);
			GameData.DataUtil.Write(bw, m_strPoolDes);
			bw.Write(m_nAttr);
			GameData.DataUtil.Write(bw, m_strName);
			bw.Write(m_nWeight);
			bw.Write(m_nQuality);
			bw.Write(m_nValue);
        }
    }
    #endregion

    //重铸
    #region 声明结构 struct StrucShenTongRefine

    [System.Serializable]
	public class StrucCTblShenTongRefine
    {
		/// <summary>
		/// Seven values, read and written in a fixed binary order by the methods below.
		/// </summary>
		public int m_nQuality;
		public int m_nRefineLevel;
		public string m_strConsumeItem;
		public int m_nFragCount;
		public int m_nRatio;
		public string m_strResetItem;
		public int m_nPromoteStar;

        /// <summary>
        /// Strings start empty, never null, so a fresh record holds no null strings.
        /// </summary>
        public StrucCTblShenTongRefine()
        {
			m_nQuality = 0;
			m_nRefineLevel = 0;
			m_strConsumeItem = "";
			m_nFragCount = 0;
			m_nRatio = 0;
			m_strResetItem = "";
			m_nPromoteStar = 0;
        }


        /// <summary>
        /// The field order is int, int, string, int, int, string, int. It must match Serialize
        /// exactly, since the ints are read as bare four-byte values.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nQuality = br.ReadInt32();
			m_nRefineLevel = br.ReadInt32();
			m_strConsumeItem = GameData.DataUtil.ReadString(br);
			m_nFragCount = br.ReadInt32();
			m_nRatio = br.ReadInt32();
			m_strResetItem = GameData.DataUtil.ReadString(br);
			m_nPromoteStar = br.ReadInt32();
        }


        /// <summary>
        /// Mirrors Deserialize field for field, with BinaryWriter writing each int as four
        /// little-endian bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nQuality);
			bw.Write(m_nRefineLevel);
			GameData.DataUtil.Write(bw, m_strConsumeItem);
			bw.Write(m_nFragCount);
			bw.Write(m_nRatio);
			GameData.DataUtil.Write(bw, m_strResetItem);
			bw.Write(m_nPromoteStar);
        }
    }
    #endregion
}

#endregion
