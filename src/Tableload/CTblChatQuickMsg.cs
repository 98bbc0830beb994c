/*
 * Loads the tab-separated chat quick-message table into lists grouped by chat type, and can write
 * the loaded data back as text. The bytes come from one of two places: PreLoadFileBundle stores
 * them in textBytes for the next LoadFromFile, or LoadFromFile reads the file itself, which also
 * sets the save path. LoadFromFile keeps every raw line, maps header names to column positions in
 * anIndex, and parses each data row. It passes each row to _AddItem, which files a row with a
 * blank or zero chat type under the last key seen. spaceList and cellList, filled during the load,
 * let SaveToFile write empty cells and unknown columns back as they were read.
 */
#region useheads
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

#pragma warning disable 169
#endregion

namespace Tableload
{
    /// <summary>
    /// Holds one loaded table. m_nLastKey is static, so all instances share the grouping key, and a
    /// load on one instance resets it for the others.
    /// </summary>
    public class CTblChatQuickMsg
    {
        /// <summary>
        /// Maps each chat type to its rows in file order. The first element is the row that named
        /// the key; later elements are rows whose ChatTypeID cell was blank or zero.
        /// </summary>
        public Dictionary<int, List<StrucCTblChatQuickMsg> > m_hTblChatQuickMsg = new Dictionary<int, List<StrucCTblChatQuickMsg> >();

        /// <summary>
        /// Set only when LoadFromFile reads the text itself, so SaveToFile does nothing after a
        /// load that used only preloaded bundle bytes.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the file, blank ones included. Index 0 is only copied back on save, index
        /// 1 is the header, and data starts at index 2.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// Rebuilt on each SaveToFile call and left holding the text that was written.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Maps a column position to its header name, or to "NODEFINE" for an unknown header. Its
        /// count sets how many cells each row reads and how many cells each saved row writes.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Pending file bytes. When this is non-null, LoadFromFile uses these bytes instead of
        /// reading the file. It is cleared when a load returns true or when _AddItem rejects a row.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Records, for each row object, the column positions whose cells were empty. The save then
        /// writes those cells empty instead of the 0 the parser stored.
        /// </summary>
        private Dictionary<StrucCTblChatQuickMsg, List<int> > spaceList = new Dictionary<StrucCTblChatQuickMsg, List<int> >();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblChatQuickMsg, string[]> cellList = new Dictionary<StrucCTblChatQuickMsg, string[]>();
        /// <summary>
        /// Expected header names, in the order the switch in LoadFromFile handles them. A header
        /// not in this list is mapped to "NODEFINE" and its cells are kept for the save.
        /// </summary>
        public List<string> keyList = new List<string>() { "ChatTypeID", "Index", "Message", "PrintSizeX", "RowCountMax", "EmotionOffset", "ShowEmotion",  };

        public static string m_strFile = "gamedata/tbdata/table/chat_quickmsg";
        /// <summary>
        /// The chat type of the last row that added a new key; a row with ChatTypeID 0 joins that
        /// group. A value of 0 means no key yet, so a first row with a blank or zero key fails the
        /// load.
        /// </summary>
        public static int m_nLastKey = 0;

