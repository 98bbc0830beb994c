/*
 * Defines the buddy talent row, which can be written to and read from a binary stream. It also
 * defines a table that loads these rows from tab-separated text, keyed by TalentId, and writes
 * them back. Bytes come from PreLoadFileBundle or from a synchronous read in LoadFromFile. The
 * header line is mapped to column positions in anIndex, blank numeric cells are recorded in
 * spaceList, and rows with unknown columns are kept in cellList. Each row stands alone under its
 * own TalentId, and a repeated id stops the load. SaveToFile depends on the state left by the last
 * LoadFromFile.
 */
using GameData;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using LitJson;

namespace Tableload
{
    /// <summary>
    /// One talent row. Every string starts as an empty string, so a string column missing from a
    /// short row still has a value when the table is saved.
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyTalent
    {
        public Int32 m_nTalentId;
        public String m_strName;
        public String m_strDesc;
        public String m_strDescNote;
        public String m_strIcon;
        public Int32 m_nJiHuoStar;
        public String m_strActiveCondition;
        public Int32 m_nOldSkillId;
        public Int32 m_nNewSkillId;
        public String m_strSkillBuff;
        public Int32 m_nAutoBuff;
        public String m_strBaseAttr;

        public StrucCTblBuddyTalent()
        {
            m_nTalentId = 0;
            m_strName = "";
            m_strDesc = "";
            m_strDescNote = "";
            m_strIcon = "";
            m_nJiHuoStar = 0;
            m_strActiveCondition = "";
            m_nOldSkillId = 0;
            m_nNewSkillId = 0;
            m_strSkillBuff = "";
            m_nAutoBuff = 0;
            m_strBaseAttr = "";
        }

        /// <summary>
        /// Must mirror Serialize field for field. Ints are read with BinaryReader and strings
        /// through DataUtil.ReadString, in the same sequence Serialize writes them.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nTalentId = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_strDescNote = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_nJiHuoStar = br.ReadInt32();
            m_strActiveCondition = DataUtil.ReadString(br);
            m_nOldSkillId = br.ReadInt32();
            m_nNewSkillId = br.ReadInt32();
            m_strSkillBuff = DataUtil.ReadString(br);
            m_nAutoBuff = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in the order Deserialize reads them; ints go through BinaryWriter as
        /// four bytes each, strings through DataUtil.Write.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nTalentId);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            DataUtil.Write(bw, m_strDescNote);
            DataUtil.Write(bw, m_strIcon);
            bw.Write(m_nJiHuoStar);
            DataUtil.Write(bw, m_strActiveCondition);
            bw.Write(m_nOldSkillId);
            bw.Write(m_nNewSkillId);
            DataUtil.Write(bw, m_strSkillBuff);
            bw.Write(m_nAutoBuff);
            DataUtil.Write(bw, m_strBaseAttr);
        }
    }

    /// <summary>
    /// Table of talent rows, one row per TalentId, loaded from and saved to a tab-separated text
    /// file.
    /// </summary>
    public class CTblBuddyTalent
    {
        //定义
        public Dictionary<Int32,StrucCTblBuddyTalent> m_hTblBuddyTalent = new Dictionary<Int32,StrucCTblBuddyTalent>();
        /// <summary>
        /// Maps a column position to its header name, or to NODEFINE for names outside keyList.
        /// Load and save both follow the file's column order through this map.
        /// </summary>
        private Dictionary<Int32,String> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row, the positions of numeric cells that were blank in the file, so the save
        /// leaves them blank instead of writing 0. A blank TalentId is recorded here too.
        /// </summary>
        private Dictionary<StrucCTblBuddyTalent,List<Int32>> spaceList = new Dictionary<StrucCTblBuddyTalent,List<Int32>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblBuddyTalent,string[]> cellList = new Dictionary<StrucCTblBuddyTalent,string[]>();
        /// <summary>
        /// Known column names. A field under any other header is kept through cellList.
        /// </summary>
        public List<String> keyList = new List<string>(){"TalentId","Name","Desc","DescNote","Icon","JiHuoStar","ActiveCondition","OldSkillId","NewSkillId","SkillBuff","AutoBuff","BaseAttr"};
        public static String m_strFile = "gamedata/tbdata/table/buddytalent";
	
        /// <summary>
        /// Set only by a synchronous read in LoadFromFile. While it is empty, SaveToFile does
        /// nothing.
        /// </summary>
        private string filePath;

        private List<string> oVecLines;
        public StringBuilder sb ;
	
        //加载表格
        //path:表格txt文件所在文件夹
        //area:哪个区的表格文本
        //返回:是否加载成功（是否能打开txt文件）
        byte[] textBytes;
        /// <summary>
        /// Stores the fetched bytes for the next LoadFromFile and reports m_strFile to the
        /// callback. path is unused, and the current name has no $area$ token for area to replace.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<String> callback = null)
        {
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        /// <summary>
        /// Returns false when there are no bytes or when a TalentId repeats; rows parsed before the
        /// repeat stay in the table.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All four collections are cleared so nothing from an earlier load remains, but
            // filePath keeps its previous value.
            m_hTblBuddyTalent.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            // When preloaded bytes exist, the synchronous read is skipped and filePath stays as
            // before.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // The first nine characters, "gamedata/", are cut. With path "tables/" this gives
                // "tables/tbdata/table/buddytalent.txt".
                filePath = path + file.Substring(9) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream oStream = new MemoryStream(textBytes);
            StreamReader oReader = new StreamReader(oStream);
            String oLine = oReader.ReadLine();
            oVecLines.Add(oLine);
            while (oLine != null)
            {
                oLine = oReader.ReadLine();
                // The reported row is 1-based: the line about to be stored gets index Count, so it
                // is row Count + 1.
                if(oLine != null && string.IsNullOrEmpty(oLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(oLine != null)
                    oVecLines.Add(oLine);
            }
            oReader.Close();
            //read header line
            var headers = oVecLines[1].Split('\t');
            // A header count that differs from keyList is only logged; unknown headers become
            // NODEFINE below.
            if (headers.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Default1, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)",m_strFile));
            }
            // Every header gets a position entry, known or not. So anIndex.Count equals the header
            // count, and the save writes as many cells per row as the header has.
            for (uint i = 0; i < headers.Length; i++)
            {
                var item = headers[i];
                if (!keyList.Contains(item))
                {
                    LSLog.Log(LSLogTag.Default1, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, headers[i]));
                    // Columns not listed in keyList are kept on load and written back on save.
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

            // Rows start at index 2 because indexes 0 and 1 hold the line above the header and the
            // header. iRow + 1 in the logs is the 1-based file row.
            for (uint iRow = 2; iRow < oVecLines.Count; iRow++)
            {
                // Lines that are blank or only whitespace produce no row, and the save drops them.
                if (string.IsNullOrEmpty(oVecLines[(int) iRow].Trim())) continue;
                var _struct = new StrucCTblBuddyTalent();
                String[] oFields = oVecLines[(int) iRow].Split('\t');
                var iZombie = 0;
                // If a row has fewer fields than headers, its remaining strings stay empty and its
                // remaining ints stay 0. Those ints are not in spaceList, so the save writes 0 for
                // them.
                foreach (var str in oFields)
                {
              
                    if (iZombie > anIndex.Count-1)
                    {
                        break;
                    }
                
                    switch (anIndex[iZombie])
                    {
                        case "TalentId":
                            if (str.Length > 0)
                            {
                                // A failed parse leaves 0 and is logged, and the row is then
                                // stored under key 0.
                                if (!Int32.TryParse(str, out _struct.m_nTalentId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nTalentId");
                                }
                            }
                            else
                            {
                                // A blank id becomes 0 and the row is stored under key 0. A second
                                // row with a blank or zero id then fails as a repeat.
                                _struct.m_nTalentId = 0;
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
                        case "Name":
                            // The text is taken as is, with an empty cell stored as an empty
                            // string, so string columns need no spaceList entry.
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strName = str;
                            }
                            break;
                        case "Desc":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strDesc = str;
                            }
                            break;
                        case "DescNote":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strDescNote = str;
                            }
                            break;
                        case "Icon":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strIcon = str;
                            }
                            break;
                        case "JiHuoStar":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nJiHuoStar))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nJiHuoStar");
                                }
                            }
                            else
                            {
                                // Same blank handling as TalentId: the value becomes 0 and the
                                // position goes into spaceList, as for every numeric column here.
                                _struct.m_nJiHuoStar = 0;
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
                        case "ActiveCondition":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strActiveCondition = str;
                            }
                            break;
                        case "OldSkillId":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nOldSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nOldSkillId");
                                }
                            }
                            else
                            {
                                _struct.m_nOldSkillId = 0;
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
                        case "NewSkillId":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nNewSkillId))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nNewSkillId");
                                }
                            }
                            else
                            {
                                _struct.m_nNewSkillId = 0;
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
                        case "SkillBuff":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strSkillBuff = str;
                            }
                            break;
                        case "AutoBuff":
                            if (str.Length > 0)
                            {
                                if (!Int32.TryParse(str, out _struct.m_nAutoBuff))
                                {
                                    if(!string.IsNullOrEmpty(str))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, iRow + 1, "nAutoBuff");
                                }
                            }
                            else
                            {
                                _struct.m_nAutoBuff = 0;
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
                        case "BaseAttr":
                            if (headers.Length > iZombie)
                            {
                                _struct.m_strBaseAttr = str;
                            }
                            break;
                        case "NODEFINE":
                            // Keeps the full field array; the save picks the cell for each
                            // NODEFINE column by position.
                            cellList[_struct] = oFields;
                            break;
                    }
                    iZombie+=1;
                }

                // The first duplicate id stops the whole load.
                if(!_AddItem(_struct.m_nTalentId, _struct))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The line count includes the line above the header, the header itself and any blank
            // lines.
            LSLog.Log(LSLogTag.Default1, string.Format("Load File{0} ok, {1} lines, {2} cols",m_strFile, oVecLines.Count,keyList.Count));
            // Cleared after every read that reaches the rows, so preloaded bytes serve only a
            // single load.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// 保存文件到txt
        /// 与表格详情协议强相关，格式改变请重新写保存逻辑！
        /// </summary>
        public void SaveToFile()
        {
            // Without a filePath from a synchronous load, nothing is written. The two stored lines
            // above the data end with Environment.NewLine, and data rows end with \r\n.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows are written in the dictionary's enumeration order, one line each.
            foreach (var strucCTblBuddyTalents in m_hTblBuddyTalent)
            {
                var _struct = strucCTblBuddyTalents.Value;
                List<int> line;
                bool isSpace = spaceList.TryGetValue(_struct, out line);
                for (int iZombie = 0 , max = anIndex.Count; iZombie < max; iZombie ++)
                {
                    // Unlike the star table, column 0 has no exception, so a blank TalentId is
                    // written back blank.
                    if(isSpace && line.Contains(iZombie))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[iZombie])
                        {
                            case "TalentId":
                                // A TalentId that failed to parse was not recorded as blank, so it
                                // comes back as 0.
                                sb.Append(_struct.m_nTalentId.ToString());
                                break;
                            case "Name":
                                sb.Append(_struct.m_strName.ToString());
                                break;
                            case "Desc":
                                sb.Append(_struct.m_strDesc.ToString());
                                break;
                            case "DescNote":
                                sb.Append(_struct.m_strDescNote.ToString());
                                break;
                            case "Icon":
                                sb.Append(_struct.m_strIcon.ToString());
                                break;
                            case "JiHuoStar":
                                sb.Append(_struct.m_nJiHuoStar.ToString());
                                break;
                            case "ActiveCondition":
                                sb.Append(_struct.m_strActiveCondition.ToString());
                                break;
                            case "OldSkillId":
                                sb.Append(_struct.m_nOldSkillId.ToString());
                                break;
                            case "NewSkillId":
                                sb.Append(_struct.m_nNewSkillId.ToString());
                                break;
                            case "SkillBuff":
                                sb.Append(_struct.m_strSkillBuff.ToString());
                                break;
                            case "AutoBuff":
                                sb.Append(_struct.m_nAutoBuff.ToString());
                                break;
                            case "BaseAttr":
                                sb.Append(_struct.m_strBaseAttr.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes nothing when the row kept no NODEFINE cells or is shorter
                                // than this column.
                                if (cellList.TryGetValue(_struct, out cells) && iZombie < cells.Length) sb.Append(cells[iZombie]);
                                break;
                        }
                    }
                    // A tab goes between cells and \r\n after the last one, so every row has
                    // anIndex.Count cells.
                    if (iZombie < anIndex.Count-1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
              
            }
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the file content in UTF-16 with a byte order mark, as Encoding.Unicode
            // writes it.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }
	
        //取得
        public StrucCTblBuddyTalent Get(Int32 nTalentId)
        {
            // Returns the stored row itself, so changes to it show up in the table and in a later
            // save. Returns null when the id is absent.
            if(m_hTblBuddyTalent.ContainsKey(nTalentId))
                return m_hTblBuddyTalent[nTalentId];
            else
                return null;
        }

        //内部使用，为加载用
        public bool _AddItem(Int32 nTalentId,StrucCTblBuddyTalent poItem)
        {
            // Only an exact duplicate fails; id 0 is an ordinary key here.
            if(Get(nTalentId) != null)
            {
                // The id is printed as uint, so a negative id shows as its unsigned value: -1
                // appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTalentId {1} repeat" , m_strFile, (uint)nTalentId));
                return false;
            }

            m_hTblBuddyTalent.Add(nTalentId,poItem);


            return true;
        }
    }
}
