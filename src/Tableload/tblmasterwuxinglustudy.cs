/*
 * Defines one row type with binary serialization and a loader that reads a tab-separated table
 * into m_hTblMasterWuXingLuStudy, keyed by the integer Level with exactly one row per key, and can
 * write it back to text. The bytes come from PreLoadFileBundle's callback or from LoadFromFile
 * reading the text file, which also sets the save path. LoadFromFile keeps every line, maps header
 * positions through anIndex and passes each row to _AddItem, which rejects a repeated Level.
 * spaceList and cellList let SaveToFile reproduce blank integer cells and unknown columns.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using GameData;


namespace Tableload {
    [Serializable]
    public class StrucCTblMasterWuXingLuStudy
    {
        /// <summary>
        /// Empty strings here let a row without Attr or Consume cells still save as empty text.
        /// </summary>
        public StrucCTblMasterWuXingLuStudy()
        {
                m_nLevel = 0;
                m_strAttr = "";
                m_strConsume = "";
                m_nStarLimit = 0;
        }

        /// <summary>
        /// The read order must match Serialize's write order field for field, or later fields
        /// shift.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
              m_nLevel = br.ReadInt32();
              m_strAttr = DataUtil.ReadString(br);
              m_strConsume = DataUtil.ReadString(br);
              m_nStarLimit = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
           bw.Write(m_nLevel);
           DataUtil.Write(bw, m_strAttr);
           DataUtil.Write(bw, m_strConsume);
           bw.Write(m_nStarLimit);
        }
        public int m_nLevel;
        public String m_strAttr;
        public String m_strConsume;
        public int m_nStarLimit;
    }

    /// <summary>
    /// There are no continuation rows here: every data row needs its own Level. SaveToFile depends
    /// on the state left by the most recent LoadFromFile.
    /// </summary>
    public class CTblMasterWuXingLuStudy {


        /// <summary>
        /// One row per Level. A row whose Level cell is blank or unparsable is stored under key 0.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, StrucCTblMasterWuXingLuStudy> m_hTblMasterWuXingLuStudy = new System.Collections.Generic.Dictionary<int, StrucCTblMasterWuXingLuStudy>();

        /// <summary>
        /// The load paths and log messages are built from this path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/masterwuxinglustudy";

        /// <summary>
        /// Set only when LoadFromFile reads the text file itself. SaveToFile returns without
        /// writing while it is null or empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;

        public StringBuilder sb;

        /// <summary>
        /// Maps each header position to its header name, with unknown headers stored as "NODEFINE"
        /// so their cells can be copied back on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each row object, the positions of integer cells that were empty in the source, so
        /// the save writes them empty. Lookups match by reference, since the row class has no
        /// Equals override.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuStudy, List<int>> spaceList = new Dictionary<StrucCTblMasterWuXingLuStudy, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblMasterWuXingLuStudy, string[]> cellList = new Dictionary<StrucCTblMasterWuXingLuStudy, string[]>();
        /// <summary>
        /// Set back to null after a load finishes or fails, so a later load without a new preload
        /// reads the text file again.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Level leads the known columns and is the dictionary key.
        /// </summary>
        public List<string> keyList = new List<string>() { "Level","Attr","Consume","StarLimit" };

        /// <summary>
        /// Stores the bundle bytes in textBytes from the callback. Only a LoadFromFile that runs
        /// afterwards uses them, and the callback receives m_strFile.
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
        /// Returns false when no bytes are available or a Level repeats. Other problems are only
        /// logged, and rows added before a failure stay loaded.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMasterWuXingLuStudy.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new System.Collections.Generic.List<string>();

            var strLoadPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strLoadPath);
                // Substring(9) drops the leading "gamedata/", so a path of "root/" gives
                // "root/tbdata/table/masterwuxinglustudy.txt".
                filePath = path + strLoadPath.Substring(9) + ".txt"; //editor save only 

            }
            if (textBytes == null) return false;

            Stream stream = new MemoryStream(textBytes);
            StreamReader oFile = new StreamReader(stream);

            string strLine = oFile.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oFile.ReadLine();
                // Blank lines are logged and kept, but skipped as rows.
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
            for (uint i = 0; i < strColumn.Length; i++)
            {
                var key = strColumn[i];
                if (!keyList.Contains(key))
                {
                     LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strColumn[i]));
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int)i] = key;

                }
                else
                {
                    anIndex.Add((int) i, key);
                }
            }
            // Rows start at index 2, and i + 1 in the logs is the 1-based line number.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                string[] strRowArray = oVecLines[(int) i].Split('\t');
                var poItem = new StrucCTblMasterWuXingLuStudy();
                int nReadNum = 0;
                // Cells past the header's width are dropped, and fields missing from a short row
                // keep their constructor values without being recorded as blanks.
                foreach (var strRow in strRowArray)
                {
                    if (nReadNum > anIndex.Count - 1)
                        break;

                    switch (anIndex[nReadNum])
                    {
                        case "Level":
                            if (strRow.Length > 0)
                            {
                                // On failure TryParse leaves m_nLevel at 0, so an unparsable Level
                                // is logged and the row is keyed 0, just like a blank one.
                                if (!int.TryParse(strRow, out poItem.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nLevel = 0;
                                // Records this position so the save writes the cell empty instead
                                // of "0".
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
                                // Text cells are stored as read, empty ones included, and never
                                // marked as blanks.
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
                        case "StarLimit":
                            if (strRow.Length > 0)
                            {
                                if (!int.TryParse(strRow, out poItem.m_nStarLimit))
                                {
                                    if (!string.IsNullOrEmpty(strRow))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStarLimit");
                                }
                            }
                            else
                            {
                                //this is space row!
                                poItem.m_nStarLimit = 0;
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
                            // Keeps the full split row so the save can copy unknown columns back
                            // by position.
                            cellList[poItem] = strRowArray;
                            break;
                        default:
                            break;
                    }
                    nReadNum++;
                }
                // The key is the parsed Level. For example, Levels 1, 2 and a blank load as keys
                // 1, 2 and 0, and a second blank or unparsable Level then repeats key 0 and fails
                // the load.
                if (!_AddItem(poItem.m_nLevel, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the first line, the header line and blank lines, and the
            // column figure is keyList's size.
            LSLog.Log(LSLogTag.LOCK_STEP, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the first two stored lines, then one line per dictionary entry in enumeration
        /// order. Blank source lines are not reproduced.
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
            foreach (var poValueList in m_hTblMasterWuXingLuStudy)
            {
                var poItem = poValueList.Value;
                
                List<int> spaces;
                bool isSpace = spaceList.TryGetValue(poItem, out spaces);

                var keyCount = anIndex.Count;
                for (int j = 0; j < keyCount; j++)
                {
                    // There is no first-row exception here, so any cell that was blank in the
                    // source, Level included, saves empty. A row with a blank Level therefore
                    // reloads under key 0 again.
                    if ( isSpace && spaces.Contains(j))
                    {
                        sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "Level":
                            sb.Append(poItem.m_nLevel.ToString());
                            break;
                        case "Attr":
                            sb.Append(poItem.m_strAttr.ToString());
                            break;
                        case "Consume":
                            sb.Append(poItem.m_strConsume.ToString());
                            break;
                        case "StarLimit":
                            sb.Append(poItem.m_nStarLimit.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // Copies the stored source cell at this position, or writes nothing
                            // when none was stored for this row.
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
        /// Returns the row for this Level, or null when none was loaded.
        /// </summary>
        public StrucCTblMasterWuXingLuStudy Get(  int nLevel )
        {
            if( m_hTblMasterWuXingLuStudy.ContainsKey( nLevel ) )
                return m_hTblMasterWuXingLuStudy[ nLevel ];
            return null;
        }

        /// <summary>
        /// Accepts each Level once, and the logged key is cast to uint. A repeat fails the whole
        /// load, so keys 3, 3 stop the load at the second row.
        /// </summary>
        public bool _AddItem( int nLevel, StrucCTblMasterWuXingLuStudy poItem )
        {
            if( Get(nLevel) != null ){
                LSLog.LogErrorFormat( string.Format("Load File {0} failed, nLevel {1} repeat", CTblMasterWuXingLuStudy.m_strFile, (uint)nLevel ));
                return false;
            }
            m_hTblMasterWuXingLuStudy.Add( nLevel, poItem );
            return true;
        }

    }
}
