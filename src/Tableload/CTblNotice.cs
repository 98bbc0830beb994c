/*
 * Defines the notice row type with a fixed-order binary form, plus a loader that reads a
 * tab-separated notice table into m_hTblNotice keyed by NoticeId and can write it back as text.
 * Text loading maps header names to column positions and turns unknown names into NODEFINE
 * placeholders whose cells are kept for saving. It also remembers empty integer cells so they are
 * saved empty. Row bytes come from PreLoadFileBundle's callback or, if none are waiting, from a
 * direct read that also sets the save path. LoadFromFile must run before SaveToFile, which
 * rewrites the file from the loaded rows.
 */
using System;
using System.IO;
using LitJson;
using System.Text;
using System.Collections.Generic;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One notice row. The default constructor gives 0 for the integers and an empty string for the
    /// text, and these are the values a missing cell keeps.
    /// </summary>
    [Serializable]
    public class StrucCTblNotice
    {
        public int m_nNoticeId;			//序号
        public int m_nType;			//公告类型：1：走马灯(跑马灯公会用灯泡)，2：弹出公告，3：登录公告，4：跨服（客户端暂时不用处理）
        public string m_strInfo;			//公告内容
        public int m_nRule;			//显示规则：0：不显示头部，1：显示头部


        public StrucCTblNotice()
        {
            m_nNoticeId = 0;
            m_nType = 0;
            m_strInfo = "";
            m_nRule = 0;
        }

        /// <summary>
        /// Reads the fields in the order NoticeId, Type, Info, Rule: three 4-byte integers through
        /// BinaryReader and the text through DataUtil. Serialize must write the same order, or the
        /// fields shift.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nNoticeId = br.ReadInt32();

            m_nType = br.ReadInt32();

            m_strInfo = DataUtil.ReadString(br);

            m_nRule = br.ReadInt32();

        }

        /// <summary>
        /// Mirror of Deserialize; changing the order of either one alone would make written data
        /// read back into the wrong fields.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nNoticeId);

            bw.Write(m_nType);

            DataUtil.Write(bw, m_strInfo);

            bw.Write(m_nRule);

        }

    };


    /// <summary>
    /// Loader for the notice table; the maps below are filled by LoadFromFile and read by
    /// SaveToFile.
    /// </summary>
    public class CTblNotice
    {
        public Dictionary<int, StrucCTblNotice> m_hTblNotice = new Dictionary<int, StrucCTblNotice>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();//索引列
        /// <summary>
        /// Keyed by the row object; StrucCTblNotice does not override Equals or GetHashCode, so
        /// each row has its own entry, found by reference. Values are the positions of integer
        /// cells that were empty in the text.
        /// </summary>
        private Dictionary<StrucCTblNotice, List<int>> spaceList = new Dictionary<StrucCTblNotice, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblNotice, string[]> cellList = new Dictionary<StrucCTblNotice, string[]>();
        /// <summary>
        /// Known column names in header order; names outside this list load as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "NoticeId",
            "Type",
            "Info",
            "Rule",
        };
        /// <summary>
        /// Dropping the first 9 characters, "gamedata/", gives the relative part of filePath:
        /// "tbdata/table/notice".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/notice";

        /// <summary>
        /// Set only when LoadFromFile reads the text itself; while it is empty, SaveToFile returns
        /// without writing.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Bytes waiting to be parsed, set by the preload callback or the direct read and cleared
        /// once LoadFromFile finishes parsing.
        /// </summary>
        private byte[] textBytes;
        private List<string> oVecLines = null;
        public StringBuilder sb;

        /// <summary>
        /// Requests the table bytes asynchronously; the callback stores them and then reports
        /// m_strFile. If LoadFromFile is called before the callback fires, it reads the text
        /// directly instead.
        /// </summary>
        public void PreLoadFileBundle(string path = "", 
            string area = "land",
            Action<string> callback = null)
        {
            var resPath = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(resPath, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
            return;
        }

        /// <summary>
        /// Replaces all loaded state with the parsed text. Returns false if no bytes are available
        /// or two rows share a NoticeId; in the second case, rows parsed before the repeat remain
        /// in m_hTblNotice.
        /// </summary>
        public bool LoadFromFile(string path = ""
            ,string area = "land")
        {
            this.m_hTblNotice.Clear();
            anIndex.Clear();
            this.spaceList.Clear();
            this.cellList.Clear();
            oVecLines = new List<string>();

            var resPath = m_strFile.Replace("$area$",area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, resPath);
                // Example: path "data/" yields "data/tbdata/table/notice.txt".
                filePath = path + resPath.Substring(9) + ".txt";
            }
            if (textBytes == null)
            {
                return false;
            }
            Stream ms = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(ms);
            // The text must have at least two lines: the first is kept only to be copied back on
            // save, and the second is the header.
            string strLine = sr.ReadLine();
            oVecLines.Add(strLine);
            while (strLine != null)
            {

                strLine = sr.ReadLine();
                // Blank lines are reported with their 1-based row, the count of stored lines plus
                // one. They are still stored, so later row numbers match the text.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //check index
            var strIndex = oVecLines[1].Split('\t');
            // A width mismatch is only logged; loading continues.
            if (strIndex.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Every header position gets an entry, so anIndex.Count equals the header's cell
            // count.
            for (uint i = 0; i < strIndex.Length; i++)
            {
                string key = strIndex[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strIndex[i]));
                    // The placeholder keeps positions aligned, and the unknown column's cells are kept
                    // and saved back.
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // Starts after the two header lines; logged row numbers are i + 1, the 1-based line in
            // the text.
            for (uint i = 2u; i < oVecLines.Count; ++i)
            {
                // Whitespace-only lines are skipped, so they create no row and are not written by
                // SaveToFile.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var strLineData = oVecLines[(int)i].Split('\t');
                StrucCTblNotice structTblItem = new StrucCTblNotice();
                int n = 0;
                foreach (string ItemData in strLineData)
                {
                    // Cells beyond the header's width are dropped.
                    if (n > anIndex.Count - 1)
                        break;
                    switch (anIndex[(int)n])
                    {
                        case "NoticeId":
                            if (ItemData.Length > 0)
                            {
                                // On a parse failure TryParse leaves 0 in the field; the error is
                                // logged and the row is still added.
                                if (!int.TryParse(ItemData, out structTblItem.m_nNoticeId))
                                {
                                    if (!string.IsNullOrEmpty(ItemData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nNoticeId");
                                }
                            }
                            else
                            {
                                // An empty NoticeId becomes 0 and its position is noted so the
                                // save leaves it empty. The row is still stored under key 0, so
                                // only one such row can load.
                                structTblItem.m_nNoticeId = 0;
                                if (spaceList.TryGetValue(structTblItem, out var lines))
                                {
                                    lines.Add(n);
                                }
                                else
                                {
                                    lines = new List<int>();
                                    lines.Add(n);
                                    spaceList.Add(structTblItem, lines);
                                }
                            }
                            break;
                        case "Type":
                            if (ItemData.Length > 0)
                            {
                                if (!int.TryParse(ItemData, out structTblItem.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(ItemData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nType");
                                }
                            }
                            else
                            {
                                // Example: the row "7\t\tHello\t1" gives m_nType 0 and records
                                // position 1 for this row, and SaveToFile writes "7\t\tHello\t1"
                                // back rather than "7\t0\tHello\t1".
                                structTblItem.m_nType = 0;
                                if (spaceList.TryGetValue(structTblItem, out var lines))
                                {
                                    lines.Add(n);
                                }
                                else
                                {
                                    lines = new List<int>();
                                    lines.Add(n);
                                    spaceList.Add(structTblItem, lines);
                                }
                            }
                            break;
                        case "Info":
                            if (strIndex.Length > n)
                            {
                                // The text is taken as is, including an empty cell; no parsing or
                                // empty-cell tracking applies.
                                structTblItem.m_strInfo = ItemData;
                            }
                            break;
                        case "Rule":
                            if (ItemData.Length > 0)
                            {
                                if (!int.TryParse(ItemData, out structTblItem.m_nRule))
                                {
                                    if (!string.IsNullOrEmpty(ItemData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRule");
                                }
                            }
                            else
                            {
                                // As with the other integer columns, an empty Rule is stored as 0
                                // but written back empty.
                                structTblItem.m_nRule = 0;
                                if (spaceList.TryGetValue(structTblItem, out var lines))
                                {
                                    lines.Add(n);
                                }
                                else
                                {
                                    lines = new List<int>();
                                    lines.Add(n);
                                    spaceList.Add(structTblItem, lines);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // The full split row is kept per row object; SaveToFile later reads
                            // from it only the positions marked NODEFINE.
                            cellList[structTblItem] = strLineData;
                            break;
                        default:
                            break;
                    }
                    n++;
                }
                // Keyed by NoticeId once every cell is read; a duplicate ends the whole load with
                // false.
                if (!_AddItem(structTblItem.m_nNoticeId, structTblItem))
                {
                    textBytes = null;
                    return false;
                }

            }
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the first two lines of oVecLines and one line per row in
        /// m_hTblNotice, each with exactly anIndex.Count cells in header order, and overwrites
        /// filePath with it.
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
            foreach (var st in this.m_hTblNotice)
            {
                var stItem = st.Value;
                var hasspace = spaceList.TryGetValue(stItem, out var Lines);
                for (int i = 0, i_max = anIndex.Count; i < i_max; ++i)
                {
                    // A position that was empty on load wins over the field value, even if the
                    // field has changed since.
                    if (hasspace && Lines.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "NoticeId": sb.Append(stItem.m_nNoticeId.ToString()); break;
                            case "Type": sb.Append(stItem.m_nType.ToString()); break;
                            // m_strInfo is written as is, so it must hold no tab or line break to
                            // load back as one cell.
                            case "Info": sb.Append(stItem.m_strInfo.ToString()); break;
                            case "Rule": sb.Append(stItem.m_nRule.ToString()); break;
                            case "NODEFINE":
                                string[] cells;
                                // Takes the source cell at the same position; with no kept row, or
                                // a kept row shorter than i, the cell is left empty.
                                if (cellList.TryGetValue(stItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // A tab follows each cell but the last, which gets "\r\n" instead.
                    if (i < anIndex.Count - 1) sb.Append("\t"); else
                        sb.Append("\r\n");
                }
            }
            // Skipped if the file is missing; clearing read-only lets an existing file be
            // overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Opened to overwrite, not append, with UTF-16 little-endian encoding.
            var objSw = new StreamWriter(filePath, false, Encoding.Unicode);
            objSw.Write(sb);
            objSw.Close();
            objSw.Dispose();
        }

        /// <summary>
        /// Returns the row for this NoticeId, or null when there is none.
        /// </summary>
        public StrucCTblNotice Get(int nNoticeId)
        {
            if (this.m_hTblNotice.ContainsKey(nNoticeId))
                return this.m_hTblNotice[nNoticeId];
            else
                return null;
        }

        /// <summary>
        /// Rejects a NoticeId that is already present and logs it cast to uint, so -1 shows as
        /// 4294967295; otherwise stores the row and returns true.
        /// </summary>
        public bool _AddItem(int nNoticeId, StrucCTblNotice poItem)
        {
            if (this.Get(nNoticeId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nNoticeId {1} repeat", m_strFile, (uint)nNoticeId));
                return false;
            }
            this.m_hTblNotice.Add(nNoticeId, poItem);
            return true;
        }
    }

}
