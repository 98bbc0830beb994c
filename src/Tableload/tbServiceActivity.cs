/*
 * Parses a tab-separated table into StrucCTblServiceActivity records keyed by ActivityID, and
 * writes the table back as text. The bytes come from PreLoadFileBundle's asynchronous fetch or,
 * when none are waiting, from a disk read that also sets filePath for saving. LoadFromFile maps
 * header columns to field names in anIndex and parses each later row. It records blank int cells
 * in spaceList and whole rows with unknown columns in cellList. SaveToFile walks the records and
 * anIndex together to rebuild rows of the same width, and needs the filePath that only a disk read
 * sets. Get and _AddItem serve lookup and duplicate detection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    [Serializable]
    public class StrucCTblServiceActivity
    {
        /// Export json
        // PropertyName,Type,Rule,TS,LuaClientUse,CSClientUse,LuaServerUeas,CSServerUse,Customer,Comment,
        // ActivityID,uint32,,A,TRUE,TRUE,FALSE,FALSE,,活动id,
        // Comment,string,,S,FALSE,FALSE,FALSE,FALSE,,备注,
        // ActType,uint32,,A,TRUE,TRUE,TRUE,TRUE,,活动规则类型,
        // ActCondition,uint32,,A,TRUE,TRUE,TRUE,TRUE,,活动规则Sn,
        // ActConditionCount,uint32,,A,TRUE,TRUE,TRUE,TRUE,,活动规则值,
        // ActAward,string,,A,TRUE,TRUE,TRUE,TRUE,,活动规则奖励,
        // AwardCount,uint32,,A,TRUE,TRUE,TRUE,TRUE,,规则奖励次数,
        // AwardTime,uint32,,A,TRUE,TRUE,TRUE,TRUE,,规则时效,
        // AwardDesc,string,,A,TRUE,TRUE,FALSE,FALSE,,规则显示文本,
        // SortID,uint32,,A,TRUE,TRUE,FALSE,FALSE,,活动规则排序,
        // SystemID,uint32,,A,TRUE,TRUE,FALSE,FALSE,,活动规则系统ID,
        

        public int m_nActivityID;
        public string m_strComment;
        public int m_nActType;
        public int m_nActCondition;
        public int m_nActConditionCount;
        public string m_strActAward;
        public int m_nAwardCount;
        public int m_nAwardTime;
        public string m_strAwardDesc;
        public int m_nSortID;
        public int m_nSystemID;

        /// <summary>
        /// Every field starts at 0 or an empty string; columns missing from a short row keep these
        /// values on load and write them on save.
        /// </summary>
        public StrucCTblServiceActivity()
        {
            m_nActivityID = 0;
            m_strComment = "";
            m_nActType = 0;
            m_nActCondition = 0;
            m_nActConditionCount = 0;
            m_strActAward = "";
            m_nAwardCount = 0;
            m_nAwardTime = 0;
            m_strAwardDesc = "";
            m_nSortID = 0;
            m_nSystemID = 0;
        }

        /// <summary>
        /// Eight four-byte ints and three DataUtil strings are read in declared order, Comment
        /// included. Serialize writes the same sequence, so a record is 32 bytes plus its strings.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nActivityID = br.ReadInt32();
            m_strComment = GameData.DataUtil.ReadString(br);
            m_nActType = br.ReadInt32();
            m_nActCondition = br.ReadInt32();
            m_nActConditionCount = br.ReadInt32();
            m_strActAward = GameData.DataUtil.ReadString(br);
            m_nAwardCount = br.ReadInt32();
            m_nAwardTime = br.ReadInt32();
            m_strAwardDesc = GameData.DataUtil.ReadString(br);
            m_nSortID = br.ReadInt32();
            m_nSystemID = br.ReadInt32();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nActivityID);
            GameData.DataUtil.Write(bw, m_strComment);
            bw.Write(m_nActType);
            bw.Write(m_nActCondition);
            bw.Write(m_nActConditionCount);
            GameData.DataUtil.Write(bw, m_strActAward);
            bw.Write(m_nAwardCount);
            bw.Write(m_nAwardTime);
            GameData.DataUtil.Write(bw, m_strAwardDesc);
            bw.Write(m_nSortID);
            bw.Write(m_nSystemID);
        }
    }

    /// <summary>
    /// Keeps one loaded table; the lookup state below is rebuilt by each LoadFromFile and read back
    /// by SaveToFile.
    /// </summary>
    public class CTblServiceActivity
    {
        /// <summary>
        /// Written only on a disk read; SaveToFile does nothing while it is unset.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All raw lines of the last load, the two header lines and blank rows included.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Holds the text built by the last SaveToFile; each save replaces it with a new builder.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Filled by PreLoadFileBundle; LoadFromFile consumes and clears it, so one prefetch feeds
        /// one load.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 数据访问的常量
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/serviceactivity";
        
        /// <summary>
        /// 数据容器
        /// </summary>
        public Dictionary<int, StrucCTblServiceActivity> m_hTblServiceActivity = new Dictionary<int, StrucCTblServiceActivity>();

        // 数据结构
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Per record instance, the column indexes of int cells left empty; one list collects all
        /// blank int columns of a row.
        /// </summary>
        Dictionary<StrucCTblServiceActivity, List<int>> spaceList = new Dictionary<StrucCTblServiceActivity, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblServiceActivity, string[]> cellList = new Dictionary<StrucCTblServiceActivity, string[]>();

        /// <summary>
        /// 原始数据文件Key顺序
        /// </summary>
        public List<string> keyList = new List<string>() { "ActivityID", "Comment", "ActType", "ActCondition", "ActConditionCount", "ActAward", "AwardCount", "AwardTime", "AwardDesc", "SortID", "SystemID" };

        /// <summary>
        /// 提前加载bundle表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        /// <param name="callback"></param>
        public void PreLoadFileBundle(string path = "", string area = "land",System.Action<string> callback = null)
        {
            // With m_strFile as declared, Replace finds no $area$ and realPath equals m_strFile.
            string realPath = m_strFile.Replace("$area$", area);
            // The callback's argument is m_strFile, not realPath, so callers match on the
            // unreplaced name.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(realPath, (bytes) => {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// 从文件读入
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 清空容器
            m_hTblServiceActivity.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            // A fresh list on each load, so SaveToFile writes the header lines of the latest load.
            oVecLines = new List<string>();
            string realPath = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, realPath);
                // Substring(9) strips "gamedata/", so path "C:/w/" yields
                // "C:/w/tbdata/table/serviceactivity.txt". filePath is set even if the read
                // returned null.
                filePath = path + realPath.Substring(9) +".txt";
            }
            // Nothing was loaded and the dictionaries are already cleared, so the table stays
            // empty and the caller gets false.
            if (textBytes == null)
                return false;

            Stream stm = new MemoryStream(textBytes);
            // StreamReader honours a byte order mark and otherwise assumes UTF-8, so a file
            // written by SaveToFile in UTF-16 reads back.
            TextReader txrdr = new StreamReader(stm);

            // ReadLine strips \r, \n and \r\n, so line endings never reach the cells.
            var readLine = txrdr.ReadLine();
            oVecLines.Add(readLine);
            while(null != readLine)
            {
                readLine = txrdr.ReadLine();
                // Blank rows are logged and kept, but skipped as records.
                if (readLine != null && string.IsNullOrEmpty(readLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(null != readLine)
                    oVecLines.Add(readLine);
            }
            txrdr.Close();

            // Index 1 is the header row, so the file needs at least two lines before the mapping
            // below.
            var firstLineArr = oVecLines[1].Split('\t');
            // keyList holds the 11 names the parser knows; a different header width only logs.
            if (firstLineArr.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header index gets one anIndex entry, so anIndex.Count equals the header width,
            // NODEFINE columns included.
            for (int nIndex = 0; nIndex < (uint)firstLineArr.Length; ++nIndex)
            {
                string strKey = firstLineArr[nIndex];
                if (keyList.Contains(strKey) == false)
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,  firstLineArr[nIndex]));
                    // Unknown headers become "NODEFINE": kept on load, their cells written back on save.
                    strKey = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey(nIndex))
                {
                    anIndex[nIndex] = strKey; continue;
                }
                anIndex.Add(nIndex, strKey);
            }
            // Rows from index 2 on are data; nLine + 1 in the logs is the 1-based file line, so
            // index 2 is reported as row 3.
            for (uint nLine = 2; nLine < oVecLines.Count; ++nLine)
            {
                readLine = oVecLines[(int)nLine];
                if (string.IsNullOrEmpty(readLine.Trim())) continue;
                // A row "7\tnote\t\t4" splits into four cells, leaving ActType empty and
                // ActCondition 4 under a header in keyList order.
                var szLineArray = readLine.Split('\t');
                // A new record for each row, so its spaceList and cellList entries are separate
                // from those of every earlier row.
                var poItem = new StrucCTblServiceActivity();

                // nField counts the cells of this row and indexes anIndex; it advances only for
                // cells inside the header width.
                uint nField = 0;
                foreach (var szField in szLineArray)
                {
                    // The unsigned nField and the int Count compare as long, so this holds once
                    // nField reaches the header width, and every later cell is skipped.
                    if (nField > anIndex.Count - 1)
                        continue;
                    switch (anIndex[(int)nField])
                    {
                        // ActivityID becomes the dictionary key passed to _AddItem below.
                        case "ActivityID":
                            if (szField.Length > 0)
                            {
                                // A non-numeric ID logs nActivityID with its row and falls back to
                                // 0, the same key that blank-key rows get.
                                if (!int.TryParse(szField, out poItem.m_nActivityID))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nActivityID");
                                }
                            }
                            else
                            {
                                // A blank key gives ID 0, and its column is remembered so saving
                                // writes the cell empty again; a second blank-key row collides at
                                // 0.
                                poItem.m_nActivityID = 0;
                                List<int> tmpList;
                                // spaceList is keyed by this poItem instance, so the blank int
                                // columns of one row append to one list.
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // Comment is text kept both in the table and in the binary form.
                        case "Comment":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strComment = szField;
                            }

                            break;
                        // int.TryParse's default style allows surrounding spaces and a sign, so "
                        // 3" parses to 3 and is saved as "3".
                        case "ActType":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nActType))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nActType");
                                }
                            }
                            else
                            {
                                // A blank ActType reads as 0, just like the text "0"; only
                                // spaceList tells them apart on save.
                                poItem.m_nActType = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // A cell like "1.5" fails, is logged as nActCondition with its row, and
                        // leaves 0; the record is still added.
                        case "ActCondition":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nActCondition))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nActCondition");
                                }
                            }
                            else
                            {
                                poItem.m_nActCondition = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // The field is an int, so "-2" is accepted, while anything above
                        // 2147483647 is logged and left 0.
                        case "ActConditionCount":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nActConditionCount))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nActConditionCount");
                                }
                            }
                            else
                            {
                                poItem.m_nActConditionCount = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // The cell is stored verbatim; it cannot hold a tab, since tabs split the
                        // row.
                        case "ActAward":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strActAward = szField;
                            }

                            break;
                        // A bad number is not added to spaceList, so after a failed parse
                        // SaveToFile writes 0 where the file had text.
                        case "AwardCount":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nAwardCount))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAwardCount");
                                }
                            }
                            else
                            {
                                poItem.m_nAwardCount = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // With the header in keyList order, a row blank in ActType and AwardTime
                        // ends with the spaceList list [2, 7].
                        case "AwardTime":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nAwardTime))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAwardTime");
                                }
                            }
                            else
                            {
                                poItem.m_nAwardTime = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // Like ActAward, this takes the raw cell; an empty cell stays an empty
                        // string with no spaceList entry.
                        case "AwardDesc":
                            //只是判断换行和获取的Key，在下面别的列处理时获取Key
                            if (firstLineArr.Length > nField)
                            {
                                poItem.m_strAwardDesc = szField;
                            }

                            break;
                        // Log column names are the field names without the m_ prefix, such as
                        // nSortID, not the header text.
                        case "SortID":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nSortID))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSortID");
                                }
                            }
                            else
                            {
                                // Each blank int cell adds its own index, so a row blank in SortID
                                // alone yields [9] under a header in keyList order.
                                poItem.m_nSortID = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        // SystemID is the last keyList column, index 10 in an 11-wide header; a
                        // twelfth cell is skipped by the width check.
                        case "SystemID":
                            if (szField.Length > 0)
                            {
                                if (!int.TryParse(szField, out poItem.m_nSystemID))
                                {
                                    if (!string.IsNullOrEmpty(szField))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSystemID");
                                }
                            }
                            else
                            {
                                poItem.m_nSystemID = 0;
                                List<int> tmpList;
                                if (spaceList.TryGetValue(poItem, out tmpList))
                                {
                                    tmpList.Add((int)nField);
                                }
                                else
                                {
                                    tmpList = new List<int>();
                                    tmpList.Add((int)nField);
                                    spaceList.Add(poItem, tmpList);
                                }
                            }

                            break;
                        case "NODEFINE":
                            // Keeps the whole split row; SaveToFile reads cells[i] for each
                            // NODEFINE column i.
                            cellList[poItem] = szLineArray;
                            break;
                    }
                    ++nField;
                }

                // On a duplicate key the load stops with false, and the rows added so far remain
                // in the dictionary.
                if (!_AddItem(poItem.m_nActivityID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes both header lines and blank rows; the column count is
            // keyList's, not the file's.
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile,  oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }
        
        /// <summary>
        /// 保存到Txt文件
        /// </summary>
        public void SaveToFile()
        {
            // filePath is null rather than "" when loaded from a bundle or never loaded; this
            // guard catches that case too.
            if (string.IsNullOrEmpty(filePath))
                return;
            // Rebuilds the whole file text in memory before writing any of it.
            sb = new StringBuilder();
            
            // Header lines end with the platform newline from AppendLine, data rows with \r\n.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Records come out in dictionary enumeration order, not necessarily file order, and
            // blank source rows are dropped.
            foreach (var kv in m_hTblServiceActivity)
            {
                var stru = kv.Value;
                List<int> tmpIndexList;
                // def is false for rows whose int cells were all filled.
                bool def = spaceList.TryGetValue(stru, out tmpIndexList);
                for (int i = 0, length = anIndex.Count; i < length; i++)
                {
                    // A column marked blank on load is written empty, so a blank SortID stays
                    // blank rather than turning into 0.
                    if (def && tmpIndexList.Contains(i))
                        sb.Append("");
                    else
                    {
                        // Each column's field comes from anIndex, so columns are written in the
                        // header's order, not keyList's.
                        switch (anIndex[i])
                        {
                            case "ActivityID":
                                sb.Append(stru.m_nActivityID.ToString());
                                break;
                            case "Comment":
                                // Strings go out as stored; an empty Comment yields an empty cell
                                // between two tabs.
                                sb.Append(stru.m_strComment.ToString());
                                break;
                            // Ints are written with ToString, so a parsed "007" comes back as "7".
                            case "ActType":
                                sb.Append(stru.m_nActType.ToString());
                                break;
                            case "ActCondition":
                                sb.Append(stru.m_nActCondition.ToString());
                                break;
                            case "ActConditionCount":
                                sb.Append(stru.m_nActConditionCount.ToString());
                                break;
                            case "ActAward":
                                sb.Append(stru.m_strActAward.ToString());
                                break;
                            case "AwardCount":
                                sb.Append(stru.m_nAwardCount.ToString());
                                break;
                            case "AwardTime":
                                sb.Append(stru.m_nAwardTime.ToString());
                                break;
                            case "AwardDesc":
                                sb.Append(stru.m_strAwardDesc.ToString());
                                break;
                            case "SortID":
                                sb.Append(stru.m_nSortID.ToString());
                                break;
                            case "SystemID":
                                sb.Append(stru.m_nSystemID.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // If no row was kept for this record, or the row is shorter than
                                // this column, the cell is written empty.
                                if (cellList.TryGetValue(stru, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                        }
                    }
                    // Tab between cells and \r\n after the last, so each row has the header's
                    // width.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            
            //取消文件的只读属性
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false means overwrite, not append; the text is written as UTF-16 little-endian with
            // a byte order mark.
            System.IO.StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }


        /// <summary>
        /// 向访问器Get提供的一次查询GetStruct
        /// </summary>
        public StrucCTblServiceActivity Get(int nActivityID)
        {

            // Returns null for an unknown ActivityID instead of throwing.
            if (m_hTblServiceActivity.ContainsKey(nActivityID))
                return m_hTblServiceActivity[nActivityID];
            return null;
        }

        public bool _AddItem(int nActivityID, StrucCTblServiceActivity poItem)
        {
            // Keeps the first record for a key and refuses the second, leaving the dictionary
            // unchanged.
            if (Get(nActivityID) != null)
            {
                // The uint cast prints negative keys wrapped, so -5 shows as 4294967291.
                string strMessage = string.Format("Load File {0} failed, nActivityID {1} repeat", m_strFile,  (uint)(nActivityID));
                LSLog.LogErrorFormat(strMessage);
                return false;
            }
            m_hTblServiceActivity.Add(nActivityID, poItem);
            return true;
        }
    }

}
