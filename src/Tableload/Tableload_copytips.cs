/*
 * Loads the copy-tips table from a tab-separated text file into a dictionary keyed by stage id,
 * and can write the loaded rows back out. PreLoadFileBundle may fill textBytes from a bundle
 * first. LoadFromFile then parses those bytes, or reads the text file itself when none are
 * waiting, and clears textBytes when it finishes. The second line names the columns and is mapped
 * through anIndex to the known keys, with unrecognised columns marked NODEFINE. SaveToFile relies
 * on the state the last LoadFromFile left: the raw lines, the column map, the empty number cells
 * and the kept cells of NODEFINE rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;
namespace Tableload
{
    // table columns' data struct
    [Serializable]
    public class StrucCTblCopyTips// 配置数据结构
    {		
        /// <summary>
        /// The table key: LoadFromFile stores each row under this value, so two rows with the same
        /// stage id stop the load.
        /// </summary>
        public int	m_nStageId;	// 副本Id, key 
        public string	m_strPromptName;	// 提示名字 
        public int	m_nPromptType;	// 提示类型 
        public int	m_nPromptTargetID;	// 提示Id,MapName对应地图Id,TaskName对应方案Id 
        public string	m_strPromptDesc;	// 提示文字 
        public string	m_strAtlasName;	// 图集名字 
        public string	m_strIcon;	// 图片 
        public string	m_strDialogTitle;	// 副本迷路弹框标题 
        public string	m_strDialogDesc;	// 副本迷路弹框文字 
        public string	m_strLockedReason;	// 锁定描述 
        /// <summary>
        /// Empty strings here let SaveToFile call ToString on text fields even for columns a row
        /// never filled.
        /// </summary>
        public StrucCTblCopyTips()
        {
            m_nStageId = 0;
            m_strPromptName = "";
            m_nPromptType = 0;
            m_nPromptTargetID = 0;
            m_strPromptDesc = "";
            m_strAtlasName = "";
            m_strIcon = "";
            m_strDialogTitle = "";
            m_strDialogDesc = "";
            m_strLockedReason = "";
        }

        /// <summary>
        /// Reads an int, a string, two ints and then six strings, the same order Serialize writes;
        /// adding a column means changing both methods in step.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nStageId = br.ReadInt32();
            m_strPromptName = DataUtil.ReadString(br);
            m_nPromptType = br.ReadInt32();
            m_nPromptTargetID = br.ReadInt32();
            m_strPromptDesc = DataUtil.ReadString(br);
            m_strAtlasName = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_strDialogTitle = DataUtil.ReadString(br);
            m_strDialogDesc = DataUtil.ReadString(br);
            m_strLockedReason = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nStageId);
            DataUtil.Write(bw, m_strPromptName);
            bw.Write(m_nPromptType);
            bw.Write(m_nPromptTargetID);
            DataUtil.Write(bw, m_strPromptDesc);
            DataUtil.Write(bw, m_strAtlasName);
            DataUtil.Write(bw, m_strIcon);
            DataUtil.Write(bw, m_strDialogTitle);
            DataUtil.Write(bw, m_strDialogDesc);
            DataUtil.Write(bw, m_strLockedReason);
        }
    }
    // table define
    public class CTblCopyTips
    {
        /// <summary>
        /// Relative table path; LoadFromFile drops its first nine characters, "gamedata/", when it
        /// builds filePath.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/copytips";

        /// <summary>
        /// Rows by stage id, filled only through _AddItem, so each key appears once.
        /// </summary>
        public Dictionary<int, StrucCTblCopyTips> m_hTblCopyTips = new Dictionary<int, StrucCTblCopyTips>();
        /// <summary>
        /// Column position to column name, built from the header line, with unknown names stored as
        /// NODEFINE. Its count limits how many cells of a row are read and sets how many cells
        /// SaveToFile writes per row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of number cells that were empty in the file, so
        /// SaveToFile writes them empty instead of as 0. Keyed by object reference, since the row
        /// class does not override equality.
        /// </summary>
        private Dictionary<StrucCTblCopyTips, List<int>> spaceList = new Dictionary<StrucCTblCopyTips, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblCopyTips, string[]> cellList = new Dictionary<StrucCTblCopyTips, string[]>();
        /// <summary>
        /// Column names this code can fill; a header name not in this list becomes NODEFINE, and a
        /// header with a different count is logged but still loaded.
        /// </summary>
        public List<string> keyList = new List<string>(){
			"StageId",
			"PromptName",
			"PromptType",
			"PromptTargetID",
			"PromptDesc",
			"AtlasName",
			"Icon",
			"DialogTitle",
			"DialogDesc",
			"LockedReason",
			};
        /// <summary>
        /// Set only when LoadFromFile reads the text file itself, so a load from preloaded bundle
        /// bytes leaves any earlier value; SaveToFile does nothing while it is empty.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank lines included; SaveToFile copies the first
        /// two back unchanged.
        /// </summary>
        List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes waiting to be parsed: set by the bundle callback, consumed by LoadFromFile and
        /// cleared at the end of every parse.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Returns before the bundle arrives; the callback stores the bytes and then reports
        /// m_strFile, so LoadFromFile must run after the callback to use them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string _strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(_strFile, (byte[] bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblCopyTips.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            // The current m_strFile holds no $area$ token, so the area leaves the name unchanged.
            var _strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, _strFile);
                // Example: with path "root/" this gives "root/tbdata/table/copytips.txt", since
                // Substring(9) removes "gamedata/".
                filePath = path + _strFile.Substring(9) + ".txt";
            }

            if (textBytes == null)
            {
                return false;
            }
            // StreamReader detects a byte order mark if there is one and otherwise reads the bytes
            // as UTF-8.
            Stream sr = new MemoryStream(textBytes);
            StreamReader sReader = new StreamReader(sr);
            string szLine = sReader.ReadLine();
            oVecLines.Add(szLine);
            while (szLine != null)
            {
                szLine = sReader.ReadLine();
                // Blank lines are reported but still kept, so row numbers in later messages match
                // the file; they are skipped as rows.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null) oVecLines.Add(szLine);
            }
            sReader.Close();
            // Needs at least two lines; an empty or one-line file makes this index throw instead
            // of returning false.
            string[] szColNames = oVecLines[1].Split('\t');
            // A count mismatch is only logged; columns are matched by name, so known columns in a
            // new order still load correctly.
            if (szColNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Error, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint oCol = 0; oCol < szColNames.Length; oCol++)
            {
                var key = szColNames[oCol];
                // Example: a header "StageId\tPromptName\tNote" maps Note at position 2 to
                // NODEFINE, and each row's cell array is then kept for saving.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Error, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, szColNames[oCol]));
                    // Key-》 The same as csv csonfiguration file "NODEFINE"
                    key = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)oCol))
                {
                    anIndex[(int)oCol] = key;
                }
                else
                {
                    anIndex.Add((int)oCol, key);
                }
            }

            // Starts at 2 to pass the two header lines; oRow + 1 in messages is the 1-based line
            // of the file.
            for (uint oRow = 2; oRow < oVecLines.Count; oRow++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)oRow].Trim()))
                    continue;
                string[] szCell = oVecLines[(int)oRow].Split('\t');
                StrucCTblCopyTips poItem = new StrucCTblCopyTips();
                // A row shorter than the header leaves the missing fields at constructor defaults
                // without noting them as empty, and cells past the last header column are skipped.
                for (int oCol = 0, size = szCell.Length; oCol < size; ++oCol)
                {
                    string szTemp = szCell[oCol];
                    if (oCol > anIndex.Count - 1) continue;
                    switch (anIndex[oCol])
                    {
                        case "StageId":
                            // A cell such as "12a" fails TryParse, which leaves the field at 0,
                            // and the row is logged; the cell is not noted as empty, so a save
                            // writes "0" there.
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out poItem.m_nStageId))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nStageId");
                                }
                            }
                            else
                            {
                                // An empty key cell loads as stage id 0 and is noted in spaceList,
                                // so a second row with an empty or "0" stage id fails as a
                                // duplicate.
                                poItem.m_nStageId = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "PromptName":
                            // Text cells are kept exactly as read, spaces included, and an empty
                            // text cell is just an empty string, not noted in spaceList.
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strPromptName = szTemp;
                            }
                            break;
                        case "PromptType":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out poItem.m_nPromptType))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nPromptType");
                                }
                            }
                            else
                            {
                                poItem.m_nPromptType = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "PromptTargetID":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out poItem.m_nPromptTargetID))
                                {
                                    if (!string.IsNullOrEmpty(szTemp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, oRow + 1, "nPromptTargetID");
                                }
                            }
                            else
                            {
                                poItem.m_nPromptTargetID = 0;
                                List<int> Data;
                                if (spaceList.TryGetValue(poItem, out Data))
                                {
                                    Data.Add(oCol);
                                }
                                else
                                {
                                    Data = new List<int>();
                                    Data.Add(oCol);
                                    spaceList.Add(poItem, Data);
                                }
                            }
                            break;
                        case "PromptDesc":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strPromptDesc = szTemp;
                            }
                            break;
                        case "AtlasName":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strAtlasName = szTemp;
                            }
                            break;
                        case "Icon":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strIcon = szTemp;
                            }
                            break;
                        case "DialogTitle":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strDialogTitle = szTemp;
                            }
                            break;
                        case "DialogDesc":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strDialogDesc = szTemp;
                            }
                            break;
                        case "LockedReason":
                            if (szColNames.Length > oCol)
                            {
                                poItem.m_strLockedReason = szTemp;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole cell array under this row object; assigning instead
                            // of adding lets several NODEFINE columns in one row share one entry.
                            cellList[poItem] = szCell;
                            break;
                    }
                }
                // 把读出来的内容添加到结构中
                if (!_AddItem(poItem.m_nStageId, poItem))
                {
                    // Clears the bytes so the next load fetches fresh data instead of parsing this
                    // input again.
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes the two header lines and any blank lines, and the column
            // count is that of keyList, not of the file.
            LSLog.Log(LSLogTag.Error, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;

        }

        //相对路径保存表方便取相对位置
        public void SaveToFile()
        {
            // Returns without writing when no text-file load has set filePath.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();
            // The header lines are copied back as loaded; rows are rebuilt from the dictionary in
            // its enumeration order, and blank lines of the file are not written.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in m_hTblCopyTips)
            {
                StrucCTblCopyTips poItem = item.Value;
                List<int> Data;
                bool bTrue = spaceList.TryGetValue(poItem, out Data);
                // Each row gets one cell per header column in header order, so extra file columns
                // keep their places.
                for (int oCol = 0, size = anIndex.Count; oCol < size; ++oCol)
                {
                    // Columns noted as empty at load are written empty, so blank number cells stay
                    // blank instead of becoming 0.
                    if (bTrue && Data.Contains(oCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[oCol])
                        {
                            case "StageId":
                                sb.Append(poItem.m_nStageId.ToString());
                                break;
                            case "PromptName":
                                sb.Append(poItem.m_strPromptName.ToString());
                                break;
                            case "PromptType":
                                sb.Append(poItem.m_nPromptType.ToString());
                                break;
                            case "PromptTargetID":
                                sb.Append(poItem.m_nPromptTargetID.ToString());
                                break;
                            case "PromptDesc":
                                sb.Append(poItem.m_strPromptDesc.ToString());
                                break;
                            case "AtlasName":
                                sb.Append(poItem.m_strAtlasName.ToString());
                                break;
                            case "Icon":
                                sb.Append(poItem.m_strIcon.ToString());
                                break;
                            case "DialogTitle":
                                sb.Append(poItem.m_strDialogTitle.ToString());
                                break;
                            case "DialogDesc":
                                sb.Append(poItem.m_strDialogDesc.ToString());
                                break;
                            case "LockedReason":
                                sb.Append(poItem.m_strLockedReason.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the cell the file had at this position; a row that had
                                // fewer cells gets an empty cell.
                                if (cellList.TryGetValue(poItem, out cells) && oCol < cells.Length) sb.Append(cells[oCol]);
                                break;
                        }
                    }
                    // Cells are joined by tabs and each row ends with "\r\n", while the two header
                    // lines end with AppendLine's Environment.NewLine.
                    if (oCol < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only so the overwrite can proceed; skipped when the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the whole file, written as UTF-16 little-endian with a byte order mark
            // (Encoding.Unicode).
            var _StreamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            _StreamWriter.Write(sb);
            // 关掉打开的文件
            _StreamWriter.Close();
            _StreamWriter.Dispose();
        }

        /// <summary>
        /// Returns null for an unknown stage id.
        /// </summary>
        public StrucCTblCopyTips Get(int nStageId)
        {
            if (m_hTblCopyTips.ContainsKey(nStageId))
                return m_hTblCopyTips[nStageId];
            return null;
        }
        /// <summary>
        /// Refuses a stage id already present and logs it; LoadFromFile stops at the first refusal.
        /// </summary>
        public bool _AddItem(int nStageId, StrucCTblCopyTips poItem)
        {
            if (Get(nStageId) != null)
            {
                // The id is cast to uint only for the message, so a stage id of -1 is reported as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStageId {1} repeat", m_strFile, (uint)nStageId));
                return false;
            }
            m_hTblCopyTips.Add(nStageId, poItem);
            return true;
        }
    }
}
