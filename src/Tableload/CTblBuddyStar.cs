/*
 * Loads the buddy star table from tab-separated text into lists of rows grouped by QualityLevel,
 * and writes it back to its text file. The text has a first line that is kept but not parsed, then
 * a header line, then data rows. The bytes come from PreLoadFileBundle's asynchronous fetch or, if
 * none are waiting, from a synchronous read in LoadFromFile, which also sets the save path.
 * LoadFromFile maps each header to a column position in anIndex, records blank numeric cells in
 * spaceList and keeps rows with unknown columns in cellList. It passes each row to _AddItem, which
 * uses the static m_nLastKey to attach rows with no key to the group above them. SaveToFile relies
 * on oVecLines, anIndex, spaceList and cellList as the last LoadFromFile left them.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using LitJson;

namespace Tableload
{
    public class CTblBuddyStar
    {
        //定义
        public Dictionary<Int32,List<StrucCTblBuddyStar>> m_hTblBuddyStar = new Dictionary<Int32,List<StrucCTblBuddyStar>>();
        /// <summary>
        /// Maps a column position to its header name, or to NODEFINE for a header not in keyList.
        /// Load and save both walk columns through this map, so they follow the file's column order
        /// rather than keyList's.
        /// </summary>
        private Dictionary<Int32,String> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of numeric cells that were blank in the file. The
        /// save writes those cells blank again instead of as 0.
        /// </summary>
        private Dictionary<StrucCTblBuddyStar,List<Int32>> spaceList = new Dictionary<StrucCTblBuddyStar,List<Int32>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuddyStar,string[]> cellList = new Dictionary<StrucCTblBuddyStar,string[]>();
        /// <summary>
        /// The column names this class knows. A header outside this list is loaded as NODEFINE.
        /// </summary>
        public List<String> keyList = new List<string>(){"QualityLevel","Star","ShowBigStar","Consume","StarAttr","BuddyAssVal","BuddyCampVal"};
        /// <summary>
        /// Static and shared by every instance: the last non-zero QualityLevel seen, used to attach
        /// keyless rows to the group above them. LoadFromFile resets it, so no stale value carries
        /// over between loads.
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/buddystar";
        public static Int32 m_nLastKey = 0;
	
        /// <summary>
        /// The text file the save writes to. It is set only when LoadFromFile reads the table
        /// synchronously, and it is kept across later loads.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Every line read by the last load: index 0 is the line above the header and index 1 is
        /// the header. The save copies both back unchanged.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb ;
	
        //加载表格
        //path:表格txt文件所在文件夹
        //area:哪个区的表格文本
        //返回:是否加载成功（是否能打开txt文件）
        byte[] textBytes;
        /// <summary>
        /// Fetches the table bytes asynchronously into textBytes, so the next LoadFromFile skips
        /// its own read. The callback receives m_strFile, not the area-replaced name, and path is
        /// not used here.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<String> callback = null)
        {
            // m_strFile contains no $area$ token, so area leaves the name unchanged.
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Rebuilds every table structure from scratch. Returns false when no bytes are available
        /// or when _AddItem rejects a row; rows read before the rejected one stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBuddyStar.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            // Preloaded bytes take priority, and filePath then keeps its earlier value. A save
            // after a preloaded load therefore goes to the path of an earlier synchronous load, or
            // nowhere.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) drops the first nine characters, which in the current name are
                // "gamedata/". With path "tables/" the save target becomes
                // "tables/tbdata/table/buddystar.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream oStream = new MemoryStream(textBytes);
            StreamReader oReader = new StreamReader(oStream);
            // The first line is stored before the loop. The loop then stores each later line until
            // the end of the stream.
            String oLine = oReader.ReadLine();
            oVecLines.Add(oLine);
            while (oLine != null)
            {
                oLine = oReader.ReadLine();
                // Row numbers in this log are 1-based: with three lines already stored, the blank
                // line just read is row 4. Blank lines are still stored here and are only skipped
                // when rows are parsed.
                if(oLine != null && string.IsNullOrEmpty(oLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(oLine != null)
                    oVecLines.Add(oLine);
            }
            oReader.Close();
            //read header line
            var headers = oVecLines[1].Split('\t');
            // A column count that differs from keyList is only logged; loading continues with
            // whatever columns the file has.
            if (headers.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default1, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Every header gets an anIndex entry, known or not. So anIndex.Count equals
            // headers.Length, and each saved row has as many cells as the header.
            for (uint i = 0; i < headers.Length; i++)
            {
                var item = headers[i];
                if (!keyList.Contains(item))
                {
                    LSLog.Log(LSLogTag.Default1, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, headers[i]));
                    // Unknown columns are mapped to NODEFINE so their cells are kept on load and
                    // written back on save.
                    item = "NODEFINE";
                }

                if (anIndex.ContainsKey((int) i))
                {
                   anIndex[(int) i] = item;
                }
                else
                {
                   anIndex.Add((int) i, item);
                }
            }

            // Data rows start at index 2. Errors report iRow + 1, so index 2 appears as row 3.
            for (uint iRow = 2; iRow < oVecLines.Count; iRow++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) iRow].Trim())) continue;
                var _struct = new StrucCTblBuddyStar();
                String[] oFields = oVecLines[(int) iRow].Split('\t');
                // iZombie is the column position. Fields past the header count are cut off by the
                // break below. A row with fewer fields leaves its missing columns unset and not
                // recorded in spaceList.
                var iZombie = 0;
                foreach (var str in oFields)
                {
              
                    if (iZombie > anIndex.Count-1)
                    {
                        break;
                    }
                
                    switch (anIndex[iZombie])
                    {
                        case "QualityLevel":
                            if (str.Length > 0)
                            {
                                // On failure TryParse sets the field to 0. A non-numeric
                                // QualityLevel is therefore logged and then handled by _AddItem
                                // like a blank one, but it is not recorded as blank.
                                if (!Int32.TryParse(str, out _struct.m_nQualityLevel))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nQualityLevel");
                                }
                            }
                            else
                            {
                                // A blank key becomes 0, which _AddItem reads as "belongs to the
                                // group above". Its column position is recorded so the cell stays
                                // blank on save.
                                _struct.m_nQualityLevel = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "Star":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nStar))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nStar");
                                }
                            }
                            else
                            {
                                // Same blank handling as QualityLevel: the value becomes 0 and the
                                // position goes into spaceList. The other numeric columns below
                                // follow this pattern.
                                _struct.m_nStar = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "ShowBigStar":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nShowBigStar))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nShowBigStar");
                                }
                            }
                            else
                            {
                                _struct.m_nShowBigStar = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "Consume":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nConsume))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nConsume");
                                }
                            }
                            else
                            {
                                _struct.m_nConsume = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "StarAttr":
                            if (headers.Length > iZombie)
                            {
                                // The cell text is stored as is; an empty cell becomes an empty
                                // string, so this column needs no spaceList entry.
                                _struct.m_strStarAttr = str;
                            }
                            break;
                        case "BuddyAssVal":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nBuddyAssVal))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nBuddyAssVal");
                                }
                            }
                            else
                            {
                                _struct.m_nBuddyAssVal = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "BuddyCampVal":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nBuddyCampVal))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nBuddyCampVal");
                                }
                            }
                            else
                            {
                                _struct.m_nBuddyCampVal = 0;
                                List<int> xxx;
                                if (spaceList.TryGetValue(_struct,out xxx))
                                {
                                    xxx.Add(iZombie);
                                }
                                else
                                {
                                    xxx = new List<int>();
                                    xxx.Add(iZombie);
                                    spaceList.Add(_struct,xxx);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the whole row's field array, not only this cell; the save
                            // picks cells from it by column position. Several NODEFINE columns in
                            // one row share the same array.
                            cellList[_struct] = oFields;
                            break;
                    }
                    iZombie+=1;
                }

                // A row whose QualityLevel is 0 at this point, whether blank or unparsable, joins
                // the previous key. A repeated non-zero key, or a keyless first row, stops the
                // load.
                if(!_AddItem(_struct.m_nQualityLevel, _struct))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the two lines above the data and any blank lines. The column
            // count is keyList's, not the file's.
            LSLog.Log(LSLogTag.Default1, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
            // textBytes is cleared on success as well as on failure, so preloaded bytes serve only
            // one load.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// 保存文件到txt
        /// 与表格详情协议强相关，格式改变请重新写保存逻辑！
        /// </summary>
        public void SaveToFile()
        {
            // Returns without writing when no synchronous load has set filePath. The two stored
            // lines above the data end with AppendLine's Environment.NewLine, while data rows end
            // with \r\n.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Groups come out in the dictionary's enumeration order and rows in list order. Each
            // group's keyed row is therefore written first, followed by its keyless rows, which is
            // the layout the load expects.
            foreach (var strucCTblBuddyStars in m_hTblBuddyStar)
            {
                for (int i = 0; i < strucCTblBuddyStars.Value.Count; i++)
                {
                    var _struct = strucCTblBuddyStars.Value[i];
                    List<int> line;
                    bool isSpace = spaceList.TryGetValue(_struct, out line);
                    for (int iZombie = 0 , max = anIndex.Count; iZombie < max; iZombie ++)
                    {
                        // Cells recorded as blank at load are written blank. The one exception is
                        // column 0 of a group's first row, which always goes through the switch.
                        if((i != 0 || iZombie != 0) && isSpace && line.Contains(iZombie))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[iZombie])
                            {
                                case "QualityLevel":
                                    // Only a group's first row shows the key; later rows get an
                                    // empty cell, which keeps one key per group in the file.
                                    // Example: group 3 with rows A and B saves A with 3 and B with
                                    // an empty QualityLevel cell.
                                    if(i == 0)
                                        sb.Append(_struct.m_nQualityLevel.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Star":
                                    sb.Append(_struct.m_nStar.ToString());
                                    break;
                                case "ShowBigStar":
                                    sb.Append(_struct.m_nShowBigStar.ToString());
                                    break;
                                case "Consume":
                                    sb.Append(_struct.m_nConsume.ToString());
                                    break;
                                case "StarAttr":
                                    sb.Append(_struct.m_strStarAttr.ToString());
                                    break;
                                case "BuddyAssVal":
                                    sb.Append(_struct.m_nBuddyAssVal.ToString());
                                    break;
                                case "BuddyCampVal":
                                    sb.Append(_struct.m_nBuddyCampVal.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the cell from the row's original fields. Writes
                                    // nothing when no fields were kept for the row, or when the
                                    // row was shorter than this column position.
                                    if (cellList.TryGetValue(_struct, out cells) && iZombie < cells.Length) sb.Append(cells[iZombie]);
                                    break;
                            }
                        }
                        // Tabs separate the cells and \r\n follows the last one, so every row has
                        // exactly anIndex.Count cells.
                        if (iZombie < anIndex.Count-1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
              
            }
            // Clears read-only or other attributes so the overwrite can go ahead; it is skipped if
            // the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the whole file, since append is false, in UTF-16 with a byte order mark
            // as Encoding.Unicode writes it.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
	
        //取得
        public List<StrucCTblBuddyStar> Get(Int32 nQualityLevel)
        {
            // Returns the group's list itself, so rows added to it change the table. Returns null
            // when the key is absent.
            if(m_hTblBuddyStar.ContainsKey(nQualityLevel))
                return m_hTblBuddyStar[nQualityLevel];
            else
                return null;
        }

        //内部使用，为加载用
        public bool _AddItem(Int32 nQualityLevel,StrucCTblBuddyStar poItem)
        {   
            // Key 0 means the row had no usable QualityLevel, so it takes m_nLastKey and joins
            // that group. Example: keys 3, blank, blank, 5 give group 3 with three rows and group
            // 5 with one; a blank after 5 would join group 5.
            if(nQualityLevel == 0)
            {//若key为空，则用前面一个表的key，所以但前两行key是一样的
                nQualityLevel = m_nLastKey;
                if(nQualityLevel == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The row takes its group's key, so every stored row carries a real QualityLevel.
                poItem.m_nQualityLevel = nQualityLevel;
                // Get cannot return null here, because m_nLastKey is reset at the start of each
                // load and only set after that key has been added.
                Get(nQualityLevel).Add(poItem);
                return true;
            }
            // A non-zero key that is already present fails the load, even right after its own
            // group: 3, blank, 3 is rejected.
            if(Get(nQualityLevel) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQualityLevel:{1} is repeated!" , m_strFile, nQualityLevel ));
                return false;
            }

            List<StrucCTblBuddyStar> aStruct = new List<StrucCTblBuddyStar>();
            aStruct.Add(poItem);
            m_hTblBuddyStar.Add(nQualityLevel,aStruct);
            // Only a newly added key moves m_nLastKey, so keyless rows always join the most
            // recently started group.
            m_nLastKey = nQualityLevel;

            return true;
        }
    }
}