        /// <summary>
        /// Starts an asynchronous bundle read. The bytes are used only if the callback fires before
        /// the next LoadFromFile. The callback receives m_strFile, not the replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The current m_strFile holds no "$area$" token, so Replace returns it unchanged and
            // area has no effect.
            string file = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) =>
                {
                    textBytes = bytes;
                    if (callback != null)
                        callback(m_strFile);
                });
        }

        /// <summary>
        /// Returns false when no bytes can be obtained or when _AddItem rejects a row. All earlier
        /// rows and bookkeeping are cleared first, so a rejected row leaves only the rows added
        /// before it.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblChatQuickMsg.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            // Reset here so that a group from an earlier load cannot absorb this file's first row.
            m_nLastKey = 0;
            oVecLines = new List<string>();
            string file = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // "gamedata/" is nine characters, so Substring(9) drops it. With path "cfg/", the
                // save target becomes "cfg/tbdata/table/chat_quickmsg.txt".
                filePath = path + file.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;
            Stream fs = new MemoryStream(textBytes);
            // The default StreamReader detects a byte-order mark, so the UTF-16 text SaveToFile
            // writes can be loaded again from that file.
            StreamReader reader = new StreamReader(fs);
            // The first line is kept but never parsed; it exists only to be written back by
            // SaveToFile.
            string szLine = reader.ReadLine();
            oVecLines.Add(szLine);

            while (szLine != null)
            {
                szLine = reader.ReadLine();
                // A blank line is reported but still kept, so row numbers in later messages match
                // the file. The data loop then skips it.
                if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (szLine != null)
                    oVecLines.Add(szLine);
            }
            reader.Close();

            // The header is the second line, so the text needs at least two lines for this index.
            string[] temp0 = oVecLines[1].Split('\t');
            // A column-count mismatch is only logged under the Test tag; loading goes on with the
            // header that is actually present.
            if (temp0.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Test, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            // Columns are matched by name, not by position, so reordered columns still load into
            // the right fields.
            for (uint i = 0; i < temp0.Length; i++)
            {
                string key = temp0[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Test, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, temp0[(int)i]));
                    key = "NODEFINE";
                }

                // anIndex is cleared at the start of each load, so no columns beyond the new
                // header's width keep old names.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }
            }

            // Error messages print i + 1, so the first data line, at index 2, is reported as row
            // 3.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Split keeps the empty strings between consecutive tabs, so an empty cell still
                // holds its position: "5\t\tHi" yields three cells, with "" at position 1.
                string[] temp = oVecLines[(int)i].Split('\t');
                StrucCTblChatQuickMsg stChatQuickMsg = new StrucCTblChatQuickMsg();

                // a is the column position. It advances for every cell, including extra cells past
                // the header that are skipped.
                int a = 0;
                foreach (string szTemp in temp)
                {
                    if (a > anIndex.Count - 1) //多余列, 过滤
                    {
                        a++;
                        continue;
                    }

                    // Positions past the row's own length are never visited. A short row keeps the
                    // new object's starting values there and records nothing in spaceList for
                    // them.
                    switch (anIndex[a])
                    {
                        case "ChatTypeID":
                            // A non-empty cell that fails to parse is logged, and int.TryParse
                            // leaves 0 in the field. For ChatTypeID, that 0 makes _AddItem attach
                            // the row to the previous group.
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChatQuickMsg.m_nChatTypeID))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nChatTypeID");
                                }
                            }
                            else
                            {
                                // An empty cell becomes 0, and its position is recorded so
                                // SaveToFile writes it empty again. An empty ChatTypeID is how a
                                // row continues the group above it.
                                stChatQuickMsg.m_nChatTypeID = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChatQuickMsg, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChatQuickMsg, slist);
                                }
                            }
                            break;
                        case "Index":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChatQuickMsg.m_nIndex))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIndex");
                                }
                            }
                            else
                            {
                                stChatQuickMsg.m_nIndex = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChatQuickMsg, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChatQuickMsg, slist);
                                }
                            }
                            break;
                        case "Message":
                            // Always true once a < anIndex.Count, because anIndex is filled from this
                            // header. String columns are taken as they are,
                            // including empty.
                            if (temp0.Length > a)
                            {
                                stChatQuickMsg.m_strMessage = (szTemp);
                            }
                            break;
                        case "PrintSizeX":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChatQuickMsg.m_nPrintSizeX))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPrintSizeX");
                                }
                            }
                            else
                            {
                                stChatQuickMsg.m_nPrintSizeX = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChatQuickMsg, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChatQuickMsg, slist);
                                }
                            }
                            break;
                        case "RowCountMax":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChatQuickMsg.m_nRowCountMax))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRowCountMax");
                                }
                            }
                            else
                            {
                                stChatQuickMsg.m_nRowCountMax = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChatQuickMsg, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChatQuickMsg, slist);
                                }
                            }
                            break;
                        case "EmotionOffset":
                            if (temp0.Length > a)
                            {
                                stChatQuickMsg.m_strEmotionOffset = (szTemp);
                            }
                            break;
                        case "ShowEmotion":
                            if (szTemp.Length > 0)
                            {
                                if (!int.TryParse(szTemp, out stChatQuickMsg.m_nShowEmotion))
                                {
                                    if (!String.IsNullOrEmpty(szTemp))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowEmotion");
                                }
                            }
                            else
                            {
                                stChatQuickMsg.m_nShowEmotion = 0;
                                List<int> slist;
                                if (spaceList.TryGetValue(stChatQuickMsg, out slist))
                                {
                                    slist.Add(a);
                                }
                                else
                                {
                                    slist = new List<int>();
                                    slist.Add(a);
                                    spaceList.Add(stChatQuickMsg, slist);
                                }
                            }
                            break;
                        // Stores the whole split row, not just this cell. With several unknown
                        // columns the same array is stored again, and SaveToFile picks each cell
                        // by its position.
                        case "NODEFINE":
                            cellList[stChatQuickMsg] = temp;
                            break;
                        default:
                            break;
                    }
                    a++;
                }

                // Rows are keyed on the parsed chat type. A rejection stops the load at once and
                // drops the pending bytes.
                if (!_AddItem(stChatQuickMsg.m_nChatTypeID, stChatQuickMsg))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The reported line count includes the header and blank lines, and the column count is
            // keyList's length, not the header's.
            LSLog.Log(LSLogTag.Test, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Because the bytes are dropped here, the next LoadFromFile reads the file again
            // unless PreLoadFileBundle supplies new bytes first.
            textBytes = null;
            return true;
        }

        #region 修改原表数据及保存为EXCEL文件
        /// <summary>
        /// Rebuilds the body from m_hTblChatQuickMsg rather than from oVecLines, so changes to the
        /// loaded row objects reach the file. Only the first two lines are copied as read.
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

            // Rows are written group by group, with each group's rows in list order.
            foreach (KeyValuePair<int, List<StrucCTblChatQuickMsg> > item in m_hTblChatQuickMsg)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    StrucCTblChatQuickMsg oStrucCTblChatQuickMsg = item.Value[i];
                    List<int> spaceslist;
                    bool isSpace = spaceList.TryGetValue(oStrucCTblChatQuickMsg, out spaceslist);

                    // Each row writes anIndex.Count cells, so extra cells past the header are
                    // dropped.
                    for (int j = 0, o = anIndex.Count; j < o; j++)
                    {
                        // Writes an empty cell wherever the load recorded one. The exception is
                        // position 0 of a group's first row, which always goes through the switch.
                        if ((i != 0 || j != 0) && isSpace && spaceslist.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "ChatTypeID":
                                    {
                                        // Only a group's first row writes the key. _AddItem gave
                                        // later rows the group key too, so writing it for them
                                        // would make a reload report a repeated key. For example,
                                        // a group with key 5 and two rows saves "5" and then "".
                                        if (i == 0)
                                            sb.Append(oStrucCTblChatQuickMsg.m_nChatTypeID.ToString());
                                        else
                                            sb.Append("");
                                        break;
                                    }
                                case "Index":
                                    sb.Append(oStrucCTblChatQuickMsg.m_nIndex.ToString());
                                    break;
                                case "Message":
                                    sb.Append(oStrucCTblChatQuickMsg.m_strMessage);
                                    break;
                                case "PrintSizeX":
                                    sb.Append(oStrucCTblChatQuickMsg.m_nPrintSizeX.ToString());
                                    break;
                                case "RowCountMax":
                                    sb.Append(oStrucCTblChatQuickMsg.m_nRowCountMax.ToString());
                                    break;
                                case "EmotionOffset":
                                    sb.Append(oStrucCTblChatQuickMsg.m_strEmotionOffset);
                                    break;
                                case "ShowEmotion":
                                    sb.Append(oStrucCTblChatQuickMsg.m_nShowEmotion.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // An unknown column is written from the stored split row at
                                    // the same position; a row with no stored cells writes nothing
                                    // there.
                                    if (cellList.TryGetValue(oStrucCTblChatQuickMsg, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                                default:
                                    break;

                            }
                        }
                        // Puts a tab between cells and CRLF after the last one, so every saved row
                        // has exactly anIndex.Count cells.
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            // Clears a read-only flag so the writer can overwrite the file. This is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false overwrites instead of appending. Encoding.Unicode writes UTF-16 little-endian
            // with a byte-order mark.
            StreamWriter mySw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            mySw.Write(sb);
            mySw.Close();
            mySw.Dispose();
        }
        #endregion

        /// <summary>
        /// Returns the stored list itself, so changes to it change the table. Returns null when the
        /// chat type is absent.
        /// </summary>
        public List<StrucCTblChatQuickMsg> Get(int nChatTypeID)
        {
            if (m_hTblChatQuickMsg.ContainsKey(nChatTypeID))
                return m_hTblChatQuickMsg[nChatTypeID];
            return null;
        }

        /// <summary>
        /// Also reads m_nLastKey, so a call after a load with key 0 continues the last group of
        /// that load.
        /// </summary>
        public bool _AddItem(int nChatTypeID, StrucCTblChatQuickMsg poItem)
        {
            // With a zero key the row joins the last key's group, and its own m_nChatTypeID is
            // overwritten with that key.
            if (nChatTypeID == 0)
            {
                nChatTypeID = m_nLastKey;
                if (nChatTypeID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                else
                {
                    poItem.m_nChatTypeID = nChatTypeID;
                    // The group exists here because m_nLastKey is set only after its list has been
                    // added below.
                    Get(nChatTypeID).Add(poItem);
                    return true;
                }
            }

            // A non-zero key that was seen before fails the load, even when the two rows are far
            // apart.
            if (Get(nChatTypeID) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nChatTypeID:{1} is repeated!", m_strFile, nChatTypeID));
                return false;
            }
            else
            {
                List<StrucCTblChatQuickMsg> list = new List<StrucCTblChatQuickMsg>();
                list.Add(poItem);
                m_hTblChatQuickMsg.Add(nChatTypeID, list);
                // Only a new non-zero key moves m_nLastKey, so each keyless row joins the group of
                // the nearest keyed row above it.
                m_nLastKey = nChatTypeID;
                return true;
            }
        }
    }

}
