/*
 * Parses a tab-separated table text into lists of StrucCTblHeroFarmLevel rows keyed by CityID, and
 * can write those rows back as text; a second class holds one honor record with binary read and
 * write. The text comes either from bytes handed over by PreLoadFileBundle's asynchronous callback
 * or, when none are pending, from tablemgr's table helper. LoadFromFile maps header names to
 * columns, fills each row and passes it to _AddItem. A row whose CityID is blank joins the list of
 * the last explicit CityID. SaveToFile uses the recorded blank cells and unknown columns to write
 * the same layout again. PreLoadFileBundle's callback must have run before LoadFromFile for its
 * bytes to be used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload {

    /// <summary>
    /// Instance state (raw lines, column map, blank-cell and unknown-cell records) is filled by
    /// LoadFromFile and read by SaveToFile, so a save reflects the latest load.
    /// </summary>
    public class CTblHeroFarmLevel {
        /// <summary>
        /// The path has no "$area$" marker, so the area Replace calls leave it unchanged, and
        /// LoadFromFile's Substring(9) drops its leading "gamedata/".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/hero_farm_level";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it. It holds the last
        /// explicit CityID, which a row with a blank CityID continues.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Text file path for SaveToFile; it is set only when LoadFromFile loads the text itself,
        /// and is left as is after a load from preloaded bytes.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every raw line read, blank ones included: index 0 is written back verbatim, index 1 is
        /// the header row, and data starts at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes passed from PreLoadFileBundle to LoadFromFile; LoadFromFile sets it to null at the
        /// end of a load and on a row failure, so preloaded bytes serve a single load.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Fetches the table bytes asynchronously and keeps them for the next LoadFromFile; the
        /// callback receives m_strFile, not the bytes.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var bundlepath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundlepath, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land") {
            // Clears every per-load map and the static last key, so rows from an earlier load
            // cannot mix into this one.
            m_hTblHeroFarmLevel.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var realPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
                // With path "Assets/" the save path becomes
                // "Assets/tbdata/table/hero_farm_level.txt", since Substring(9) removes
                // "gamedata/".
                filePath = path+realPath.Substring(9)+".txt";
            }

            if (textBytes == null)
                return false;

            Stream mystream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(mystream);
            string szLine = sr.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null) {
                szLine = sr.ReadLine();
                // An empty line is logged and added, but skipped as a row.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim())){
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
                }
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            sr.Close();

            // The second line is the header row; the text must have at least two lines or this
            // index throws.
            string[] aszIndexs = oVecLines[1].Split('\t');

            // A header count that differs from keyList only logs; loading goes on.
            if (aszIndexs.Length != keyList.Count) {
                LSLog.Log(LSLogTag.ERROR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Header names not in keyList become "NODEFINE", so their cells are kept verbatim
            // through cellList rather than parsed.
            for (uint nIndex = 0; nIndex < aszIndexs.Length; ++nIndex) {
                var str = aszIndexs[ nIndex ];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.ERROR, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aszIndexs[ nIndex ]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)( nIndex )))
                {
                    anIndex[ (int)( nIndex ) ] = str;
                }
                else
                {
                    anIndex.Add( (int)( nIndex ), str );
                }
            }

            // Data rows start at index 2; blank lines are skipped here after being counted in the
            // row numbers of log messages.
            for (uint nRow = 2; nRow < oVecLines.Count; ++nRow) {
                if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
                    continue;
                string[] aszLines = oVecLines[(int)nRow].Split('\t');
                var poItem = new StrucCTblHeroFarmLevel();
                int nCol = 0;
                int nColNum = aszLines.Length;
                while (nCol < nColNum) {
                    string each = aszLines[nCol];
                    // Cells beyond the header's column count have no name and are dropped.
                    if (nCol > anIndex.Count - 1){
                        ++nCol;
                        continue;
                    }
                    switch (anIndex[nCol]) {
                        // A blank CityID is stored as 0, which _AddItem reads as a continuation of
                        // the previous explicit CityID; the column is also recorded in spaceList
                        // so the save writes it blank.
                        case "CityID":
                            if (each.Length > 0) {
                                // On a parse failure TryParse sets the field to 0, so an
                                // unparsable CityID is grouped like a blank one by _AddItem,
                                // though it is not recorded in spaceList.
                                if (!int.TryParse(each, out poItem.m_nCityID)) {
                                    if (!string.IsNullOrEmpty(each))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,(nRow+1),"nCityID");
                                }
                            }
                            else {
                                poItem.m_nCityID = 0;
                                List<int> cols;
                                if (spaceList.TryGetValue (poItem, out cols))
                                {
                                    cols.Add(nCol);
                                }
                                else
                                {
                                    cols = new List<int>();
                                    cols.Add(nCol);
                                    spaceList.Add (poItem, cols);
                                }
                            }

                            break;
                        // A blank CityLevel is stored as 0 and its column recorded, so the save
                        // writes an empty cell rather than "0".
                        case "CityLevel":
                            if (each.Length > 0) {
                                if (!int.TryParse(each, out poItem.m_nCityLevel)) {
                                    if (!string.IsNullOrEmpty(each))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,(nRow+1),"nCityLevel");
                                }
                            }
                            else {
                                poItem.m_nCityLevel = 0;
                                List<int> cols;
                                if (spaceList.TryGetValue (poItem, out cols))
                                {
                                    cols.Add(nCol);
                                }
                                else
                                {
                                    cols = new List<int>();
                                    cols.Add(nCol);
                                    spaceList.Add (poItem, cols);
                                }
                            }

                            break;
                        // PlayerLevel gets the same blank handling as CityLevel.
                        case "PlayerLevel":
                            if (each.Length > 0) {
                                if (!int.TryParse(each, out poItem.m_nPlayerLevel)) {
                                    if (!string.IsNullOrEmpty(each))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,(nRow+1),"nPlayerLevel");
                                }
                            }
                            else {
                                poItem.m_nPlayerLevel = 0;
                                List<int> cols;
                                if (spaceList.TryGetValue (poItem, out cols))
                                {
                                    cols.Add(nCol);
                                }
                                else
                                {
                                    cols = new List<int>();
                                    cols.Add(nCol);
                                    spaceList.Add (poItem, cols);
                                }
                            }

                            break;
                        // ProduceItem keeps the raw cell text, unparsed.
                        case "ProduceItem":
                            if (aszIndexs.Length > nCol)
                                poItem.m_strProduceItem = each;
                            break;
                        case "NODEFINE":
                            // The whole row's cells are stored, so SaveToFile can pick out each
                            // unknown column by its index.
                            cellList[poItem] = aszLines;
                            break;
                    }
                    ++nCol;
                }
                // A failed add (a continuation with no earlier CityID, or a repeated CityID)
                // aborts the load and leaves the rows already added in the maps.
                if (!_AddItem(poItem.m_nCityID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            // Success is logged under the ERROR tag; the line count includes the first two lines
            // and any blank ones.
            LSLog.Log((LSLogTag.ERROR), string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }




        /// <summary>
        /// CityID to its rows: the first element is the row carrying the explicit CityID, and later
        /// ones are the continuation rows below it, in file order.
        /// </summary>
        public Dictionary<int, List<StrucCTblHeroFarmLevel>> m_hTblHeroFarmLevel =
            new Dictionary<int, List<StrucCTblHeroFarmLevel>>();



        /// <summary>
        /// Maps a column position to its header name, or to "NODEFINE" for a name not in keyList.
        /// It is cleared and rebuilt on each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// Per row, the column indexes that were blank in the file; SaveToFile writes those cells
        /// empty.
        /// </summary>
        private Dictionary<StrucCTblHeroFarmLevel, List<int>> spaceList = new Dictionary<StrucCTblHeroFarmLevel, List<int>>();

        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblHeroFarmLevel, string[]> cellList = new Dictionary<StrucCTblHeroFarmLevel, string[]>();


        /// <summary>
        /// Column names this class parses; header names outside it become "NODEFINE".
        /// </summary>
        public List<string> keyList = new List<string> {
            "CityID",
            "CityLevel",
            "PlayerLevel",
            "ProduceItem"};
        /// <summary>
        /// Rebuilds the text from the loaded rows and overwrites filePath as UTF-16 little-endian;
        /// it does nothing when filePath is empty, and needs a prior LoadFromFile for oVecLines and
        /// the maps.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first two lines are copied as read; the header order in anIndex then sets the
            // column order of every row.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, List<StrucCTblHeroFarmLevel>>  kvp in m_hTblHeroFarmLevel)
            {
                for (int i = 0; i < kvp.Value.Count; ++i)
                {
                    StrucCTblHeroFarmLevel stru = kvp.Value[i];
                    List<int> spaceCols;
                    bool hasSpace =spaceList.TryGetValue(stru,out spaceCols);
                    for (int j = 0, jLen = anIndex.Count; j < jLen; ++j)
                    {
                        // Column 0 of a group's first row is always written from the row, and any
                        // other recorded blank stays blank. For file rows "5\t1\t10\tA" and
                        // "\t2\t20\tB", group 5 saves as the same two lines.
                        if ((i != 0 || j != 0) && hasSpace && spaceCols.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "CityID":
                                    // Only a group's first row writes the CityID; continuation
                                    // rows write it blank, matching how _AddItem grouped them.
                                    if (i == 0)
                                        sb.Append((stru.m_nCityID ).ToString());
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;
                                case "CityLevel":
                                    sb.Append((( stru.m_nCityLevel )).ToString());
                                    break;
                                case "PlayerLevel":
                                    sb.Append((( stru.m_nPlayerLevel )).ToString());
                                    break;
                                case "ProduceItem":
                                    sb.Append(( stru.m_strProduceItem ).ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Unknown columns are written from the row's saved cells, or
                                    // left empty if the row has none or is shorter.
                                    if (cellList.TryGetValue(stru, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }
                        // Tabs separate cells, and each row ends with CRLF, the last one included.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }


            // 文件如果有只读, 需要先去除.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Writes the whole text, replacing the file's contents.
            StreamWriter fw = new StreamWriter(filePath, false, Encoding.Unicode);
            fw.Write(sb);
            fw.Close();
            fw.Dispose();
        }
        /*
        *    CityID	CityLevel	PlayerLevel	ProduceItem
        */
        public List<StrucCTblHeroFarmLevel> Get(int nCityID)
        {
            if (m_hTblHeroFarmLevel.ContainsKey(nCityID))
                return m_hTblHeroFarmLevel[nCityID];

            return null;
        }
        /// <summary>
        /// Adds a row under its CityID. A CityID of 0 (blank, unparsable or a literal 0) joins
        /// m_nLastKey's list and takes that ID; with no earlier key the load fails. A nonzero ID
        /// must be new: it starts a one-row list and becomes m_nLastKey. Example: CityIDs 7, blank,
        /// 9 give 7 with two rows and 9 with one row, while a second 7 fails.
        /// </summary>
        public bool _AddItem(int nCityID, StrucCTblHeroFarmLevel poItem) {
            if (nCityID == 0) {
                nCityID = m_nLastKey;
                if (nCityID == 0) {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }

                poItem.m_nCityID = nCityID;
                // m_nLastKey is set only after its list is added, so Get finds that list when both
                // come from the same load.
                Get(nCityID).Add(poItem);

                return true;
            }

            if (Get(nCityID) != null) {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nCityID:{1} is repeated!", m_strFile, nCityID));
                return false;
            }

            List<StrucCTblHeroFarmLevel> arrValue =
                new List<StrucCTblHeroFarmLevel>();
            arrValue.Add(poItem);
            m_hTblHeroFarmLevel.Add(nCityID, arrValue);

            m_nLastKey = nCityID;

            return true;
        }
    };

    /// <summary>
    /// A flat honor record whose Serialize and Deserialize walk all 25 fields in the same order;
    /// the binary form carries no field names or count, so both methods must change together.
    /// </summary>
    [System.Serializable]
    public class StrucCTblHonor {
        public int m_nID;
        public string m_strName;
        public string m_strNameDes;
        public string m_strTittle;
        public string m_strTittleDes;
        public string m_strDescription;
        public string m_strTaskDes;
        public string m_strIcon;
        public string m_strIconDi;
        public string m_strPrize;
        public int m_nTableType;
        public int m_nSubType;
        public string m_strSubTypeName;
        public int m_nHonorType;
        public string m_strJumpType;
        public int m_nCondition;
        public string m_strExtraParam;
        public int m_nResetType;
        public int m_nPeriod;
        public int m_nSortID;
        public int m_nIsGlobal;
        public int m_nGlobalMax;
        public string m_strHonorGroup;
        public int m_nShowEffect;
        public int m_nIsNotice;
        /// <summary>
        /// Strings start empty and numbers at zero, so a record that is never deserialized holds
        /// those values.
        /// </summary>
        public StrucCTblHonor() {
            m_nID = 0;
            m_strName = "";
            m_strNameDes = "";
            m_strTittle = "";
            m_strTittleDes = "";
            m_strDescription = "";
            m_strTaskDes = "";
            m_strIcon = "";
            m_strIconDi = "";
            m_strPrize = "";
            m_nTableType = 0;
            m_nSubType = 0;
            m_strSubTypeName = "";
            m_nHonorType = 0;
            m_strJumpType = "";
            m_nCondition = 0;
            m_strExtraParam = "";
            m_nResetType = 0;
            m_nPeriod = 0;
            m_nSortID = 0;
            m_nIsGlobal = 0;
            m_nGlobalMax = 0;
            m_strHonorGroup = "";
            m_nShowEffect = 0;
            m_nIsNotice = 0;
        }
        /// <summary>
        /// Ints are read as 4-byte little-endian values and strings through DataUtil; a stream that
        /// ends early makes ReadInt32 throw.
        /// </summary>
        public void Deserialize(BinaryReader br) {
            m_nID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strNameDes = DataUtil.ReadString(br);
            m_strTittle = DataUtil.ReadString(br);
            m_strTittleDes = DataUtil.ReadString(br);
            m_strDescription = DataUtil.ReadString(br);
            m_strTaskDes = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_strIconDi = DataUtil.ReadString(br);
            m_strPrize = DataUtil.ReadString(br);
            m_nTableType = br.ReadInt32();
            m_nSubType = br.ReadInt32();
            m_strSubTypeName = DataUtil.ReadString(br);
            m_nHonorType = br.ReadInt32();
            m_strJumpType = DataUtil.ReadString(br);
            m_nCondition = br.ReadInt32();
            m_strExtraParam = DataUtil.ReadString(br);
            m_nResetType = br.ReadInt32();
            m_nPeriod = br.ReadInt32();
            m_nSortID = br.ReadInt32();
            m_nIsGlobal = br.ReadInt32();
            m_nGlobalMax = br.ReadInt32();
            m_strHonorGroup = DataUtil.ReadString(br);
            m_nShowEffect = br.ReadInt32();
            m_nIsNotice = br.ReadInt32();
        }
        /// <summary>
        /// Writes the fields in exactly the order Deserialize reads them.
        /// </summary>
        public void Serialize(BinaryWriter bw) {
            bw.Write(m_nID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strNameDes);
            DataUtil.Write(bw, m_strTittle);
            DataUtil.Write(bw, m_strTittleDes);
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strTaskDes);
            DataUtil.Write(bw, m_strIcon);
            DataUtil.Write(bw, m_strIconDi);
            DataUtil.Write(bw, m_strPrize);
            bw.Write(m_nTableType);
            bw.Write(m_nSubType);
            DataUtil.Write(bw, m_strSubTypeName);
            bw.Write(m_nHonorType);
            DataUtil.Write(bw, m_strJumpType);
            bw.Write(m_nCondition);
            DataUtil.Write(bw, m_strExtraParam);
            bw.Write(m_nResetType);
            bw.Write(m_nPeriod);
            bw.Write(m_nSortID);
            bw.Write(m_nIsGlobal);
            bw.Write(m_nGlobalMax);
            DataUtil.Write(bw, m_strHonorGroup);
            bw.Write(m_nShowEffect);
            bw.Write(m_nIsNotice);
        }
    };


}
