/*
 * Loads tab-separated text tables into dictionaries keyed by integer id, writes them back in the
 * layout they were read from, and gives each row type a binary form. Each table class gets its
 * bytes in one of two ways: PreLoadFileBundle's asynchronous callback hands them in, or
 * LoadFromFile fetches them itself. LoadFromFile then maps columns by the header names on the
 * second line and parses rows from the third line on. A repeated id rejects the whole load. Side
 * maps keyed by each row object record which numeric cells were empty and the full cells of rows
 * that have unknown columns, so SaveToFile can reproduce both. Each row class's Serialize and
 * Deserialize must handle the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    #region StrucCTblAnswerConfig

    /// <summary>
    /// One row of the answer config table, with one int per known column. Its binary form is the
    /// four values written in field order as Int32, 16 bytes per record.
    /// </summary>
    [Serializable]
    public class StrucCTblAnswerConfig
    {
        public int m_nid;//#题目id
        public int m_nquestion_num;//#答题数量
        public int m_nanswer_time;//#回答时长　s
        public int m_nanswer_max;//#正确最大数

        /// <summary>
        /// Every field starts at 0, and a row keeps that value for any column its line is too short
        /// to reach.
        /// </summary>
        public StrucCTblAnswerConfig()
        {
                m_nid = default(int);
                m_nquestion_num = default(int);
                m_nanswer_time = default(int);
                m_nanswer_max = default(int);
        }

  	    /// <summary>
  	    /// Reads the values in exactly the order Serialize writes them. Changing only one of the
  	    /// two orders makes every later field read the wrong bytes.
  	    /// </summary>
  	    public void Deserialize(System.IO.BinaryReader br)
        {
            m_nid = br.ReadInt32();
            m_nquestion_num = br.ReadInt32();
            m_nanswer_time = br.ReadInt32();
            m_nanswer_max = br.ReadInt32();
        }

        /// <summary>
        /// Writes m_nid, m_nquestion_num, m_nanswer_time and m_nanswer_max, 4 bytes each, to match
        /// Deserialize.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nid);
            bw.Write(m_nquestion_num);
            bw.Write(m_nanswer_time);
            bw.Write(m_nanswer_max);
        }
    }
    
    /// <summary>
    /// Holds the answer config table. LoadFromFile fills it, Get and _AddItem read and extend it,
    /// and SaveToFile writes it back. SaveToFile relies on the lines, header map and side maps that
    /// LoadFromFile leaves behind, so it must come after a load.
    /// </summary>
    public class CTblAnswerConfig
    {
        /// <summary>
        /// Rows by id. _AddItem refuses an id that is already present, so each key maps to exactly
        /// one row.
        /// </summary>
        public Dictionary<int, StrucCTblAnswerConfig> m_hTblAnswerConfig = new Dictionary<int, StrucCTblAnswerConfig>();

        /// <summary>
        /// Maps a column position to its header name. Headers this code does not know are stored as
        /// "NODEFINE", so their cells are kept on load and written back on save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each loaded row object, lists the column positions whose numeric cell was empty. The
        /// row holds 0 there, but SaveToFile writes an empty cell back. The key is the row
        /// instance. The class does not override Equals or GetHashCode, so lookups match by
        /// reference, and a different object with equal values is not found.
        /// </summary>
        private Dictionary<StrucCTblAnswerConfig, List<int>> spaceList = new Dictionary<StrucCTblAnswerConfig, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAnswerConfig, string[]> cellList = new Dictionary<StrucCTblAnswerConfig, string[]>();

        /// <summary>
        /// The header names that map to fields. Any other header becomes NODEFINE. The count is
        /// compared with the file's header width only to log a notice.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "id",
            "question_num",
            "answer_time",
            "answer_max",
            };
		
		/// <summary>
		/// Table path without extension. LoadFromFile replaces "$area$" with the area argument, so
		/// this path, which has no such placeholder, stays as is. When building filePath, the first
		/// 9 characters ("gamedata/") are dropped. For example, path "root/" gives
		/// "root/tbdata/table/answer_config.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/answer_config";

		/// <summary>
		/// Set only when LoadFromFile fetches the bytes itself. When the bytes came from
		/// PreLoadFileBundle it keeps its earlier value, which is null on a fresh object, and
		/// SaveToFile then returns without writing.
		/// </summary>
		private string filePath;
        /// <summary>
        /// Every line read, blank ones included. Index 0 is the first line and index 1 is the
        /// header, and SaveToFile copies both back unchanged.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// The text built by the latest SaveToFile. It stays readable after the call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed, filled by the preload callback or by LoadFromFile. A load
        /// that gets past the line split resets it to null whether it succeeds or fails on a
        /// repeated id, so a handed-in buffer serves only one load.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Starts an asynchronous fetch through the table helper. The callback stores the bytes and
        /// then reports m_strFile. The caller should wait for that callback before calling
        /// LoadFromFile; otherwise LoadFromFile finds textBytes null and fetches the file
        /// synchronously itself.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string actualPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(actualPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Clears all earlier state, then splits the bytes into lines, maps header columns, turns
        /// each non-blank data line into a new row object and adds it by id. Returns false when no
        /// bytes are available or an id repeats. After a repeated id, the rows added before it stay
        /// in m_hTblAnswerConfig.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAnswerConfig.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string actualPath = m_strFile.Replace("$area$", area);

            // 如果没有传加载好的数据，则用原来的方式
            if (textBytes == null)
            {
                // Synchronous fallback. Only this branch sets filePath, which is why SaveToFile
                // writes only after a load that took this path.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, actualPath); ;
                filePath = path + actualPath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            // A StreamReader built this way detects the encoding from a byte order mark and
            // otherwise reads UTF-8.
            Stream oStreamReader = new MemoryStream(textBytes);
            StreamReader oStreamText = new StreamReader(oStreamReader);

            // 先读一行
            string strLine = oStreamText.ReadLine();
            // The first line is stored even when it is null, so the loop below only appends
            // further lines. The buffer needs at least two lines, because the header is read from
            // index 1.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oStreamText.ReadLine();
                // A blank line is logged and kept in oVecLines, but skipped as a row. The logged row
                // number is 1-based.
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oStreamText.Close();

            // The header is the second line. The first line is never parsed and is only carried
            // through to SaveToFile.
            string[] key = oVecLines[1].Split('\t');
            // A width mismatch is only logged and loading goes on, because the columns are matched
            // by name below.
            if (key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }


            // Fields are found by header name, not position, so reordered columns still fill the
            // right fields. Two columns with the same known name both feed one field, and the
            // later column wins.
            for (uint i = 0; i < key.Length; i++)
            {
                string str = key[i];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }
            

            //数据行以3行开始
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank data lines are skipped, so they create no row object and no duplicate id
                // 0.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty cells, so "5\t\t30\t3" gives ["5","","30","3"] and each index
                // k lines up with anIndex.
                string[] item = oVecLines[(int)i].Split('\t');

                // A new object for each row. It is also the key into spaceList and cellList for
                // this row.
                StrucCTblAnswerConfig tInfo = new StrucCTblAnswerConfig();

                int k = 0, len = item.Length;
                // A line shorter than the header leaves the remaining fields at 0 and records
                // nothing for them, so SaveToFile writes "0" in those cells.
                while (k < len)
                {
                    string val = item[k];
                    // 针对本身key对应的列数就变少的不做处理
                    if (k > anIndex.Count - 1)
                    {
                        k++;
                        continue;
                    }
                    // Chooses the target field by the header name of column k. Unknown names were
                    // turned into NODEFINE above.
                    switch (anIndex[k])
                    {
                    case "id":
                        // A cell that is not empty is parsed. If parsing fails, TryParse leaves 0,
                        // the bad cell is logged and the row is still added. The cell is not
                        // recorded as empty, so a cell "abc" is saved back as "0". The logged row
                        // is i + 1, the 1-based line number, so i = 2 logs row 3.
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nid))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                            }
                        }
                        else
                        {
                            // An empty id becomes 0 and is recorded. A second row with an empty id
                            // also gets 0, and _AddItem then fails the whole load.
                            tInfo.m_nid = 0;
                            List<int> lindex;
                            // The first empty cell of a row creates its list and later ones append
                            // to it. For "5\t\t30\t3" the list is [1], and SaveToFile writes
                            // "5\t\t30\t3" rather than "5\t0\t30\t3".
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    // Each remaining numeric column follows the same rule as id: parse a value
                    // that is present, or set 0 and record the column position when the cell is
                    // empty.
                    case "question_num":
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nquestion_num))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nquestion_num");
                            }
                        }
                        else
                        {
                            tInfo.m_nquestion_num = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    case "answer_time":
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nanswer_time))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nanswer_time");
                            }
                        }
                        else
                        {
                            tInfo.m_nanswer_time = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    case "answer_max":
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nanswer_max))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nanswer_max");
                            }
                        }
                        else
                        {
                            tInfo.m_nanswer_max = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                        // Stores the whole cell array of the row. A row with several unknown
                        // columns stores the same array again each time. SaveToFile takes cells
                        // from it by the same column index.
                        case "NODEFINE":
                            cellList[tInfo] = item;
                        break;

                    }
                    k++;
                }
                // The id is read only after all cells are parsed. A repeat stops the load and
                // returns false, and textBytes is cleared so the next load fetches again.
                if (!_AddItem(tInfo.m_nid, tInfo))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the first line, the header and any blank lines. The column
            // count is the length of keyList, not the width of the file's header.
            LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the table back in the text layout it was read from. LoadFromFile must have run
        /// first so the two header lines exist. Rows come out in dictionary order, and unknown
        /// columns are written back with their loaded cells.
        /// </summary>
        public void SaveToFile()
        {
            // With no filePath nothing is written and sb keeps its earlier value.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first two lines are copied as loaded. AppendLine ends them with
            // Environment.NewLine, while data rows below end with an explicit "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblAnswerConfig> kv in m_hTblAnswerConfig)
            {
                StrucCTblAnswerConfig info = kv.Value;

                List<int> lindex;
                // Only objects created by LoadFromFile can have an entry. A row added later
                // through _AddItem has none, so all of its fields are written.
                bool beditSpace = spaceList.TryGetValue(info, out lindex);

                // Columns follow the header that was loaded, not keyList, so column order and
                // unknown columns match the file that was read.
                int i = 0, len = anIndex.Count;
                while (i < len)
                {
                    // A cell that was empty on load is written empty again instead of as "0".
                    if (beditSpace && lindex.Contains(i))
                    {						
						sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "id":
                                sb.Append(info.m_nid.ToString());
                                break;
                            case "question_num":
                                sb.Append(info.m_nquestion_num.ToString());
                                break;
                            case "answer_time":
                                sb.Append(info.m_nanswer_time.ToString());
                                break;
                            case "answer_max":
                                sb.Append(info.m_nanswer_max.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the row's loaded cell at this position if there is one.
                                // Rows without stored cells, such as those added through _AddItem,
                                // get an empty cell.
                                if (cellList.TryGetValue(info, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Cells are joined with tabs, and every row, the last one included, ends with
                    // "\r\n".
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                    i++;
                }
            }
            // Resets the attributes of an existing file, which clears read-only, so the overwrite
            // below can open it.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file, because append is false. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //增加修改接口
        public StrucCTblAnswerConfig Get(int nid)
        {
            if (m_hTblAnswerConfig.ContainsKey(nid))
                return m_hTblAnswerConfig[nid];
            return null;
        }

        /// <summary>
        /// LoadFromFile calls this for every parsed row. It keeps any row already stored under nid
        /// and returns false. The logged id is cast to uint, so an id of -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nid, StrucCTblAnswerConfig poItem)
        {
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (uint)nid));
                return false;
            }
            else
            {
                m_hTblAnswerConfig.Add(nid, poItem);
                return true;
            }
        }
    }
    #endregion

    #region StrucCTblAnswerQuestion

    /// <summary>
    /// One row of the answer question table: an int id, the question text, an int answer and four
    /// option texts. Strings go through GameData.DataUtil in both directions, so both methods must
    /// keep the same field order.
    /// </summary>
    [Serializable]
    public class StrucCTblAnswerQuestion
    {
        public int m_nid;//题目id
        public string m_strquestion;//#问题内容
        public int m_nanswer;//#正确答案 1 2 3 4
        public string m_stroption1;//#选择1
        public string m_stroption2;//#选择2
        public string m_stroption3;//#选择3
        public string m_stroption4;//#选择4

        /// <summary>
        /// Text fields start as "" rather than null, so the ToString calls in SaveToFile work on
        /// rows whose line was too short to fill them.
        /// </summary>
        public StrucCTblAnswerQuestion()
        {
                m_nid = default(int);
                m_strquestion = "";
                m_nanswer = default(int);
                m_stroption1 = "";
                m_stroption2 = "";
                m_stroption3 = "";
                m_stroption4 = "";
        }

  	    /// <summary>
  	    /// Order is id, question, answer, then option1 to option4, exactly as Serialize writes
  	    /// them.
  	    /// </summary>
  	    public void Deserialize(System.IO.BinaryReader br)
        {
            m_nid = br.ReadInt32();
            m_strquestion = GameData.DataUtil.ReadString(br);
            m_nanswer = br.ReadInt32();
            m_stroption1 = GameData.DataUtil.ReadString(br);
            m_stroption2 = GameData.DataUtil.ReadString(br);
            m_stroption3 = GameData.DataUtil.ReadString(br);
            m_stroption4 = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the seven fields in the same order Deserialize reads them.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nid);
            GameData.DataUtil.Write(bw, m_strquestion);
            bw.Write(m_nanswer);
            GameData.DataUtil.Write(bw, m_stroption1);
            GameData.DataUtil.Write(bw, m_stroption2);
            GameData.DataUtil.Write(bw, m_stroption3);
            GameData.DataUtil.Write(bw, m_stroption4);
        }
    }
    
    /// <summary>
    /// Holds the answer question table, using the same load, save and id rules as CTblAnswerConfig.
    /// Text columns are copied as they are, and only id and answer are parsed as numbers.
    /// </summary>
    public class CTblAnswerQuestion
    {
        public Dictionary<int, StrucCTblAnswerQuestion> m_hTblAnswerQuestion = new Dictionary<int, StrucCTblAnswerQuestion>();

        /// <summary>
        /// Maps each column position to its header name, or to NODEFINE for headers not in keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Only the numeric columns id and answer are ever recorded here. An empty text cell is
        /// stored as "" and saves as an empty cell anyway.
        /// </summary>
        private Dictionary<StrucCTblAnswerQuestion, List<int>> spaceList = new Dictionary<StrucCTblAnswerQuestion, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblAnswerQuestion, string[]> cellList = new Dictionary<StrucCTblAnswerQuestion, string[]>();

        /// <summary>
        /// Known header names. Any other column is carried through as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "id",
            "question",
            "answer",
            "option1",
            "option2",
            "option3",
            "option4",
            };
		
		/// <summary>
		/// filePath drops the first 9 characters, so path "root/" gives
		/// "root/tbdata/table/answer_question.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/answer_question";

		/// <summary>
		/// Set only by the synchronous branch of LoadFromFile. SaveToFile returns early while it is
		/// null or empty.
		/// </summary>
		private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;

        /// <summary>
        /// Stores the bytes from an asynchronous bundle fetch in textBytes. The next LoadFromFile
        /// parses them once.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string actualPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(actualPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Same steps as CTblAnswerConfig.LoadFromFile: clear, read lines, map the header by name,
        /// parse rows from the third line, and stop on a repeated id with the earlier rows left in
        /// place.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAnswerQuestion.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string actualPath = m_strFile.Replace("$area$", area);

            // 如果没有传加载好的数据，则用原来的方式
            if (textBytes == null)
            {
                // Synchronous fallback. This is the only place filePath is set.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, actualPath); ;
                filePath = path + actualPath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream oStreamReader = new MemoryStream(textBytes);
            StreamReader oStreamText = new StreamReader(oStreamReader);

            // 先读一行
            string strLine = oStreamText.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oStreamText.ReadLine();
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oStreamText.Close();

            // The second line is the header. The buffer must contain at least two lines.
            string[] key = oVecLines[1].Split('\t');
            if (key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }


            // An unknown header is logged and becomes NODEFINE, so its cells are kept per row for
            // the save.
            for (uint i = 0; i < key.Length; i++)
            {
                string str = key[i];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }
            

            //数据行以3行开始
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank lines are skipped before splitting.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Cells are split on tab only. A tab inside question text would move the later
                // cells of that row into the wrong columns.
                string[] item = oVecLines[(int)i].Split('\t');

                StrucCTblAnswerQuestion tInfo = new StrucCTblAnswerQuestion();

                int k = 0, len = item.Length;
                while (k < len)
                {
                    string val = item[k];
                    // 针对本身key对应的列数就变少的不做处理
                    if (k > anIndex.Count - 1)
                    {
                        k++;
                        continue;
                    }
                    switch (anIndex[k])
                    {
                    case "id":
                        // A non-numeric id is logged and left at 0. That row counts as id 0 for
                        // the duplicate check.
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nid))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                            }
                        }
                        else
                        {
                            // An empty id becomes 0 and is recorded so the save writes the cell
                            // empty. Two such rows collide on id 0 and fail the load.
                            tInfo.m_nid = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    case "question":
                        // anIndex holds exactly key.Length entries and larger k were skipped
                        // above, so this condition holds and the cell, empty or not, is always
                        // copied.
                        if (key.Length > k)
                        {
                            tInfo.m_strquestion = val;
                        }
                            break;
                    case "answer":
                        // The parsed value is stored without a range check, so any int loads.
                        if (val.Length > 0)
                        {
                            if (!int.TryParse(val, out tInfo.m_nanswer))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nanswer");
                            }
                        }
                        else
                        {
                            tInfo.m_nanswer = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    case "option1":
                        if (key.Length > k)
                        {
                            tInfo.m_stroption1 = val;
                        }
                            break;
                    case "option2":
                        if (key.Length > k)
                        {
                            tInfo.m_stroption2 = val;
                        }
                            break;
                    case "option3":
                        if (key.Length > k)
                        {
                            tInfo.m_stroption3 = val;
                        }
                            break;
                    case "option4":
                        if (key.Length > k)
                        {
                            tInfo.m_stroption4 = val;
                        }
                            break;
                        case "NODEFINE":
                            // Stores the row's whole cell array so SaveToFile can copy the unknown
                            // cells back by position.
                            cellList[tInfo] = item;
                        break;

                    }
                    k++;
                }
                // The id is checked only after every cell is read. The first repeat ends the load
                // with false.
                if (!_AddItem(tInfo.m_nid, tInfo))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the first two lines and any blank lines.
            LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the table text from the loaded first two lines and each row in dictionary
        /// enumeration order, then overwrites filePath as UTF-16. LoadFromFile must have run first
        /// so oVecLines and anIndex exist. Columns follow the loaded header, recorded empty numeric
        /// cells stay empty, and NODEFINE cells come from the row's stored cells.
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
            foreach (KeyValuePair<int, StrucCTblAnswerQuestion> kv in m_hTblAnswerQuestion)
            {
                StrucCTblAnswerQuestion info = kv.Value;

                List<int> lindex;
                // Rows added through _AddItem after loading have no entry here, so all of their
                // columns are written from fields.
                bool beditSpace = spaceList.TryGetValue(info, out lindex);

                int i = 0, len = anIndex.Count;
                while (i < len)
                {
                    if (beditSpace && lindex.Contains(i))
                    {						
						sb.Append("");
                    }
                    else
                    {
                        // A known column writes its field, and a NODEFINE column writes the stored
                        // cell at the same index if there is one.
                        switch (anIndex[i])
                        {
                            case "id":
                                sb.Append(info.m_nid.ToString());
                                break;
                            case "question":
                                // The text columns are written as stored, so their content must
                                // not contain tabs or line breaks, or the saved layout shifts.
                                sb.Append(info.m_strquestion.ToString());
                                break;
                            case "answer":
                                sb.Append(info.m_nanswer.ToString());
                                break;
                            case "option1":
                                sb.Append(info.m_stroption1.ToString());
                                break;
                            case "option2":
                                sb.Append(info.m_stroption2.ToString());
                                break;
                            case "option3":
                                sb.Append(info.m_stroption3.ToString());
                                break;
                            case "option4":
                                sb.Append(info.m_stroption4.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(info, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" after the last cell of each row.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                    i++;
                }
            }
            // Clears read-only and similar attributes before overwriting.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites rather than appends, with UTF-16 little-endian and a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //增加修改接口
        public StrucCTblAnswerQuestion Get(int nid)
        {
            // Returns null when nid is absent.
            if (m_hTblAnswerQuestion.ContainsKey(nid))
                return m_hTblAnswerQuestion[nid];
            return null;
        }

        public bool _AddItem(int nid, StrucCTblAnswerQuestion poItem)
        {
            // An id that is already present is refused, and the existing row stays unchanged.
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (uint)nid));
                return false;
            }
            else
            {
                m_hTblAnswerQuestion.Add(nid, poItem);
                return true;
            }
        }
    }
    #endregion

    #region StrucCTblAnswerReward

    /// <summary>
    /// One row of the answer reward table: an int id and one reward text, which is kept as loaded
    /// without parsing.
    /// </summary>
    [Serializable]
    public class StrucCTblAnswerReward
    {
        public int m_nid;//#奖励ID
        public string m_strreward;//#奖励信息

        /// <summary>
        /// The reward starts as "" so a short line still saves as an empty cell.
        /// </summary>
        public StrucCTblAnswerReward()
        {
                m_nid = default(int);
                m_strreward = "";
        }

  	    /// <summary>
  	    /// Reads id then reward, matching Serialize.
  	    /// </summary>
  	    public void Deserialize(System.IO.BinaryReader br)
        {
            m_nid = br.ReadInt32();
            m_strreward = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nid);
            GameData.DataUtil.Write(bw, m_strreward);
        }
    }
    
    /// <summary>
    /// Holds the reward table, with the same load and save flow as the other two tables. Only the
    /// id is parsed as a number.
    /// </summary>
    public class CTblAnswerReward
    {
        public Dictionary<int, StrucCTblAnswerReward> m_hTblAnswerReward = new Dictionary<int, StrucCTblAnswerReward>();

        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Only the id column can be recorded here, because reward is text.
        /// </summary>
        private Dictionary<StrucCTblAnswerReward, List<int>> spaceList = new Dictionary<StrucCTblAnswerReward, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblAnswerReward, string[]> cellList = new Dictionary<StrucCTblAnswerReward, string[]>();

        /// <summary>
        /// Known header names. Other columns become NODEFINE and are carried through per row.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
            "id",
            "reward",
            };
		
		/// <summary>
		/// With path "root/", filePath becomes "root/tbdata/table/answer_reward.txt".
		/// </summary>
		public static string m_strFile = "gamedata/tbdata/table/answer_reward";

		private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;

        /// <summary>
        /// Stores the asynchronously fetched bytes for the next LoadFromFile. filePath is left
        /// unchanged.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string actualPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(actualPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }
        /// <summary>
        /// Clears all state and parses the table as CTblAnswerConfig.LoadFromFile does. Returns
        /// false with no bytes or on a repeated id.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblAnswerReward.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string actualPath = m_strFile.Replace("$area$", area);

            // 如果没有传加载好的数据，则用原来的方式
            if (textBytes == null)
            {
                // The fallback path, and the only place filePath is assigned.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, actualPath); ;
                filePath = path + actualPath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream oStreamReader = new MemoryStream(textBytes);
            StreamReader oStreamText = new StreamReader(oStreamReader);

            // 先读一行
            string strLine = oStreamText.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = oStreamText.ReadLine();
                if (strLine != null && String.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null) oVecLines.Add(strLine);
            }
            oStreamText.Close();

            // The header comes from the second line, so fewer than two lines cannot be parsed.
            string[] key = oVecLines[1].Split('\t');
            if (key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }


            for (uint i = 0; i < key.Length; i++)
            {
                string str = key[i];
                if (!keyList.Contains(str))
                {
                    LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    str = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = str;
                }
                else
                {
                    anIndex.Add((int)i, str);
                }
            }
            

            //数据行以3行开始
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps empty cells so positions match the header.
                string[] item = oVecLines[(int)i].Split('\t');

                StrucCTblAnswerReward tInfo = new StrucCTblAnswerReward();

                int k = 0, len = item.Length;
                while (k < len)
                {
                    string val = item[k];
                    // 针对本身key对应的列数就变少的不做处理
                    if (k > anIndex.Count - 1)
                    {
                        k++;
                        continue;
                    }
                    switch (anIndex[k])
                    {
                    case "id":
                        if (val.Length > 0)
                        {
                            // A bad id is logged and left at 0, and the row is still added under
                            // id 0.
                            if (!int.TryParse(val, out tInfo.m_nid))
                            {
                                if (!string.IsNullOrEmpty(val))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nid");
                            }
                        }
                        else
                        {
                            // An empty id becomes 0 and is remembered so the save writes it empty.
                            // A second empty id fails the load.
                            tInfo.m_nid = 0;
                            List<int> lindex;
                            if (spaceList.TryGetValue(tInfo, out lindex))
                            {
                                lindex.Add(k);
                            }
                            else
                            {
                                lindex = new List<int>();
                                lindex.Add(k);
                                spaceList.Add(tInfo, lindex);
                            }
                        }
                        break;
                    case "reward":
                        // Always true for columns that reach here, since k is below anIndex.Count,
                        // which equals key.Length. The reward cell is copied even when empty.
                        if (key.Length > k)
                        {
                            tInfo.m_strreward = val;
                        }
                            break;
                        case "NODEFINE":
                            // The full cell array of the row is kept for the unknown columns.
                            cellList[tInfo] = item;
                        break;

                    }
                    k++;
                }
                // The first repeated id ends the load with false. Rows before it remain.
                if (!_AddItem(tInfo.m_nid, tInfo))
                {
                    textBytes = null;
                    return false;
                }
            }
            // Counts all lines read, including the header lines and blanks.
            LSLog.Log(LSLogTag.tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two loaded header lines and then each row in dictionary enumeration order,
        /// following the loaded column order. Returns at once when filePath was never set.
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
            foreach (KeyValuePair<int, StrucCTblAnswerReward> kv in m_hTblAnswerReward)
            {
                StrucCTblAnswerReward info = kv.Value;

                List<int> lindex;
                // Reports whether this row had an empty id on load. Rows added later have no
                // entry.
                bool beditSpace = spaceList.TryGetValue(info, out lindex);

                int i = 0, len = anIndex.Count;
                while (i < len)
                {
                    if (beditSpace && lindex.Contains(i))
                    {						
						sb.Append("");
                    }
                    else
                    {
                        // id and reward come from the fields, and NODEFINE comes from the stored
                        // cells when present, otherwise an empty cell.
                        switch (anIndex[i])
                        {
                            case "id":
                                sb.Append(info.m_nid.ToString());
                                break;
                            case "reward":
                                sb.Append(info.m_strreward.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(info, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tab between cells, "\r\n" after the last cell.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                    i++;
                }
            }
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //增加修改接口
        public StrucCTblAnswerReward Get(int nid)
        {
            // Returns null when no row has this id.
            if (m_hTblAnswerReward.ContainsKey(nid))
                return m_hTblAnswerReward[nid];
            return null;
        }

        public bool _AddItem(int nid, StrucCTblAnswerReward poItem)
        {
            // Refuses an existing id and logs it as uint. The stored row is not replaced.
            if (Get(nid) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nid {1} repeat", m_strFile, (uint)nid));
                return false;
            }
            else
            {
                m_hTblAnswerReward.Add(nid, poItem);
                return true;
            }
        }
    }
    #endregion

    #region StrucCTblArea

    /// <summary>
    /// One row of an area table: an int ID and five text fields. Only the binary form is defined
    /// for this type.
    /// </summary>
    [Serializable]
    public class StrucCTblArea
    {
        public int m_nID;//服务器id
        public string m_strlink;//#登陆服务器地址
        public string m_strDesc;//#描述
        public string m_strdatalan1;//#data_lan1
        public string m_strdatalan3;//#data_lan3
        public string m_strdatalan5;//#data_lan5

        /// <summary>
        /// The text fields start as "" so an unset field serializes as an empty string.
        /// </summary>
        public StrucCTblArea()
        {
                m_nID = default(int);
                m_strlink = "";
                m_strDesc = "";
                m_strdatalan1 = "";
                m_strdatalan3 = "";
                m_strdatalan5 = "";
        }

  	    /// <summary>
  	    /// Reads ID then the five strings in declaration order, matching Serialize.
  	    /// </summary>
  	    public void Deserialize(System.IO.BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strlink = GameData.DataUtil.ReadString(br);
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strdatalan1 = GameData.DataUtil.ReadString(br);
            m_strdatalan3 = GameData.DataUtil.ReadString(br);
            m_strdatalan5 = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in the same order Deserialize reads them. Reordering only one side
        /// misreads every later field.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nID);
            GameData.DataUtil.Write(bw, m_strlink);
            GameData.DataUtil.Write(bw, m_strDesc);
            GameData.DataUtil.Write(bw, m_strdatalan1);
            GameData.DataUtil.Write(bw, m_strdatalan3);
            GameData.DataUtil.Write(bw, m_strdatalan5);
        }
    }
    #endregion
}
