/*
 * Defines one row type with binary serialization and a loader that reads a tab-separated table
 * into m_hTblMasterWuXingLuStar, grouping rows by integer ItemID, and can write the table back to
 * text. The bytes come from PreLoadFileBundle's callback or from LoadFromFile reading the text
 * file, which also sets the save path. LoadFromFile keeps every line and maps header positions to
 * fields through anIndex. It then hands each parsed row to _AddItem, where a zero ItemID joins the
 * last keyed group. spaceList and cellList record blank integer cells and unknown columns so that
 * SaveToFile can reproduce them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using GameData;


namespace Tableload {
    [Serializable]
    public class StrucCTblMasterWuXingLuStar
    {
        /// <summary>
        /// Empty strings here mean a row that lacks the Attr or Consume cell still saves as empty
        /// text.
        /// </summary>
        public StrucCTblMasterWuXingLuStar()
        {
            m_nItemID = 0;
                m_nStar = 0;
                m_strAttr = "";
                m_strConsume = "";
                m_nLevelMax = 0;
        }

        /// <summary>
        /// Reads fields in the same order and format that Serialize writes them, so the two must
        /// change together or every later field shifts.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
              m_nItemID = br.ReadInt32();
              m_nStar = br.ReadInt32();
              m_strAttr = DataUtil.ReadString(br);
              m_strConsume = DataUtil.ReadString(br);
              m_nLevelMax = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
           bw.Write(m_nItemID);
           bw.Write(m_nStar);
           DataUtil.Write(bw, m_strAttr);
           DataUtil.Write(bw, m_strConsume);
           bw.Write(m_nLevelMax);
        }
        public int m_nItemID;
        public int m_nStar;
        public String m_strAttr;
        public String m_strConsume;
        public int m_nLevelMax;
    }

    /// <summary>
    /// Each LoadFromFile rebuilds the instance state, and SaveToFile works from whatever the most
    /// recent load left in oVecLines, anIndex, spaceList and cellList.
    /// </summary>
    public class CTblMasterWuXingLuStar {


        /// <summary>
        /// Each key maps to its rows in file order: the row naming the ItemID, then the following
        /// rows whose ItemID cell was empty, "0" or not a number.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblMasterWuXingLuStar>> m_hTblMasterWuXingLuStar = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<StrucCTblMasterWuXingLuStar>>();

        public static string m_strFile = "gamedata/tbdata/table/masterwuxinglustar";

        /// <summary>
        /// This is static, so it is shared by all instances; LoadFromFile resets it. A table that
        /// starts with a blank ItemID fails to load.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Set only when LoadFromFile reads the text file itself. SaveToFile does nothing while it
        /// is null or empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last load, blank ones included, indexed by 0-based line number. The
        /// first two are written back verbatim on save.
        /// </summary>
        private List<string> oVecLines;

        public StringBuilder sb;

        /// <summary>
        /// Maps a column position to its header name; unknown headers become "NODEFINE" and their
        /// cells are kept on load and written back on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each row object, the positions of integer cells that were empty in the source, so
        /// the save writes them empty instead of "0". The class has no Equals override, so lookups
        /// match by reference.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuStar, List<int>> spaceList = new Dictionary<StrucCTblMasterWuXingLuStar, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuStar, string[]> cellList = new Dictionary<StrucCTblMasterWuXingLuStar, string[]>();
        /// <summary>
        /// Cleared after a load finishes or fails in _AddItem, so a later load without a new
        /// preload reads the text file again.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Header names this class parses; LevelMax is the extra integer column compared with the
        /// level table.
        /// </summary>
        public List<string> keyList = new List<string>() { "ItemID","Star","Attr","Consume","LevelMax" };

        /// <summary>
        /// textBytes is filled inside the asynchronous callback. Only a LoadFromFile that runs
        /// after that point uses the preloaded bytes, and the callback receives m_strFile.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var strBundleLoadPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strBundleLoadPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }

        /// <summary>
        /// Returns false when no bytes are available or _AddItem rejects a row. Parse errors and
        /// blank lines are only logged. After a failure, rows added before the rejected one stay in
        /// the dictionary.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterWuXingLuStar.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new System.Collections.Generic.List<string>();

            var strLoadPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strLoadPath);
                // Substring(9) drops the leading "gamedata/", so a path of "root/" gives
                // "root/tbdata/table/masterwuxinglustar.txt".
                filePath = path + strLoadPath.Substring(9) + ".txt"; //editor save only 

            }
            if (textBytes == null) return false;

            // StreamReader detects a byte order mark and otherwise reads UTF-8, which lets it read
            // back the UTF-16 text SaveToFile writes.
            Stream stream = new MemoryStream(textBytes);
            StreamReader oFile = new StreamReader(stream);

            string strLine = oFile.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oFile.ReadLine();
                // Blank lines are logged and kept, but skipped as rows. The logged row number
                // is 1-based.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            oFile.Close();

            string[] strColumn = oVecLines[1].Split('\t');
            if (strColumn.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LOCK_STEP, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Positions map to header names; for example, "Star\tItemID\tExtra" maps 0 to Star, 1
            // to ItemID and 2 to NODEFINE. Parsing then follows these names whatever their order.
            for (uint i = 0; i < strColumn.Length; i++)
            {
                var key = strColumn[i];
                if (!keyList.Contains(key))
                {
                     LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strColumn[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int)i] = key;

                }
                else
                {
                    anIndex.Add((int) i, key);
                }
            }
            // Rows begin at index 2, and i + 1 in the error logs is the 1-based line number.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] strRowArray = oVecLines[(int) i].Split('\t');
                var poItem = new StrucCTblMasterWuXingLuStar();
                int nReadNum = 0;
                // Cells beyond the header's width are ignored. Fields of a short row keep their
                // constructor values, 0 or "", and are not recorded as blanks.
                foreach (var strRow in strRowArray)
                {
                    if (nReadNum > anIndex.Count - 1)
                        break;

                    switch (anIndex[nReadNum])
                    {
                        case "ItemID":
                            if (strRow.Length > 0)
                            {
                                // If TryParse fails, it sets m_nItemID to 0, so an unparsable ID
                                // is logged and then handled by _AddItem as a continuation row,
                                // without a spaceList entry.
                                if (!int.TryParse(strRow, out poItem.m_nItemID))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemID");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nItemID = 0;
                                // Marks this position blank for the save; the zero ItemID also
                                // sends the row to the previous key's group.
                                List<int> spaces;
                                if (spaceList.TryGetValue(poItem, out spaces))
                                {
                                    spaces.Add(nReadNum);
                                }
                                else
                                {
                                    spaces = new List<int>();
                                    spaces.Add(nReadNum);
                                    spaceList.Add(poItem, spaces);
                                }
                            }
                            break;
                        case "Star":
                            if (strRow.Length > 0)
                            {
                                if (!int.TryParse(strRow, out poItem.m_nStar))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nStar = 0;
                                List<int> spaces;
                                if (spaceList.TryGetValue(poItem, out spaces))
                                {
                                    spaces.Add(nReadNum);
                                }
                                else
                                {
                                    spaces = new List<int>();
                                    spaces.Add(nReadNum);
                                    spaceList.Add(poItem, spaces);
                                }
                            }
                            break;
                        case "Attr":
                            {
                                if (strColumn.Length > nReadNum)
                                {
                                    {
                                        poItem.m_strAttr = strRow;
                                    }
                                }
                            }
                            break;
                        case "Consume":
                            {
                                if (strColumn.Length > nReadNum)
                                {
                                    {
                                        poItem.m_strConsume = strRow;
                                    }
                                }
                            }
                            break;
                        case "LevelMax":
                            // For example, an empty LevelMax cell loads as 0 and saves back empty,
                            // while a cell holding "0" saves back as "0".
                            if (strRow.Length > 0)
                            {
                                if (!int.TryParse(strRow, out poItem.m_nLevelMax))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelMax");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nLevelMax = 0;
                                List<int> spaces;
                                if (spaceList.TryGetValue(poItem, out spaces))
                                {
                                    spaces.Add(nReadNum);
                                }
                                else
                                {
                                    spaces = new List<int>();
                                    spaces.Add(nReadNum);
                                    spaceList.Add(poItem, spaces);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row for this row object, so SaveToFile can
                            // copy unknown columns back by position while it rebuilds known
                            // columns from fields.
                            cellList[poItem] = strRowArray;
                            break;
                        default:
                            break;
                    }
                    nReadNum++;
                }
                // The row is keyed by its parsed ItemID, and a zero value makes _AddItem append it
                // to the last keyed group.
                if (!_AddItem(poItem.m_nItemID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the first line, the header line and blank lines, and
            // the column count is keyList's size.
            LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the first two stored lines, then each group's rows in list order, with
        /// tab-separated cells and "\r\n" line ends. Blank source lines are not reproduced.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            //write file
            foreach (var poValueList in m_hTblMasterWuXingLuStar)
            {
                // i is the row's position within its group; only i == 0 writes the key below.
                for (int i = 0; i < poValueList.Value.Count; i++)
                {
                    var poItem = poValueList.Value[i];
                    List<int> spaces;
                    bool isSpace = spaceList.TryGetValue(poItem, out spaces);

                    var keyCount = anIndex.Count;
                    for (int j = 0; j < keyCount; j++)
                    {
                        // Blank source cells are written empty, except column 0 of a group's first
                        // row, which is always rebuilt from the fields.
                        if ((i != 0 || j != 0) && isSpace && spaces.Contains(j))
                        {
                            sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                            continue;
                        }
                        switch (anIndex[j])
                        {
                            case "ItemID":
                                // Continuation rows leave the key cell empty, so the next load
                                // groups them under the same key again. For example, "205"
                                // followed by "" round-trips as one group of two rows.
                                if (i == 0)//id
                                    sb.Append(poItem.m_nItemID.ToString());
                                else
                                    sb.Append(""); //in space use id 0 as identity
                                break;
                            case "Star":
                                sb.Append(poItem.m_nStar.ToString());
                                break;
                            case "Attr":
                                sb.Append(poItem.m_strAttr.ToString());
                                break;
                            case "Consume":
                                sb.Append(poItem.m_strConsume.ToString());
                                break;
                            case "LevelMax":
                                sb.Append(poItem.m_nLevelMax.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Copies the source cell at this position, or writes nothing when
                                // no cells were stored for this row.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                            default:
                                break;
                        }

                        if (j < keyCount - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            //writer 
            if (System.IO.File.Exists(filePath)) System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark, after the line
            // above clears any read-only attribute.
            StreamWriter wtableitemclass = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            wtableitemclass.Write(sb);
            wtableitemclass.Close();
            wtableitemclass.Dispose();

        }


        /// <summary>
        /// Returns the row group for the key, or null when that key was not loaded.
        /// </summary>
        public List<StrucCTblMasterWuXingLuStar> Get(  int nItemID )
        {
            if( m_hTblMasterWuXingLuStar.ContainsKey( nItemID ) )
                return m_hTblMasterWuXingLuStar[ nItemID ];
            return null;
        }

        /// <summary>
        /// A zero key attaches the row to m_nLastKey's group and sets its m_nItemID to that key. A
        /// nonzero key must not exist yet; it creates a group and becomes m_nLastKey. For example,
        /// keys 7, 0, 0, 9 give 7 with three rows and 9 with one.
        /// </summary>
        public bool _AddItem( int nItemID, StrucCTblMasterWuXingLuStar poItem )
        {
            if( nItemID == 0 ){
                nItemID = m_nLastKey;
                
                if (nItemID == 0) {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", CTblMasterWuXingLuStar.m_strFile));
                    return false;
                }
                poItem.m_nItemID = nItemID;
                // m_nLastKey is assigned only after its group is added, further down this method.
                Get(nItemID).Add(poItem);
                return true;
            }
            if (Get(nItemID) != null) {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nItemID:{1} is repeated!", CTblMasterWuXingLuStar.m_strFile, nItemID));
                return false;
            }

            var itemList = new System.Collections.Generic.List<StrucCTblMasterWuXingLuStar>();
            itemList.Add(poItem);
            
            m_hTblMasterWuXingLuStar.Add( nItemID, itemList );
            m_nLastKey = nItemID;
            return true;
        }

    }
}
